/* Stand-in for gdi32.dll, the Windows renderer, for the calls that RALDAREN.WinAPI.APIMethods
   declares. It draws nothing: handles are counters, and PatBlt prints what it would invert. */
#include <stdint.h>
#include <stdio.h>

static intptr_t next_handle = 0;
static intptr_t selected = 0;

void *CreateBitmap(int width, int height, unsigned planes, unsigned bits_per_pel, const void *bits)
{
	return (void *)++next_handle;
}

void *CreatePatternBrush(void *bitmap)
{
	return (void *)++next_handle;
}

int SetBrushOrgEx(void *hdc, int x, int y, void *previous)
{
	return 1;
}

void *SelectObject(void *hdc, void *object)
{
	intptr_t before = selected;
	selected = (intptr_t)object;
	return (void *)before;
}

int PatBlt(void *hdc, int x, int y, int w, int h, unsigned rop)
{
	printf("PatBlt %d %d %d %d %08X\n", x, y, w, h, rop);
	fflush(stdout);
	return 1;
}

int DeleteObject(void *object)
{
	return 1;
}
