/*
 * Stand-in for the Windows shell's shell32.dll and shlwapi.dll, built as libshell32.so and
 * libshlwapi.so so that Mono's DllImport finds them: only SHFileOperationW (FO_MOVE) and
 * StrRetToBSTR (the STRRET_WSTR kind), the two calls that ShellLib makes.
 */
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t WCHAR;

typedef struct {
    void *hwnd;
    unsigned int wFunc;
    const WCHAR *pFrom;
    const WCHAR *pTo;
    uint16_t fFlags;
    int fAnyOperationsAborted;
    void *hNameMappings;
    const WCHAR *lpszProgressTitle;
} SHFILEOPSTRUCTW;

typedef struct {
    unsigned int uType;
    union { WCHAR *pOleStr; unsigned int uOffset; char cStr[260]; };
} STRRET;

#define FO_MOVE 1
#define STRRET_WSTR 0

/* UTF-16 to a UTF-8 path, a backslash taken as a path separator. */
static char *to_path(const WCHAR *s)
{
    size_t n = 0;
    while (s[n]) n++;
    char *out = malloc(n * 4 + 1), *o = out;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n)
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c == '\\') c = '/';
        if (c < 0x80) *o++ = c;
        else if (c < 0x800) { *o++ = 0xC0 | c >> 6; *o++ = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { *o++ = 0xE0 | c >> 12; *o++ = 0x80 | (c >> 6 & 0x3F); *o++ = 0x80 | (c & 0x3F); }
        else { *o++ = 0xF0 | c >> 18; *o++ = 0x80 | (c >> 12 & 0x3F); *o++ = 0x80 | (c >> 6 & 0x3F); *o++ = 0x80 | (c & 0x3F); }
    }
    *o = 0;
    return out;
}

/* rename(), or copy and delete where the two lie on different file systems. */
static int move_file(const char *from, const char *to)
{
    if (rename(from, to) == 0) return 0;
    if (errno != EXDEV) return -1;
    FILE *in = fopen(from, "rb"), *out = in ? fopen(to, "wb") : NULL;
    char buf[65536];
    size_t got;
    int failed = !out;
    while (!failed && (got = fread(buf, 1, sizeof buf, in)) > 0)
        failed = fwrite(buf, 1, got, out) != got;
    failed |= in && ferror(in);
    if (out && fclose(out) != 0) failed = 1;
    if (in) fclose(in);
    if (failed) { remove(to); return -1; }
    return remove(from);
}

/* Moves the n-th name of pFrom to the n-th name of pTo; 0 when every move succeeded. */
int SHFileOperationW(SHFILEOPSTRUCTW *op)
{
    if (op->wFunc != FO_MOVE) return 1;
    const WCHAR *from = op->pFrom, *to = op->pTo;
    int result = 0;
    while (*from && *to) {
        char *f = to_path(from), *t = to_path(to);
        if (move_file(f, t) != 0) result = 1;
        free(f);
        free(t);
        while (*from++) ;
        while (*to++) ;
    }
    return *from ? 1 : result;
}

/* Mono reads a BSTR as the UTF-16 text after a 4-byte byte length, and frees the whole block. */
int StrRetToBSTR(STRRET *pstr, void *pidl, WCHAR **pbstr)
{
    (void)pidl;
    if (pstr->uType != STRRET_WSTR) return (int)0x80004001; /* E_NOTIMPL */
    size_t n = 0;
    while (pstr->pOleStr[n]) n++;
    char *block = malloc(4 + (n + 1) * sizeof(WCHAR));
    *(uint32_t *)block = (uint32_t)(n * sizeof(WCHAR));
    memcpy(block + 4, pstr->pOleStr, (n + 1) * sizeof(WCHAR));
    free(pstr->pOleStr);
    *pbstr = (WCHAR *)(block + 4);
    return 0;
}
