/*
 * Stand-in for the Windows audio API (winmm.dll) that NAudio 1.10 calls: one input device, a
 * "Stand-in microphone" that records a 440 Hz tone, and one output device that prints what it is
 * given ("[winmm] waveOutWrite <bytes> bytes peak <n>" for a buffer that is not silent, also
 * appended to $PAYLOADSDK_LOG when set).
 * Not a sound driver. Finished buffers are announced as Windows does for CALLBACK_WINDOW: a
 * posted MM_WIM_DATA / MM_WOM_DONE message, delivered to Mono's Windows Forms on X11 as the
 * ClientMessage "_SWF_PostMessageAtom". Built by the README's build command into libwinmm.so.
 */
#define _GNU_SOURCE
#include <X11/Xlib.h>
#include <math.h>
#include <sys/mman.h>
#include <pthread.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define MMSYSERR_NOERROR 0
#define MMSYSERR_BADDEVICEID 2
#define MMSYSERR_INVALHANDLE 5
#define MMSYSERR_NOMEM 7
#define WHDR_DONE 0x1
#define WHDR_PREPARED 0x2
#define WHDR_INQUEUE 0x10
#define MM_WOM_DONE 0x3BD
#define MM_WIM_DATA 0x3C0

typedef struct {
    uint16_t wFormatTag, nChannels;
    uint32_t nSamplesPerSec, nAvgBytesPerSec;
    uint16_t nBlockAlign, wBitsPerSample, cbSize;
} WAVEFORMATEX;

typedef struct wavehdr {
    char *lpData;
    uint32_t dwBufferLength, dwBytesRecorded;
    uintptr_t dwUser;
    uint32_t dwFlags, dwLoops;
    struct wavehdr *lpNext;
    uintptr_t reserved;
} WAVEHDR;

#define MAX_QUEUE 32
typedef struct {
    int input;
    uintptr_t handle, window;
    WAVEFORMATEX format;
    pthread_mutex_t lock;
    pthread_cond_t changed;
    WAVEHDR *queue[MAX_QUEUE];
    int count;
    int running, closing, thread_started;
    pthread_t thread;
    double phase;
} Device;

/* A posted message carries 32 bits a value through the X server, so the device handles are
 * small numbers and each announced header goes out as a copy placed below 4 GiB. */
#define MAX_DEVICES 64
static Device *devices[MAX_DEVICES];
#define MIRRORS 1024
static WAVEHDR *mirrors;
static unsigned mirror_next;

static Display *display;
static Atom post_atom;
static pthread_mutex_t display_lock = PTHREAD_MUTEX_INITIALIZER;

/* Posts msg to the window as Mono's PostMessage does on X11. */
static void post_message(uintptr_t window, long msg, uintptr_t wparam, const WAVEHDR *header)
{
    uintptr_t lparam;
    pthread_mutex_lock(&display_lock);
    for (uintptr_t at = 0x10000000; !mirrors && at < 0xF0000000u; at += 0x10000000) {
        void *p = mmap((void *)at, MIRRORS * sizeof(WAVEHDR), PROT_READ | PROT_WRITE,
                       MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED_NOREPLACE, -1, 0);
        if (p != MAP_FAILED) mirrors = p;
    }
    if (!mirrors) { pthread_mutex_unlock(&display_lock); return; }
    WAVEHDR *copy = &mirrors[mirror_next++ % MIRRORS];
    *copy = *header;
    lparam = (uintptr_t)copy;
    if (!display && (display = XOpenDisplay(NULL)) != NULL)
        post_atom = XInternAtom(display, "_SWF_PostMessageAtom", False);
    if (display && window) {
        XEvent ev;
        memset(&ev, 0, sizeof ev);
        ev.xclient.type = ClientMessage;
        ev.xclient.window = (Window)window;
        ev.xclient.message_type = post_atom;
        ev.xclient.format = 32;
        ev.xclient.data.l[0] = (long)window;
        ev.xclient.data.l[1] = msg;
        ev.xclient.data.l[2] = (long)wparam;
        ev.xclient.data.l[3] = (long)lparam;
        XSendEvent(display, (Window)window, False, 0, &ev);
        XFlush(display);
    }
    pthread_mutex_unlock(&display_lock);
}

/* Prints "[winmm] <line>", and appends it to $PAYLOADSDK_LOG when set, as the SDK stand-in does. */
static void say(const char *fmt, ...)
{
    char line[512];
    va_list ap;
    va_start(ap, fmt);
    vsnprintf(line, sizeof line, fmt, ap);
    va_end(ap);
    printf("[winmm] %s\n", line);
    fflush(stdout);
    const char *path = getenv("PAYLOADSDK_LOG");
    FILE *f = path && *path ? fopen(path, "a") : NULL;
    if (f) {
        fprintf(f, "[winmm] %s\n", line);
        fclose(f);
    }
}

