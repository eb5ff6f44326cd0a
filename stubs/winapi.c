/* Stand-in for the Windows API functions the program reaches through DllImport: user32's GetClassLong/SetClassLong
   (SplashForm sets its window class style) and winmm's mciSendString (AudioPlayer). There is no window class or sound
   device here: class values are kept per window and index, and MCI keeps each alias's open/playing/paused/stopped
   state without making a sound. Built to libwinapi.so, which src/App.config maps user32.dll and winmm.dll to. */
#include <stdio.h>
#include <string.h>

#define MCIERR_INVALID_DEVICE_NAME 263
#define MCIERR_FILE_NOT_FOUND 275
#define MCIERR_UNRECOGNIZED_COMMAND 261

static struct { void *hwnd; int index; int value; } class_values[64];
static int class_count;

static int *find_class_value(void *hwnd, int index)
{
    for (int i = 0; i < class_count; i++)
        if (class_values[i].hwnd == hwnd && class_values[i].index == index)
            return &class_values[i].value;
    if (class_count == 64)
        return NULL;
    class_values[class_count].hwnd = hwnd;
    class_values[class_count].index = index;
    class_values[class_count].value = 0;
    return &class_values[class_count++].value;
}

int GetClassLong(void *hwnd, int index)
{
    int *value = find_class_value(hwnd, index);
    return value ? *value : 0;
}

int SetClassLong(void *hwnd, int index, int new_value)
{
    int *value = find_class_value(hwnd, index), old = 0;
    if (value) {
        old = *value;
        *value = new_value;
    }
    return old;
}

static struct { char alias[64]; char mode[16]; } devices[16];

static int find_device(const char *alias)
{
    for (int i = 0; i < 16; i++)
        if (devices[i].alias[0] && strcmp(devices[i].alias, alias) == 0)
            return i;
    return -1;
}

int mciSendString(const char *command, char *ret, unsigned int ret_len, void *callback)
{
    char verb[16] = "", name[512] = "", alias[64] = "";
    const char *p;
    char *mode;
    int i;
    FILE *f;
    if (ret && ret_len)
        ret[0] = 0;
    if (sscanf(command, "%15s", verb) != 1)
        return MCIERR_UNRECOGNIZED_COMMAND;
    if (strcmp(verb, "open") == 0) {
        if (sscanf(command, "open \"%511[^\"]\"", name) != 1 && sscanf(command, "open %511s", name) != 1)
            return MCIERR_UNRECOGNIZED_COMMAND;
        p = strstr(command, " alias ");
        if (!p || sscanf(p, " alias %63s", alias) != 1)
            strncpy(alias, name, sizeof alias - 1);
        if (!(f = fopen(name, "rb")))
            return MCIERR_FILE_NOT_FOUND;
        fclose(f);
        if ((i = find_device(alias)) < 0)
            for (i = 0; i < 16 && devices[i].alias[0]; i++)
                ;
        if (i == 16)
            return MCIERR_INVALID_DEVICE_NAME;
        strcpy(devices[i].alias, alias);
        strcpy(devices[i].mode, "stopped");
        return 0;
    }
    if (sscanf(command, "%*s %63s", alias) != 1 || (i = find_device(alias)) < 0)
        return MCIERR_INVALID_DEVICE_NAME;
    mode = devices[i].mode;
    if (strcmp(verb, "play") == 0)
        strcpy(mode, "playing");
    else if (strcmp(verb, "pause") == 0 && strcmp(mode, "playing") == 0)
        strcpy(mode, "paused");
    else if (strcmp(verb, "resume") == 0 && strcmp(mode, "paused") == 0)
        strcpy(mode, "playing");
    else if (strcmp(verb, "stop") == 0)
        strcpy(mode, "stopped");
    else if (strcmp(verb, "close") == 0)
        devices[i].alias[0] = 0;
    else if (strcmp(verb, "status") == 0 && strstr(command, " mode") && ret)
        snprintf(ret, ret_len, "%s", mode);
    else if (strcmp(verb, "pause") && strcmp(verb, "resume"))
        return MCIERR_UNRECOGNIZED_COMMAND;
    return 0;
}
