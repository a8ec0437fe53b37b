/*
 * Stand-in helper for tests, not part of the program: an LD_PRELOAD shim so that Mono's
 * SerialPort.Open works on a pseudo-terminal. Mono sets the modem lines with TIOCMGET/TIOCMSET/
 * TIOCMBIS/TIOCMBIC, which a pty refuses with ENOTTY ("Inappropriate ioctl for device"); for those
 * requests only, an ENOTTY is reported as success (TIOCMGET: no lines set).
 * Build: gcc -shared -fPIC -O2 -o stubs/ptyshim.so stubs/ptyshim.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int rc;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    rc = real_ioctl(fd, request, arg);
    if (rc < 0 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET && arg)
            *(int *)arg = 0;
        errno = 0;
        rc = 0;
    }
    return rc;
}
