using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Ralralin.Services;


namespace WcfCmxClientCOM
{
    /// <summary>
    /// COM clients reach this class only through ICmxClientCOM, because ClassInterfaceType.None
    /// generates no class interface. The fixed Guid is the CLSID registered callers bind to, so
    /// changing it breaks existing registrations.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("36EA2138-F0CA-4e9f-8B7F-8D31096FA7B7")]
    public class CmxClientCOM : ICmxClientCOM
    {
        /// <summary>
        /// Stays null until CreateLocalClient or CreateTcpClient succeeds. Every other member
        /// dereferences it without a check, so calling any of them first throws
        /// NullReferenceException to the COM caller.
        /// </summary>
        CmxClient client;

        /// <summary>
        /// Window handles supplied by the caller for completion notices. Zero means no notice is
        /// sent.
        /// </summary>
        IntPtr recordHwnd;
        IntPtr playingSeqHwnd;
        /// <summary>
        /// Message ids come from RegisterWindowMessage, so any process registering the same string
        /// gets the same id. That lets the caller's window recognise the message without a shared
        /// constant.
        /// </summary>
        uint endRecordMessageId;
        uint endPlayingSeqMessageId;

        /// <summary>
        /// Holds 0 for a local client and 1 for a TCP client. It is also 0 before any client
        /// exists, so 0 alone does not prove a local connection was made.
        /// </summary>
        int bindingMode;

        #region windowMessages

        /// <summary>
        /// Because CharSet.Auto picks the Unicode entry point on modern Windows, the string is
        /// matched against other registrations regardless of caller character set.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern uint RegisterWindowMessage(string lpString);

        /// <summary>
        /// The lpCallBack argument is IntPtr.Zero at every call site, so the send returns at once
        /// without waiting for the target window to process the message. This keeps the completion
        /// handler from blocking on the caller's message loop.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern uint SendMessageCallback(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam, IntPtr lpCallBack, IntPtr dwData);



        #endregion

        //messages communs
        string clientNotCreated = "Client was not created";

        /// <summary>
        /// Stays all zero unless CreateTcpClient runs. The array is exposed directly through
        /// IpAddress, so callers receive this same instance.
        /// </summary>
        byte[] ipAddressBytes = new byte[4];  //Prend les 4 octets de l'adresse ip si connexion via TCP.

        //Constructeurs

        public CmxClientCOM()
        {
            // The string literals define the cross-process message identity. Callers that register
            // the same text themselves depend on these exact strings.
            endRecordMessageId = RegisterWindowMessage("Recording ended");
            endPlayingSeqMessageId = RegisterWindowMessage("Playing sequences ended");

            // Zero here means no completion message is posted until RecordAsync or
            // PlaySequencesAsync supplies a window.
            recordHwnd = playingSeqHwnd = IntPtr.Zero;


        }

        /// <summary>
        /// Shows a modal box in the host process. A null or empty text is replaced so the box is
        /// never blank.
        /// </summary>
        void ShowMessage(string message)
        {
            if (message == null || message.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("Unknown error!!!");
                return;
            }
            System.Windows.Forms.MessageBox.Show(message);
        }


        /// <summary>
        /// A failed creation both shows a message box and throws, so the COM caller sees an error
        /// HRESULT after the user dismisses the dialog.
        /// </summary>
        public void CreateLocalClient()
        {
            try
            {
                // Any earlier client is closed first, its handlers detached, so it posts no
                // completion messages.
                if (client != null)
                {
                    client.RecordCompleted -= new EventHandler<RecordCompletedEventArgs>(client_RecordCompleted);
                    client.PlaySequencesCompleted -= new EventHandler<PlaySequencesCompletedEventArgs>(client_PlaySequencesCompleted);
                    client.CloseConnection();
                }
                client = CmxClient.NewClient();
                if (client == null)
                {
                    ShowMessage(clientNotCreated);
                    // This throw is caught by the surrounding catch and rethrown.
                    throw new Exception(clientNotCreated);
                }
                // Set only after a non-null client is obtained, so a failed call leaves the
                // previous mode in place.
                bindingMode = 0; // 0 : Local
                //evenement de fin d'enregistrement
                client.RecordCompleted += new EventHandler<RecordCompletedEventArgs>(client_RecordCompleted);
                // Handlers are attached to each new client. Calling a create method again on the
                // same object attaches them to the new client as well.
                client.PlaySequencesCompleted += new EventHandler<PlaySequencesCompletedEventArgs>(client_PlaySequencesCompleted);

            }
            catch (Exception e)
            {

                // Rethrowing with "throw e" resets the stack trace to this line.
                throw e;
            }
        }

