/*
 * Stand-in for the modem lines of a serial port, loaded with LD_PRELOAD=.../libptyfix.so.
 * Mono's System.IO.Ports.SerialPort reads and sets DTR, RTS and the other modem lines when it
 * opens a port; a pty (the gpsdevice stand-in) has none and refuses those ioctls. Where a
 * terminal refuses them, this answers for it: the lines that are set are kept, and CTS, DSR and
 * CD read as raised, as on a GPS receiver that is plugged in.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

static int lines;

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real_ioctl)(int, unsigned long, ...);
	va_list ap;
	void *arg;
	int ret, saved;

	va_start(ap, request);
	arg = va_arg(ap, void *);
	va_end(ap);
	if (!real_ioctl)
		real_ioctl = (int (*)(int, unsigned long, ...)) dlsym(RTLD_NEXT, "ioctl");
	ret = real_ioctl(fd, request, arg);
	if (ret == 0 || (errno != ENOTTY && errno != EINVAL))
		return ret;
	saved = errno;
	if (!isatty(fd)) {
		errno = saved;
		return ret;
	}
	switch (request) {
	case TIOCMGET:
		*(int *) arg = lines | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
		return 0;
	case TIOCMSET:
		lines = *(int *) arg;
		return 0;
	case TIOCMBIS:
		lines |= *(int *) arg;
		return 0;
	case TIOCMBIC:
		lines &= ~*(int *) arg;
		return 0;
	}
	errno = saved;
	return ret;
}
