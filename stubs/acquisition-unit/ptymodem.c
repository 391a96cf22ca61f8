/* Stand-in for the modem-control lines of the acquisition unit's serial cable.
 *
 * A pseudo-terminal has no DTR/RTS/CTS/DSR lines: Linux answers the modem-line ioctls on one
 * with an error, and Mono's SerialPort.Open, which sets DTR and RTS on every port it opens,
 * then fails. Loaded with LD_PRELOAD into the process that opens the port, this answers those
 * ioctls on a pseudo-terminal as a wired cable would: setting a line succeeds, and reading
 * them reports DTR, RTS, CTS, DSR and carrier on. Every other call is passed through.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    struct stat st;
    va_list args;
    void *arg;

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    /* Unix98 pseudo-terminal slaves have the major numbers 136 to 143. */
    if ((request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)
        && fstat(fd, &st) == 0 && S_ISCHR(st.st_mode) && major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143)
    {
        if (request == TIOCMGET)
            *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CAR;
        return 0;
    }
    return real_ioctl(fd, request, arg);
}
