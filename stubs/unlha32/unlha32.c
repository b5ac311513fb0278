/*
 * スタブ: Windows の解凍ライブラリ unlha32.dll の代替（libunlha32.so）。
 * Debian の liblhasa で、ArchiveUnlha が呼ぶ API だけを実装する。
 *   UnlhaGetRunning, UnlhaCheckArchive,
 *   Unlha（コマンド v / x / e）
 */
#include <errno.h>
#include <fnmatch.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <lhasa.h>

#define MAX_ARGS 16
#define ERROR_COMMAND 0x8015
#define ERROR_ARCHIVE 0x800d
#define ERROR_EXTRACT 0x8020
#define ERROR_NOT_FOUND 0x8025

/* 一覧の区切り行（ArchiveUnlha が完全一致で探す） */
static const char SEPARATOR[] =
    "--------------  --------  -------- ------ -------- -------- ---- ----- ----";

/* 解凍中かどうか */
static volatile int running = 0;

/* 出力バッファ（size で切り詰める） */
typedef struct {
    char *buf;
    size_t size;
    size_t used;
} Output;

static void out_append(Output *out, const char *text)
{
    size_t len;

    if (out->buf == NULL || out->size == 0) {
        return;
    }
    len = strlen(text);
    if (out->used + len > out->size - 1) {
        len = out->size - 1 - out->used;
    }
    memcpy(out->buf + out->used, text, len);
    out->used += len;
    out->buf[out->used] = '\0';
}

/* \ を / にする */
static void to_slash(char *path)
{
    for (; *path != '\0'; path++) {
        if (*path == '\\') {
            *path = '/';
        }
    }
}

/* コマンドラインを分割する。"..." は 1 つの引数で、\ はエスケープではない */
static int split_args(const char *cmd, char *args[], int max)
{
    int count = 0;
    const char *p = cmd;

    while (*p != '\0' && count < max) {
        const char *start;
        size_t len;

        while (*p == ' ' || *p == '\t') {
            p++;
        }
        if (*p == '\0') {
            break;
        }
        if (*p == '"') {
            start = ++p;
            while (*p != '\0' && *p != '"') {
                p++;
            }
            len = (size_t)(p - start);
            if (*p == '"') {
                p++;
            }
        } else {
            start = p;
            while (*p != '\0' && *p != ' ' && *p != '\t') {
                p++;
            }
            len = (size_t)(p - start);
        }
        args[count] = strndup(start, len);
        to_slash(args[count]);
        count++;
    }
    return count;
}

/* 書庫を開く */
static LHAReader *open_archive(const char *file, LHAInputStream **stream)
{
    LHAReader *reader;

    *stream = lha_input_stream_from((char *)file);
    if (*stream == NULL) {
        return NULL;
    }
    reader = lha_reader_new(*stream);
    if (reader == NULL) {
        lha_input_stream_free(*stream);
        return NULL;
    }
    lha_reader_set_dir_policy(reader, LHA_READER_DIR_PLAIN);
    return reader;
}

static void close_archive(LHAReader *reader, LHAInputStream *stream)
{
    lha_reader_free(reader);
    lha_input_stream_free(stream);
}

/* 書庫内のパス（フォルダ + ファイル名） */
static void stored_path(const LHAFileHeader *header, char *path, size_t size)
{
    snprintf(path, size, "%s%s",
             header->path != NULL ? header->path : "",
             header->filename != NULL ? header->filename : "");
}

/* フォルダを親から順に作る */
static int make_dirs(const char *dir)
{
    char path[4096];
    char *p;

    snprintf(path, sizeof(path), "%s", dir);
    for (p = path + 1; *p != '\0'; p++) {
        if (*p == '/') {
            *p = '\0';
            if (mkdir(path, 0755) != 0 && errno != EEXIST) {
                return 0;
            }
            *p = '/';
        }
    }
    if (mkdir(path, 0755) != 0 && errno != EEXIST) {
        return 0;
    }
    return 1;
}

