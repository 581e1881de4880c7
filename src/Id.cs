namespace com.mivenia.framework.common
{
    using System;

    /// <summary>
    /// An id, made once at construction
    /// </summary>
    public class Id
    {
        private readonly Guid guid = Guid.NewGuid();

        public override string ToString()
        {
            return guid.ToString();
        }
    }
}
