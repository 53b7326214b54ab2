/* LD_PRELOAD shim for tests: a pseudo-terminal has no modem lines, so the TIOCM* ioctls that
 * SerialPort issues (RtsEnable = true) fail with ENOTTY. On a terminal this answers them as
 * a port whose lines are kept here; every other call goes to the real ioctl. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

static int lines = TIOCM_DSR | TIOCM_CTS | TIOCM_CAR;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    if (real_ioctl == NULL) real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    va_list args;
    va_start(args, request);
    void *argument = va_arg(args, void *);
    va_end(args);
    int rc = real_ioctl(fd, request, argument);
    if (rc == 0 || (errno != ENOTTY && errno != EINVAL) || !isatty(fd)) return rc;
    int *value = argument;
    switch (request) {
    case TIOCMGET: *value = lines; return 0;
    case TIOCMSET: lines = *value; return 0;
    case TIOCMBIS: lines |= *value; return 0;
    case TIOCMBIC: lines &= ~*value; return 0;
    }
    return rc;
}