/* v: 一覧を UNLHA32 の形式で出力する */
static int list_archive(const char *file, Output *out)
{
    LHAInputStream *stream;
    LHAReader *reader;
    LHAFileHeader *header;
    char line[4352];
    char path[4096];
    char date[32];
    size_t total_original = 0;
    size_t total_packed = 0;
    int count = 0;

    reader = open_archive(file, &stream);
    if (reader == NULL) {
        return ERROR_ARCHIVE;
    }

    out_append(out, "  Name          Original    Packed  Ratio   Date     Time   Attr Type  CRC\r\n");
    out_append(out, SEPARATOR);
    out_append(out, "\r\n");
    while ((header = lha_reader_next_file(reader)) != NULL) {
        time_t stamp = (time_t)header->timestamp;
        struct tm tm_stamp;
        double ratio = header->length > 0 ? 100.0 * header->compressed_length / header->length : 0.0;

        localtime_r(&stamp, &tm_stamp);
        strftime(date, sizeof(date), "%y-%m-%d %H:%M:%S", &tm_stamp);
        stored_path(header, path, sizeof(path));
        snprintf(line, sizeof(line), "%s\r\n%24zu %9zu %5.1f%% %s a--w %-5s %04X\r\n",
                 path, header->length, header->compressed_length, ratio, date,
                 header->compress_method, header->crc);
        out_append(out, line);
        total_original += header->length;
        total_packed += header->compressed_length;
        count++;
    }
    out_append(out, SEPARATOR);
    out_append(out, "\r\n");
    snprintf(line, sizeof(line), "%6d files %11zu %9zu %5.1f%%\r\n", count, total_original, total_packed,
             total_original > 0 ? 100.0 * total_packed / total_original : 0.0);
    out_append(out, line);

    close_archive(reader, stream);
    return 0;
}

/* x / e: 解凍する。keepPath が 0 ならフォルダを付けない */
static int extract_archive(const char *file, const char *dir, char *patterns[], int patternCount, int keepPath)
{
    LHAInputStream *stream;
    LHAReader *reader;
    LHAFileHeader *header;
    char path[4096];
    char dest[8192];
    int matched = 0;
    int result = 0;
    int i;

    reader = open_archive(file, &stream);
    if (reader == NULL) {
        return ERROR_ARCHIVE;
    }
    running = 1;
    while ((header = lha_reader_next_file(reader)) != NULL) {
        int isDir = strcmp(header->compress_method, LHA_COMPRESS_TYPE_DIR) == 0;
        int hit = patternCount == 0;

        stored_path(header, path, sizeof(path));
        for (i = 0; i < patternCount && !hit; i++) {
            hit = fnmatch(patterns[i], path, 0) == 0
                  || (header->filename != NULL && fnmatch(patterns[i], header->filename, 0) == 0);
        }
        if (!hit || (isDir && !keepPath)) {
            continue;
        }
        matched++;

        snprintf(dest, sizeof(dest), "%s%s%s", dir,
                 (dir[0] != '\0' && dir[strlen(dir) - 1] != '/') ? "/" : "",
                 keepPath ? path : header->filename);
        if (isDir) {
            if (!make_dirs(dest)) {
                result = ERROR_EXTRACT;
            }
            continue;
        }
        if (strrchr(dest, '/') != NULL) {
            char parent[8192];
            snprintf(parent, sizeof(parent), "%s", dest);
            *strrchr(parent, '/') = '\0';
            if (parent[0] != '\0' && !make_dirs(parent)) {
                result = ERROR_EXTRACT;
                continue;
            }
        }
        if (!lha_reader_extract(reader, dest, NULL, NULL)) {
            result = ERROR_EXTRACT;
        }
    }
    running = 0;
    close_archive(reader, stream);

    if (result == 0 && matched == 0) {
        result = ERROR_NOT_FOUND;
    }
    return result;
}

/* 解凍中なら TRUE */
int UnlhaGetRunning(void)
{
    return running;
}

/* liblhasa が LHA 書庫として読めれば TRUE */
int UnlhaCheckArchive(const char *fileName, int mode)
{
    LHAInputStream *stream;
    LHAReader *reader;
    char *file;
    int ok;

    (void)mode;
    if (fileName == NULL) {
        return 0;
    }
    file = strdup(fileName);
    to_slash(file);
    reader = open_archive(file, &stream);
    free(file);
    if (reader == NULL) {
        return 0;
    }
    ok = lha_reader_next_file(reader) != NULL;
    close_archive(reader, stream);
    return ok;
}

/* コマンドを実行する。成功は 0、エラーは 0 以外 */
int Unlha(void *hwnd, const char *cmdLine, char *output, uint32_t size)
{
    char *args[MAX_ARGS];
    int count;
    int result = ERROR_COMMAND;
    int i;
    Output out;

    (void)hwnd;
    out.buf = output;
    out.size = size;
    out.used = 0;
    if (output != NULL && size > 0) {
        output[0] = '\0';
    }
    if (cmdLine == NULL) {
        return ERROR_COMMAND;
    }

    count = split_args(cmdLine, args, MAX_ARGS);
    if (count >= 2 && strcmp(args[0], "v") == 0) {
        result = list_archive(args[1], &out);
    } else if (count >= 3 && (strcmp(args[0], "x") == 0 || strcmp(args[0], "e") == 0)) {
        int patternCount = count - 3;
        int all = patternCount == 1 && strcmp(args[3], "*") == 0;
        result = extract_archive(args[1], args[2], args + 3, all ? 0 : patternCount, args[0][0] == 'x');
    }

    for (i = 0; i < count; i++) {
        free(args[i]);
    }
    return result;
}
