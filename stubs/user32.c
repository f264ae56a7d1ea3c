/* Stand-in for Windows' user32.dll: an in-process table of windows (class name, text, parent,
   window procedure). FindWindow, FindWindowEx, GetClassName, GetWindowText, EnumChildWindows and
   SendMessage (WM_SETTEXT, WM_GETTEXT and WM_GETTEXTLENGTH act on the text) work on it;
   CreateWindow and DestroyWindow serve the AutoDWF tool stand-in.
   A handle is the window's index in the table; 0 means no window. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define WM_SETTEXT 0x0C
#define WM_GETTEXT 0x0D
#define WM_GETTEXTLENGTH 0x0E
#define MAX_WINDOWS 64

typedef intptr_t (*WNDPROC)(intptr_t hwnd, int msg, intptr_t wParam, intptr_t lParam);
typedef int (*WNDENUMPROC)(intptr_t hwnd, int lParam);

static struct { int used; char *className, *text; intptr_t parent; WNDPROC proc; } windows[MAX_WINDOWS + 1];

static int valid(intptr_t hwnd) { return hwnd > 0 && hwnd <= MAX_WINDOWS && windows[hwnd].used; }

/* Copies s into buf of size bytes, cut to fit with its terminating null; gives the bytes copied. */
static int copy(const char *s, char *buf, int size)
{
    int n = (int)strlen(s);
    if (size <= 0) return 0;
    if (n > size - 1) n = size - 1;
    memcpy(buf, s, n);
    buf[n] = 0;
    return n;
}

/* The next child of parent (0: a top-level window) after childAfter; a null name matches any. */
intptr_t FindWindowEx(intptr_t parent, intptr_t childAfter, const char *className, const char *text)
{
    for (intptr_t h = childAfter + 1; h <= MAX_WINDOWS; h++)
        if (valid(h) && windows[h].parent == parent
            && (!className || !strcmp(className, windows[h].className))
            && (!text || !strcmp(text, windows[h].text)))
            return h;
    return 0;
}

intptr_t FindWindow(const char *className, const char *text) { return FindWindowEx(0, 0, className, text); }

int GetClassName(intptr_t hwnd, char *buf, int size) { return valid(hwnd) ? copy(windows[hwnd].className, buf, size) : 0; }

int GetWindowText(intptr_t hwnd, char *buf, int size) { return valid(hwnd) ? copy(windows[hwnd].text, buf, size) : 0; }

static int isDescendant(intptr_t hwnd, intptr_t ancestor)
{
    while (valid(hwnd) && windows[hwnd].parent)
        if ((hwnd = windows[hwnd].parent) == ancestor) return 1;
    return 0;
}

/* Calls proc for every descendant of parent until it returns 0. */
int EnumChildWindows(intptr_t parent, WNDENUMPROC proc, int lParam)
{
    for (intptr_t h = 1; h <= MAX_WINDOWS; h++)
        if (isDescendant(h, parent) && !proc(h, lParam)) break;
    return 0;
}

intptr_t SendMessage(intptr_t hwnd, int msg, intptr_t wParam, intptr_t lParam)
{
    if (!valid(hwnd)) return 0;
    if (msg == WM_SETTEXT) {
        free(windows[hwnd].text);
        windows[hwnd].text = strdup((const char *)lParam);
        return 1;
    }
    if (msg == WM_GETTEXT) return copy(windows[hwnd].text, (char *)lParam, (int)wParam);
    if (msg == WM_GETTEXTLENGTH) return (intptr_t)strlen(windows[hwnd].text);
    return windows[hwnd].proc ? windows[hwnd].proc(hwnd, msg, wParam, lParam) : 0;
}

intptr_t CreateWindow(const char *className, const char *text, intptr_t parent, WNDPROC proc)
{
    for (intptr_t h = 1; h <= MAX_WINDOWS; h++)
        if (!windows[h].used) {
            windows[h].used = 1;
            windows[h].className = strdup(className);
            windows[h].text = strdup(text);
            windows[h].parent = parent;
            windows[h].proc = proc;
            return h;
        }
    return 0;
}

/* Destroys the window and, before it, its children. */
int DestroyWindow(intptr_t hwnd)
{
    if (!valid(hwnd)) return 0;
    for (intptr_t h = 1; h <= MAX_WINDOWS; h++)
        if (valid(h) && windows[h].parent == hwnd) DestroyWindow(h);
    free(windows[hwnd].className);
    free(windows[hwnd].text);
    windows[hwnd].used = 0;
    return 1;
}
