using System.IO;

namespace com.mivenia.framework.common.streams
{
    public partial class FileStream
    {
        /// <summary>
        /// Opens the file for writing; an existing file is overwritten
        /// </summary>
        /// <param name="fileName">The file to write to</param>
        public FileStream(string fileName)
        {
            this.stream = new StreamWriter(fileName);
        }

        /// <summary>
        /// Append a string as one line
        /// </summary>
        /// <param name="s">The string</param>
        public void Append(string s)
        {
            this.stream.WriteLine(s);
        }

        /// <summary>
        /// Append a number as one line
        /// </summary>
        /// <param name="i">The number</param>
        public void Append(int i)
        {
            this.stream.WriteLine(i);
        }

        /// <summary>
        /// Append a string as one line
        /// </summary>
        /// <param name="s">The string</param>
        public void AppendLine(string s)
        {
            this.stream.WriteLine(s);
        }

        /// <summary>
        /// Close the file
        /// </summary>
        public void Dispose()
        {
            this.stream.Dispose();
        }
    }
}
