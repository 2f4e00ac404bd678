/* LD_PRELOAD shim for Mono's System.IO.Ports on a pseudo-terminal (the socat pair that stands in for
 * a serial cable). Linux answers the modem-line ioctls TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC on a pty
 * with ENOTTY, which Mono 6.8 turns into an IOException in SerialPort.Open and in DtrEnable/RtsEnable.
 * This shim lets those four succeed on a pty, keeping the DTR/RTS lines in memory; every other
 * ioctl goes to the C library unchanged.
 * Build: gcc -shared -fPIC -o ptyshim.so ptyshim.c -ldl; run: LD_PRELOAD=/path/ptyshim.so mono … */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int modem_lines = TIOCM_DSR | TIOCM_CTS | TIOCM_CAR;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*next_ioctl)(int, unsigned long, void *);
    va_list args;
    va_start(args, request);
    void *arg = va_arg(args, void *);
    va_end(args);
    if (!next_ioctl)
        next_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    int result = next_ioctl(fd, request, arg);
    if (result == -1 && (errno == ENOTTY || errno == EINVAL)) {
        switch (request) {
        case TIOCMGET: *(int *)arg = modem_lines; return 0;
        case TIOCMSET: modem_lines = *(int *)arg; return 0;
        case TIOCMBIS: modem_lines |= *(int *)arg; return 0;
        case TIOCMBIC: modem_lines &= ~*(int *)arg; return 0;
        }
    }
    return result;
}
