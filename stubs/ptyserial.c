/*
 * Stand-in for the modem-control lines (RTS, DTR, CTS, ...) of a real serial port.
 *
 * Mono's SerialPort reads and sets the modem lines with ioctl TIOCMGET / TIOCMSET / TIOCMBIS /
 * TIOCMBIC. A pseudo-terminal refuses those with ENOTTY, so Mono cannot open a pty as a port.
 * Loaded with LD_PRELOAD, this library's ioctl calls the real one and, only when that fails with
 * ENOTTY for one of those four requests, reports success (TIOCMGET reports no lines set).
 * A pty also keeps no parity bit, and the C library reports a tcsetattr that "did not take"
 * as EINVAL, so every reopen of the port at odd parity failed: on a pty slave whose settings
 * differ from the asked ones only in PARENB, tcsetattr reports success.
 *
 * Build: gcc -shared -fPIC -o <out>/ptyserial.so stubs/ptyserial.c -ldl
 * Use:   LD_PRELOAD=<out>/ptyserial.so mono Program.exe
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stddef.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>
#include <termios.h>

typedef int (*ioctl_fn)(int, unsigned long, ...);

int ioctl(int fd, unsigned long request, ...)
{
    static ioctl_fn real_ioctl = NULL;
    va_list ap;
    void *arg;
    int rc;
    int saved_errno = errno;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if (real_ioctl == NULL) {
        real_ioctl = (ioctl_fn)dlsym(RTLD_NEXT, "ioctl");
        if (real_ioctl == NULL) {
            errno = ENOSYS;
            return -1;
        }
    }

    rc = real_ioctl(fd, request, arg);
    if (rc == -1 && errno == ENOTTY) {
        switch (request) {
        case TIOCMGET:
            if (arg != NULL)
                *(int *)arg = 0;   /* no modem lines */
            errno = saved_errno;
            return 0;
        case TIOCMSET:
        case TIOCMBIS:
        case TIOCMBIC:
            errno = saved_errno;
            return 0;
        default:
            break;
        }
    }
    return rc;
}

int tcsetattr(int fd, int act, const struct termios *t)
{
    static int (*real)(int, int, const struct termios *) = NULL;
    struct termios cur;
    struct stat st;
    int saved = errno, rc;
    if (real == NULL)
        real = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
    rc = real(fd, act, t);
    if (rc == -1 && errno == EINVAL && fstat(fd, &st) == 0 && S_ISCHR(st.st_mode)
        && major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143
        && tcgetattr(fd, &cur) == 0 && (cur.c_cflag | PARENB) == (t->c_cflag | PARENB)) {
        errno = saved;
        return 0;
    }
    return rc;
}
