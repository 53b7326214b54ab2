/* Stand-in for client_lib: a key/value store on disk, one file rootPath/ProType.cfg of
 * "key=value" lines per product type. Returns 0 (OK) or -1 (NG). */
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define OK 0
#define NG -1

static int store_path(const char *root, const char *type, char *path, size_t size)
{
    if (root == NULL || type == NULL || *type == 0) return NG;
    return snprintf(path, size, "%s/%s.cfg", root, type) < (int)size ? OK : NG;
}

/* Copies text into the caller's buffer, never past the length of what the buffer held. */
static void copy_out(char *buffer, const char *text)
{
    size_t room = strlen(buffer);
    size_t length = strlen(text);
    if (length > room) length = room;
    memcpy(buffer, text, length);
    buffer[length] = 0;
}

int LedInit(const char *root, const char *type)
{
    char path[4096];
    if (store_path(root, type, path, sizeof path) != OK) return NG;
    if (mkdir(root, 0755) != 0 && errno != EEXIST) return NG;
    FILE *file = fopen(path, "a");
    if (file == NULL) return NG;
    fclose(file);
    return OK;
}

static char *load(const char *path)
{
    FILE *file = fopen(path, "rb");
    if (file == NULL) return NULL;
    fseek(file, 0, SEEK_END);
    long size = ftell(file);
    fseek(file, 0, SEEK_SET);
    char *text = calloc((size_t)size + 1, 1);
    if (text != NULL && fread(text, 1, (size_t)size, file) != (size_t)size) { free(text); text = NULL; }
    fclose(file);
    return text;
}

/* Finds the line "key=..." and returns a pointer to its start, or NULL. */
static char *find_line(char *text, const char *key)
{
    size_t key_length = strlen(key);
    for (char *line = text; line != NULL && *line; line = strchr(line, '\n') ? strchr(line, '\n') + 1 : NULL) {
        if (strncmp(line, key, key_length) == 0 && line[key_length] == '=') return line;
    }
    return NULL;
}

int Write(const char *root, const char *type, const char *key, const char *value)
{
    char path[4096];
    if (key == NULL || value == NULL || *key == 0 || strpbrk(key, "=\n") || strchr(value, '\n')) return NG;
    if (store_path(root, type, path, sizeof path) != OK) return NG;
    char *text = load(path);
    if (text == NULL) return NG;
    FILE *file = fopen(path, "wb");
    if (file == NULL) { free(text); return NG; }
    char *line = find_line(text, key);
    if (line != NULL) {
        char *rest = strchr(line, '\n');
        fwrite(text, 1, (size_t)(line - text), file);
        if (rest != NULL) fputs(rest + 1, file);
    } else {
        fputs(text, file);
    }
    fprintf(file, "%s=%s\n", key, value);
    fclose(file);
    free(text);
    return OK;
}

int Read(const char *root, const char *type, const char *key, char *value)
{
    char path[4096];
    if (key == NULL || value == NULL || store_path(root, type, path, sizeof path) != OK) return NG;
    char *text = load(path);
    if (text == NULL) return NG;
    char *line = find_line(text, key);
    int rc = NG;
    if (line != NULL) {
        char *start = line + strlen(key) + 1;
        char *end = strchr(start, '\n');
        if (end != NULL) *end = 0;
        copy_out(value, start);
        rc = OK;
    }
    free(text);
    return rc;
}

/* Answers whether the store for the type exists, and gives its path. */
int Find(const char *root, const char *type, char *value)
{
    char path[4096];
    struct stat info;
    if (value == NULL || store_path(root, type, path, sizeof path) != OK || stat(path, &info) != 0) return NG;
    copy_out(value, path);
    return OK;
}
