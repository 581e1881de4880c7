namespace com.mivenia.framework.common.exception
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    using message;

    /// <summary>
    /// Specialization of the .net <see cref="Exception"/>.
    /// Marked as serializable so it will be correctly transferred to the UI.
    /// </summary>
    [Serializable]
    public class MiveniaException : Exception
    {
        private readonly Message message;
        /// <summary>
        /// Tracks whether the exception has already been reported, so that reporting can be done
        /// only once.
        /// </summary>
        private bool hasBeenRaised;

        /// <summary>
        /// Initializes a new instance of the <see cref="MiveniaException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public MiveniaException(Message message)
        {
            this.message = message;
        }


        /// <summary>
        /// Gets and sets a flag if the exception should be thrown without further information (ie. no stack trace)
        /// </summary>
        public bool WithOutStackTrace { get; set; }
        
        /// <summary>
        /// Gets the exception message.
        /// </summary>
        public override string Message
        {
            get
            {
                // Comes from the Message object; it is null if no formatted text has been set and
                // throws when message is null.
                return this.message.FormattedMessage;
            }
        }

        /// <summary>
        /// Gets the core message.
        /// </summary>
        public Message CoreMessage
        {
            get
            {
                return this.message;
            }
        }

        /// <summary>
        /// Reports the exception through <see cref="ExceptionRaisedEvent"/>, once only; the stack trace
        /// is left out when <see cref="WithOutStackTrace"/> is set.
        /// </summary>
        public void Raise()
        {
            if (this.hasBeenRaised)
            {
                return;
            }

            this.hasBeenRaised = true;
            ExceptionRaisedEvent?.Invoke(this.WithOutStackTrace ? null : this.StackTrace, this.message);
        }


        /// <summary>
        /// Occurs when an exception is raised.
        /// </summary>
        public static event ExceptionRaisedEventHandler ExceptionRaisedEvent;

        /// <summary>
        /// Represents a delegate used for messaging.
        /// </summary>
        /// <param name="stackTrace">
        /// The stackTrace.
        /// </param>
        /// <param name="message">
        /// A Message.
        /// </param>
        public delegate void ExceptionRaisedEventHandler(string stackTrace, Message message);
    }
}
