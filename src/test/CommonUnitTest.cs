namespace com.mivenia.framework.common.test
{
    /// <summary>
    /// Common Unit Test
    /// </summary>
    public abstract class CommonUnitTest
    {
        /// <summary>
        /// Act
        /// </summary>
        protected abstract void Act();
    }
}
