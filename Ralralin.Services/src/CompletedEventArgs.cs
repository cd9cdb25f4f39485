namespace Ralralin.Services
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;

    [GeneratedCode("System.ServiceModel", "3.0.0.0"), DebuggerStepThrough]
    public class RecordCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public RecordCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public double Duration
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (double) this.results[0];
            }
        }
    }

    [DebuggerStepThrough, GeneratedCode("System.ServiceModel", "3.0.0.0")]
    public class PlaySequencesCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public PlaySequencesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }
    }
}
