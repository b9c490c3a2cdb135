/* Stand-in for a real serial port's driver; not part of the program.
 *
 * Preloaded (LD_PRELOAD) into Mono so that its SerialPort opens a pseudo-terminal the way it
 * opens a real port: the modem-line ioctls (TIOCMGET, TIOCMSET, TIOCMBIS, TIOCMBIC), which a
 * pseudo-terminal answers with ENOTTY, and tcsetattr, which glibc fails with EINVAL when the
 * pseudo-terminal drops the parity bit, succeed there. And as a real port's driver drops what
 * came while the port was closed, open empties a pseudo-terminal's input, which the device's
 * own end keeps across the program's close. Every other call, and every call on another kind
 * of file, passes through unchanged.
 *
 *     gcc -shared -fPIC -o ptyserial.so stubs/ptyserial.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>
#include <termios.h>

/* Unix98 pseudo-terminal slaves have the majors 136 to 143. */
static int is_pty(int fd)
{
    struct stat st;
    return fstat(fd, &st) == 0 && S_ISCHR(st.st_mode) && major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143;
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    va_start(args, request);
    void *arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = dlsym(RTLD_NEXT, "ioctl");
    int result = real_ioctl(fd, request, arg);
    if (result < 0 && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC) && is_pty(fd)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return result;
}

int tcsetattr(int fd, int action, const struct termios *termios_p)
{
    static int (*real_tcsetattr)(int, int, const struct termios *);
    if (!real_tcsetattr)
        real_tcsetattr = dlsym(RTLD_NEXT, "tcsetattr");
    int result = real_tcsetattr(fd, action, termios_p);
    if (result < 0 && errno == EINVAL && is_pty(fd))
        return 0;
    return result;
}

int open(const char *path, int flags, ...)
{
    static int (*real_open)(const char *, int, ...);
    mode_t mode = 0;
    if (flags & (O_CREAT | O_TMPFILE)) {
        va_list args;
        va_start(args, flags);
        mode = va_arg(args, mode_t);
        va_end(args);
    }
    if (!real_open)
        real_open = dlsym(RTLD_NEXT, "open");
    int fd = real_open(path, flags, mode);
    if (fd >= 0 && is_pty(fd))
        tcflush(fd, TCIFLUSH);
    return fd;
}
