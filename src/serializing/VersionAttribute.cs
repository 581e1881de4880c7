/*
 * Turns a version between text and an int array. Reading Value joins VersionElements with dots, or
 * gives an empty string when no array is set. Writing Value splits the text and passes the parsed
 * array to the setter delegate instead of storing it.
 */
namespace com.mivenia.framework.common.serializing
{
    using System;
    using com.mivenia.framework.common.compression;
    using com.mivenia.framework.common.exception;
    using System.Linq;

    /// <summary>
    /// Represents a version attribute.
    /// </summary>
    public abstract partial class VersionAttribute : IAttribute, IComparable<VersionAttribute>
    {
        protected int[] VersionElements;
        private readonly Action<int[]> setter;

        private static Func<string, int> toInt = s => Convert.ToInt32(s);
        private static Func<int, string> toString = i => Convert.ToString(i);
        private static Func<string, int> parse = s =>
            {
                Int32 result;
                // Any part that is not an int becomes 0.
                return Int32.TryParse(s, out result) ? result : 0;
            };

        public abstract string Name { get; }

        /// <summary>
        /// Gets and sets value.
        /// </summary>
        public string Value
        {
            get
            {
                return this.VersionElements == null ? string.Empty : string.Join(".", this.VersionElements.Select(toString));
            }

            set
            {
                // For example, "2.x.7" gives {2, 0, 7}, and "3." gives {3, 0} because empty parts
                // are kept.
                setter.Invoke(value.Split(new[] { "." }, StringSplitOptions.None).Select(parse).ToArray());
            }
        }

        public bool CanBeSkipped { get; private set; }
    }
}
