/*
 * Stand-in for the parts of a real serial port that a Linux pseudo-terminal lacks, loaded with
 * LD_PRELOAD into every run and test that opens a port. Mono's SerialPort sets DTR and RTS with
 * TIOCM* ioctls, which a pseudo-terminal refuses: here they succeed. A pseudo-terminal also
 * clears PARENB, so even parity would look like none: tcsetattr sets CMSPAR, which the
 * pseudo-terminal keeps, exactly when PARENB is asked for, and ModuleBus reads it as parity on;
 * tcgetattr shows such a line with PARENB again, as Mono, which reads the settings back, expects.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <string.h>
#include <sys/syscall.h>
#include <termios.h>
#include <unistd.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int ret;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    ret = real_ioctl(fd, request, arg);
    if (ret < 0 && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)arg = TIOCM_DTR | TIOCM_RTS;
        return 0;
    }
    return ret;
}

/* The kernel's termios, as TCSETS takes it. */
struct kernel_termios {
    tcflag_t c_iflag, c_oflag, c_cflag, c_lflag;
    cc_t c_line;
    cc_t c_cc[19];
};

int tcsetattr(int fd, int action, const struct termios *t)
{
    struct kernel_termios k;

    /* Straight to the kernel: glibc's own tcsetattr reads the settings back and calls a
       request that changes nothing visible (PARENB) invalid. */
    k.c_iflag = t->c_iflag;
    k.c_oflag = t->c_oflag;
    k.c_cflag = (t->c_cflag & PARENB) ? (t->c_cflag | CMSPAR) : (t->c_cflag & ~CMSPAR);
    k.c_lflag = t->c_lflag;
    k.c_line = t->c_line;
    memcpy(k.c_cc, t->c_cc, sizeof k.c_cc);
    return syscall(SYS_ioctl, fd, TCSETS + action, &k);
}

int tcgetattr(int fd, struct termios *t)
{
    static int (*real_tcgetattr)(int, struct termios *);
    int ret;

    if (!real_tcgetattr)
        real_tcgetattr = (int (*)(int, struct termios *))dlsym(RTLD_NEXT, "tcgetattr");
    ret = real_tcgetattr(fd, t);
    if (ret == 0 && (t->c_cflag & CMSPAR))
        t->c_cflag |= PARENB;
    return ret;
}
