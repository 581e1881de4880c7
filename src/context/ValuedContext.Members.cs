using System.Collections.Generic;

namespace com.mivenia.framework.common.context
{
    public partial class ValuedContext<TVal>
    {
        /// <summary>
        /// Whether this context has put a value on the stack of its referrer and name.
        /// </summary>
        private bool hasValue;

        /// <summary>
        /// Context of the given name for the referrer.
        /// </summary>
        public ValuedContext(object referrer, string context)
        {
            this.referrer = referrer;
            this.context = context;
        }

        /// <summary>
        /// Context of the given name, shared by all callers.
        /// </summary>
        public ValuedContext(string context)
            : this(typeof(ValuedContext<TVal>), context)
        {
        }

        /// <summary>
        /// Context with no name, shared by all callers.
        /// </summary>
        public ValuedContext()
            : this(string.Empty)
        {
        }

        /// <summary>
        /// Gets the innermost value for this referrer and name (default when none), or sets this context's value.
        /// </summary>
        public TVal Value
        {
            get
            {
                IDictionary<string, Stack<TVal>> values;
                Stack<TVal> stack;
                return contexts.TryGetValue(this.referrer, out values) && values.TryGetValue(this.context, out stack)
                    ? stack.Peek()
                    : default(TVal);
            }

            set
            {
                IDictionary<string, Stack<TVal>> values;
                if (!contexts.TryGetValue(this.referrer, out values))
                {
                    values = new Dictionary<string, Stack<TVal>>();
                    contexts[this.referrer] = values;
                }

                Stack<TVal> stack;
                if (!values.TryGetValue(this.context, out stack))
                {
                    stack = new Stack<TVal>();
                    values[this.context] = stack;
                }

                if (this.hasValue)
                {
                    stack.Pop();
                }

                stack.Push(value);
                this.hasValue = true;
            }
        }

        /// <summary>
        /// Removes this context's value, so the outer one shows again.
        /// </summary>
        public void Dispose()
        {
            if (this.hasValue)
            {
                IDictionary<string, Stack<TVal>> values = contexts[this.referrer];
                Stack<TVal> stack = values[this.context];
                stack.Pop();
                if (stack.Count == 0)
                {
                    values.Remove(this.context);
                    if (values.Count == 0)
                    {
                        contexts.Remove(this.referrer);
                    }
                }
            }
        }
    }
}
