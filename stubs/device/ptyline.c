/*
 * Stand-in for the modem lines of a real serial port, for the thermostat stand-in's
 * pseudo-terminal (thermostat.py). Mono's SerialPort.Open reads and sets the modem lines
 * (DTR, RTS ...) with ioctl TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC, which a pseudo-terminal refuses
 * with ENOTTY, so the port would not open. Preloaded, this library wraps ioctl: those four
 * requests, when the real ioctl refuses them with ENOTTY or EINVAL, are answered from a kept
 * modem-line state and return 0; every other request, and every one the real ioctl serves, goes
 * to the real ioctl.
 *
 * Build: gcc -shared -fPIC -o libptyline.so ptyline.c -ldl
 * Use:   LD_PRELOAD=/path/to/libptyline.so mono program.exe
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>

static int modem_lines = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int result;
    int errno_before = errno;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    result = real_ioctl(fd, request, arg);
    if (result != -1)
        return result;
    if (request != TIOCMGET && request != TIOCMSET && request != TIOCMBIS && request != TIOCMBIC)
        return result;
    if ((errno != ENOTTY && errno != EINVAL) || arg == 0)
        return result;

    switch (request) {
    case TIOCMGET:
        *(int *)arg = modem_lines;
        break;
    case TIOCMSET:
        modem_lines = *(int *)arg;
        break;
    case TIOCMBIS:
        modem_lines |= *(int *)arg;
        break;
    case TIOCMBIC:
        modem_lines &= ~*(int *)arg;
        break;
    }
    errno = errno_before;
    return 0;
}
