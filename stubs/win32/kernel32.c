/*
 * Stand-in for the INI functions of the Windows kernel32 library, which Mono on Linux lacks:
 * GetPrivateProfileStringW and WritePrivateProfileStringW. Strings are UTF-16 as on Windows;
 * the file itself is kept as UTF-8 text with [section] headers and key=value lines.
 * Section and key names are matched without regard to case, as Windows does.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef uint16_t wchar16;

/* UTF-16 -> newly allocated UTF-8; NULL stays NULL. */
static char *to_utf8(const wchar16 *s)
{
	if (s == NULL)
		return NULL;
	size_t n = 0;
	while (s[n])
		n++;
	char *out = malloc(n * 3 + 1), *p = out;
	for (size_t i = 0; i < n; i++) {
		uint32_t c = s[i];
		if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
		if (c < 0x80) {
			*p++ = c;
		} else if (c < 0x800) {
			*p++ = 0xC0 | (c >> 6);
			*p++ = 0x80 | (c & 0x3F);
		} else if (c < 0x10000) {
			*p++ = 0xE0 | (c >> 12);
			*p++ = 0x80 | ((c >> 6) & 0x3F);
			*p++ = 0x80 | (c & 0x3F);
		} else {
			*p++ = 0xF0 | (c >> 18);
			*p++ = 0x80 | ((c >> 12) & 0x3F);
			*p++ = 0x80 | ((c >> 6) & 0x3F);
			*p++ = 0x80 | (c & 0x3F);
		}
	}
	*p = 0;
	return out;
}

/* UTF-8 -> UTF-16 into out (size units, terminated); returns the units written. */
static int from_utf8(const char *s, wchar16 *out, int size)
{
	int n = 0;
	const unsigned char *p = (const unsigned char *)s;
	while (*p && n < size - 1) {
		uint32_t c = *p++;
		int extra = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
		if (extra)
			c &= 0x3F >> extra;
		while (extra-- > 0 && (*p & 0xC0) == 0x80)
			c = (c << 6) | (*p++ & 0x3F);
		if (c >= 0x10000) {
			if (n + 2 > size - 1)
				break;
			c -= 0x10000;
			out[n++] = 0xD800 + (c >> 10);
			out[n++] = 0xDC00 + (c & 0x3FF);
		} else {
			out[n++] = c;
		}
	}
	out[n] = 0;
	return n;
}

static char *trim(char *s)
{
	while (*s == ' ' || *s == '\t')
		s++;
	char *e = s + strlen(s);
	while (e > s && (e[-1] == ' ' || e[-1] == '\t' || e[-1] == '\r' || e[-1] == '\n'))
		*--e = 0;
	return s;
}

/* The lines of a file, or none when it is missing. */
typedef struct {
	char **line;
	int count;
} lines_t;

static lines_t read_lines(const char *file)
{
	lines_t l = { NULL, 0 };
	FILE *f = fopen(file, "r");
	if (f == NULL)
		return l;
	char buf[4096];
	while (fgets(buf, sizeof buf, f)) {
		l.line = realloc(l.line, sizeof(char *) * (l.count + 1));
		l.line[l.count++] = strdup(trim(buf));
	}
	fclose(f);
	return l;
}

static void free_lines(lines_t *l)
{
	for (int i = 0; i < l->count; i++)
		free(l->line[i]);
	free(l->line);
}

/* Whether line is the header of section. */
static int is_section(const char *line, const char *section)
{
	size_t n = strlen(section);
	return line[0] == '[' && strncasecmp(line + 1, section, n) == 0 && line[n + 1] == ']';
}

/* Whether line sets key; *value points to its value then. */
static int is_key(char *line, const char *key, char **value)
{
	char *eq = strchr(line, '=');
	if (eq == NULL || line[0] == ';')
		return 0;
	size_t n = eq - line;
	while (n > 0 && (line[n - 1] == ' ' || line[n - 1] == '\t'))
		n--;
	if (n != strlen(key) || strncasecmp(line, key, n) != 0)
		return 0;
	*value = trim(eq + 1);
	return 1;
}

int GetPrivateProfileStringW(const wchar16 *app, const wchar16 *key, const wchar16 *def,
			     wchar16 *ret, int size, const wchar16 *file)
{
	char *section = to_utf8(app), *name = to_utf8(key), *path = to_utf8(file);
	char *found = NULL;
	lines_t l = read_lines(path);
	int inside = 0;
	for (int i = 0; i < l.count && found == NULL && section && name; i++) {
		char *value;
		if (l.line[i][0] == '[')
			inside = is_section(l.line[i], section);
		else if (inside && is_key(l.line[i], name, &value))
			found = strdup(value);
	}
	int n;
	if (found != NULL) {
		n = from_utf8(found, ret, size);
	} else {
		char *d = to_utf8(def);
		n = from_utf8(d ? d : "", ret, size);
		free(d);
	}
	free(found);
	free_lines(&l);
	free(section);
	free(name);
	free(path);
	return n;
}

/* Writes key=value into section; a NULL value removes the key, a NULL key the whole section. */
int WritePrivateProfileStringW(const wchar16 *app, const wchar16 *key, const wchar16 *string,
			       const wchar16 *file)
{
	char *section = to_utf8(app), *name = to_utf8(key), *value = to_utf8(string), *path = to_utf8(file);
	if (section == NULL || path == NULL)
		return 0;
	lines_t l = read_lines(path);
	FILE *f = fopen(path, "w");
	if (f == NULL) {
		free_lines(&l);
		return 0;
	}
	int inside = 0, done = 0, seen = 0;
	for (int i = 0; i < l.count; i++) {
		char *old;
		if (l.line[i][0] == '[') {
			if (inside && !done && name && value) {
				fprintf(f, "%s=%s\n", name, value);
				done = 1;
			}
			inside = is_section(l.line[i], section);
			seen |= inside;
		}
		if (inside && name == NULL)
			continue;
		if (inside && l.line[i][0] != '[' && is_key(l.line[i], name, &old)) {
			if (value && !done)
				fprintf(f, "%s=%s\n", name, value);
			done = 1;
			continue;
		}
		fprintf(f, "%s\n", l.line[i]);
	}
	if (!done && name && value) {
		if (!seen || !inside)
			fprintf(f, "[%s]\n", section);
		fprintf(f, "%s=%s\n", name, value);
	}
	fclose(f);
	free_lines(&l);
	free(section);
	free(name);
	free(value);
	free(path);
	return 1;
}
