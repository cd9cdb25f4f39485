using System;
using System.Runtime.InteropServices;

namespace WcfCmxClientCOM
{
    [Guid("7FBE5D18-6C7B-47cb-8C68-D5B338E15E81")]

    public interface ICmxClientCOM
    {
      
        /// <summary>
        /// Must be called, or CreateTcpClient must be called, before any other member. Every other
        /// member uses the client these create.
        /// </summary>
        void CreateLocalClient();
        /// <summary>
        /// Expects the 4 bytes of an IPv4 server address. They are kept and returned by IpAddress.
        /// </summary>
        void CreateTcpClient(byte[] ipAddressBytes);

        /// <summary>
        /// Returns 0 if the client was created locally, 1 if the client was created over TCP
        /// </summary>
        int BindingMode { get;}

        /// <summary>
        /// After closing, the same object still refers to the closed client. A create method must
        /// be called again before further use.
        /// </summary>
        void CloseConnection();

        /// <summary>
        /// Returns server IP address.
        /// </summary>
        byte[] IpAddress { get; }
        /// <summary>
        /// Signale sa présence au serveur.
        /// </summary>
        void SignalClientId(string clientId);

        /// <summary>
        /// mesure de l'heure du serveur
        /// la proprietete renvoie une date et heure en ticks
        /// </summary>
        long ServerDateAndTime { get; }

        /// <summary>
        /// chemin de dossier par defaut pour l'ouverture de fichier
        /// </summary>
        string DefaultFolder { get; set; }

        /// <summary>
        /// renvoie un tableaux de chaine de charactere contenant l'ensemble des tests, chaines contenant le chemin complet des fichiers tests
        /// </summary>
        string[] GetAllTestsPaths();
        /// <summary>
        /// Forwards the folder unchanged to the server.
        /// </summary>
        string[] GetTestsPaths(string folder);

        /// <summary>
        /// renvoie un tableaux de chaine de charactere contenant la liste des dossiers de la racine
        /// </summary>
        string[] GetRootFoldersPaths();

        /// <summary>
        /// renvoie un tableaux de chaine de charactere contenant la liste des sous dossiers du dossier
        /// Si le dossier ne possède pas de sous dossiers un tableau vide sera renvoyé
        /// </summary>
        string[] GetFoldersPathsIn(string folder);

        /// <summary>
        /// renvoie la liste des tests contenus dans un dossier
        /// </summary>
        string[] GetTestsPathsIn(string folder);

        /// <summary>
        /// ouvre un test, supprime les objets "temporaires" présents dans le test (curseurs, événements, etc)
        /// </summary>
        bool OpenTest(string testPath);

        /// <summary>
        /// sauvegarde le test ouvert
        /// </summary>
        bool SaveTest();
        /// <summary>
        /// Saves the open test under the given file name and returns the server's success flag.
        /// </summary>
        bool SaveTestAs(string fileName);

        /// <summary>
        /// nom du test ouvert
        /// </summary>
        string TestName { get; set; }

        /// <summary>
        /// chemin du dossier correspondant au tests, ce dossier appartient obligatoirement au dossier racine, il n'est donc pas le chemin 
        /// d'accès au fichier test comme la proprieté duration.
        /// </summary>
        string FilePath { get; set; }

        /// <summary>
        /// renvoie le numéro du test, ce numéro est défini au moment de la sauvegarde du test, il est incrémenté à chaque sauvegarde
        /// </summary>
        int TestNumber { get; set; }

        /// <summary>
        /// renvoi la date et heure du test, cette date et heure est défini au moment de la sauvagarde du test
        /// </summary>
        long DateAndTime { get; }

        /// <summary>
        /// Commentaires du test
        /// </summary>
        string Comment { get; set; }

        /// <summary>
        /// Adds text to the test comment rather than replacing it as setting Comment does.
        /// </summary>
        void AppendComment(string text);
        /// <summary>
        /// renvoie la durée du test
        /// </summary>
        double Duration { get; }

        /// <summary>
        /// renvoie la durée d'image du test, si l'array des temps d'images n'existe pas une durée de 0 est renvoyé
        /// la durée de capture correspond au temps entre deux images, elle est présente dans un fichier .cxy
        /// </summary>
        double CaptureDuration { get; set; }

        /// <summary>
        /// fréquence d'image, inverse du temps de capture entre deux images
        /// </summary>
        double FrameRate { get; }

        /// <summary>
        /// renvoi le nombre de flux vidéo utilisés dans le test
        /// </summary>
        int VideoCount { get;}

        /// <summary>
        /// renvoie l'image d'une video en jpg (coompression faible altération de quelques pixels)
        /// </summary>
        byte[] GetImage(int videoNum);

        /// <summary>
        /// affichage d'une image au centre de l'écran
        /// le tableau de byte contient une image au format jpg, le coté est de taille 480px, 480px
        /// si l'image est d'une autre dimension elle sera recadré au format 480, 480
        /// </summary>
        bool SetTestImage(byte[] buffer);

        /// <summary>
        /// temps courrant dans le cas de la lecture d'un test
        /// </summary>
        double CurrentTime { get; set; }

        /// <summary>
        /// mode de lecture, pour permettre une lecture non temps réel en intégralité du fichier
        /// lesmesures mettent dans se mode plus de 20 secondes par minute, il ne dépend pas de la puissance de CPU
        /// </summary>
        bool PlayingMode { get; set; }

        /// <summary>
        /// lecture activé ou désactivé, ceci active ou désactive simplement le timer demandant un nouveau temps au serveur
        /// </summary>
        bool Playing { get; set; }

