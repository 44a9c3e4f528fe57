/* Stand-in for Windows' user32.dll, built as libuser32.so beside AutoNumLock.exe when not on
 * Windows. The window calls succeed; keybd_event stands for the keyboard and writes one line a
 * call to the file that KEYBD_EVENT_LOG names, or to standard error when it is unset. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

void *GetSystemMenu(void *hWnd, int bRevert)
{
    return (void *)1;
}

int RemoveMenu(void *hMenu, unsigned int uPosition, unsigned int uFlags)
{
    return 1;
}

void *RegisterDeviceNotification(void *hRecipient, void *NotificationFilter, unsigned int Flags)
{
    return (void *)1;
}

int SetForegroundWindow(void *hWnd)
{
    return 1;
}

void keybd_event(unsigned char bVk, unsigned char bScan, unsigned int dwFlags, uintptr_t dwExtraInfo)
{
    const char *path = getenv("KEYBD_EVENT_LOG");
    FILE *log = path ? fopen(path, "a") : NULL;
    fprintf(log ? log : stderr, "keybd_event vk=0x%x flags=0x%x\n", bVk, dwFlags);
    if (log)
        fclose(log);
}
