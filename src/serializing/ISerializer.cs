using System.IO;

namespace com.mivenia.framework.common.serializing
{
    /// <summary>
    /// Serializer and Deserializer
    /// </summary>
    public interface ISerializer
    {
        /// <summary>
        /// Serialize elements
        /// </summary>
        /// <param name="stream">where to put the serialized output</param>
        /// <param name="root">the root element (it gets serialized as well)</param>
        void Write(Stream stream, ISerializable root);

        /// <summary>
        /// Deserialize elements
        /// </summary>
        /// <param name="stream">where to read the serialized input from</param>
        /// <param name="root">the root element (it has been serialized at Write)</param>
        bool Read(Stream stream, ISerializable root);
    }
}
