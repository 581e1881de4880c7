using System.Text;

namespace com.mivenia.framework.common.streams
{
    public partial class StringStream
    {
        /// <summary>
        /// Write into the given string builder, which stays the caller's
        /// </summary>
        /// <param name="stream">The string builder</param>
        public StringStream(StringBuilder stream)
        {
            this.stream = stream;
        }

        /// <summary>
        /// Append a string as one line
        /// </summary>
        /// <param name="s">The string</param>
        public void Append(string s)
        {
            this.stream.AppendLine(s);
        }

        /// <summary>
        /// Append a number as one line
        /// </summary>
        /// <param name="i">The number</param>
        public void Append(int i)
        {
            this.stream.AppendLine(i.ToString());
        }

        /// <summary>
        /// Append a string as one line
        /// </summary>
        /// <param name="s">The string</param>
        public void AppendLine(string s)
        {
            this.stream.AppendLine(s);
        }
    }
}