static void wait_until(Device *d, struct timespec *due)
{
    while (d->running && !d->closing &&
           pthread_cond_timedwait(&d->changed, &d->lock, due) == 0) ;
}

static void add_ms(struct timespec *t, double ms)
{
    long ns = t->tv_nsec + (long)(ms * 1e6);
    t->tv_sec += ns / 1000000000L;
    t->tv_nsec = ns % 1000000000L;
}

static double duration_ms(Device *d, uint32_t bytes)
{
    return d->format.nAvgBytesPerSec ? bytes * 1000.0 / d->format.nAvgBytesPerSec : 0;
}

/* Input: fills the first queued buffer with the tone once per buffer duration. */
static void record(Device *d, WAVEHDR *h)
{
    int channels = d->format.nChannels ? d->format.nChannels : 1;
    int16_t *samples = (int16_t *)h->lpData;
    uint32_t frames = h->dwBufferLength / (2u * channels);
    for (uint32_t i = 0; i < frames; i++, d->phase += 440.0 / d->format.nSamplesPerSec)
        for (int c = 0; c < channels; c++)
            samples[i * channels + c] = (int16_t)(8000 * sin(2 * M_PI * d->phase));
    h->dwBytesRecorded = frames * 2u * channels;
}

/* Output: prints a buffer that is not silent. */
static void play(Device *d, WAVEHDR *h)
{
    int peak = 0;
    (void)d;
    for (uint32_t i = 0; i + 1 < h->dwBufferLength; i += 2) {
        int v = abs((int)(int16_t)((h->lpData[i] & 0xFF) | h->lpData[i + 1] << 8));
        if (v > peak) peak = v;
    }
    if (peak) say("waveOutWrite %u bytes peak %d", h->dwBufferLength, peak);
}

static void *device_thread(void *arg)
{
    Device *d = arg;
    struct timespec due;
    clock_gettime(CLOCK_REALTIME, &due);
    pthread_mutex_lock(&d->lock);
    while (!d->closing) {
        if (!d->running || d->count == 0) {
            pthread_cond_wait(&d->changed, &d->lock);
            clock_gettime(CLOCK_REALTIME, &due);
            continue;
        }
        WAVEHDR *h = d->queue[0];
        add_ms(&due, duration_ms(d, h->dwBufferLength));
        wait_until(d, &due);
        if (!d->running || d->closing || d->count == 0 || d->queue[0] != h) continue;
        memmove(d->queue, d->queue + 1, (size_t)--d->count * sizeof *d->queue);
        if (d->input) record(d, h); else play(d, h);
        h->dwFlags = (h->dwFlags & ~WHDR_INQUEUE) | WHDR_DONE;
        post_message(d->window, d->input ? MM_WIM_DATA : MM_WOM_DONE, d->handle, h);
    }
    pthread_mutex_unlock(&d->lock);
    return NULL;
}

static Device *device(uintptr_t handle)
{
    return handle >= 1 && handle <= MAX_DEVICES ? devices[handle - 1] : NULL;
}

static int open_device(int input, uintptr_t *handle, uintptr_t id, const WAVEFORMATEX *format, uintptr_t window)
{
    int slot;
    if (id != 0 && id != (uintptr_t)-1) return MMSYSERR_BADDEVICEID;
    for (slot = 0; slot < MAX_DEVICES && devices[slot]; slot++) ;
    if (slot == MAX_DEVICES) return MMSYSERR_NOMEM;
    Device *d = calloc(1, sizeof *d);
    devices[slot] = d;
    d->handle = (uintptr_t)slot + 1;
    d->input = input;
    d->window = window;
    d->format = *format;
    pthread_mutex_init(&d->lock, NULL);
    pthread_cond_init(&d->changed, NULL);
    d->running = !input;
    d->thread_started = pthread_create(&d->thread, NULL, device_thread, d) == 0;
    *handle = d->handle;
    say("%s open %u Hz %u bit %u channel(s)", input ? "waveIn" : "waveOut",
        format->nSamplesPerSec, format->wBitsPerSample, format->nChannels);
    return MMSYSERR_NOERROR;
}

static int enqueue(Device *d, WAVEHDR *h)
{
    if (!d) return MMSYSERR_INVALHANDLE;
    pthread_mutex_lock(&d->lock);
    h->dwFlags = (h->dwFlags & ~WHDR_DONE) | WHDR_INQUEUE;
    if (d->count < MAX_QUEUE) d->queue[d->count++] = h;
    pthread_cond_broadcast(&d->changed);
    pthread_mutex_unlock(&d->lock);
    return MMSYSERR_NOERROR;
}

