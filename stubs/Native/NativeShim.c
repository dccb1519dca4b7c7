/* Stand-in for the Windows and game entry points the editor imports and Mono's user32 lacks (not their
 * code): GetSystemMetrics (screen size of the X display), GetAsyncKeyState (X keyboard state) and the
 * game library's mmPlayerGetIndex (the index a stand-in Player keeps at +4). libX11 is loaded with dlopen,
 * so no X development headers are needed; without a display the answers are 0. */
#include <dlfcn.h>
#include <stddef.h>

typedef void *(*XOpenDisplay_t)(const char *);
typedef int (*XDefaultScreen_t)(void *);
typedef int (*XDisplayWidth_t)(void *, int);
typedef int (*XQueryKeymap_t)(void *, char *);
typedef unsigned char (*XKeysymToKeycode_t)(void *, unsigned long);

static void *s_pDisplay;
static XDefaultScreen_t s_pfnDefaultScreen;
static XDisplayWidth_t s_pfnDisplayWidth, s_pfnDisplayHeight;
static XQueryKeymap_t s_pfnQueryKeymap;
static XKeysymToKeycode_t s_pfnKeysymToKeycode;

/* The X display, opened on first use; NULL when there is none. */
static void *Display(void)
{
    static int s_bTried;
    if (!s_bTried)
    {
        void *pLib = dlopen("libX11.so.6", RTLD_NOW);
        s_bTried = 1;
        if (pLib != NULL)
        {
            XOpenDisplay_t pfnOpen = (XOpenDisplay_t)dlsym(pLib, "XOpenDisplay");
            s_pfnDefaultScreen = (XDefaultScreen_t)dlsym(pLib, "XDefaultScreen");
            s_pfnDisplayWidth = (XDisplayWidth_t)dlsym(pLib, "XDisplayWidth");
            s_pfnDisplayHeight = (XDisplayWidth_t)dlsym(pLib, "XDisplayHeight");
            s_pfnQueryKeymap = (XQueryKeymap_t)dlsym(pLib, "XQueryKeymap");
            s_pfnKeysymToKeycode = (XKeysymToKeycode_t)dlsym(pLib, "XKeysymToKeycode");
            if (pfnOpen != NULL)
                s_pDisplay = pfnOpen(NULL);
        }
    }
    return s_pDisplay;
}

/* SM_CXSCREEN (0) and SM_CYSCREEN (1): the size of the default screen in pixels. */
int GetSystemMetrics(int nIndex)
{
    void *pDisplay = Display();
    if (pDisplay == NULL || (nIndex != 0 && nIndex != 1))
        return 0;
    int iScreen = s_pfnDefaultScreen(pDisplay);
    return nIndex == 0 ? s_pfnDisplayWidth(pDisplay, iScreen) : s_pfnDisplayHeight(pDisplay, iScreen);
}

/* The X keysyms of a Windows virtual-key code (up to two, e.g. left and right Shift). */
static int KeysymsOf(int iVirtualKey, unsigned long aKeysyms[2])
{
    aKeysyms[1] = 0;
    if (iVirtualKey >= 'A' && iVirtualKey <= 'Z')
        aKeysyms[0] = (unsigned long)(iVirtualKey - 'A' + 'a');
    else if (iVirtualKey >= '0' && iVirtualKey <= '9')
        aKeysyms[0] = (unsigned long)iVirtualKey;
    else if (iVirtualKey >= 0x70 && iVirtualKey <= 0x7B)           /* F1..F12 */
        aKeysyms[0] = 0xFFBE + (unsigned long)(iVirtualKey - 0x70);
    else if (iVirtualKey >= 0x25 && iVirtualKey <= 0x28)           /* Left, Up, Right, Down */
        aKeysyms[0] = 0xFF51 + (unsigned long)(iVirtualKey - 0x25);
    else
    {
        switch (iVirtualKey)
        {
        case 0x08: aKeysyms[0] = 0xFF08; break;                       /* Back */
        case 0x09: aKeysyms[0] = 0xFF09; break;                       /* Tab */
        case 0x0D: aKeysyms[0] = 0xFF0D; break;                       /* Return */
        case 0x10: aKeysyms[0] = 0xFFE1; aKeysyms[1] = 0xFFE2; break; /* Shift */
        case 0x11: aKeysyms[0] = 0xFFE3; aKeysyms[1] = 0xFFE4; break; /* Control */
        case 0x12: aKeysyms[0] = 0xFFE9; aKeysyms[1] = 0xFFEA; break; /* Alt */
        case 0x1B: aKeysyms[0] = 0xFF1B; break;                       /* Escape */
        case 0x20: aKeysyms[0] = 0x20; break;                         /* Space */
        case 0x21: aKeysyms[0] = 0xFF55; break;                       /* Page up */
        case 0x22: aKeysyms[0] = 0xFF56; break;                       /* Page down */
        case 0x23: aKeysyms[0] = 0xFF57; break;                       /* End */
        case 0x24: aKeysyms[0] = 0xFF50; break;                       /* Home */
        case 0x2D: aKeysyms[0] = 0xFF63; break;                       /* Insert */
        case 0x2E: aKeysyms[0] = 0xFFFF; break;                       /* Delete */
        case 0xA0: aKeysyms[0] = 0xFFE1; break;
        case 0xA1: aKeysyms[0] = 0xFFE2; break;
        case 0xA2: aKeysyms[0] = 0xFFE3; break;
        case 0xA3: aKeysyms[0] = 0xFFE4; break;
        case 0xA4: aKeysyms[0] = 0xFFE9; break;
        case 0xA5: aKeysyms[0] = 0xFFEA; break;
        default: return 0;
        }
    }
    return 1;
}

/* Bit 0x8000 set while the key is held down. */
short GetAsyncKeyState(int iVirtualKey)
{
    void *pDisplay = Display();
    unsigned long aKeysyms[2];
    char aKeymap[32];
    if (pDisplay == NULL || !KeysymsOf(iVirtualKey, aKeysyms))
        return 0;
    s_pfnQueryKeymap(pDisplay, aKeymap);
    for (int i = 0; i < 2 && aKeysyms[i] != 0; i++)
    {
        unsigned char uKeycode = s_pfnKeysymToKeycode(pDisplay, aKeysyms[i]);
        if (uKeycode != 0 && (aKeymap[uKeycode / 8] & (1 << (uKeycode % 8))) != 0)
            return (short)0x8000;
    }
    return 0;
}

/* The player's index, kept by the stand-in StrongholdBase.Player at +4. */
unsigned int mmPlayerGetIndex(void *pPlayer)
{
    return *(unsigned int *)((char *)pPlayer + 4);
}
