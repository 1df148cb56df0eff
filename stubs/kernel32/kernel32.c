/*
 * Stand-in for Windows' profile (INI file) functions of kernel32, for running
 * the program under Mono on Linux.  Only the four read functions the program
 * calls are here: GetPrivateProfileString, GetPrivateProfileInt,
 * GetPrivateProfileSection and GetPrivateProfileSectionNamesA.
 *
 * Strings are plain 8-bit char (Mono marshals them as UTF-8).  Section and
 * key names match without regard to case, whitespace around names and values
 * is trimmed, lines starting with ';' are comments, CRLF and LF line ends are
 * both accepted.  Nothing is cached: the file is read on every call.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* Reads the whole file into a null-terminated buffer, or returns NULL. Windows paths are
   taken as they come: backslashes stand for '/'. */
static char *read_file(const char *path)
{
    FILE *f;
    char *buf, *p;
    long len;

    if (path == NULL || (buf = strdup(path)) == NULL)
        return NULL;
    for (p = buf; *p != '\0'; p++)
        if (*p == '\\')
            *p = '/';
    f = fopen(buf, "rb");
    free(buf);
    if (f == NULL)
        return NULL;
    if (fseek(f, 0, SEEK_END) != 0 || (len = ftell(f)) < 0 || fseek(f, 0, SEEK_SET) != 0) {
        fclose(f);
        return NULL;
    }
    buf = malloc((size_t)len + 1);
    if (buf != NULL) {
        len = (long)fread(buf, 1, (size_t)len, f);
        buf[len] = '\0';
    }
    fclose(f);
    return buf;
}

/* Trims whitespace from both ends of s in place and returns the new start. */
static char *trim(char *s)
{
    char *end;

    while (*s != '\0' && isspace((unsigned char)*s))
        s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1]))
        end--;
    *end = '\0';
    return s;
}

/*
 * Steps through the file text one line at a time.  *pos is the read position;
 * the line is cut out in place (its end is overwritten with '\0') and returned
 * trimmed.  Returns NULL at the end of the text.
 */
static char *next_line(char **pos)
{
    char *line = *pos;
    char *end;

    if (*line == '\0')
        return NULL;
    end = line + strcspn(line, "\r\n");
    if (*end == '\0') {
        *pos = end;
    } else {
        *pos = end + 1;
        if (end[0] == '\r' && end[1] == '\n')
            *pos = end + 2;
        *end = '\0';
    }
    return trim(line);
}

/*
 * If line is a section header "[name]", returns the trimmed name (cut in
 * place), otherwise NULL.
 */
static char *section_name(char *line)
{
    char *close;

    if (line[0] != '[')
        return NULL;
    close = strchr(line + 1, ']');
    if (close != NULL)
        *close = '\0';
    return trim(line + 1);
}

/* Skips a UTF-8 byte order mark at the start of the text. */
static char *text_start(char *text)
{
    if ((unsigned char)text[0] == 0xEF && (unsigned char)text[1] == 0xBB
        && (unsigned char)text[2] == 0xBF)
        return text + 3;
    return text;
}

/*
 * Looks up key in section.  Returns a pointer into text (the trimmed value,
 * possibly empty) or NULL when the section or key is missing.
 */
static char *find_value(char *text, const char *section, const char *key)
{
    char *pos = text_start(text);
    char *line, *name, *eq;
    int in_section = 0;

    while ((line = next_line(&pos)) != NULL) {
        if ((name = section_name(line)) != NULL) {
            in_section = strcasecmp(name, section) == 0;
            continue;
        }
        if (!in_section || line[0] == ';' || (eq = strchr(line, '=')) == NULL)
            continue;
        *eq = '\0';
        if (strcasecmp(trim(line), key) == 0)
            return trim(eq + 1);
    }
    return NULL;
}

/* Copies at most size-1 characters of src to dest, null-terminated; returns the count copied. */
static int copy_string(char *dest, int size, const char *src)
{
    size_t n;

    if (dest == NULL || size <= 0)
        return 0;
    n = strlen(src);
    if (n > (size_t)size - 1)
        n = (size_t)size - 1;
    memcpy(dest, src, n);
    dest[n] = '\0';
    return (int)n;
}

