namespace com.mivenia.framework.common.message
{
    using System.Diagnostics.CodeAnalysis;

    using com.mivenia.framework.common.exception;

    /// <summary>
    /// Represents a message.
    /// </summary>
    public class Message
    {
        private readonly MessageCategory messageCategory;

        private readonly string messageCode;

        private readonly string[] values;

        /// <summary>
        /// Stays null until set; the code, category and values are fixed when the object is built,
        /// but this text can change later.
        /// </summary>
        private string formattedMessage;

        /// <summary>
        /// Initializes a new instance of the <see cref="Message"/> class.
        /// </summary>
        /// <param name="messageCode">The message code.</param>
        /// <param name="category">The category.</param>
        /// <param name="values">The values.</param>
        public Message(string messageCode, MessageCategory category, params string[] values)
        {
            this.messageCode = messageCode;
            this.messageCategory = category;
            this.values = values;
        }

        #region Properties

        /// <summary>
        /// Gets the category.
        /// </summary>
        public MessageCategory Category
        {
            get { return this.messageCategory; }
        }

        /// <summary>
        /// Gets the MessageCode
        /// </summary>
        public string MessageCode
        {
            get { return this.messageCode; }
        }

        /// <summary>
        /// Gets the Values.
        /// </summary>
        public string[] Values
        {
            // Returns the array itself, so a caller can change its elements.
            get { return this.values; }
        }

        /// <summary>
        /// Gets or sets the formatted message.
        /// </summary>
        public string FormattedMessage
        {
            get
            {
                return this.formattedMessage;
            }

            set
            {
                // Changing this alters what any exception wrapping this message reports as its
                // Message.
                this.formattedMessage = value;
            }
        }

        #endregion Properties
    }
}
