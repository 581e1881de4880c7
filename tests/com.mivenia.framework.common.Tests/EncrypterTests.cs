/*
 * Checks that Encrypter turns both an empty and a null input into an empty string, when encrypting
 * as well as when decrypting.
 */
using Xunit;

namespace com.mivenia.framework.common.Tests
{
    public class EncrypterTests
    {
        [Fact]
        public void EmptyOrNullInputGivesEmptyText()
        {
            Assert.Equal("", Encrypter.EncryptString("", "p"));
            Assert.Equal("", Encrypter.EncryptString(null, "p"));
            Assert.Equal("", Encrypter.DecryptString("", "p"));
            Assert.Equal("", Encrypter.DecryptString(null, "p"));
        }
    }
}
