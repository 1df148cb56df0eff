/*
 * Stand-in for the serial line's modem lines (DTR, RTS, CTS, ...), loaded with
 * LD_PRELOAD.  Mono's SerialPort.Open always sets DTR/RTS, and on a
 * pseudo-terminal (such as a socat pair) those ioctls fail with ENOTTY, so the
 * port cannot be opened.  This wraps ioctl: every call goes to the real ioctl,
 * and when a modem-line request (TIOCMGET, TIOCMSET, TIOCMBIS, TIOCMBIC) fails
 * with ENOTTY or EINVAL it reports success instead, TIOCMGET giving DTR|RTS.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stddef.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int result;
    int saved_errno = errno;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if (real_ioctl == NULL)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    if (real_ioctl == NULL) {
        errno = ENOSYS;
        return -1;
    }
    result = real_ioctl(fd, request, arg);
    if (result == -1 && (errno == ENOTTY || errno == EINVAL)
        && (request == TIOCMGET || request == TIOCMSET
            || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET && arg != NULL)
            *(int *)arg = TIOCM_DTR | TIOCM_RTS;
        errno = saved_errno;
        result = 0;
    }
    return result;
}
