/*
 * Holds one progress report: a percentage, a message, an optional exception and a flag for showing
 * the message, all filled in by the constructor.
 */
using System;

namespace RENVAFEN
{
    internal class Progress
    {
        public string Message { get; set; }


        public int Percentage { get; set; }


        /// <summary>
        /// Only the constructor can set this, and it stays null unless an exception is passed in.
        /// </summary>
        public Exception Exception { get; private set; }


        public bool ShowMessage { get; set; }


        public Progress(int percentage, string message, Exception exception = null, bool showMessage = false)
        {
            Percentage = percentage;
            Message = message;
            Exception = exception;
            ShowMessage = showMessage;
        }
    }
}
