/*
 * Stand-in for Windows user32.dll: the few calls the console makes, for Mono on Linux
 * (the console's App.config maps user32.dll / User32 / User32.dll here with <dllmap>).
 * Mono's Windows Forms keeps its own windows; this library keeps what these calls need:
 * the device contexts handed out per window and the enabled state of system menu items.
 * Handles are pointer-sized values; NULL / 0 means failure, as in user32.
 */
#include <stdint.h>
#include <stdlib.h>
#include <pthread.h>

#define MF_ENABLED  0x0
#define MF_GRAYED   0x1
#define MF_DISABLED 0x2

/* The desktop window of this stand-in: one handle, never a Forms window. */
#define DESKTOP_WINDOW 0x10010

struct dc { intptr_t hwnd; intptr_t hdc; struct dc *next; };
struct item { intptr_t menu; int32_t id; uint32_t state; struct item *next; };

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static struct dc *dcs;
static struct item *items;
static intptr_t next_dc = 0x20000;

/* Brings a window forward: succeeds for any window handle. */
int SetForegroundWindow(int hwnd)
{
    return hwnd != 0;
}

int GetDesktopWindow(void)
{
    return DESKTOP_WINDOW;
}

/* A new device context for the window, to be given back with ReleaseDC. */
int GetWindowDC(int hwnd)
{
    struct dc *dc = malloc(sizeof *dc);
    if (dc == NULL)
        return 0;
    pthread_mutex_lock(&lock);
    dc->hwnd = hwnd;
    dc->hdc = next_dc++;
    dc->next = dcs;
    dcs = dc;
    pthread_mutex_unlock(&lock);
    return (int)dc->hdc;
}

/* 1 when hdc was handed out for hwnd and not yet released, else 0. */
int ReleaseDC(int hwnd, int hdc)
{
    int released = 0;
    pthread_mutex_lock(&lock);
    for (struct dc **p = &dcs; *p != NULL; p = &(*p)->next) {
        if ((*p)->hwnd == hwnd && (*p)->hdc == hdc) {
            struct dc *dc = *p;
            *p = dc->next;
            free(dc);
            released = 1;
            break;
        }
    }
    pthread_mutex_unlock(&lock);
    return released;
}

static void forget_menu(intptr_t menu)
{
    for (struct item **p = &items; *p != NULL;) {
        if ((*p)->menu == menu) {
            struct item *it = *p;
            *p = it->next;
            free(it);
        } else {
            p = &(*p)->next;
        }
    }
}

/* The window's system menu is named by the window; bRevert resets it and returns NULL. */
intptr_t GetSystemMenu(intptr_t hwnd, int bRevert)
{
    if (hwnd == 0)
        return 0;
    if (bRevert) {
        pthread_mutex_lock(&lock);
        forget_menu(hwnd);
        pthread_mutex_unlock(&lock);
        return 0;
    }
    return hwnd;
}

/* Sets an item's state; returns its previous state (MF_ENABLED at first), or -1 with no menu. */
int EnableMenuItem(intptr_t hMenu, int32_t uIDEnableItem, int32_t uEnable)
{
    uint32_t previous = MF_ENABLED;
    struct item *it;
    if (hMenu == 0)
        return -1;
    pthread_mutex_lock(&lock);
    for (it = items; it != NULL; it = it->next)
        if (it->menu == hMenu && it->id == uIDEnableItem)
            break;
    if (it == NULL && (it = malloc(sizeof *it)) != NULL) {
        it->menu = hMenu;
        it->id = uIDEnableItem;
        it->state = MF_ENABLED;
        it->next = items;
        items = it;
    }
    if (it != NULL) {
        previous = it->state;
        it->state = (uint32_t)uEnable & (MF_GRAYED | MF_DISABLED);
    }
    pthread_mutex_unlock(&lock);
    return (int)previous;
}
