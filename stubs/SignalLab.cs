// Stand-in for the Ixvotix.SignalLab types that the audio components share: written for this project
// from the calls in src/.
using System;

namespace Ixvotix.SignalLab
{
    public delegate void ErrorEvent(object Sender, ErrorEventArgs Args);
    public delegate void WarningEvent(object Sender, WarningEventArgs Args);

    public class ErrorEventArgs : EventArgs
    {
        public ErrorEventArgs(string message, int code, bool handled)
        {
            Message = message;
            Code = code;
            Handled = handled;
        }

        public string Message { get; private set; }
        public int Code { get; private set; }
        public bool Handled { get; set; }
    }

    public class WarningEventArgs : EventArgs
    {
        public WarningEventArgs(string message, int code)
        {
            Message = message;
            Code = code;
        }

        public string Message { get; private set; }
        public int Code { get; private set; }
    }

    public enum ClockSource { InternalClock, ExternalClock }

    public enum SynchronizeType { Buffered, Synchronous }
}
