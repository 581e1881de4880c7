/* Stand-in for Windows' logon service (advapi32.dll, kernel32.dll) under Mono on Linux, for
 * Impersonator. LogonUser gives the Linux account's uid as the token (the password is not
 * checked); an unknown user fails with error 1326 (logon failure). DuplicateToken copies the
 * token; CloseHandle does nothing. The library's .dll.config maps both dlls to this library. */
#include <errno.h>
#include <pwd.h>
#include <stddef.h>
#include <stdint.h>

int LogonUser(const char *user, const char *domain, const char *password, int type, int provider, intptr_t *token)
{
    struct passwd *pw = getpwnam(user);
    if (pw == NULL) {
        errno = 1326;
        return 0;
    }
    *token = (intptr_t)pw->pw_uid;
    return 1;
}

int DuplicateToken(intptr_t token, int level, intptr_t *newToken)
{
    *newToken = token;
    return 1;
}

int CloseHandle(intptr_t handle)
{
    return 1;
}
