/* Stand-in for the two user32.dll functions that CmxClientCOM imports, since Linux has no user32.
 * RegisterWindowMessage gives the same id for the same string, from 0xC000 up. SendMessageCallback
 * cannot deliver into a Windows message queue: it records and prints each window and message it
 * was asked to send, and SentMessageCount / LastMessageTo read that record back.
 * Built with: gcc -shared -fPIC -o libuser32.so user32.c */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define MAX_NAMES 256
#define MAX_SENT 1024

static char *names[MAX_NAMES];
static unsigned name_count;
static void *sent_windows[MAX_SENT];
static unsigned sent_messages[MAX_SENT];
static int sent_count;

unsigned RegisterWindowMessage(const char *name)
{
    unsigned i;
    for (i = 0; i < name_count; i++)
        if (strcmp(names[i], name) == 0)
            return 0xC000 + i;
    if (name_count == MAX_NAMES)
        return 0;
    names[name_count] = strdup(name);
    return 0xC000 + name_count++;
}

unsigned SendMessageCallback(void *hwnd, unsigned msg, void *wparam, void *lparam, void *callback, void *data)
{
    if (sent_count < MAX_SENT) {
        sent_windows[sent_count] = hwnd;
        sent_messages[sent_count++] = msg;
    }
    printf("SendMessageCallback: window %p, message 0x%X\n", hwnd, msg);
    fflush(stdout);
    return 1;
}

int SentMessageCount(void)
{
    return sent_count;
}

/* The last message sent to hwnd, 0 when none was. */
unsigned LastMessageTo(void *hwnd)
{
    int i;
    for (i = sent_count - 1; i >= 0; i--)
        if (sent_windows[i] == hwnd)
            return sent_messages[i];
    return 0;
}