        /// <summary>
        /// changement de vitesse de lecture des tests
        /// </summary>
        void ChangeSpeed(int speedChange);

        /// <summary>
        /// retour en arrière
        /// </summary>
        void Backward();

        /// <summary>
        /// avance rapide
        /// </summary>
        void Forward();

        /// <summary>
        /// indique si l'enregistrement de nouvelles données est activé ou désactivé, laisser l'enregistrement activé augmente l'occupation de la mémoire 
        /// de l'application serveur
        /// </summary>
        bool Recording { get; set; }

        /// <summary>
        /// The registered window message id that is sent to the window given to RecordAsync when
        /// recording completes. The same id is returned for the life of the process session.
        /// </summary>
        uint EndRecordingMessageId { get; }
        /// <summary>
        /// commande l'enregistrement des données, la fonction met la proprieté recording sur oui (en pause) puis envoie la demande de démarrage immédiatement
        /// pour éviter tout temps de latence, le programme appelant doit donc gérer correctement le temps de mise en route de l'enregistrement
        /// le service est measureSvr ne se débloque qu'a l'obtention de données vidéos, une attente est à prévoir pour permettre la bonne synchronisation
        /// cette fonction rend la main immédiatement, les tests sont normalement sauvegardés dans le dossier /devicesServices/myTests, si ce dossier n'existe pas, 
        /// il sera créé, il contient les tests mais également le dossier de secours, situé dans /devicesServices/myTests/saveTests
        /// </summary>
        void RecordAsync(double duration, IntPtr hwnd);

        /// <summary>
        /// création d'un événement
        /// les evenements ou curseurs sont des objets temporaires, ils sont donc automatiquement supprimés des que l'on charge un nouveau test, 
        /// il en va de même des marqueurs de séquences de répétition
        /// </summary>
        string CreateTimeEvent(double time, string name);

        /// <summary>
        /// changement du nom du curseur
        /// </summary>
        bool SetTimeEventName(string oldName, string newName);

        /// <summary>
        /// renvou le tableau [] contenant les noms des curseurs
        /// </summary>
        string[] GetTimeEventsNames();

        /// <summary>
        /// suppression du curseur dont il transmet le nom
        /// </summary>
        bool SuppressTimeEvent(string name);

        /// <summary>
        /// supprime tous les curseurs
        /// </summary>
        void SuppressAllTimeEvents();

        /// <summary>
        /// renvoie le temps relatif d'un curseur dont il transmet le nom
        /// </summary>
        float GetTimeEventTime(string name);

        /// <summary>
        /// renvoie le temps d'un curseur dont il transmet le nom, ce temps est en valeur texte avec la valeur unitaire pour l'affichage sur interface
        /// </summary>
        string GetTimeEventTimeText(string name);

        /// <summary>
        /// The registered window message id that is sent to the window given to PlaySequencesAsync
        /// when sequence playback completes. Zero as the window handle disables the notice.
        /// </summary>
        uint EndPlayingSeqMessageId { get; }
        /// <summary>
        /// fonction de lecture des séquences, la lecture de séquence se fait à partir curseur de début et de fin
        /// begin et end sont des tableaux de même dimension, ils représente les curseurs de début et de fin des séquences à lire, toutes les séquences
        /// sont rejousées puis la lecture normale repart au point ou elle avait commencé avant la lecture des séquences
        /// la variable interSequenceTime force la durée minimum entre les séquences, cette attente est réalisée en lecture en temps réel mais pas en lecture temps non réel
        /// </summary>
        void PlaySequencesAsync(double[] begin, double[] end, float interSequenceTime, IntPtr hwnd);

        /// <summary>
        /// arrêt de la lecture de séquence
        /// </summary>
        void StopPlaySequences();

        /// <summary>
        /// met en pause la lecture des séquences, si rappelée une seconde fois, la lecture reprendra là ou elle a été mis en pause
        /// </summary>
        bool PausePlaySequences();

        /// <summary>
        /// saut de séquence, cette fonction permet de changer de séquence en cours de jeu, elle permet de forcer le changement en valeur 1 ou -1
        /// </summary>
        void SkipSequence(int sens);

        /// <summary>
        /// renvoi un tableau de chaine contenant le nom des mesres présentes à l'affichage
        /// </summary>
        
        string[] GetMeasuresNames();

        /// <summary>
        /// suppression de la mesure dont il transmet le nom
        /// </summary>
        bool SuppressMeasure(string name);

        /// <summary>
        /// suppression de toutes les mesures à l'affichage, les mesures sont toujours actives, cette fonction ne sert qu'a l'interface d'affichage des résultats
        /// </summary>
        void SuppressAllMeasures();

        /// <summary>
        /// renvoie le temps d'une mesure dont il transmet le nom
        /// </summary>
        float GetMeasureTime(string name);

        /// <summary>
        /// renvoie le temps d'une mesure dont il transmet le nom, ce temps est en valeur texte avec la valeur unitaire pour l'affichage sur interface
        /// </summary>
        string GetMeasureTimeText(string name);

        /// <summary>
        /// renvoie la valeur d'une mesure dont il transmet le nom
        /// </summary>
        float GetMeasureValue(string name);

        /// <summary>
        /// renvoie la valeur d'une mesure dont il transmet le nom, ce valeur est en texte avec la valeur unitaire pour l'affichage sur interface
        /// </summary>
        string GetMeasureValueText(string name);

    }

}
