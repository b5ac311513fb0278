/*
 * スタブ: Windows の kernel32 の代替（libkernel32.so）。ArchiveUnlha が呼ぶ SearchPath だけを実装する。
 * "xxx.dll" は "libxxx.so" として、このライブラリと同じフォルダ（呼出し元アセンブリの隣）、
 * LD_LIBRARY_PATH のフォルダ、システムのライブラリフォルダの順に探す。
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <dlfcn.h>
#include <link.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

/* フォルダにファイルがあれば full に置く */
static int find_in(const char *dir, const char *name, char *full, size_t size)
{
    if (dir == NULL || dir[0] == '\0') {
        return 0;
    }
    snprintf(full, size, "%s/%s", dir, name);
    return access(full, F_OK) == 0;
}

/* 各フォルダを探す */
static int find_library(const char *name, char *full, size_t size)
{
    static const char *systemDirs[] = { "/lib", "/usr/lib", "/usr/local/lib", NULL };
    Dl_info info;
    char dir[4096];
    char *paths;
    char *token;
    char *save;
    int i;

    /* このライブラリのフォルダ */
    if (dladdr((void *)find_library, &info) != 0 && info.dli_fname != NULL) {
        snprintf(dir, sizeof(dir), "%s", info.dli_fname);
        if (strrchr(dir, '/') != NULL) {
            *strrchr(dir, '/') = '\0';
            if (find_in(dir, name, full, size)) {
                return 1;
            }
        }
    }

    /* LD_LIBRARY_PATH */
    if (getenv("LD_LIBRARY_PATH") != NULL) {
        paths = strdup(getenv("LD_LIBRARY_PATH"));
        for (token = strtok_r(paths, ":", &save); token != NULL; token = strtok_r(NULL, ":", &save)) {
            if (find_in(token, name, full, size)) {
                free(paths);
                return 1;
            }
        }
        free(paths);
    }

    /* システムのライブラリフォルダ（マルチアーキテクチャのフォルダを含む） */
    for (i = 0; systemDirs[i] != NULL; i++) {
        if (find_in(systemDirs[i], name, full, size)) {
            return 1;
        }
#ifdef MULTIARCH
        snprintf(dir, sizeof(dir), "%s/%s", systemDirs[i], MULTIARCH);
        if (find_in(dir, name, full, size)) {
            return 1;
        }
#endif
    }
    return 0;
}

/*
 * ファイルを探し、見つからなければ 0、見つかれば必要なバッファの長さを返す。
 * 呼出し元は長さ 0 で有無だけを確かめるので、バッファには書かない。
 * Mono は Linux で LPTStr を UTF-8 で渡す。
 */
uint32_t SearchPath(const char *lpPath, const char *lpFileName, const char *lpExtension,
                    uint32_t nBufferLength, char *lpBuffer, char **lpFilePart)
{
    char name[1024];
    char lib[1100];
    char full[8192];
    size_t len;
    size_t i;

    (void)lpPath;
    (void)lpExtension;
    (void)nBufferLength;
    (void)lpBuffer;
    (void)lpFilePart;
    if (lpFileName == NULL) {
        return 0;
    }
    snprintf(name, sizeof(name), "%s", lpFileName);
    len = strlen(name);
    if (len > 4 && strcasecmp(name + len - 4, ".dll") == 0) {
        name[len - 4] = '\0';
        for (i = 0; name[i] != '\0'; i++) {
            name[i] = (char)tolower((unsigned char)name[i]);
        }
        snprintf(lib, sizeof(lib), "lib%s.so", name);
    } else {
        snprintf(lib, sizeof(lib), "%s", name);
    }

    if (!find_library(lib, full, sizeof(full))) {
        return 0;
    }
    return (uint32_t)(strlen(full) + 1);
}
