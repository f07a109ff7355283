/* Given in LD_PRELOAD, only with the stand-in printer (printer.py): Mono's SerialPort sets DTR
   and RTS when it opens a port, which a pseudo-terminal refuses with ENOTTY; here those
   modem-line requests succeed instead (TIOCMGET reports no lines set). */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
  static int (*real_ioctl)(int, unsigned long, ...);
  va_list ap;
  va_start(ap, request);
  void *arg = va_arg(ap, void *);
  va_end(ap);
  if (!real_ioctl)
    real_ioctl = dlsym(RTLD_NEXT, "ioctl");
  int result = real_ioctl(fd, request, arg);
  if (result == -1 && errno == ENOTTY &&
      (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
    if (request == TIOCMGET)
      *(int *)arg = 0;
    return 0;
  }
  return result;
}
