/*
 * Stand-in for Windows' user32.dll, which these Linux machines lack.
 * Not Windows: a plain stand-in built as libuser32.so beside DesktopTimer.exe, which Mono loads
 * for [DllImport("user32.dll")]. It holds just the functions that Desktop Timer reaches here
 * (LorneRio.Win32, called by FormOptions and Legend), so that the program's own code runs on.
 * Mono's Windows Forms has no Win32 system menu, so the menu calls do nothing and answer as Windows
 * answers when it has nothing to act on. SetParent does its work in X11, where Mono's windows are.
 */
#include <stddef.h>
#include <stdint.h>
#include <pthread.h>
#include <sys/select.h>
#include <time.h>
#include <X11/Xlib.h>

/* No system menu: NULL, as Windows answers for a window without one. */
void *GetSystemMenu(void *hWnd, int bRevert) { return NULL; }

/* A menu that is not there has no items: Windows answers -1. */
int GetMenuItemCount(void *hMenu) { return -1; }

/* Nothing removed or redrawn: FALSE. */
int RemoveMenu(void *hMenu, unsigned int uPosition, unsigned int uFlags) { return 0; }
int DrawMenuBar(void *hWnd) { return 0; }

/*
 * Under Mono's X11 driver a control's Handle is its client X window, whose parent is the control's
 * own (outer) window: that is the one moved. Mono's own requests, such as the one that puts the
 * control into its form, still wait in Mono's connection when SetParent is called, and would undo
 * a move made at once; so a thread of its own moves the window to the root, at its x and y, and
 * for a few seconds moves it back each time Mono puts it under another parent.
 */
static void *MoveToRoot(void *hWndChild)
{
	Display *display = XOpenDisplay(NULL);
	Window client = (Window)(uintptr_t)hWndChild, root, parent, *children;
	unsigned int count;
	XWindowAttributes attributes;
	XEvent event;
	struct timespec now, end;
	if (display == NULL)
		return NULL;
	if (XQueryTree(display, client, &root, &parent, &children, &count) && XGetWindowAttributes(display, parent, &attributes))
	{
		if (children != NULL)
			XFree(children);
		XSelectInput(display, parent, StructureNotifyMask);
		XReparentWindow(display, parent, root, attributes.x, attributes.y);
		XFlush(display);
		clock_gettime(CLOCK_MONOTONIC, &end);
		end.tv_sec += 3;
		for (;;)
		{
			while (XPending(display))
			{
				XNextEvent(display, &event);
				if (event.type == DestroyNotify && event.xdestroywindow.window == parent)
					goto done;
				if (event.type == ReparentNotify && event.xreparent.window == parent && event.xreparent.parent != root)
				{
					XReparentWindow(display, parent, root, event.xreparent.x, event.xreparent.y);
					XFlush(display);
				}
			}
			clock_gettime(CLOCK_MONOTONIC, &now);
			long left = (end.tv_sec - now.tv_sec) * 1000000L + (end.tv_nsec - now.tv_nsec) / 1000;
			if (left <= 0)
				break;
			fd_set fds;
			struct timeval wait = { left / 1000000L, left % 1000000L };
			FD_ZERO(&fds);
			FD_SET(ConnectionNumber(display), &fds);
			select(ConnectionNumber(display) + 1, &fds, NULL, NULL, &wait);
		}
	}
done:
	XCloseDisplay(display);
	return NULL;
}

/* Only a NULL parent (the desktop) is asked for. The move ends after SetParent returns, so the
 * previous parent is not known then: NULL, which the program does not read. */
void *SetParent(void *hWndChild, void *hWndNewParent)
{
	pthread_t thread;
	if (hWndNewParent == NULL && pthread_create(&thread, NULL, MoveToRoot, hWndChild) == 0)
		pthread_detach(thread);
	return NULL;
}

/* Windows Forms shows the window itself: "was not visible before", 0. */
int ShowWindow(void *hWnd, int nCmdShow) { return 0; }
