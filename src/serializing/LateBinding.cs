namespace com.mivenia.framework.common.serializing
{
    using System;

    using logging;

    internal class LateBinding
    {
        /// <summary>
        /// The id of the object still to be resolved; Action receives that object once it is known.
        /// </summary>
        private Guid guid;
        private Action<ISerializable> action;

        public Guid Guid
        {
            get { return this.guid; }
            private set { this.guid = value; }
        }

        public Action<ISerializable> Action
        {
            get { return this.action; }
            private set { this.action = value; }
        }
    }
}
