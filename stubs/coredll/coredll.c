/* Stand-in for Windows CE's coredll.dll on the handheld: only the functions that AutoSyncBT
 * calls. The handheld's state lies in files under $HOME/.wince:
 *   runappattime  the notification database, one line per program: app<TAB>yyyy-MM-dd HH:mm:ss
 *   windows/N     one file per window, N its handle, holding its owner's process id and its title
 * Built into libcoredll.so, where Mono looks for coredll.dll. */
#include <dirent.h>
#include <signal.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>

typedef struct {
    uint16_t year, month, day_of_week, day, hour, minute, second, milliseconds;
} SYSTEMTIME;

#define TICKS_PER_SECOND 10000000LL
#define SECONDS_1601_TO_1970 11644473600LL

static const char *wince_path(const char *name, char *path, size_t size)
{
    const char *home = getenv("HOME");
    snprintf(path, size, "%s/.wince", home ? home : ".");
    mkdir(path, 0755);
    snprintf(path, size, "%s/.wince/%s", home ? home : ".", name);
    return path;
}

int CeRunAppAtTime(const char *app, const SYSTEMTIME *time)
{
    char path[4096], line[4096];
    char *kept = NULL;
    size_t kept_size = 0, app_length = strlen(app);
    FILE *stream = open_memstream(&kept, &kept_size);
    FILE *file = fopen(wince_path("runappattime", path, sizeof path), "r");
    if (file) {
        while (fgets(line, sizeof line, file)) {
            if (strncmp(line, app, app_length) != 0 || line[app_length] != '\t')
                fputs(line, stream);
        }
        fclose(file);
    }
    if (time) {
        char when[48];
        snprintf(when, sizeof when, "%04u-%02u-%02u %02u:%02u:%02u", time->year, time->month,
                 time->day, time->hour, time->minute, time->second);
        fprintf(stream, "%s\t%s\n", app, when);
        fprintf(stderr, "CeRunAppAtTime: %s at %s\n", app, when);
    } else {
        fprintf(stderr, "CeRunAppAtTime: %s cleared\n", app);
    }
    fclose(stream);
    file = fopen(path, "w");
    if (!file) {
        free(kept);
        return 0;
    }
    fwrite(kept, 1, kept_size, file);
    fclose(file);
    free(kept);
    return 1;
}

int FileTimeToLocalFileTime(const int64_t *file_time, int64_t *local_file_time)
{
    time_t seconds = (time_t)(*file_time / TICKS_PER_SECOND - SECONDS_1601_TO_1970);
    struct tm local;
    localtime_r(&seconds, &local);
    *local_file_time = *file_time + (int64_t)local.tm_gmtoff * TICKS_PER_SECOND;
    return 1;
}

int FileTimeToSystemTime(const int64_t *file_time, SYSTEMTIME *system_time)
{
    time_t seconds = (time_t)(*file_time / TICKS_PER_SECOND - SECONDS_1601_TO_1970);
    struct tm parts;
    gmtime_r(&seconds, &parts);
    system_time->year = parts.tm_year + 1900;
    system_time->month = parts.tm_mon + 1;
    system_time->day_of_week = parts.tm_wday;
    system_time->day = parts.tm_mday;
    system_time->hour = parts.tm_hour;
    system_time->minute = parts.tm_min;
    system_time->second = parts.tm_sec;
    system_time->milliseconds = (*file_time / 10000) % 1000;
    return 1;
}

int SetSystemPowerState(const char *state, uint32_t flags, uint32_t options)
{
    fprintf(stderr, "SetSystemPowerState: %s 0x%x 0x%x\n", state ? state : "(null)", flags, options);
    return 0;
}

void SystemIdleTimerReset(void)
{
}

/* Reads window N into its owner's process id and title; 0 where there is no such window. */
static int read_window(int handle, unsigned *process_id, char *title, size_t size)
{
    char path[4096], name[32];
    snprintf(name, sizeof name, "windows/%d", handle);
    FILE *file = fopen(wince_path(name, path, sizeof path), "r");
    if (!file)
        return 0;
    int found = fscanf(file, "%u\n", process_id) == 1 && fgets(title, size, file) != NULL;
    fclose(file);
    title[strcspn(title, "\r\n")] = '\0';
    return found;
}

/* Calls visit for each window until it returns non-zero, and returns that handle, else 0. */
static int each_window(int (*visit)(int, unsigned, const char *, const void *), const void *arg)
{
    char path[4096], title[4096];
    unsigned process_id;
    DIR *dir = opendir(wince_path("windows", path, sizeof path));
    struct dirent *entry;
    int result = 0;
    while (dir && !result && (entry = readdir(dir))) {
        int handle = atoi(entry->d_name);
        if (handle > 0 && read_window(handle, &process_id, title, sizeof title) &&
            visit(handle, process_id, title, arg))
            result = handle;
    }
    if (dir)
        closedir(dir);
    return result;
}

static int has_title(int handle, unsigned process_id, const char *title, const void *wanted)
{
    return strcmp(title, (const char *)wanted) == 0;
}

static void remove_window(int handle)
{
    char path[4096], name[32];
    snprintf(name, sizeof name, "windows/%d", handle);
    remove(wince_path(name, path, sizeof path));
}

static int close_if_owned(int handle, unsigned process_id, const char *title, const void *owner)
{
    if (process_id == *(const unsigned *)owner)
        remove_window(handle);
    return 0;
}

int FindWindow(const char *class_name, const char *window_name)
{
    return window_name ? each_window(has_title, window_name) : 0;
}

int SendMessage(int window, uint32_t message, int w_param, int l_param)
{
    if (message == 0x10 && window > 0) /* WM_CLOSE */
        remove_window(window);
    return 0;
}

uint32_t GetWindowThreadProcessId(int window, uint32_t *process_id)
{
    char title[4096];
    unsigned owner = 0;
    *process_id = 0;
    if (window <= 0 || !read_window(window, &owner, title, sizeof title))
        return 0;
    *process_id = owner;
    return owner;
}

int TerminateProcess(uint32_t process_id, uint32_t exit_code)
{
    if (process_id == 0)
        return 0;
    each_window(close_if_owned, &process_id);
    return kill((pid_t)process_id, SIGKILL) == 0;
}
