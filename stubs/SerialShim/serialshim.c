/*
 * Stand-in for a real serial port's modem-control lines (LD_PRELOAD shim).
 *
 * Mono's SerialPort sets and reads DTR/RTS with the TIOCM* ioctls, which a
 * pseudo-terminal refuses with ENOTTY. Preloaded into the program that opens
 * one end of a socat pty pair as its serial port, this answers those ioctls
 * with success, so SignCommunicator can talk to the stand-in sign.
 *
 * Build: gcc -shared -fPIC -o libserialshim.so serialshim.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list args;
    void *argument;
    int result;

    va_start(args, request);
    argument = va_arg(args, void *);
    va_end(args);

    if (real_ioctl == 0)
    {
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    }

    result = real_ioctl(fd, request, argument);
    if (result < 0 && (errno == ENOTTY || errno == EINVAL) &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET)
        {
            *(int *)argument = 0;
        }
        return 0;
    }
    return result;
}
