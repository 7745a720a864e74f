/*
 * Stand-in for a serial port's modem lines on a pseudo-terminal, preloaded (LD_PRELOAD) into Mono.
 *
 * Mono's SerialPort.Open() sets DTR and RTS with the modem-line ioctls (TIOCMGET, TIOCMSET,
 * TIOCMBIS, TIOCMBIC), which the kernel refuses on a pseudo-terminal, so a port on a pty (such as
 * the stand-in device stubs/psd_device.py) cannot be opened. This wraps ioctl: where the kernel
 * refuses one of those four on a pty, it keeps the lines' state here and succeeds. Real ports, and
 * every other request, go to the kernel untouched.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stddef.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>

/* Unix98 pty slaves (/dev/pts/N) have the major numbers 136 to 143. */
static int is_pty(int fd)
{
    struct stat st;
    return fstat(fd, &st) == 0 && S_ISCHR(st.st_mode) && major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143;
}

static int lines;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list ap;
    void *arg;
    int result;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (real_ioctl == NULL)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");

    result = real_ioctl(fd, request, arg);
    if (result == -1 && (errno == ENOTTY || errno == EINVAL) && is_pty(fd)) {
        switch (request) {
        case TIOCMGET:
            *(int *)arg = lines;
            return 0;
        case TIOCMSET:
            lines = *(int *)arg;
            return 0;
        case TIOCMBIS:
            lines |= *(int *)arg;
            return 0;
        case TIOCMBIC:
            lines &= ~*(int *)arg;
            return 0;
        }
    }
    return result;
}
