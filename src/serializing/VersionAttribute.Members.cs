namespace com.mivenia.framework.common.serializing
{
    using System;

    public abstract partial class VersionAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VersionAttribute"/> class; assigning Value stores its elements.
        /// </summary>
        protected VersionAttribute()
        {
            this.setter = elements => this.VersionElements = elements;
        }

        /// <summary>
        /// Compares element by element; missing elements count as 0, so "1.2" equals "1.2.0" and is less than "1.10".
        /// </summary>
        /// <param name="other">the version to compare with</param>
        /// <returns>less than 0, 0 or greater than 0 as this version is lower, equal or higher</returns>
        public int CompareTo(VersionAttribute other)
        {
            for (var i = 0; i < Math.Max(this.VersionElements.Length, other.VersionElements.Length); i++)
            {
                var result = this.ElementAt(i).CompareTo(other.ElementAt(i));
                if (result != 0)
                {
                    return result;
                }
            }

            return 0;
        }

        /// <summary>
        /// Gets the element at the given index; a missing element counts as 0.
        /// </summary>
        /// <param name="index">the position of the element</param>
        /// <returns>the element, or 0</returns>
        protected int ElementAt(int index)
        {
            return this.VersionElements != null && index < this.VersionElements.Length ? this.VersionElements[index] : 0;
        }
    }
}
