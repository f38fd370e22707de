/*
 * Stand-in for the modem lines of a serial port, for a pseudo-terminal that plays one.
 *
 * `socat pty,link=<path>,raw,echo=0 tcp:127.0.0.1:5198` turns the stand-in instrument into a
 * serial device, but a pseudo-terminal has no DTR/RTS/CTS lines: the kernel answers the modem-line
 * ioctls with ENOTTY, and Mono's SerialPort.Open gives up on that. Preloaded into the program
 * (LD_PRELOAD=.../libptymodem.so), this library lets those four requests succeed on such a
 * device, with every line reported as set; every other ioctl goes through unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stddef.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*next)(int, unsigned long, void *);
    va_list args;
    va_start(args, request);
    void *arg = va_arg(args, void *);
    va_end(args);
    if (next == NULL)
        next = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    int result = next(fd, request, arg);
    if (result == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        result = 0;
    }
    return result;
}
