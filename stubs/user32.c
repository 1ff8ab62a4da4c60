/*
 * Stand-in for Windows' user32.dll, which Mono on Linux does not have. BaseForm.showAlert calls
 * FlashWindowEx when the timer runs past zero; on Windows that flashes the window, here there is
 * nothing to flash, so it returns 0 ("was not active before the call") and the program goes on.
 * Built by Kybernetes.csproj into the program's folder; App.config maps user32.dll to it.
 */
typedef struct {
    unsigned int cbSize;
    void *hwnd;
    unsigned int dwFlags;
    unsigned int uCount;
    unsigned int dwTimeout;
} FLASHWINFO;

int FlashWindowEx(FLASHWINFO *pwfi)
{
    (void)pwfi;
    return 0;
}
