using System.Collections.Generic;

using com.mivenia.framework.common.services.interfaces;

namespace com.mivenia.framework.common.thesaurus
{
    /// <summary>
    /// Thesaurus interface
    /// </summary>
    public interface IThesaurus : IBusinessService
    {
        /// <summary>
        /// Initialize with provided dictionary and thesaurus
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="userDictionaryFolder">
        /// Where to save the user dictionary glossary data
        /// </param>
        void Init(string filename, string userDictionaryFolder);

        /// <summary>
        /// Current word to lookup
        /// </summary>
        string CurrentWord { get; set; }

        /// <summary>
        /// Language of the dictionary
        /// </summary>
        string Language { get; }

        /// <summary>
        /// User dictionary
        /// </summary>
        IEnumerable<string> UserDictionaryEntries { get; }

        /// <summary>
        /// File name of the user dictionary, fix
        /// </summary>
        string FileNameUserAdditionsDictionary { get; }
        
        /// <summary>
        /// Has the wrong written (probably) word a correct spelling
        /// </summary>
        bool HasCorrectWord { get; }

        /// <summary>
        /// Has the word synonyms (i.e. the meaning of the word is listed in the thesaurus)
        /// </summary>
        bool HasSynonyms { get; }
        
        /// <summary>
        /// The (probably) correct spelling of the word
        /// </summary>
        string CorrectWord { get; }

        /// <summary>
        /// Clarifying explanation in human words
        /// </summary>
        string CurrentAnnotation { get; }

        /// <summary>
        /// Annotation or word
        /// </summary>
        string CurrentMeaning { get; }
        
        /// <summary>
        /// Perfectly written?
        /// </summary>
        bool IsCorrect { get; }

        /// <summary>
        /// Other spellings (that appear to be correct, in reality, further investigation necessary)
        /// </summary>
        List<string> Corrections { get; }

        /// <summary>
        /// Word stems
        /// </summary>
        List<string> WordStems { get; }

        /// <summary>
        /// The meanings of the word
        /// </summary>
        IEnumerable<string> Meanings { get; }

        /// <summary>
        /// All synonyms of all meanings
        /// </summary>
        IEnumerable<string> AllSynonyms { get; }

        /// <summary>
        /// Dispose resources
        /// </summary>
        void Dispose();

        /// <summary>
        /// Add the current word to the user thesaurus/dictionary
        /// </summary>
        /// <returns></returns>
        bool Add();

        /// <summary>
        /// Add the current word with affix (cf. http://en.wikipedia.org/wiki/Affix)
        /// to the user thesaurus/dictionary
        /// </summary>
        /// <param name="affix">
        /// Affix, e.g. "Dr.", "Prof.", "+", "Mr." etc.
        /// </param>
        /// <returns></returns>
        bool Add(string affix);

        /// <summary>
        /// Get synonyms for a certain meaning
        /// </summary>
        /// <param name="meaningAskedFor"></param>
        /// <returns></returns>
        IEnumerable<string> GetSynonyms(string meaningAskedFor);

        /// <summary>
        /// Save the user words to the user dictionary
        /// </summary>
        /// <param name="words">Words to save</param>
        void SaveUserDictionary(List<string> words);
    }
}