/* Takes every queued buffer back without announcing it: the caller is about to free them. */
static int reset(Device *d)
{
    if (!d) return MMSYSERR_INVALHANDLE;
    pthread_mutex_lock(&d->lock);
    for (int i = 0; i < d->count; i++) d->queue[i]->dwFlags = (d->queue[i]->dwFlags & ~WHDR_INQUEUE) | WHDR_DONE;
    d->count = 0;
    d->running = !d->input;
    pthread_cond_broadcast(&d->changed);
    pthread_mutex_unlock(&d->lock);
    return MMSYSERR_NOERROR;
}

static int set_running(Device *d, int running)
{
    if (!d) return MMSYSERR_INVALHANDLE;
    pthread_mutex_lock(&d->lock);
    d->running = running;
    pthread_cond_broadcast(&d->changed);
    pthread_mutex_unlock(&d->lock);
    return MMSYSERR_NOERROR;
}

static int close_device(Device *d)
{
    if (!d) return MMSYSERR_INVALHANDLE;
    pthread_mutex_lock(&d->lock);
    d->closing = 1;
    d->count = 0;
    pthread_cond_broadcast(&d->changed);
    pthread_mutex_unlock(&d->lock);
    if (d->thread_started) pthread_join(d->thread, NULL);
    pthread_mutex_destroy(&d->lock);
    pthread_cond_destroy(&d->changed);
    devices[d->handle - 1] = NULL;
    free(d);
    return MMSYSERR_NOERROR;
}

static int prepare(WAVEHDR *h) { h->dwFlags |= WHDR_PREPARED; return MMSYSERR_NOERROR; }
static int unprepare(WAVEHDR *h) { h->dwFlags &= ~WHDR_PREPARED; return MMSYSERR_NOERROR; }

/* ---------- waveIn ---------- */

int waveInGetNumDevs(void) { return 1; }

/* NAudio's WaveInCapabilities: the 32-character name is 1 byte a character (96-byte struct) or
 * 2 (128-byte struct), depending on how the runtime marshals it. */
int waveInGetDevCaps(uintptr_t id, unsigned char *caps, int size)
{
    static const char name[] = "Stand-in microphone";
    int wide = size >= 128, name_bytes = wide ? 64 : 32;
    if (id != 0) return MMSYSERR_BADDEVICEID;
    memset(caps, 0, (size_t)size);
    for (int i = 0; name[i]; i++) caps[8 + i * (wide ? 2 : 1)] = (unsigned char)name[i];
    *(uint32_t *)(caps + 8 + name_bytes) = 0xFFFFF;  /* every standard format */
    *(uint16_t *)(caps + 12 + name_bytes) = 1;      /* channels */
    return MMSYSERR_NOERROR;
}

int waveInOpen(uintptr_t *h, uintptr_t id, const WAVEFORMATEX *f, uintptr_t cb, uintptr_t inst, uint32_t flags)
{
    (void)inst; (void)flags;
    return open_device(1, h, id, f, cb);
}
int waveInPrepareHeader(uintptr_t handle, WAVEHDR *h, int size) { (void)handle; (void)size; return prepare(h); }
int waveInUnprepareHeader(uintptr_t handle, WAVEHDR *h, int size) { (void)handle; (void)size; return unprepare(h); }
int waveInAddBuffer(uintptr_t handle, WAVEHDR *h, int size) { (void)size; return enqueue(device(handle), h); }
int waveInStart(uintptr_t handle) { return set_running(device(handle), 1); }
int waveInStop(uintptr_t handle) { return set_running(device(handle), 0); }
int waveInReset(uintptr_t handle) { return reset(device(handle)); }
int waveInClose(uintptr_t handle) { return close_device(device(handle)); }

/* ---------- waveOut ---------- */

int waveOutGetNumDevs(void) { return 1; }
int waveOutOpen(uintptr_t *h, uintptr_t id, const WAVEFORMATEX *f, uintptr_t cb, uintptr_t inst, uint32_t flags)
{
    (void)inst; (void)flags;
    return open_device(0, h, id, f, cb);
}
int waveOutPrepareHeader(uintptr_t handle, WAVEHDR *h, int size) { (void)handle; (void)size; return prepare(h); }
int waveOutUnprepareHeader(uintptr_t handle, WAVEHDR *h, int size) { (void)handle; (void)size; return unprepare(h); }
int waveOutWrite(uintptr_t handle, WAVEHDR *h, int size) { (void)size; return enqueue(device(handle), h); }
int waveOutReset(uintptr_t handle) { return reset(device(handle)); }
int waveOutClose(uintptr_t handle) { return close_device(device(handle)); }
