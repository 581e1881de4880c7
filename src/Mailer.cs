namespace com.mivenia.framework.common
{
    using com.mivenia.framework.common.exception;
    using com.mivenia.framework.common.logging;
    using com.mivenia.framework.common.message;


    /// <summary>
    /// Sends emails within the  network.
    /// Please see the various configured values for more information on how to properly configure this function.
    /// </summary>
    public class Mailer
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(Mailer));

        /// <summary>
        /// All settings are static, so every Mailer in the process shares one configuration and a
        /// change affects all of them.
        /// </summary>
        private static string _mailserver;
        
        private static string _mailserverUser;

        /// <summary>
        /// The passwords are held as plain strings in static fields for the life of the process.
        /// </summary>
        private static string _mailserverPass;

        /// <summary>
        /// Left null when no SMTP log file name has been configured.
        /// </summary>
        private static string _smtpLogFileName;

        private static string _mailserverProxy;
        
        private static string _mailserverProxyUser;

        private static string _mailserverProxyPass;

        private static string _mailserverProxyProtocol;
        
        /// <summary>
        /// The authentication, connection and proxy protocol types are held as strings with no
        /// check when they are set.
        /// </summary>
        private static string _smtpAuthenticationType;

        private static string _smtpConnectionType;
        
        private static string _mailFromAddress;
        
        /// <summary>
        /// The address is used as given; nothing here checks its format.
        /// </summary>
        private static string _mailReceipientAddress;

        private static int _mailserverProxyPort;
        
        /// <summary>
        /// Ports are stored with no range check; an unset port stays 0.
        /// </summary>
        private static int _mailserverPort;

        /// <summary>
        /// Gets or sets the mail server.
        /// </summary>
        public static string Mailserver
        {
            get { return _mailserver; }
            set { _mailserver = value; }
        }

        /// <summary>
        /// Gets or sets the mail server user.
        /// </summary>
        public static string MailserverUser
        {
            get { return _mailserverUser; }
            set { _mailserverUser = value; }
        }

        /// <summary>
        /// Gets or sets the mail server password.
        /// </summary>
        public static string MailserverPass
        {
            get { return _mailserverPass; }
            set { _mailserverPass = value; }
        }

        /// <summary>
        /// Gets or sets the name of the SMTP log file.
        /// </summary>
        public static string SmtpLogFileName
        {
            get { return _smtpLogFileName; }
            set { _smtpLogFileName = value; }
        }

        /// <summary>
        /// Gets or sets the mail server proxy.
        /// </summary>
        public static string MailserverProxy
        {
            get { return _mailserverProxy; }
            set { _mailserverProxy = value; }
        }

        /// <summary>
        /// Gets or sets the mail server proxy user.
        /// </summary>
        public static string MailserverProxyUser
        {
            get { return _mailserverProxyUser; }
            set { _mailserverProxyUser = value; }
        }

        /// <summary>
        /// Gets or sets the mail server proxy password.
        /// </summary>
        public static string MailserverProxyPass
        {
            get { return _mailserverProxyPass; }
            set { _mailserverProxyPass = value; }
        }

        /// <summary>
        /// Gets or sets the mail server proxy protocol.
        /// </summary>
        public static string MailserverProxyProtocol
        {
            get { return _mailserverProxyProtocol; }
            set { _mailserverProxyProtocol = value; }
        }

        /// <summary>
        /// Gets or sets the SMTP authentication type.
        /// </summary>
        public static string SmtpAuthenticationType
        {
            get { return _smtpAuthenticationType; }
            set { _smtpAuthenticationType = value; }
        }

        /// <summary>
        /// Gets or sets the SMTP connection type.
        /// </summary>
        public static string SmtpConnectionType
        {
            get { return _smtpConnectionType; }
            set { _smtpConnectionType = value; }
        }

        /// <summary>
        /// Gets or sets the sender address.
        /// </summary>
        public static string MailFromAddress
        {
            get { return _mailFromAddress; }
            set { _mailFromAddress = value; }
        }

        /// <summary>
        /// Gets or sets the recipient address.
        /// </summary>
        public static string MailReceipientAddress
        {
            get { return _mailReceipientAddress; }
            set { _mailReceipientAddress = value; }
        }

        /// <summary>
        /// Gets or sets the mail server proxy port.
        /// </summary>
        public static int MailserverProxyPort
        {
            get { return _mailserverProxyPort; }
            set { _mailserverProxyPort = value; }
        }

        /// <summary>
        /// Gets or sets the mail server port.
        /// </summary>
        public static int MailserverPort
        {
            get { return _mailserverPort; }
            set { _mailserverPort = value; }
        }
    }
}
