/*
 * Stand-in for the Windows kernel32 functions that the program imports, for Mono on Linux:
 * GetPrivateProfileString and WritePrivateProfileString (INIFileHelper, DllImport "kernel32") and
 * CreateFile (LPTPrinter, DllImport "kernel32.dll"). Built as libkernel32.so and given in
 * LD_PRELOAD, one library serves both imports. As on Windows, '\' in a path reads as '/'.
 */
#include <ctype.h>
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define MAX_LINES 4096

static char *unix_path(const char *path)
{
    char *p = strdup(path), *c;
    for (c = p; *c; c++)
        if (*c == '\\')
            *c = '/';
    return p;
}

/* The file's lines, each without its line ending; returns how many, 0 for a missing file. */
static int read_lines(const char *file, char **lines)
{
    char *path = unix_path(file), buf[4096];
    FILE *f = fopen(path, "r");
    int n = 0;
    free(path);
    if (!f)
        return 0;
    while (n < MAX_LINES && fgets(buf, sizeof buf, f)) {
        buf[strcspn(buf, "\r\n")] = 0;
        lines[n++] = strdup(buf);
    }
    fclose(f);
    return n;
}

/* Copies s without its leading and trailing blanks into out. */
static char *trim(const char *s, char *out)
{
    size_t len;
    while (isspace((unsigned char)*s))
        s++;
    len = strlen(s);
    while (len > 0 && isspace((unsigned char)s[len - 1]))
        len--;
    memcpy(out, s, len);
    out[len] = 0;
    return out;
}

/* Whether the line opens the named section, "[name]". */
static int is_section(const char *line, const char *section)
{
    char t[4096];
    size_t len = strlen(trim(line, t));
    if (len < 2 || t[0] != '[' || t[len - 1] != ']')
        return 0;
    t[len - 1] = 0;
    return section == NULL || strcasecmp(trim(t + 1, t), section) == 0;
}

/* The value of the line when it holds the named key, "key=value", else NULL. */
static const char *key_value(const char *line, const char *key)
{
    char t[4096];
    const char *eq = strchr(line, '=');
    if (!eq || (size_t)(eq - line) >= sizeof t)
        return NULL;
    memcpy(t, line, eq - line);
    t[eq - line] = 0;
    return strcasecmp(trim(t, t), key) == 0 ? eq + 1 : NULL;
}

/* Index of the section's header line, or -1. */
static int find_section(char **lines, int n, const char *section)
{
    int i;
    for (i = 0; i < n; i++)
        if (is_section(lines[i], section))
            return i;
    return -1;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *buffer, int size, const char *file)
{
    char *lines[MAX_LINES], value[4096];
    int n = read_lines(file, lines), s = find_section(lines, n, section), i, len;
    const char *v;
    trim(def ? def : "", value);
    for (i = s + 1; s >= 0 && i < n && !is_section(lines[i], NULL); i++)
        if ((v = key_value(lines[i], key)) != NULL) {
            trim(v, value);
            break;
        }
    for (i = 0; i < n; i++)
        free(lines[i]);
    if (size <= 0)
        return 0;
    len = strlen(value);
    if (len > size - 1)
        len = size - 1;
    memcpy(buffer, value, len);
    buffer[len] = 0;
    return len;
}

long WritePrivateProfileString(const char *section, const char *key, const char *value,
                               const char *file)
{
    char *lines[MAX_LINES + 2], *path, line[4096];
    int n = read_lines(file, lines), s = find_section(lines, n, section), at, i;
    FILE *f;
    if (s < 0) {
        snprintf(line, sizeof line, "[%s]", section);
        lines[n++] = strdup(line);
        snprintf(line, sizeof line, "%s=%s", key, value);
        lines[n++] = strdup(line);
    } else {
        /* The key's line, else the place after the section's last line that is not blank. */
        for (at = s + 1, i = s + 1; i < n && !is_section(lines[i], NULL); i++) {
            if (key_value(lines[i], key))
                break;
            if (*trim(lines[i], line))
                at = i + 1;
        }
        snprintf(line, sizeof line, "%s=%s", key, value);
        if (i < n && !is_section(lines[i], NULL)) {
            free(lines[i]);
            lines[i] = strdup(line);
        } else {
            memmove(lines + at + 1, lines + at, (n - at) * sizeof *lines);
            lines[at] = strdup(line);
            n++;
        }
    }
    path = unix_path(file);
    f = fopen(path, "w");
    free(path);
    for (i = 0; i < n; i++) {
        if (f)
            fprintf(f, "%s\r\n", lines[i]);
        free(lines[i]);
    }
    return f && fclose(f) == 0;
}

/* Opens the named device for writing; -1 (INVALID_HANDLE_VALUE) when it can't. */
intptr_t CreateFile(const char *name, int access, int share, int security, int disposition,
                    int flags, int template_file)
{
    char *path = unix_path(name);
    int fd = open(path, O_WRONLY);
    free(path);
    return fd;
}
