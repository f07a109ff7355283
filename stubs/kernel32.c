/* Stand-in for the two kernel32 functions that Program.cs reads its ini file with, for Mono on
   Linux (the dllmap in src/bus_ticket/App.config points kernel32.dll here). The file is read as
   UTF-8; strings of the W function are UTF-16, those of GetPrivateProfileInt UTF-8. */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef uint16_t WCHAR;

static char *trim(char *s)
{
  char *e = s + strlen(s);
  while (isspace((unsigned char)*s))
    s++;
  while (e > s && isspace((unsigned char)e[-1]))
    *--e = 0;
  return s;
}

/* Copies the trimmed value of key in section into out; 0 when the file, section or key is missing. */
static int lookup(const char *section, const char *key, const char *file, char *out, size_t size)
{
  char path[4096], line[4096];
  int in_section = 0, found = 0;
  snprintf(path, sizeof path, "%s", file);
  for (char *p = path; *p; p++)
    if (*p == '\\')
      *p = '/';
  FILE *f = fopen(path, "r");
  if (!f)
    return 0;
  while (!found && fgets(line, sizeof line, f)) {
    char *s = trim(line), *end;
    if (*s == '[' && (end = strchr(s, ']'))) {
      *end = 0;
      in_section = strcasecmp(trim(s + 1), section) == 0;
    } else if (in_section && (end = strchr(s, '='))) {
      *end = 0;
      if ((found = strcasecmp(trim(s), key) == 0))
        snprintf(out, size, "%s", trim(end + 1));
    }
  }
  fclose(f);
  return found;
}

static void to_utf8(const WCHAR *w, char *out, size_t size)
{
  size_t n = 0;
  for (; *w && n + 4 < size; w++) {
    uint32_t c = *w;
    if (c >= 0xd800 && c < 0xdc00 && w[1] >= 0xdc00 && w[1] < 0xe000)
      c = 0x10000 + ((c - 0xd800) << 10) + (*++w - 0xdc00);
    if (c < 0x80)
      out[n++] = c;
    else if (c < 0x800)
      out[n++] = 0xc0 | c >> 6, out[n++] = 0x80 | (c & 0x3f);
    else if (c < 0x10000)
      out[n++] = 0xe0 | c >> 12, out[n++] = 0x80 | (c >> 6 & 0x3f), out[n++] = 0x80 | (c & 0x3f);
    else
      out[n++] = 0xf0 | c >> 18, out[n++] = 0x80 | (c >> 12 & 0x3f), out[n++] = 0x80 | (c >> 6 & 0x3f),
      out[n++] = 0x80 | (c & 0x3f);
  }
  out[n] = 0;
}

/* Copies at most size - 1 characters of s into out and returns their count. */
static uint32_t to_utf16(const unsigned char *s, WCHAR *out, uint32_t size)
{
  uint32_t n = 0;
  if (size == 0)
    return 0;
  while (*s && n + 1 < size) {
    uint32_t c = *s++;
    int more = c >= 0xf0 ? 3 : c >= 0xe0 ? 2 : c >= 0xc0 ? 1 : 0;
    if (more)
      c &= 0x3f >> more;
    for (; more && (*s & 0xc0) == 0x80; more--)
      c = c << 6 | (*s++ & 0x3f);
    if (c >= 0x10000) {
      if (n + 2 >= size)
        break;
      c -= 0x10000;
      out[n++] = 0xd800 + (c >> 10);
      c = 0xdc00 + (c & 0x3ff);
    }
    out[n++] = c;
  }
  out[n] = 0;
  return n;
}

uint32_t GetPrivateProfileStringW(const WCHAR *section, const WCHAR *key, const WCHAR *def,
                                  WCHAR *out, uint32_t size, const WCHAR *file)
{
  char s[1024], k[1024], f[4096], value[4096];
  to_utf8(section, s, sizeof s);
  to_utf8(key, k, sizeof k);
  to_utf8(file, f, sizeof f);
  value[0] = 0;
  if (!lookup(s, k, f, value, sizeof value) && def)
    to_utf8(def, value, sizeof value);
  return to_utf16((const unsigned char *)value, out, size);
}

int GetPrivateProfileInt(const char *section, const char *key, int def, const char *file)
{
  char value[4096];
  if (!lookup(section, key, file, value, sizeof value))
    return def;
  return (int)strtol(value, NULL, 10);
}
