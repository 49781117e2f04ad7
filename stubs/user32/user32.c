/* Stands in for Windows user32.dll under Mono: the two calls RenveRio imports
   (LoadCursorFromFileW, SendMessage) return 0. Built as libuser32.so and libUser32.so,
   the names Mono looks up for "user32.dll" and "User32.dll". */
#include <stddef.h>

void *LoadCursorFromFileW(const void *name) { (void)name; return NULL; }
long SendMessage(void *hwnd, int msg, void *wparam, void *lparam) { (void)hwnd; (void)msg; (void)wparam; (void)lparam; return 0; }
