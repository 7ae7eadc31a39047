/*
 * Stands in for the modem-control lines (DTR/RTS/CTS...) of a serial port on a pseudo-terminal.
 * Mono's System.IO.Ports.SerialPort.Open sets DTR and RTS with ioctl(TIOCMGET/TIOCMSET); a Linux pty has no modem
 * lines and answers ENOTTY, so Open throws "Inappropriate ioctl for device". Preloaded into the test host
 * (LD_PRELOAD, see tests/valviRel.Tests), this makes those four requests succeed on a pty (lines read as off,
 * setting them does nothing), so the program's Touch_SioIO_Class opens the socat pty by its path.
 * Every other ioctl goes to libc unchanged.
 *   gcc -shared -fPIC -o ptyshim.so ptyshim.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
int ioctl(int fd, unsigned long req, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list ap;
    void *arg;
    int r;
    va_start(ap, req); arg = va_arg(ap, void *); va_end(ap);
    if (!real_ioctl) real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    r = real_ioctl(fd, req, arg);
    if (r == -1 && errno == ENOTTY && (req == TIOCMGET || req == TIOCMSET || req == TIOCMBIS || req == TIOCMBIC))
    {
        /* a pty has no modem lines: read them as all off, setting them does nothing */
        if (req == TIOCMGET) *(int *)arg = 0;
        errno = 0;
        r = 0;
    }
    return r;
}
