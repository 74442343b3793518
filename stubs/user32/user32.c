/* Stand-in for user32.dll's SetCursor (Windows only), so that Mono resolves AddinModule's DllImport.
   The cursor is Windows Forms' business under Mono: this only hands back the handle it got. */
void *SetCursor(void *cursorHandle)
{
    return cursorHandle;
}
