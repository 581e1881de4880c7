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

        /// <summary>
        /// Binds the object with the given id, once known, to the action.
        /// </summary>
        /// <param name="guid">the id of the object to resolve</param>
        /// <param name="action">receives the resolved object</param>
        public LateBinding(Guid guid, Action<ISerializable> action)
        {
            this.Guid = guid;
            this.Action = action;
        }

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
