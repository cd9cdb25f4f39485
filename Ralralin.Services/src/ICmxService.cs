/*
 * Declares the WCF contract that clients call on the server. Each method, and each property
 * accessor marked with OperationContract, becomes a remote operation, so a property whose setter
 * is unmarked can only be read over the wire. Record and PlaySequences follow the asynchronous
 * Begin/End pattern: the End method carries no attribute and is joined to its Begin method by name
 * into one operation. StopPlaySequences, PausePlaySequences and SkipSequence are what the play
 * form calls to control a playback started with PlaySequences.
 */
namespace Ralralin.Services
{
    using System;
    using System.ServiceModel;

    [ServiceContract]
    public interface ICmxService
    {
        [OperationContract]
        void SignalClientId(string clientId);

        long ServerDateAndTime { [OperationContract] get; }

        string DefaultFolder { [OperationContract] get; [OperationContract] set; }

        [OperationContract]
        string[] GetAllTestsPaths();

        [OperationContract]
        string[] GetTestsPaths(string folder);

        [OperationContract]
        string[] GetRootFoldersPaths();

        [OperationContract]
        string[] GetFoldersPathsIn(string folder);

        [OperationContract]
        string[] GetTestsPathsIn(string folder);

        [OperationContract]
        bool OpenTest(string testPath);

        [OperationContract]
        bool SaveTest();

        [OperationContract]
        bool SaveTestAs(string fileName);

        [OperationContract]
        string GetTestName();

        string TestName { [OperationContract] get; [OperationContract] set; }

        string FilePath { [OperationContract] get; [OperationContract] set; }

        int TestNumber { [OperationContract] get; [OperationContract] set; }

        long DateAndTime { [OperationContract] get; }

        string Comment { [OperationContract] get; [OperationContract] set; }

        [OperationContract]
        void AppendComment(string text);

        double Duration { [OperationContract] get; }

        double CaptureDuration { [OperationContract] get; [OperationContract] set; }

        double FrameRate { [OperationContract] get; }

        int VideoCount { [OperationContract] get; }

        [OperationContract]
        byte[] GetImage(int videoNum);

        [OperationContract]
        bool SetTestImage(byte[] buffer);

        double CurrentTime { [OperationContract] get; [OperationContract] set; }

        bool PlayingMode { [OperationContract] get; [OperationContract] set; }

        bool Playing { [OperationContract] get; [OperationContract] set; }

        [OperationContract]
        void ChangeSpeed(int speedParam);

        [OperationContract]
        void Backward();

        [OperationContract]
        void Forward();

        bool Recording { [OperationContract] get; [OperationContract] set; }

        /// <summary>
        /// With AsyncPattern, WCF exposes BeginRecord and EndRecord as one operation named Record:
        /// the duration goes in the request and the double in the reply, while the AsyncCallback
        /// and state stay on the calling side.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginRecord(double duration, AsyncCallback callback, object state);

        double EndRecord(IAsyncResult ar);

        [OperationContract]
        string CreateTimeEvent(double time, string name);

        [OperationContract]
        bool SetTimeEventName(string oldName, string newName);

        [OperationContract]
        bool SuppressTimeEvent(string name);

        [OperationContract]
        void SuppressAllTimeEvents();

        [OperationContract]
        string[] GetTimeEventsNames();

        [OperationContract]
        float GetTimeEventTime(string name);

        [OperationContract]
        string GetTimeEventTimeText(string name);

        /// <summary>
        /// begin and end are paired by index; the play form sorts the selected event times and
        /// takes them two by two, so five selected times t0 to t4 give begin {t0, t2} and end {t1,
        /// t3}, and t4 is left out.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginPlaySequences(double[] begin, double[] end, float interSequenceTime, AsyncCallback serviceCompleteCallback, object state);

        bool EndPlaySequences(IAsyncResult ar);

        [OperationContract]
        void StopPlaySequences();

        /// <summary>
        /// The play form shows "Paused" when this returns true and "Playing" otherwise, so it reads
        /// the result as the new paused state.
        /// </summary>
        [OperationContract]
        bool PausePlaySequences();

        /// <summary>
        /// The play form passes -1 for its Previous button and 1 for Next.
        /// </summary>
        [OperationContract]
        void SkipSequence(int sens);

        [OperationContract]
        bool SuppressMeasure(string name);

        [OperationContract]
        void SuppressAllMeasures();

        [OperationContract]
        string[] GetMeasuresNames();

        [OperationContract]
        float GetMeasureTime(string name);

        [OperationContract]
        string GetMeasureTimeText(string name);

        [OperationContract]
        float GetMeasureValue(string name);

        [OperationContract]
        string GetMeasureValueText(string name);
    }
}
