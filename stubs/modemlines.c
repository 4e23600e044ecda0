/* Stand-in for the modem lines of a serial port, for use with stubs/board.py: Mono's SerialPort.Open
   sets DTR and RTS with TIOCMGET/TIOCMSET, which a pseudo-terminal refuses. Preloaded into mono,
   this wraps ioctl and returns 0 for those two requests only where the real call failed with ENOTTY. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real)(int, unsigned long, void *);
	va_list args;
	va_start(args, request);
	void *argument = va_arg(args, void *);
	va_end(args);
	if (!real)
	{
		real = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
	}
	int result = real(fd, request, argument);
	if (result == -1 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET))
	{
		return 0;
	}
	return result;
}
