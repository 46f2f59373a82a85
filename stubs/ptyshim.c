/*
 * 替身（stand-in）：串口线的调制解调器控制线（DTR、RTS、CTS、DSR、CD）。
 * Mono 6.8 的 SerialPort.Open 在设了 DtrEnable/RtsEnable 之后发 TIOCMGET/TIOCMBIS 等 ioctl，
 * 伪终端对它们回答 ENOTTY，于是打开失败（"Inappropriate ioctl for device"）。
 * 用 LD_PRELOAD 载入本库后，伪终端上的这几个 ioctl 由它代答并记住各线的状态；
 * 其余的 ioctl 和其余的设备原样交给 libc。
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stddef.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>

static int lines = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;

/* 伪终端从设备 /dev/pts/N 的主设备号是 136 到 143 */
static int is_pty(int fd)
{
    struct stat st;
    return fstat(fd, &st) == 0 && S_ISCHR(st.st_mode)
           && major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143;
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    void *arg;
    int ret;
    va_list ap;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (real_ioctl == NULL)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    ret = real_ioctl(fd, request, arg);
    if (ret == -1 && errno == ENOTTY && is_pty(fd))
    {
        switch (request)
        {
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
    return ret;
}
