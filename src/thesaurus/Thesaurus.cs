using System;
using System.Collections.Generic;
using System.Linq;
using NHunspell;

using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.common.thesaurus
{
    /// <summary>
    /// Thesaurus backed by Hunspell/MyThes and a user dictionary
    /// </summary>
    public partial class Thesaurus : IDisposable, IThesaurus
    {
        /// <summary>
        /// One entry the user added to the dictionary, kept so that the full list can be replayed
        /// into Hunspell.
        /// </summary>
        private class Addition
        {
            private string word;
            private string affix;

            /// <summary>
            /// The affix is stored even when hasAffix is false, so HasAffix rather than an empty
            /// Affix decides whether it is used.
            /// </summary>
            public Addition(bool hasAffix, string word, string affix)
            {
                HasAffix = hasAffix;
                this.word = word;
                this.affix = affix;
            }

            public bool HasAffix { get; private set; }

            public string Word => word;

            public string Affix => affix;
        }

        /// <summary>
        /// When something is invalid, dump a stack trace for easy debugging
        /// </summary>
        private static readonly ILog log =
            LogManager.LogManagerInstance.GetLogger(typeof (Thesaurus));
        /// <summary>
        /// Every addition made so far; Add replays all of them, not just the newest one.
        /// </summary>
        private readonly List<Addition> userAdditions;
        private readonly List<string> userWords;
        private string currentAnnotation;
        private NHunspell.Hunspell hunspell;
        /// <summary>
        /// Cleared by Add so the next check of the same word is not skipped as already done.
        /// </summary>
        private string lastSpellCheckedWord;
        /// <summary>
        /// The word that Meanings and AllSynonyms look up.
        /// </summary>
        private string lastWordNotFound;
        private readonly object addLock = new object();
        private MyThes myThes;
        private string thfile;
        private string dicfile;
        private string aff;
        private string userDictionaryFolder;
        private List<string> corrections;
        private List<string> wordStems;
        private ThesResult thesResult;
        private bool disposed;

        public Thesaurus()
        {
            userAdditions = new List<Addition>();
            userWords = new List<string>();
        }

        /// <summary>
        /// Current word
        /// </summary>
        public string CurrentWord { get; set; }

        /// <summary>
        /// User dictionary (copy)
        /// </summary>
        public IEnumerable<string> UserDictionaryEntries => userWords.ToList();

        /// <summary>
        /// File name of the user dictionary, fix
        /// </summary>
        public string FileNameUserAdditionsDictionary { get; private set; }

        /// <summary>
        /// Has the wrong written (probably) word a correct spelling
        /// </summary>
        public bool HasCorrectWord { get; private set; }

        /// <summary>
        /// Has the word synonyms (i.e. the meaning of the word is listed in the thesaurus)
        /// </summary>
        public bool HasSynonyms => HasCorrectWord && Meanings.Any();

        /// <summary>
        /// The (probably) correct spelling of the word
        /// </summary>
        public string CorrectWord
        {
            // Returns the same field as CurrentAnnotation.
            get { return currentAnnotation; }
        }

        /// <summary>
        /// Clarifying explanation in human words
        /// </summary>
        public string CurrentAnnotation
        {
            get { return currentAnnotation; }
        }

        /// <summary>
        /// Annotation or word
        /// </summary>
        public string CurrentMeaning
        {
            // Falls back to the raw word when no correct spelling was found.
            get { return HasCorrectWord ? currentAnnotation : CurrentWord; }
            private set { CurrentWord = value; }
        }

        /// <summary>
        /// Perfectly written?
        /// </summary>
        public bool IsCorrect { get; private set; }

        /// <summary>
        /// Other spellings (that appear to be correct, in reality, further investigation necessary)
        /// </summary>
        public List<string> Corrections => corrections;

        /// <summary>
        /// Word stems
        /// </summary>
        public List<string> WordStems => wordStems;

        /// <summary>
        /// The meanings of the word
        /// </summary>
        public IEnumerable<string> Meanings
        {
            get
            {
                // A null lookup result gives an empty sequence rather than an exception. The
                // lookup runs again on every enumeration, since this is an iterator.
                var thesMeanings = myThes.Lookup(lastWordNotFound, hunspell)?.Meanings ?? new List<ThesMeaning>();

                // single meanings
                foreach (var meaning in thesMeanings)
                    yield return meaning.Description;
            }
        }

        /// <summary>
        /// Get the synonyms of all meanings of the word
        /// </summary>
        public IEnumerable<string> AllSynonyms
        {
            get
            {
                // The synonyms of all meanings are flattened in thesaurus order, and duplicates
                // across meanings are kept.
                var thesMeanings = myThes.Lookup(lastWordNotFound, hunspell)?.Meanings ?? new List<ThesMeaning>();

                // single meanings
                foreach (var meaning in thesMeanings)
                    foreach (var synonym in meaning.Synonyms)
                        yield return synonym;
            }
        }

        /// <summary>
        /// Language of the dictionary
        /// </summary>
        public string Language { get; private set; }

        /// <summary>
        /// Add the current word to the user thesaurus/dictionary
        /// </summary>
        public bool Add()
        {
            return Add(null);
        }

        /// <summary>
        /// Add the current word with affix (cf. http://en.wikipedia.org/wiki/Affix)
        /// to the user thesaurus/dictionary
        /// </summary>
        /// <param name="affix">
        /// Affix, e.g. "Dr.", "Prof.", "+", "Mr." etc.
        /// </param>
        public bool Add(string affix)
        {
            // A null affix means no affix. Any '#' in the affix becomes '+'; for example "C#" is
            // stored as "C+".
            userAdditions.Add(new Addition(affix != null, CurrentWord, (affix ?? string.Empty).Replace('#', '+')));

            var tempWords = new List<string>();

            // Each word is followed by its affix when it has one. Words added earlier are added to
            // Hunspell again on every call.
            foreach (var addition in userAdditions)
            {
                tempWords.Add(addition.Word);

                if (addition.HasAffix)
                    tempWords.Add(addition.Affix);
            }

            tempWords.ForEach(word => hunspell.Add(word));

            lock (addLock)
            {
                lastSpellCheckedWord = string.Empty;
                // Re-checks the last unknown word so that the spelling state reflects the new
                // additions.
                WhatWroteMe(lastWordNotFound);
            }

            // Always returns true; failures surface only as exceptions.
            return true;
        }
    }
}
