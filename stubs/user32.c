/*
 * Stand-in for the six user32.dll functions that AdvRichTextBox calls. Windows is the host of
 * those calls and does not exist under Mono; this library only lets the program's code run.
 * Mono finds it for "user32.dll" as libuser32.dll.so on LD_LIBRARY_PATH.
 *
 * It keeps each window's scroll range and position per bar, so GetScrollPos returns what
 * SetScrollPos stored, clamped to the range. PostMessage cannot reach Mono's message queue and
 * returns 0 (failure).
 */
#include <stdint.h>
#include <stdlib.h>

typedef struct ScrollInfo {
    intptr_t hwnd;
    int bar;
    int min, max, pos;
    struct ScrollInfo *next;
} ScrollInfo;

static ScrollInfo *infos = NULL;

static ScrollInfo *find(intptr_t hwnd, int bar)
{
    ScrollInfo *si;
    for (si = infos; si != NULL; si = si->next)
        if (si->hwnd == hwnd && si->bar == bar)
            return si;
    si = calloc(1, sizeof(ScrollInfo));
    si->hwnd = hwnd;
    si->bar = bar;
    si->max = 100;
    si->next = infos;
    infos = si;
    return si;
}

static int clamp(ScrollInfo *si, int pos)
{
    if (pos < si->min) return si->min;
    if (pos > si->max) return si->max;
    return pos;
}

int SetScrollRange(intptr_t hwnd, int bar, int minPos, int maxPos, int redraw)
{
    ScrollInfo *si = find(hwnd, bar);
    si->min = minPos;
    si->max = maxPos;
    si->pos = clamp(si, si->pos);
    return 1;
}

int SetScrollPos(intptr_t hwnd, int bar, int pos, int redraw)
{
    ScrollInfo *si = find(hwnd, bar);
    int previous = si->pos;
    si->pos = clamp(si, pos);
    return previous;
}

int GetScrollPos(intptr_t hwnd, int bar)
{
    return find(hwnd, bar)->pos;
}

int ShowScrollBar(intptr_t hwnd, int bar, int show)
{
    return 1;
}

int LockWindowUpdate(intptr_t hwnd)
{
    return 1;
}

int PostMessage(int hwnd, int msg, int wParam, intptr_t lParam)
{
    return 0;
}