/*
 * Builds a list of null-separated strings closed by one more null.  Strings
 * that do not fit are cut short; the list is then closed with two nulls at
 * the end of the buffer and size-2 is returned, as Windows does.
 */
struct list {
    char *buf;
    int size;
    int used;   /* characters written, leaving out the closing null */
    int full;
};

static void list_add(struct list *l, const char *s)
{
    size_t n = strlen(s);

    if (l->full)
        return;
    if (l->used + (long)n + 2 > l->size) {   /* string, its null and the closing null */
        l->full = 1;
        if (l->size >= 2) {
            if (l->size - 2 > l->used)
                memcpy(l->buf + l->used, s, (size_t)(l->size - 2 - l->used));
            l->buf[l->size - 2] = '\0';
            l->buf[l->size - 1] = '\0';
            l->used = l->size - 2;
        }
        return;
    }
    memcpy(l->buf + l->used, s, n + 1);
    l->used += (int)n + 1;
}

static int list_end(struct list *l)
{
    if (l->buf == NULL || l->size <= 0)
        return 0;
    if (l->size == 1) {
        l->buf[0] = '\0';
        return 0;
    }
    if (!l->full)
        l->buf[l->used] = '\0';
    return l->used;
}

int GetPrivateProfileString(const char *lpAppName, const char *lpKeyName,
                            const char *lpDefault, char *lpReturnedString,
                            int nSize, const char *lpFileName)
{
    char *text = read_file(lpFileName);
    const char *value = NULL;
    int n;

    if (text != NULL && lpAppName != NULL && lpKeyName != NULL)
        value = find_value(text, lpAppName, lpKeyName);
    if (value == NULL)
        value = lpDefault != NULL ? lpDefault : "";
    n = copy_string(lpReturnedString, nSize, value);
    free(text);
    return n;
}

int GetPrivateProfileInt(const char *lpAppName, const char *lpKeyName,
                         int nDefault, const char *lpFileName)
{
    char *text = read_file(lpFileName);
    char *value = NULL;
    int result = nDefault;

    if (text != NULL && lpAppName != NULL && lpKeyName != NULL)
        value = find_value(text, lpAppName, lpKeyName);
    if (value != NULL && value[0] != '\0')
        result = (int)strtol(value, NULL, 10);   /* leading decimal digits, 0 if none */
    free(text);
    return result;
}

int GetPrivateProfileSection(const char *lpAppName, char *lpReturnedString,
                             int nSize, const char *lpFileName)
{
    struct list l = { lpReturnedString, nSize, 0, 0 };
    char *text = read_file(lpFileName);
    char *pos, *line, *name, *eq;
    int in_section = 0;

    if (text != NULL && lpAppName != NULL && lpReturnedString != NULL) {
        pos = text_start(text);
        while ((line = next_line(&pos)) != NULL) {
            if ((name = section_name(line)) != NULL) {
                in_section = strcasecmp(name, lpAppName) == 0;
                continue;
            }
            if (!in_section || line[0] == '\0' || line[0] == ';')
                continue;
            eq = strchr(line, '=');
            if (eq != NULL) {
                /* "key = value" comes back as "key=value"; line starts with the key */
                char *value;
                size_t klen;
                *eq = '\0';
                klen = strlen(trim(line));
                value = trim(eq + 1);
                line[klen] = '=';
                memmove(line + klen + 1, value, strlen(value) + 1);
            }
            list_add(&l, line);
        }
    }
    free(text);
    return list_end(&l);
}

int GetPrivateProfileSectionNamesA(char *lpszReturnBuffer, int nSize,
                                   const char *lpFileName)
{
    struct list l = { lpszReturnBuffer, nSize, 0, 0 };
    char *text = read_file(lpFileName);
    char *pos, *line, *name;

    if (text != NULL && lpszReturnBuffer != NULL) {
        pos = text_start(text);
        while ((line = next_line(&pos)) != NULL) {
            if ((name = section_name(line)) != NULL)
                list_add(&l, name);
        }
    }
    free(text);
    return list_end(&l);
}
