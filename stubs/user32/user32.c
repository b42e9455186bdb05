/*
 * Stand-in for Windows' user32.dll, which these Linux machines lack.
 * Not Windows: a plain stand-in built as libuser32.so beside DesktopTimer.exe, which Mono loads
 * for [DllImport("user32.dll")]. It holds just the functions that Desktop Timer reaches here
 * (LorneRio.Win32, called by FormOptions and Legend), so that the program's own code runs on.
 * Mono's Windows Forms has no Win32 system menu and no Win32 window tree, so each call does nothing
 * and answers as Windows answers when it has nothing to act on.
 */
#include <stddef.h>

/* No system menu: NULL, as Windows answers for a window without one. */
void *GetSystemMenu(void *hWnd, int bRevert) { return NULL; }

/* A menu that is not there has no items: Windows answers -1. */
int GetMenuItemCount(void *hMenu) { return -1; }

/* Nothing removed or redrawn: FALSE. */
int RemoveMenu(void *hMenu, unsigned int uPosition, unsigned int uFlags) { return 0; }
int DrawMenuBar(void *hWnd) { return 0; }

/* The window stays where Windows Forms put it: no previous parent, NULL. */
void *SetParent(void *hWndChild, void *hWndNewParent) { return NULL; }

/* Windows Forms shows the window itself: "was not visible before", 0. */
int ShowWindow(void *hWnd, int nCmdShow) { return 0; }