        /// <summary>
        /// The parameter shadows the field of the same name, so the field is reached only through
        /// this.ipAddressBytes.
        /// </summary>
        public void CreateTcpClient(byte[] ipAddressBytes)  // adresse ip du serveur
        {
            try
            {
                // The byte array is passed to the client as given. The copy into the field further
                // down assumes it holds no more than 4 bytes. Any earlier client is closed first.
                if (client != null)
                {
                    client.RecordCompleted -= new EventHandler<RecordCompletedEventArgs>(client_RecordCompleted);
                    client.PlaySequencesCompleted -= new EventHandler<PlaySequencesCompletedEventArgs>(client_PlaySequencesCompleted);
                    client.CloseConnection();
                }
                client = CmxClient.NewClient(ipAddressBytes);
                if (client == null)
                {
                    ShowMessage(clientNotCreated);
                    throw new Exception(clientNotCreated);
                }

                // Set before the address copy, so an array longer than 4 bytes makes CopyTo throw
                // with the mode already changed to TCP while the client is assigned.
                bindingMode = 1;

                //sauvegarde des ip.
                ipAddressBytes.CopyTo(this.ipAddressBytes,0);

                //evenement de fin d'enregistrement
                client.RecordCompleted += new EventHandler<RecordCompletedEventArgs>(client_RecordCompleted);
                client.PlaySequencesCompleted += new EventHandler<PlaySequencesCompletedEventArgs>(client_PlaySequencesCompleted);

            }
            catch (Exception e)
            {

                throw e;
            }
        }

        /// <summary>
        /// Matches the interface contract: 0 for local, 1 for TCP.
        /// </summary>
        public int BindingMode
        {
            get { return bindingMode; }
        }

        /// <summary>
        /// Returns the stored 4-byte array, which stays all zero in local mode.
        /// </summary>
        public byte[] IpAddress
        {
            get { return ipAddressBytes; }
        }

        /// <summary>
        /// The client field is not cleared, so later calls reach a closed client.
        /// </summary>
        public void CloseConnection()
        {
            client.Close();
        }

        /// <summary>
        /// Signale sa présence au serveur.
        /// </summary>
        public void SignalClientId(string clientId)
        {
            client.SignalClientId(clientId);
        }

        /// <summary>
        ///  mesure de l'heure du serveur
        /// la proprietete renvoie une date et heure en ticks
        /// </summary>
        public long ServerDateAndTime
        {
            get
            {

                return client.ServerDateAndTime;
            }
        }

        /// <summary>
        /// chemin de dossier par defaut pour l'ouverture de fichier
        /// </summary>
        public string DefaultFolder
        {
            get
            {
                return client.DefaultFolder;
            }
            set
            {
                client.DefaultFolder = value;
            }
        }

        /// <summary>
        /// renvoie un tableaux de chaine de charactere contenant l'ensemble des tests, chaines contenant le chemin complet des fichiers tests
        /// </summary>
        public string[] GetAllTestsPaths()
        {
            return client.GetAllTestsPaths();
        }
        public string[] GetTestsPaths(string folder)
        {
            return client.GetTestsPaths(folder);
        }

        /// <summary>
        /// renvoie un tableaux de chaine de charactere contenant la liste des dossiers de la racine
        /// </summary>
        public string[] GetRootFoldersPaths()
        {
            return client.GetRootFoldersPaths();
        }

        /// <summary>
        /// renvoie un tableaux de chaine de charactere contenant la liste des sous dossiers du dossier
        /// Si le dossier ne possède pas de sous dossiers un tableau vide sera renvoyé
        /// </summary>
        public string[] GetFoldersPathsIn(string folder)
        {
            return client.GetFoldersPathsIn(folder);
        }

        /// <summary>
        /// renvoie la liste des tests contenus dans un dossier
        /// </summary>
        public string[] GetTestsPathsIn(string folder)
        {
            return client.GetTestsPathsIn(folder);
        }

