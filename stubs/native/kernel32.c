/* Stand-in for kernel32's SetThreadExecutionState, which Mono on Linux does not have.
   VFD_Soft.exe.config maps the entry to this library with <dllmap>; VFD_Soft.csproj compiles it with gcc.
   It keeps the calling thread's requested state and returns the previous one (nonzero: success), as the
   Windows call does; it does not talk to the desktop's power management. */
#include <stdint.h>

#define ES_CONTINUOUS 0x80000000u

static __thread uint32_t thread_state = ES_CONTINUOUS;

uint32_t SetThreadExecutionState(uint32_t flags)
{
    uint32_t previous = thread_state;
    if (flags & ES_CONTINUOUS)
        thread_state = flags;
    return previous;
}
