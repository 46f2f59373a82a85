/*
 * 替身（stand-in）：Windows kernel32 的 GetPrivateProfileString / WritePrivateProfileString。
 * Mono 没有 kernel32；FormMain 用这两个函数在 exe 旁的 Setting.ini 里保存 [Config] lang、com。
 * 构建时编译为 libkernel32.so 放在 exe 旁，Mono 按 DllImport("kernel32") 找到它。
 * 它真正读写 INI 文件，并像 Windows 一样把路径里的反斜杠当作分隔符。
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* 在节 section 里找到的键 */
struct hit
{
    const char *line;       /* 键所在行的开头 */
    const char *next;       /* 下一行的开头 */
    const char *val;        /* 值 */
    size_t vlen;
    const char *sect_end;   /* 节最后一行之后；没有该节时为 NULL */
};

/* 把 Windows 路径的反斜杠换成 / */
static void unix_path(const char *in, char *out)
{
    size_t i;
    for (i = 0; in[i] != 0 && i < 4095; i++)
    {
        out[i] = in[i] == '\\' ? '/' : in[i];
    }
    out[i] = 0;
}

/* 读入整个文件；文件不存在时返回空串 */
static char *load(const char *file)
{
    char path[4096];
    char *buf;
    long n = 0;
    FILE *f;

    unix_path(file, path);
    f = fopen(path, "rb");
    if (f != NULL && fseek(f, 0, SEEK_END) == 0)
    {
        n = ftell(f);
        rewind(f);
    }
    buf = calloc(n + 1, 1);
    if (f != NULL)
    {
        buf[fread(buf, 1, n, f)] = 0;
        fclose(f);
    }
    return buf;
}

/* 去掉 [s, e) 首尾的空白 */
static const char *trim(const char *s, const char *e, size_t *len)
{
    while (s < e && isspace((unsigned char)*s))
        s++;
    while (e > s && isspace((unsigned char)e[-1]))
        e--;
    *len = e - s;
    return s;
}

/* 逐行查找节 section 中的键 key，返回是否找到 */
static int find(const char *buf, const char *section, const char *key, struct hit *h)
{
    const char *ls = buf, *le, *next, *t, *eq;
    size_t len;
    int in = 0;

    h->sect_end = NULL;
    for (; *ls != 0; ls = next)
    {
        le = strchr(ls, '\n');
        if (le == NULL)
            le = ls + strlen(ls);
        next = *le == '\n' ? le + 1 : le;
        t = trim(ls, le, &len);
        if (len >= 2 && t[0] == '[' && t[len - 1] == ']')
        {
            in = len - 2 == strlen(section) && strncasecmp(t + 1, section, len - 2) == 0;
            if (in)
                h->sect_end = next;
            continue;
        }
        if (!in)
            continue;
        h->sect_end = next;
        eq = memchr(t, '=', len);
        if (eq == NULL)
            continue;
        t = trim(t, eq, &len);
        if (len == strlen(key) && strncasecmp(t, key, len) == 0)
        {
            h->line = ls;
            h->next = next;
            h->val = trim(eq + 1, le, &h->vlen);
            return 1;
        }
    }
    return 0;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *file)
{
    char *buf = load(file);
    const char *v = def != NULL ? def : "";
    size_t n = strlen(v);
    struct hit h;

    if (find(buf, section, key, &h))
    {
        v = h.val;
        n = h.vlen;
    }
    if (size <= 0)
        n = 0;
    else if (n > (size_t)size - 1)
        n = size - 1;
    memcpy(ret, v, n);
    if (size > 0)
        ret[n] = 0;
    free(buf);
    return (int)n;
}

long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *file)
{
    char path[4096];
    char *buf = load(file);
    const char *rest;
    struct hit h;
    FILE *f;

    unix_path(file, path);
    f = fopen(path, "wb");
    if (f == NULL)
    {
        free(buf);
        return 0;
    }
    if (find(buf, section, key, &h))
    {
        /* 替换原有的行 */
        fwrite(buf, 1, h.line - buf, f);
        rest = h.next;
    }
    else if (h.sect_end != NULL)
    {
        /* 加在该节的最后 */
        fwrite(buf, 1, h.sect_end - buf, f);
        if (h.sect_end > buf && h.sect_end[-1] != '\n')
            fputc('\n', f);
        rest = h.sect_end;
    }
    else
    {
        /* 新的节加在文件末尾 */
        fputs(buf, f);
        if (*buf != 0 && buf[strlen(buf) - 1] != '\n')
            fputc('\n', f);
        fprintf(f, "[%s]\n", section);
        rest = "";
    }
    fprintf(f, "%s=%s\n", key, val);
    fputs(rest, f);
    fclose(f);
    free(buf);
    return 1;
}
