using System;

namespace com.mivenia.framework.common.services.interfaces
{
    /// <summary>
    /// Language
    /// </summary>
    public enum IsoCode
    {
        /// <summary>
        /// The declaration order sets the underlying values (En = 0), so reordering changes any
        /// persisted numbers.
        /// </summary>
        En,

        De,

        Es,

        Fr,

        It
    }

    /// <summary>
    /// Signals a language change
    /// </summary>
    public delegate void LanguageChanged();

    /// <summary>
    /// Signals that the language change is finished
    /// </summary>
    public delegate void LanguageChangeFinished();

    /// <summary>
    /// Provides access to the application language files
    /// </summary>
    public interface IResourceManager : ITechnicalService, IApplicationService
    {
        /// <summary>
        /// A language change event
        /// </summary>
        event LanguageChanged LanguageChangedEvent;

        /// <summary>
        /// Fires when the language change is finished
        /// </summary>
        event LanguageChangeFinished LanguageChangeFinishedEvent;
        
        /// <summary>
        /// Get a label
        /// </summary>
        /// <param name="resourceKey">The resource key</param>
        /// <returns></returns>
        string GetLabel(string resourceKey);

        /// <summary>
        /// Get a message
        /// </summary>
        /// <param name="resourceKey">The resource key</param>
        /// <param name="parameters">Optional Parameters</param>
        /// <returns></returns>
        string GetMessage(string resourceKey, params object[] parameters);

        /// <summary>
        /// Try and get the resource id of a resource label
        /// </summary>
        /// <param name="label">The resource label</param>
        /// <returns></returns>
        string GetRessourceId(string label);

        /// <summary>
        /// Set/get the language
        /// </summary>
        /// <value></value>
        IsoCode Language { get; set; }

        /// <summary>
        /// Convert the Iso Code to a string
        /// </summary>
        /// <param name="code">The ISO code</param>
        /// <returns>e.g. "en"</returns>
        string IsoCode2String(IsoCode code);

        /// <summary>
        /// Convert the language ISO code from a "en" or
        /// System.Threading.Thread.CurrentThread.CurrentCulture.ISOLanguage
        /// representation to an IsoCode
        /// </summary>
        /// <param name="languageCode">The string such as "en"</param>
        /// <returns></returns>
        IsoCode String2IsoCode(string languageCode);

        /// <summary>
        /// Add "*" around the string when accessed, good for debugging
        /// </summary>
        bool Debug { get; set; }
    }
}
