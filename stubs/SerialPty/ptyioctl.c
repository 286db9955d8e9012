/*
 * Stand-in for a serial port's modem lines on a pseudo-terminal, for Mono's SerialPort.
 * A pty has no DTR/RTS lines, so the modem-line ioctls fail with ENOTTY and Mono's
 * SerialPort.Open throws. Loaded with LD_PRELOAD, this lets those ioctls succeed on a pty
 * (reporting DTR, RTS, CTS and DSR as set) and passes every other call on unchanged.
 * Build: gcc -shared -fPIC -o bin/ptyioctl.so stubs/SerialPty/ptyioctl.c -ldl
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
    va_start(args, request);
    void *argument = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int result = real_ioctl(fd, request, argument);
    if (result == -1 && (errno == ENOTTY || errno == EINVAL))
    {
        switch (request)
        {
        case TIOCMGET:
            *(int *)argument = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR;
            return 0;
        case TIOCMSET:
        case TIOCMBIS:
        case TIOCMBIC:
            return 0;
        }
    }
    return result;
}
