/*
 * Creates WCF client proxies for ICmxService and forwards calls to the service through the opened
 * channel. The NewClient factories connect either over a local named pipe or over TCP, raise the
 * binding's size quotas, open the channel, and return null instead of throwing when setup fails.
 * Most members are one-line passthroughs to base.Channel. Record and PlaySequences also have an
 * event-based path: the public ...Async method hands cached begin, end and completion delegates to
 * ClientBase.InvokeAsync, and the completion callback raises RecordCompleted or
 * PlaySequencesCompleted with the results. CloseConnection ends the session, and falls back to
 * Abort when a graceful close fails.
 */
namespace Ralralin.Services
{
    using System;
    using System.Runtime.CompilerServices;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Threading;

    /// <summary>
    /// The proxy implements ICmxService itself, so callers hold a single object. All constructors
    /// are private, so outside code gets instances only from the NewClient factories, which also
    /// open the channel.
    /// </summary>
    public class CmxClient : ClientBase<ICmxService>, ICmxService
    {
        /// <summary>
        /// Backing delegate for the RecordCompleted event. OnRecordCompleted copies it before
        /// invoking it.
        /// </summary>
        private EventHandler<RecordCompletedEventArgs> onRecordCompleted;
        /// <summary>
        /// These three delegates are created on the first RecordAsync call and reused afterwards,
        /// so later calls allocate no new delegates.
        /// </summary>
        private ClientBase<ICmxService>.BeginOperationDelegate onBeginRecordDelegate;
        private ClientBase<ICmxService>.EndOperationDelegate onEndRecordDelegate;
        private SendOrPostCallback onRecordCompletedDelegate;
        private EventHandler<PlaySequencesCompletedEventArgs> onPlaySequencesCompleted;
        /// <summary>
        /// Same lazy caching as the Record delegates, filled by the first PlaySequencesAsync call.
        /// </summary>
        private ClientBase<ICmxService>.BeginOperationDelegate onBeginPlaySequencesDelegate;
        private ClientBase<ICmxService>.EndOperationDelegate onEndPlaySequencesDelegate;
        private SendOrPostCallback onPlaySequencesCompletedDelegate;

        private CmxClient()
        {
        }

        private CmxClient(string endpointConfigurationName) : base(endpointConfigurationName)
        {
        }

        private CmxClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress)
        {
        }

        private CmxClient(string endpointConfigurationName, EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress)
        {
        }

        /// <summary>
        /// The factories use this constructor, which takes the binding and address built in code
        /// rather than read from configuration.
        /// </summary>
        private CmxClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        /// <summary>
        /// Connects to the service on this machine over a named pipe with transport security off.
        /// Returns an opened client, or null if any step throws.
        /// </summary>
        public static CmxClient NewClient()
        {
            CmxClient client = null;
            try
            {
                // LocalUri is a static field declared at the end of the class. Its initializer has
                // already run before any static method executes.
                EndpointAddress remoteAddress = new EndpointAddress(LocalUri);
                client = new CmxClient(new NetNamedPipeBinding(NetNamedPipeSecurityMode.None), remoteAddress);
                // The binding is read back from the endpoint. The null check skips the quota
                // changes if the binding is not a NetNamedPipeBinding.
                NetNamedPipeBinding binding = client.Endpoint.Binding as NetNamedPipeBinding;
                if (binding != null)
                {
                    // Raises both limits to 1,000,000 so larger replies, such as the byte arrays
                    // from GetImage, fit within WCF's much smaller default quotas. Both are set
                    // before Open.
                    binding.MaxReceivedMessageSize = 1000000;
                    binding.ReaderQuotas.MaxArrayLength = 1000000;
                }
                // Open throws if nothing is listening at the address, and the catch below handles
                // it.
                client.Open();
            }
            catch
            {
                // An opened channel is shut down gracefully. Otherwise the channel factory is
                // aborted, which releases it without the close handshake a failed channel may not
                // support.
                if ((client != null) && (client.State == CommunicationState.Opened))
                {
                    client.Close();
                }
                else if (client != null)
                {
                    client.ChannelFactory.Abort();
                }
                // The caller sees null rather than the exception, so it must check the result
                // before use.
                client = null;
            }
            return client;
        }

