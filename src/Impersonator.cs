/*
 * Runs code under another Windows account. Impersonate logs the account on through LogonUser,
 * duplicates the token at impersonation level and impersonates that copy, and UndoImpersonation or
 * Dispose restores the previous identity. The _wic context is the only state these calls share,
 * and each Impersonate first undoes any active one, so at most one context is held. The two- and
 * five-argument constructors impersonate immediately, so a using block limits the new identity to
 * its scope. The parameterless constructor leaves that to an explicit Impersonate call.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Security;
using com.mivenia.framework.common;
using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.common
{
    public class Impersonator : IDisposable
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(Impersonator));

        /// <summary>
        /// Holds the context returned by the revert to the process identity, so Undo on it brings
        /// back the identity that was in effect before; null when there is nothing to undo.
        /// </summary>
        private WindowsImpersonationContext _wic;

        #region "Constructors"

        public Impersonator(string userName, string domainName, string password, LogonType logonType, LogonProvider logonProvider)
        {
            using (LogManager.GetTracer(Logger))
            {
                Impersonate(userName, domainName, password, logonType, logonProvider);
            }
        }

        public Impersonator(string userName, string domainName, string password)
        {
            using (LogManager.GetTracer(Logger))
            {
                Impersonate(userName, domainName, password, LogonType.Logon32LogonInteractive, LogonProvider.Logon32ProviderDefault);
            }
        }

        public Impersonator()
        {
        }

        #endregion

        #region "Destructors"

        public void Dispose()
        {
            using (LogManager.GetTracer(Logger))
            {
                UndoImpersonation();
            }
        }

        #endregion

        public void Impersonate(string userName, string domainName, string password)
        {
            using (LogManager.GetTracer(Logger))
            {
                // Defaults to an interactive logon with the default provider, as the
                // three-argument constructor does.
                Impersonate(userName, domainName, password, LogonType.Logon32LogonInteractive, LogonProvider.Logon32ProviderDefault);
            }
        }

        public void Impersonate(string userName, string domainName, string password, LogonType logonType, LogonProvider logonProvider)
        {
            using (LogManager.GetTracer(Logger))
            {
                // Only the password length is logged, not its text; a null password throws
                // NullReferenceException here, before any logon.
                Logger.InfoFormat("Impersoniere User {0}, Passwortlänge {1}, Domain {2}", userName, password.Length, domainName);
                // Any earlier impersonation is undone first, so _wic is replaced only after the
                // previous context has been restored.
                UndoImpersonation();
                IntPtr logonToken = IntPtr.Zero;
                IntPtr logonTokenDuplicate = IntPtr.Zero;
                try
                {
                    // revert to system account first in which hosting service runs
                    // you cannot duplicate process token or user tokens
                    _wic = WindowsIdentity.Impersonate(IntPtr.Zero);
                    // do logon and get token
                    if (Win32NativeMethods.LogonUser(userName, domainName, password, (int)logonType, (int)logonProvider, ref logonToken) != 0)
                    {
                        // duplicate token to get usable with impersonation
                        if (Win32NativeMethods.DuplicateToken(logonToken, (int)ImpersonationLevel.SecurityImpersonation, ref logonTokenDuplicate) != 0)
                        {
                            // create windows id from token and impersonate.
                            using (WindowsIdentity windowsIdentity = new WindowsIdentity(logonTokenDuplicate))
                            {
                                // The context returned here is not kept. The later _wic.Undo()
                                // restores the identity saved at the revert, and that also ends
                                // this impersonation.
                                windowsIdentity.Impersonate();
                            }
                        }
                        else
                        {
                            // GetLastWin32Error works here because the imports declare
                            // SetLastError = true. The exception carries that code to the caller
                            // after the catch block has restored the identity.
                            throw new Win32Exception(Marshal.GetLastWin32Error());
                        }
                    }
                    else
                    {
                        throw new Win32Exception(Marshal.GetLastWin32Error());
                    }
                }
                catch
                {
                    // go back to the identity from before the revert
                    UndoImpersonation();
                    // Rethrowing keeps the original exception and stack, and the finally block
                    // still closes both tokens.
                    throw;
                }
                finally
                {
                    // close tokens, so no handle leaks
                    if (logonToken != IntPtr.Zero)
                    {
                        // Each handle is closed only if the API filled it in, and this happens on
                        // every path, including the rethrow.
                        Win32NativeMethods.CloseHandle(logonToken);
                    }

                    if (logonTokenDuplicate != IntPtr.Zero)
                    {
                        Win32NativeMethods.CloseHandle(logonTokenDuplicate);
                    }
                }
            }
        }

        public void UndoImpersonation()
        {
            using (LogManager.GetTracer(Logger))
            {
                // With no active context this only clears _wic, so Dispose after a failed or
                // never-started impersonation does nothing more.
                if (_wic != null)
                {
                    Logger.Info("Ende Impersonierung");
                    _wic.Undo();
                }
                _wic = null;
            }
        }
    }

    /// <summary>
    /// Cast to int and passed as LogonUser's dwLogonProvider argument.
    /// </summary>
    public enum LogonProvider
    {
        Logon32ProviderDefault = 0,
        Logon32ProviderWinnt35 = 1,
        Logon32ProviderWinnt40 = 2,
        Logon32ProviderWinnt50 = 3
    }

    public enum LogonType
    {
        Logon32LogonInteractive = 2,
        Logon32LogonNetwork = 3,
        Logon32LogonBatch = 4,
        Logon32LogonService = 5,
        Logon32LogonUnlock = 7,
        Logon32LogonNetworkCleartext = 8,
        Logon32LogonNewCredentials = 9
    }

    /// <summary>
    /// Only SecurityImpersonation is used in the code shown, as the level passed to DuplicateToken.
    /// </summary>
    public enum ImpersonationLevel
    {
        SecurityAnonymous = 0,
        SecurityIdentification = 1,
        SecurityImpersonation = 2,
        SecurityDelegation = 3
    }
}