        /// <summary>
        /// ouvre un test, supprime les objets "temporaires" présents dans le test (curseurs, événements, etc)
        /// </summary>
        public bool OpenTest(string testPath)
        {
            return client.OpenTest(testPath);
        }

        /// <summary>
        /// sauvegarde le test ouvert
        /// </summary>
        public bool SaveTest()
        {
            return client.SaveTest();
        }

        public bool SaveTestAs(string fileName)
        {
            return client.SaveTestAs(fileName);
        }

        /// <summary>
        /// nom du test ouvert
        /// </summary>
        public string TestName
        {
            get
            {
                return client.TestName;
            }
            set
            {
                client.TestName = value;
            }
        }

        /// <summary>
        /// chemin du dossier correspondant au tests, ce dossier appartient obligatoirement au dossier racine, il n'est donc pas le chemin 
        /// d'accès au fichier test comme la proprieté duration.
        /// </summary>
        public string FilePath
        {
            get
            {
                return client.FilePath;
            }
            set
            {
                client.FilePath = value;
            }
        }

        /// <summary>
        /// renvoie le numéro du test, ce numéro est défini au moment de la sauvegarde du test, il est incrémenté à chaque sauvegarde
        /// </summary>
        public int TestNumber
        {
            get
            {
                return client.TestNumber;
            }
            set
            {
                client.TestNumber = value;
            }
        }

        /// <summary>
        /// renvoi la date et heure du test, cette date et heure est défini au moment de la sauvagarde du test
        /// </summary>
        public long DateAndTime
        {
            get
            {
                return client.DateAndTime;
            }
        }

        /// <summary>
        /// Commentaires du test
        /// </summary>
        public string Comment
        {
            get
            {
                return client.Comment;
            }
            set
            {
                client.Comment = value;
            }
        }

        public void AppendComment(string text)
        {
            client.AppendComment(text);
        }
        /// <summary>
        /// renvoie la durée du test
        /// </summary>
        public double Duration
        {
            get
            {
                return client.Duration;
            }
        }

        /// <summary>
        /// renvoie la durée d'image du test, si l'array des temps d'images n'existe pas une durée de 0 est renvoyé
        /// la durée de capture correspond au temps entre deux images, elle est présente dans un fichier .cxy
        /// </summary>
        public double CaptureDuration
        {
            get
            {
                return client.CaptureDuration;
            }
            set
            {
                client.CaptureDuration = value;
            }
        }

        /// <summary>
        /// fréquence d'image, inverse du temps de capture entre deux images
        /// </summary>
        public double FrameRate
        {
            get
            {
                return client.FrameRate;
            }
        }

        /// <summary>
        /// renvoi le nombre de flux vidéo utilisés dans le test
        /// </summary>
        public int VideoCount
        {
            get
            {
                return client.VideoCount;
            }
        }

        /// <summary>
        /// renvoie l'image d'une video en jpg (coompression faible altération de quelques pixels)
        /// </summary>
        public byte[] GetImage(int videoNum)
        {
            return client.GetImage(videoNum);
        }

