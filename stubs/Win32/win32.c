/*
 * Stand-in for the Windows host: the user32 and kernel32 functions that the library calls by
 * P/Invoke. Under Mono, Fenvito.dll.config maps those DLL names to this library (built by
 * src/Fenvito.csproj). There are no native windows here, so the window functions answer as for
 * a window without the asked part: no header, no scroll position, no key pressed, no GUI
 * handles; messages to a window do nothing and return 0, except that a list view reports its
 * columns in the order they were created. The counters and the memory figures are the real
 * ones of this machine.
 */
#include <stdint.h>
#include <string.h>
#include <time.h>
#include <sys/sysinfo.h>

#define LVM_GETCOLUMNORDERARRAY 0x103B

static intptr_t send_message(intptr_t hwnd, int msg, intptr_t wparam, intptr_t lparam)
{
	if (msg == LVM_GETCOLUMNORDERARRAY && lparam != 0)
	{
		int *order = (int *)lparam;
		for (int i = 0; i < (int)wparam; i++)
			order[i] = i;
		return 1;
	}
	return 0;
}

intptr_t SendMessage(intptr_t hwnd, int msg, intptr_t wparam, intptr_t lparam) { return send_message(hwnd, msg, wparam, lparam); }
intptr_t SendMessageA(intptr_t hwnd, int msg, intptr_t wparam, intptr_t lparam) { return send_message(hwnd, msg, wparam, lparam); }
intptr_t SendMessageW(intptr_t hwnd, int msg, intptr_t wparam, intptr_t lparam) { return send_message(hwnd, msg, wparam, lparam); }

intptr_t GetDlgItem(intptr_t hwnd, int id) { return 0; }
int GetScrollPos(intptr_t hwnd, int bar) { return 0; }
int ShowScrollBar(intptr_t hwnd, int bar, int show) { return 1; }
short GetKeyState(int key) { return 0; }
intptr_t GetFocus(void) { return 0; }
intptr_t GetDesktopWindow(void) { return 0; }
int SetForegroundWindow(intptr_t hwnd) { return 1; }
int DestroyIcon(intptr_t icon) { return 1; }
int GetGuiResources(intptr_t process, int flags) { return 0; }
int OpenClipboard(intptr_t hwnd) { return 0; }
int EmptyClipboard(void) { return 0; }
int CloseClipboard(void) { return 1; }

int QueryPerformanceFrequency(int64_t *frequency)
{
	*frequency = 1000000000LL;
	return 1;
}

int QueryPerformanceCounter(int64_t *count)
{
	struct timespec ts;
	clock_gettime(CLOCK_MONOTONIC, &ts);
	*count = (int64_t)ts.tv_sec * 1000000000LL + ts.tv_nsec;
	return 1;
}

typedef struct
{
	uint32_t dwLength, dwMemoryLoad, dwTotalPhys, dwAvailPhys, dwTotalPageFile, dwAvailPageFile, dwTotalVirtual, dwAvailVirtual;
} MEMORYSTATUS;

static uint32_t clamp32(unsigned long long v) { return v > 0xFFFFFFFFULL ? 0xFFFFFFFFU : (uint32_t)v; }

void GlobalMemoryStatus(MEMORYSTATUS *m)
{
	struct sysinfo si;
	memset(m, 0, sizeof(*m));
	m->dwLength = sizeof(*m);
	if (sysinfo(&si) != 0) return;
	unsigned long long unit = si.mem_unit, total = si.totalram * unit, free = si.freeram * unit;
	m->dwMemoryLoad = total ? (uint32_t)(100 - free * 100 / total) : 0;
	m->dwTotalPhys = clamp32(total);
	m->dwAvailPhys = clamp32(free);
	m->dwTotalPageFile = clamp32(total + si.totalswap * unit);
	m->dwAvailPageFile = clamp32(free + si.freeswap * unit);
	m->dwTotalVirtual = clamp32(total);
	m->dwAvailVirtual = clamp32(free);
}
