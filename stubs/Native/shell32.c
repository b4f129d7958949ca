/* Stand-in for Windows' shell32.dll, which Mono lacks: the one call the parts make.
   There is no shell here whose association cache would need a reload, so it does nothing. */
void SHChangeNotify(unsigned int eventId, unsigned int flags, void *item1, void *item2)
{
    (void)eventId; (void)flags; (void)item1; (void)item2;
}
