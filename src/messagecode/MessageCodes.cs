using System;

namespace com.mivenia.framework.common.messagecode
{
    /// <summary>
    /// Localizable field of messages
    /// </summary>
    public class MessageCodes
    {
        /// <summary>
        /// Application non-specific
        /// </summary>
        public class Application
        {
            /// <summary>
            /// A definition within the configurtion file was not found
            /// </summary>
            /// <remarks>
            /// {1}=settingName
            /// </remarks>
            public const string CONFIGURATION_SETTING_NOT_FOUND = "Application_0001";

            /// <summary>
            /// One value of the configuration file is in the wrong format
            /// </summary>
            /// <remarks>
            /// {1}=format
            /// {2}=value
            /// </remarks>
            public const string CONFIGURATION_VALUE_WRONG_FORMAT = "Application_0002";

            /// <summary>
            /// The configuration failed
            /// </summary>
            /// <remarks>
            /// {1}=filename
            /// </remarks>
            public const string CONFIGURATION_FAILED = "Application_0003";
        }

        /// <summary>
        /// Authorization
        /// </summary>
        public class Authorization
        {
            /// <summary>
            /// Identification Access is invalid
            /// </summary>
            /// <remarks>
            /// {1}=access id
            /// </remarks>
            public const string ACCESS_ID_INVALID = "Authorization_0001";

            /// <summary>
            /// Resource is invalid
            /// </summary>
            /// <remarks>
            /// {1} = resource
            /// </remarks>
            public const string RESOURCE_ID_INVALID = "Authorization_0002";

            /// <summary>
            /// User not found
            /// </summary>
            /// <remarks>
            /// {1}=applicationUser
            /// </remarks>
            public const string USER_NOT_FOUND = "BAuthorization_0003";

            /// <summary>
            /// Category not found
            /// </summary>
            /// <remarks>
            /// {1}=category
            /// </remarks>
            public const string CATEGORY_NOT_FOUND = "Authorization_0004";

            /// <summary>
            /// Role not found
            /// </summary>
            /// <remarks>
            /// {1}=role
            /// </remarks>
            public const string ROLE_NOT_FOUND = "Authorization_0005";

            /// <summary>
            /// Duplicate category
            /// </summary>
            /// <remarks>
            /// {1}=role
            /// </remarks>
            public const string DUPLICATE_CATEGORY = "Authorization_0006";

            /// <summary>
            /// Duplicate role
            /// </summary>
            /// <remarks>
            /// {1}=role
            /// </remarks>
            public const string DUPLICATE_ROLE = "Authorization_0007";

            /// <summary>
            /// Connection to LDAP directory failed
            /// </summary>
            /// <remarks>
            /// {1}=target
            /// {2}=target domain
            /// {3}=error message
            /// </remarks>
            public const string GUARD_CONNECTION_ERROR = "Authorization_0008";

            /// <summary>
            /// Connection to LDAP directory failed
            /// </summary>
            /// <remarks>
            /// {1}=target
            /// {2}=target domain
            /// {3}=error message
            /// </remarks>
            public const string GUARD_ADMIN_ERROR = "Authorization_0009";

            /// <summary>
            /// Entry in the directory was not found
            /// </summary>
            /// <remarks>
            /// {1}=query
            /// {2}=base
            /// {3}=scope
            /// {4}=found
            /// </remarks>
            public const string GUARD_ENTRY_NOT_FOUND = "Authorization_0010";

            /// <summary>
            /// Entry in the directory already exists
            /// </summary>
            /// <remarks>
            /// {1}=query
            /// {2}=base
            /// {3}=scope
            /// {4}=base
            /// </remarks>
            public const string GUARD_ENTRY_ALREADY_EXISTS = "Authorization_0011";

            /// <summary>
            /// Error while getting roles
            /// </summary>
            /// <remarks>
            /// {1}=user
            /// </remarks>
            public const string GUARD_GETTING_ROLES = "Authorization_0012";

            /// <summary>
            /// Error while getting members
            /// </summary>
            /// <remarks>
            /// {1}=user
            /// </remarks>
            public const string GUARD_GETTING_MEMBERS = "Authorization_0013";

            /// <summary>
            /// Directory error
            /// </summary>
            /// <remarks>
            /// {1}=user
            /// </remarks>
            public const string GUARD_ERROR = "Authorization_0014";

            /// <summary>
            /// Entry not unique
            /// </summary>
            /// <remarks>
            /// {1}=user
            /// </remarks>
            public const string GUARD_ENTRY_NOT_UNIQUE = "Authorization_0015";

            /// <summary>
            /// XmlFile Malformed
            /// </summary>
            /// <remarks>
            /// {1}=user
            /// </remarks>
            public const string XMLFILE_MALFORMED = "Authorization_0016";

            /// <summary>
            /// XsdFile Invalid
            /// </summary>
            /// <remarks>
            /// {1}=user
            /// </remarks>
            public const string XSDFILE_INVALID = "Authorization_0017";

            /// <summary>
            /// PermissionFile Not Found
            /// </summary>
            /// <remarks>
            /// {1}=user
            /// </remarks>
            public const string PERMISSION_FILE_NOT_FOUND = "Authorization_0018";

            /// <summary>
            /// PermissionFileIO Error
            /// </summary>
            /// <remarks>
            /// {1}=user
            /// </remarks>
            public const string PERMISSION_FILE_IO_ERROR = "Authorization_0019";

            /// <summary>
            /// RoleFileIOError
            /// </summary>
            /// <remarks>
            /// {1}=user
            /// </remarks>
            public const string ROLE_FILE_IO_ERROR = "Authorization_0020";

            /// <summary>
            /// Column not found
            /// </summary>
            /// <remarks>
            /// {1}=user
            /// </remarks>
            public const string COLUMN_NOT_FOUND = "Authorization_0021";
        }

        /// <summary>
        /// Common
        /// </summary>
        public class Common
        {
            /// <summary>
            /// When something could not be executed
            /// </summary>
            /// <remarks>
            /// {1}=command name
            /// </remarks>
            public const string ASYNC_SERVICE_ABORT = "Common_0001";
        }

        /// <summary>
        /// System
        /// </summary>
        public class System
        {
            /// <summary>
            /// Exception
            /// </summary>
            public const string SYSTEM_EXCEPTION = "System_0001";

            /// <summary>
            /// Unsupported code
            /// </summary>
            /// <remarks>
            /// {1}=code
            /// </remarks>
            public const string SYSTEM_UNSUPPORTED_CODE = "System_0002";
        }
    }
}
