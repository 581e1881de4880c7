/*
 * Checks that Impersonator switches the current Windows identity to a known account until it is
 * disposed, and throws Win32Exception for an unknown account without changing the identity. The
 * tests run in a collection with parallelization disabled, because they change the identity that
 * WindowsIdentity.GetCurrent reports.
 */
using System.ComponentModel;
using System.Security.Principal;
using Xunit;

namespace com.mivenia.framework.common.Tests
{
    [CollectionDefinition("uid switch", DisableParallelization = true)]
    public class UidSwitchCollection
    {
    }

    [Collection("uid switch")]
    public class ImpersonatorTests
    {
        [Fact]
        public void ImpersonatesKnownUserUntilDisposedAndRejectsUnknownUser()
        {
            string before = WindowsIdentity.GetCurrent().Name;
            using (new Impersonator("nobody", "", "x"))
            {
                Assert.Equal("nobody", WindowsIdentity.GetCurrent().Name);
            }
            Assert.Equal(before, WindowsIdentity.GetCurrent().Name);

            var ex = Assert.Throws<Win32Exception>(() => new Impersonator("no-such-user-11", "", "x"));
            // The failed logon shows up in the native error code, and the identity stays as it
            // was.
            Assert.Equal(1326, ex.NativeErrorCode);
            Assert.Equal(before, WindowsIdentity.GetCurrent().Name);
        }
    }
}
