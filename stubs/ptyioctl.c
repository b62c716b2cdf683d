/*
 * Stand-in for a real serial port's modem lines: an LD_PRELOAD library for the runs and tests.
 * The serial line here is a pseudo terminal made by socat, and Mono's SerialPort.Open sets the
 * RTS line with ioctl calls that a pseudo terminal refuses ("Inappropriate ioctl for device").
 * This wraps ioctl so that only the modem-line requests (TIOCMGET, TIOCMSET, TIOCMBIS, TIOCMBIC)
 * succeed when the terminal refuses them; every other call goes through unchanged.
 * Built by test.sh and start.sh: gcc -shared -fPIC -o stubs/ptyioctl.so stubs/ptyioctl.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result < 0 && (errno == ENOTTY || errno == EINVAL) &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET && arg)
            *(int *)arg = 0;
        errno = 0;
        return 0;
    }
    return result;
}
