/* Stand-in for the Windows user32.dll calls that Mono lacks and a job stops on. Mono's own
   Windows Forms has no monitor handles: the lookup finds none (NULL), so the callers take 96 DPI. */
void *MonitorFromPoint(long long point, unsigned int flags)
{
    (void)point; (void)flags;
    return 0;
}
