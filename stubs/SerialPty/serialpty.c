/*
 * Stand-in for a real RS-485 adapter's line settings, loaded with LD_PRELOAD in the tests.
 * socat's pseudo-terminals carry the bytes, but Mono's SerialPort.Open fails on a pty: its
 * modem-line ioctls (TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC) answer ENOTTY, and tcsetattr answers
 * EINVAL when the parity or character size does not take. Here those ioctls succeed, tcsetattr
 * is retried with parity cleared and CS8, and tcgetattr reports the c_cflag last asked for, as
 * a real line would. Bytes pass unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>

#define MAX_FD 1024

static tcflag_t asked[MAX_FD];
static char has_asked[MAX_FD];

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int r;

    if (!real)
        real = dlsym(RTLD_NEXT, "ioctl");
    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    r = real(fd, request, arg);
    if (r < 0 && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET && arg)
            *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR;
        errno = 0;
        return 0;
    }
    return r;
}

int tcsetattr(int fd, int action, const struct termios *t)
{
    static int (*real)(int, int, const struct termios *);
    struct termios copy;
    int r;

    if (!real)
        real = dlsym(RTLD_NEXT, "tcsetattr");
    r = real(fd, action, t);
    if (r < 0 && errno == EINVAL)
    {
        copy = *t;
        copy.c_cflag &= ~(PARENB | PARODD | CSIZE);
        copy.c_cflag |= CS8;
        r = real(fd, action, &copy);
    }
    if (r == 0 && fd >= 0 && fd < MAX_FD)
    {
        asked[fd] = t->c_cflag;
        has_asked[fd] = 1;
    }
    return r;
}

int tcgetattr(int fd, struct termios *t)
{
    static int (*real)(int, struct termios *);
    int r;

    if (!real)
        real = dlsym(RTLD_NEXT, "tcgetattr");
    r = real(fd, t);
    if (r == 0 && fd >= 0 && fd < MAX_FD && has_asked[fd])
        t->c_cflag = asked[fd];
    return r;
}
