/*
 * Stand-in for Windows' user32 (the desktop and its mouse), loaded by Mono for user32.dll.
 * Mouse messages come from MouseMessage, or from standard input as lines "message window".
 */
#include <pthread.h>
#include <stdio.h>

typedef long (*HookProc)(int code, long wParam, void *lParam);

static HookProc hook;
static long foreground;
static pthread_t reader;

long MouseMessage(int message, long window)
{
    /* MSLLHOOKSTRUCT: pt, mouseData, flags, time, dwExtraInfo */
    long info[4] = { 0 };
    HookProc proc = hook;

    if (message == 513)
        foreground = window;
    return proc ? proc(0, message, info) : 0;
}

static void *ReadMouse(void *unused)
{
    int message;
    long window;

    while (scanf("%d %ld", &message, &window) == 2)
        MouseMessage(message, window);
    return NULL;
}

long SetWindowsHookEx(int idHook, HookProc proc, void *hMod, unsigned threadId)
{
    hook = proc;
    if (!reader)
        pthread_create(&reader, NULL, ReadMouse, NULL);
    return 1;
}

int UnhookWindowsHookEx(long hhk)
{
    hook = NULL;
    return 1;
}

long CallNextHookEx(long hhk, int code, long wParam, void *lParam)
{
    return 0;
}

long GetForegroundWindow(void)
{
    return foreground;
}