        public static CmxClient NewClient(byte[] ipAddressBytes)
        {
            EndpointAddress epAddress = new EndpointAddress("net.tcp://" + ipAddressBytes[0] + "." + ipAddressBytes[1] + "." + ipAddressBytes[2] + "." + ipAddressBytes[3] + "/Ralralin.Services");
            return NewNetTcpClient(epAddress);
        }

        /// <summary>
        /// Same create, raise quotas, open pattern as the named-pipe factory, but over TCP with
        /// security mode None. Returns null on any failure.
        /// </summary>
        private static CmxClient NewNetTcpClient(EndpointAddress epAddress)
        {
            CmxClient client = null;
            try
            {
                client = new CmxClient(new NetTcpBinding(SecurityMode.None), epAddress);
                // Permits the Windows delegation impersonation level on the client credentials.
                // The binding's security mode is None.
                client.ClientCredentials.Windows.AllowedImpersonationLevel = System.Security.Principal.TokenImpersonationLevel.Delegation;
                NetTcpBinding binding = client.Endpoint.Binding as NetTcpBinding;
                if (binding != null)
                {
                    // Same 1,000,000 quotas as the pipe client.
                    binding.MaxReceivedMessageSize = 1000000;
                    binding.ReaderQuotas.MaxArrayLength = 1000000;
                }
                client.Open();
            }
            catch
            {
                if ((client != null) && (client.State == CommunicationState.Opened))
                {
                    client.Close();
                }
                else if (client != null)
                {
                    client.ChannelFactory.Abort();
                }
                client = null;
            }
            return client;
        }

        /// <summary>
        /// Opens a new connection to the same service as an existing client. If the address exactly
        /// matches LocalUri, it reconnects over the named pipe; any other address is treated as
        /// TCP. A null argument throws here.
        /// </summary>
        public static CmxClient NewClient(CmxClient clientToDuplicate)
        {
            if (clientToDuplicate.Endpoint.Address.Uri.AbsoluteUri.Equals(LocalUri))
            {
                return NewClient();
            }
            // Only the address is copied. The new client gets a fresh binding with the standard
            // quotas from NewNetTcpClient.
            EndpointAddress epAddress = new EndpointAddress(clientToDuplicate.Endpoint.Address.Uri.AbsoluteUri);
            return NewNetTcpClient(epAddress);
        }

        /// <summary>
        /// Close can throw, for example when the channel is faulted or the service is gone. Abort
        /// then tears the connection down without further communication.
        /// </summary>
        public void CloseConnection()
        {
            try
            {
                this.Close();
            }
            catch
            {
                this.Abort();
            }
        }

        /// <summary>
        /// Like the other passthroughs, this lets communication exceptions reach the caller.
        /// </summary>
        public void SignalClientId(string clientId)
        {
            base.Channel.SignalClientId(clientId);
        }

        public long ServerDateAndTime =>
            base.Channel.ServerDateAndTime;
        public string DefaultFolder
        {
            get
            {
                return base.Channel.DefaultFolder;
            }
            set
            {
                base.Channel.DefaultFolder = value;
            }
        }

        public string[] GetAllTestsPaths() =>
            base.Channel.GetAllTestsPaths();
        public string[] GetTestsPaths(string folder) =>
            base.Channel.GetTestsPaths(folder);
        public string[] GetRootFoldersPaths() =>
            base.Channel.GetRootFoldersPaths();
        public string[] GetFoldersPathsIn(string folder) =>
            base.Channel.GetFoldersPathsIn(folder);
        public string[] GetTestsPathsIn(string folder) =>
            base.Channel.GetTestsPathsIn(folder);
        public bool OpenTest(string testPath) =>
            base.Channel.OpenTest(testPath);
        public bool SaveTest() =>
            base.Channel.SaveTest();
        public bool SaveTestAs(string fileName) =>
            base.Channel.SaveTestAs(fileName);
        public string GetTestName() =>
            base.Channel.GetTestName();
        public string TestName
        {
            get
            {
                return base.Channel.TestName;
            }
            set
            {
                base.Channel.TestName = value;
            }
        }