        /// <summary>
        /// affichage d'une image au centre de l'écran
        /// le tableau de byte contient une image au format jpg, le coté est de taille 480px, 480px
        /// si l'image est d'une autre dimension elle sera recadré au format 480, 480
        /// </summary>
        public bool SetTestImage(byte[] buffer)
        {
            // Any exception from the client, such as a bad image buffer or a channel failure, is
            // reported as false rather than raised to the COM caller.
            try
            {
                return client.SetTestImage(buffer);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// temps courrant dans le cas de la lecture d'un test
        /// </summary>
        public double CurrentTime
        {
            get
            {
                return client.CurrentTime;
            }
            set
            {
                client.CurrentTime = value;
            }
        }

        /// <summary>
        /// mode de lecture, pour permettre une lecture non temps réel en intégralité du fichier
        /// lesmesures mettent dans se mode plus de 20 secondes par minute, il ne dépend pas de la puissance de CPU
        /// </summary>
        public bool PlayingMode
        {
            get
            {
                return client.PlayingMode;
            }
            set
            {
                client.PlayingMode = value;
            }
        }

        /// <summary>
        /// lecture activé ou désactivé, ceci active ou désactive simplement le timer demandant un nouveau temps au serveur
        /// </summary>
        public bool Playing
        {
            get
            {
                return client.Playing;
            }
            set
            {
                client.Playing = value;
            }
        }

        /// <summary>
        /// changement de vitesse de lecture des tests
        /// </summary>
        public void ChangeSpeed(int speedParam)
        {
            client.ChangeSpeed(speedParam);
        }

        /// <summary>
        /// retour en arrière
        /// </summary>
        public void Backward()
        {
            client.Backward();
        }

        /// <summary>
        /// avance rapide
        /// </summary>
        public void Forward()
        {
            client.Forward();
        }

        /// <summary>
        /// indique si l'enregistrement de nouvelles données est activé ou désactivé, laisser l'enregistrement activé augmente l'occupation de la mémoire 
        /// de l'application serveur
        /// </summary>
        public bool Recording
        {
            get
            {
                return client.Recording;
            }
            set
            {
                client.Recording = value;
            }
        }


        /// <summary>
        /// Callers compare incoming window messages with this id to detect the end of recording.
        /// </summary>
        public uint EndRecordingMessageId
        {
            get
            {
                return endRecordMessageId;
            }
        }

        /// <summary>
        /// commande l'enregistrement des données, la fonction met la proprieté recording sur oui (en pause) puis envoie la demande de démarrage immédiatement
        /// pour éviter tout temps de latence, le programme appelant doit donc gérer correctement le temps de mise en route de l'enregistrement
        /// le service est measureSvr ne se débloque qu'a l'obtention de données vidéos, une attente est à prévoir pour permettre la bonne synchronisation
        /// cette fonction rend la main immédiatement, les tests sont normalement sauvegardés dans le dossier /devicesServices/myTests, si ce dossier n'existe pas, 
        /// il sera créé, il contient les tests mais également le dossier de secours, situé dans /devicesServices/myTests/saveTests
        /// </summary>
        public void RecordAsync(double duration, IntPtr hwnd)
        {
            // The handle is stored before the request is started, so a completion raised quickly
            // still finds the window. A later call replaces it, so only the latest window gets the
            // notice.
            this.recordHwnd = hwnd;
            client.RecordAsync(duration);
        }

        /// <summary>
        /// Si une fenêtre a été transmise, le message de fin d'enregistrement lui est envoyé
        /// </summary>
        private void client_RecordCompleted(object sender, RecordCompletedEventArgs e)
        {
            // Runs on whatever thread the client raises the event on. The message send is
            // asynchronous and does not depend on this thread's message loop.
            if (recordHwnd != IntPtr.Zero)
            {

                // wParam and lParam are always zero, so the message carries no result. The caller
                // must query state, such as Recording, after receiving it.
                SendMessageCallback(recordHwnd, endRecordMessageId, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            }
        }

        /// <summary>
        /// création d'un événement
        /// les evenements ou curseurs sont des objets temporaires, ils sont donc automatiquement supprimés des que l'on charge un nouveau test, 
        /// il en va de même des marqueurs de séquences de répétition
        /// </summary>
        public string CreateTimeEvent(double time, string name)
        {
            return client.CreateTimeEvent(time, name);
        }

        /// <summary>
        /// changement du nom du curseur
        /// </summary>
        public bool SetTimeEventName(string oldName, string newName)
        {
            return client.SetTimeEventName(oldName, newName);
        }

        /// <summary>
        /// suppression du curseur dont il transmet le nom
        /// </summary>
        public bool SuppressTimeEvent(string name)
        {
            return client.SuppressTimeEvent(name);
        }

        /// <summary>
        /// supprime tous les curseurs
        /// </summary>
        public void SuppressAllTimeEvents()
        {
            client.SuppressAllTimeEvents();
        }

        /// <summary>
        /// renvou le tableau [] contenant les noms des curseurs
        /// </summary>
        public string[] GetTimeEventsNames()
        {
            return client.GetTimeEventsNames();
        }


        /// <summary>
        /// renvoie le temps relatif d'un curseur dont il transmet le nom
        /// </summary>
        public float GetTimeEventTime(string name)
        {
            return client.GetTimeEventTime(name);
        }

        /// <summary>
        /// renvoie le temps d'un curseur dont il transmet le nom, ce temps est en valeur texte avec la valeur unitaire pour l'affichage sur interface
        /// </summary>
        public string GetTimeEventTimeText(string name)
        {
            return client.GetTimeEventTimeText(name);
        }

        /// <summary>
        /// Callers compare incoming window messages with this id to detect the end of sequence
        /// playback.
        /// </summary>
        public uint EndPlayingSeqMessageId
        {
            get
            {
                return endPlayingSeqMessageId;
            }
        }
        /// <summary>
        /// fonction de lecture des séquences, la lecture de séquence se fait à partir curseur de début et de fin
        /// begin et end sont des tableaux de même dimension, ils représente les curseurs de début et de fin des séquences à lire, toutes les séquences
        /// sont rejousées puis la lecture normale repart au point ou elle avait commencé avant la lecture des séquences
        /// la variable interSequenceTime force la durée minimum entre les séquences, cette attente est réalisée en lecture en temps réel mais pas en lecture temps non réel
        /// </summary>
        public void PlaySequencesAsync(double[] begin, double[] end, float interSequenceTime, IntPtr hwnd)
        {
            // Same ordering rule as RecordAsync: the handle is set before the request so an early
            // completion is still posted.
            this.playingSeqHwnd = hwnd;
            client.PlaySequencesAsync(begin, end, interSequenceTime);
        }

        /// <summary>
        /// Posts the end-of-sequences message only when a window was given. No payload is sent,
        /// including for a stopped playback if the client raises the event in that case.
        /// </summary>
        private void client_PlaySequencesCompleted(object sender, PlaySequencesCompletedEventArgs e)
        {
            if (playingSeqHwnd != IntPtr.Zero)
            {
                SendMessageCallback(playingSeqHwnd, endPlayingSeqMessageId, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            }
        }

        /// <summary>
        /// arrêt de la lecture de séquence
        /// </summary>
        public void StopPlaySequences()
        {
            client.StopPlaySequences();
        }

        /// <summary>
        /// met en pause la lecture des séquences, si rappelée une seconde fois, la lecture reprendra là ou elle a été mis en pause
        /// </summary>
        public bool PausePlaySequences()
        {
            return client.PausePlaySequences();
        }

        /// <summary>
        /// saut de séquence, cette fonction permet de changer de séquence en cours de jeu, elle permet de forcer le changement en valeur 1 ou -1
        /// </summary>
        public void SkipSequence(int sens)
        {
            client.SkipSequence(sens);
        }

        /// <summary>
        /// suppression de la mesure dont il transmet le nom
        /// </summary>
        public bool SuppressMeasure(string name)
        {
            return client.SuppressMeasure(name);
        }


        /// <summary>
        /// suppression de toutes les mesures à l'affichage, les mesures sont toujours actives, cette fonction ne sert qu'a l'interface d'affichage des résultats
        /// </summary>
        public void SuppressAllMeasures()
        {
            client.SuppressAllMeasures();
        }


        /// <summary>
        /// renvoi un tableau de chaine contenant le nom des mesres présentes à l'affichage
        /// </summary>
        public string[] GetMeasuresNames()
        {
            return client.GetMeasuresNames();
        }


        /// <summary>
        /// renvoie le temps d'une mesure dont il transmet le nom
        /// </summary>
        public float GetMeasureTime(string name)
        {
            return client.GetMeasureTime(name);
        }

        /// <summary>
        /// renvoie le temps d'une mesure dont il transmet le nom, ce temps est en valeur texte avec la valeur unitaire pour l'affichage sur interface
        /// </summary>
        public string GetMeasureTimeText(string name)
        {
            return client.GetMeasureTimeText(name);
        }

        /// <summary>
        /// renvoie la valeur d'une mesure dont il transmet le nom
        /// </summary>
        public float GetMeasureValue(string name)
        {
            return client.GetMeasureValue(name);
        }

        /// <summary>
        /// renvoie la valeur d'une mesure dont il transmet le nom, ce valeur est en texte avec la valeur unitaire pour l'affichage sur interface
        /// </summary>
        public string GetMeasureValueText(string name)
        {
            return client.GetMeasureValueText(name);
        }


    }

}
