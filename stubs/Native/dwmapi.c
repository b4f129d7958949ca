/* Stand-in for Windows' dwmapi.dll, which Mono lacks. There is no desktop window manager here:
   the attribute query fails (E_FAIL), and the callers fall back to the window's own bounds. */
int DwmGetWindowAttribute(void *hwnd, int attribute, void *value, int size)
{
    (void)hwnd; (void)attribute; (void)value; (void)size;
    return (int)0x80004005;
}