        public string FilePath
        {
            get
            {
                return base.Channel.FilePath;
            }
            set
            {
                base.Channel.FilePath = value;
            }
        }

        public int TestNumber
        {
            get
            {
                return base.Channel.TestNumber;
            }
            set
            {
                base.Channel.TestNumber = value;
            }
        }

        public long DateAndTime =>
            base.Channel.DateAndTime;
        public string Comment
        {
            get
            {
                return base.Channel.Comment;
            }
            set
            {
                base.Channel.Comment = value;
            }
        }

        public void AppendComment(string text)
        {
            base.Channel.AppendComment(text);
        }

        public double Duration =>
            base.Channel.Duration;
        public double CaptureDuration
        {
            get
            {
                return base.Channel.CaptureDuration;
            }
            set
            {
                base.Channel.CaptureDuration = value;
            }
        }

        public double FrameRate =>
            base.Channel.FrameRate;
        public int VideoCount =>
            base.Channel.VideoCount;
        public byte[] GetImage(int videoNum) =>
            base.Channel.GetImage(videoNum);
        /// <summary>
        /// Unlike the other passthroughs, this catches every exception and returns false. A
        /// transport failure therefore looks the same as the service returning false.
        /// </summary>
        public bool SetTestImage(byte[] buffer)
        {
            try
            {
                return base.Channel.SetTestImage(buffer);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public double CurrentTime
        {
            get
            {
                return base.Channel.CurrentTime;
            }
            set
            {
                base.Channel.CurrentTime = value;
            }
        }

        public bool PlayingMode
        {
            get
            {
                return base.Channel.PlayingMode;
            }
            set
            {
                base.Channel.PlayingMode = value;
            }
        }

        public bool Playing
        {
            get
            {
                return base.Channel.Playing;
            }
            set
            {
                base.Channel.Playing = value;
            }
        }

        public void ChangeSpeed(int speedParam)
        {
            base.Channel.ChangeSpeed(speedParam);
        }

        public void Backward()
        {
            base.Channel.Backward();
        }

        public void Forward()
        {
            base.Channel.Forward();
        }

        public bool Recording
        {
            get
            {
                return base.Channel.Recording;
            }
            set
            {
                base.Channel.Recording = value;
            }
        }

        /// <summary>
        /// Asynchronous begin/end pair for recording. EndRecord must be given the IAsyncResult
        /// returned by BeginRecord and yields a double.
        /// </summary>
        public IAsyncResult BeginRecord(double duration, AsyncCallback callback, object state) =>
            base.Channel.BeginRecord(duration, callback, state);
        public double EndRecord(IAsyncResult ar) =>
            base.Channel.EndRecord(ar);
        /// <summary>
        /// Add and remove are marked Synchronized, so they lock on this instance and concurrent
        /// subscribers cannot lose each other's handlers.
        /// </summary>
        public event EventHandler<RecordCompletedEventArgs> RecordCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.onRecordCompleted = (EventHandler<RecordCompletedEventArgs>) Delegate.Combine(this.onRecordCompleted, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.onRecordCompleted = (EventHandler<RecordCompletedEventArgs>) Delegate.Remove(this.onRecordCompleted, value);
            }
        }

        /// <summary>
        /// Starts recording without blocking and with no user state. The result arrives through
        /// RecordCompleted.
        /// </summary>
        public void RecordAsync(double duration)
        {
            this.RecordAsync(duration, null);
        }

        private void RecordAsync(double duration, object userState)
        {
            // Creates the three delegates only when they are still null.
            if (this.onBeginRecordDelegate == null)
            {
                this.onBeginRecordDelegate = new ClientBase<ICmxService>.BeginOperationDelegate(this.OnBeginRecord);
            }
            if (this.onEndRecordDelegate == null)
            {
                this.onEndRecordDelegate = new ClientBase<ICmxService>.EndOperationDelegate(this.OnEndRecord);
            }
            if (this.onRecordCompletedDelegate == null)
            {
                this.onRecordCompletedDelegate = new SendOrPostCallback(this.OnRecordCompleted);
            }
            // InvokeAsync calls OnBeginRecord with the argument array, OnEndRecord when the call
            // finishes, and then posts OnRecordCompleted through the synchronization context
            // captured when the operation started.
            base.InvokeAsync(this.onBeginRecordDelegate, new object[] { duration }, this.onEndRecordDelegate, this.onRecordCompletedDelegate, userState);
        }

        /// <summary>
        /// inValues[0] is the boxed double placed in the array in RecordAsync. The index and type
        /// must stay in step with that array.
        /// </summary>
        private IAsyncResult OnBeginRecord(object[] inValues, AsyncCallback asyncCallback, object state) =>
            this.BeginRecord((double) inValues[0], asyncCallback, state);

        /// <summary>
        /// Wraps the single double result so RecordCompletedEventArgs.Duration can read it as
        /// results[0].
        /// </summary>
        private object[] OnEndRecord(IAsyncResult result) =>
            new object[] { this.EndRecord(result) };

        private void OnRecordCompleted(object state)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot leave a null delegate to invoke.
            EventHandler<RecordCompletedEventArgs> handler = this.onRecordCompleted;
            if (handler != null)
            {
                // The state passed to the completion callback is InvokeAsyncCompletedEventArgs.
                // Its Error and Cancelled values travel with the results, so Duration rethrows a
                // failed call instead of returning a value.
                ClientBase<ICmxService>.InvokeAsyncCompletedEventArgs e = (ClientBase<ICmxService>.InvokeAsyncCompletedEventArgs) state;
                handler(this, new RecordCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public string CreateTimeEvent(double time, string name) =>
            base.Channel.CreateTimeEvent(time, name);
        public bool SetTimeEventName(string oldName, string newName) =>
            base.Channel.SetTimeEventName(oldName, newName);
        public bool SuppressTimeEvent(string name) =>
            base.Channel.SuppressTimeEvent(name);
        public void SuppressAllTimeEvents()
        {
            base.Channel.SuppressAllTimeEvents();
        }

        public string[] GetTimeEventsNames() =>
            base.Channel.GetTimeEventsNames();
        public float GetTimeEventTime(string name) =>
            base.Channel.GetTimeEventTime(name);
        public string GetTimeEventTimeText(string name) =>
            base.Channel.GetTimeEventTimeText(name);
        /// <summary>
        /// Asynchronous begin/end pair for playing sequences. The begin and end arrays go to the
        /// service unchanged, and EndPlaySequences yields the service's bool.
        /// </summary>
        public IAsyncResult BeginPlaySequences(double[] begin, double[] end, float interSequenceTime, AsyncCallback serviceCompleteCallback, object state) =>
            base.Channel.BeginPlaySequences(begin, end, interSequenceTime, serviceCompleteCallback, state);
        public bool EndPlaySequences(IAsyncResult ar) =>
            base.Channel.EndPlaySequences(ar);
        /// <summary>
        /// Synchronized add and remove, matching RecordCompleted.
        /// </summary>
        public event EventHandler<PlaySequencesCompletedEventArgs> PlaySequencesCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.onPlaySequencesCompleted = (EventHandler<PlaySequencesCompletedEventArgs>) Delegate.Combine(this.onPlaySequencesCompleted, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.onPlaySequencesCompleted = (EventHandler<PlaySequencesCompletedEventArgs>) Delegate.Remove(this.onPlaySequencesCompleted, value);
            }
        }

        /// <summary>
        /// Starts sequence playback without blocking and with no user state. Completion is reported
        /// through PlaySequencesCompleted.
        /// </summary>
        public void PlaySequencesAsync(double[] begin, double[] end, float interSequenceTime)
        {
            this.PlaySequencesAsync(begin, end, interSequenceTime, null);
        }

        private void PlaySequencesAsync(double[] begin, double[] end, float interSequenceTime, object userState)
        {
            if (this.onBeginPlaySequencesDelegate == null)
            {
                this.onBeginPlaySequencesDelegate = new ClientBase<ICmxService>.BeginOperationDelegate(this.OnBeginPlaySequences);
            }
            if (this.onEndPlaySequencesDelegate == null)
            {
                this.onEndPlaySequencesDelegate = new ClientBase<ICmxService>.EndOperationDelegate(this.OnEndPlaySequences);
            }
            if (this.onPlaySequencesCompletedDelegate == null)
            {
                this.onPlaySequencesCompletedDelegate = new SendOrPostCallback(this.OnPlaySequencesCompleted);
            }
            // The argument order, begin, end, interSequenceTime, must match the indexes and casts
            // in OnBeginPlaySequences.
            base.InvokeAsync(this.onBeginPlaySequencesDelegate, new object[] { begin, end, interSequenceTime }, this.onEndPlaySequencesDelegate, this.onPlaySequencesCompletedDelegate, userState);
        }

        /// <summary>
        /// Unboxing needs exact types. inValues[2] is a boxed float because it came from the float
        /// parameter, so the cast succeeds.
        /// </summary>
        private IAsyncResult OnBeginPlaySequences(object[] inValues, AsyncCallback asyncCallback, object state) =>
            this.BeginPlaySequences((double[]) inValues[0], (double[]) inValues[1], (float) inValues[2], asyncCallback, state);

        /// <summary>
        /// Wraps the bool from EndPlaySequences as a one-element results array for the completion
        /// event args.
        /// </summary>
        private object[] OnEndPlaySequences(IAsyncResult result) =>
            new object[] { this.EndPlaySequences(result) };

        private void OnPlaySequencesCompleted(object state)
        {
            // Copies the handler to a local for the same reason as OnRecordCompleted.
            EventHandler<PlaySequencesCompletedEventArgs> handler = this.onPlaySequencesCompleted;
            if (handler != null)
            {
                // Error, Cancelled and UserState are passed on so subscribers can tell a failed or
                // cancelled playback from a completed one.
                ClientBase<ICmxService>.InvokeAsyncCompletedEventArgs e = (ClientBase<ICmxService>.InvokeAsyncCompletedEventArgs) state;
                handler(this, new PlaySequencesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void StopPlaySequences()
        {
            base.Channel.StopPlaySequences();
        }

        public bool PausePlaySequences() =>
            base.Channel.PausePlaySequences();
        /// <summary>
        /// The sens value goes to the service unchanged.
        /// </summary>
        public void SkipSequence(int sens)
        {
            base.Channel.SkipSequence(sens);
        }

        public bool SuppressMeasure(string name) =>
            base.Channel.SuppressMeasure(name);
        public void SuppressAllMeasures()
        {
            base.Channel.SuppressAllMeasures();
        }

        public string[] GetMeasuresNames() =>
            base.Channel.GetMeasuresNames();
        public float GetMeasureTime(string name) =>
            base.Channel.GetMeasureTime(name);
        public string GetMeasureTimeText(string name) =>
            base.Channel.GetMeasureTimeText(name);
        public float GetMeasureValue(string name) =>
            base.Channel.GetMeasureValue(name);
        public string GetMeasureValueText(string name) =>
            base.Channel.GetMeasureValueText(name);

        /// <summary>
        /// Address used by the named-pipe factory, and by NewClient(CmxClient) to recognise a
        /// client that is already local.
        /// </summary>
        private static string LocalUri = "net.pipe://localhost/Ralralin.Services";
    }
}
