/*
 * Stand-in for the Windows window manager (user32) on Linux, built into libuser32.so beside
 * ResNET.dll. It holds the one function the library calls, SendMessage: the message goes to the
 * window procedure that the host registered with RegisterWindowProc, and its answer comes back;
 * with none registered the answer is 0.
 */
#include <stdint.h>

typedef intptr_t (*WindowProc)(intptr_t hWnd, int msg, int wParam, int lParam);

static WindowProc registered_proc = 0;

void RegisterWindowProc(WindowProc proc)
{
	registered_proc = proc;
}

intptr_t SendMessage(intptr_t hWnd, int msg, int wParam, int lParam)
{
	if (registered_proc == 0)
		return 0;
	return registered_proc(hWnd, msg, wParam, lParam);
}
