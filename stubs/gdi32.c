/*
 * Stand-in for Windows' gdi32.dll under Mono on Linux, not the real library: it exports BitBlt
 * alone and hands it on to libgdiplus's BitBlt with CAPTUREBLT cleared, because libgdiplus copies
 * nothing for that flag and an X screen image already holds every window.
 */
#include <dlfcn.h>

typedef int (*BitBltFunction)(void *, int, int, int, int, void *, int, int, unsigned int);

int BitBlt(void *hdc, int x, int y, int cx, int cy, void *srcHdc, int x1, int y1, unsigned int rop)
{
    static BitBltFunction gdiplusBitBlt;
    if (!gdiplusBitBlt)
    {
        gdiplusBitBlt = (BitBltFunction)dlsym(dlopen("libgdiplus.so.0", RTLD_LAZY), "BitBlt");
    }

    return gdiplusBitBlt(hdc, x, y, cx, cy, srcHdc, x1, y1, rop & ~0x40000000u);
}
