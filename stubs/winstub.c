/* Stand-in for Windows user32/gdi32 and the XInput controller driver, for running under Mono on Linux.
 * Driven by environment variables:
 *   WINSTUB_LOG      file that keyboard, mouse and vibration output is appended to, one line per event
 *                    (stdout when unset)
 *   XINPUT_STATE     file whose line i describes controller i:
 *                    "buttons leftTrigger rightTrigger thumbLX thumbLY thumbRX thumbRY";
 *                    a missing or empty line or "-" means not connected
 *   FOREGROUND_PID   file holding the process id of the foreground program
 *   KEYBOARD_LAYOUT  language id of the keyboard layout, e.g. 0x0419 (default 0x0409)
 * Files are read on every call, so a running test can change them. */
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct
{
    int32_t dx, dy;
    uint32_t mouseData, dwFlags, time;
    uintptr_t extra;
} MOUSEINPUT;

typedef struct
{
    uint16_t wVk, wScan;
    uint32_t dwFlags, time;
    uintptr_t extra;
} KEYBDINPUT;

typedef struct
{
    uint32_t type;
    union
    {
        MOUSEINPUT mi;
        KEYBDINPUT ki;
    } u;
} INPUT;

typedef struct
{
    uint16_t wButtons;
    uint8_t bLeftTrigger, bRightTrigger;
    int16_t sThumbLX, sThumbLY, sThumbRX, sThumbRY;
} XINPUT_GAMEPAD;

typedef struct
{
    uint32_t dwPacketNumber;
    XINPUT_GAMEPAD Gamepad;
} XINPUT_STATE;

typedef struct
{
    uint16_t wLeftMotorSpeed, wRightMotorSpeed;
} XINPUT_VIBRATION;

typedef struct
{
    uint8_t Type, SubType;
    uint16_t Flags;
    XINPUT_GAMEPAD Gamepad;
    XINPUT_VIBRATION Vibration;
} XINPUT_CAPABILITIES;

#define ERROR_DEVICE_NOT_CONNECTED 1167

/* libgdiplus has no public header here. */
int GdipCreatePath(int fillMode, void **path);
int GdipAddPathArcI(void *path, int x, int y, int width, int height, float startAngle, float sweepAngle);
int GdipClosePathFigure(void *path);
int GdipCreateRegionPath(void *path, void **region);
int GdipDeletePath(void *path);
int GdipDeleteRegion(void *region);

static FILE *log_open(void)
{
    const char *name = getenv("WINSTUB_LOG");
    FILE *f = name ? fopen(name, "a") : NULL;
    return f ? f : stdout;
}

static void log_close(FILE *f)
{
    fflush(f);
    if (f != stdout)
        fclose(f);
}

static const struct
{
    uint32_t flag;
    const char *text;
} mouseButtons[] = {
    { 0x0002, " left down" }, { 0x0004, " left up" },
    { 0x0008, " right down" }, { 0x0010, " right up" },
    { 0x0020, " middle down" }, { 0x0040, " middle up" },
};

uint32_t SendInput(uint32_t n, const INPUT *inputs, int cbSize)
{
    uint32_t sent = 0, i;
    size_t b;
    FILE *f;

    if (cbSize != sizeof(INPUT))
        return 0;
    f = log_open();
    for (i = 0; i < n; i++)
    {
        const INPUT *in = &inputs[i];
        if (in->type == 0)
        {
            const MOUSEINPUT *m = &in->u.mi;
            fputs("mouse", f);
            if (m->dwFlags & 0x0001)
                fprintf(f, " move dx=%d dy=%d", m->dx, m->dy);
            for (b = 0; b < sizeof mouseButtons / sizeof mouseButtons[0]; b++)
                if (m->dwFlags & mouseButtons[b].flag)
                    fputs(mouseButtons[b].text, f);
            if (m->dwFlags & 0x0080)
                fprintf(f, " x%u down", m->mouseData);
            if (m->dwFlags & 0x0100)
                fprintf(f, " x%u up", m->mouseData);
            if (m->dwFlags & 0x0800)
                fprintf(f, " wheel %d", (int32_t)m->mouseData);
            fputc('\n', f);
        }
        else if (in->type == 1)
        {
            const KEYBDINPUT *k = &in->u.ki;
            fprintf(f, "key %s ", (k->dwFlags & 0x0002) ? "up" : "down");
            if (k->dwFlags & 0x0008)
                fprintf(f, "scan=0x%02x", k->wScan);
            else
                fprintf(f, "vk=0x%02x", k->wVk);
            fputs((k->dwFlags & 0x0001) ? " ext\n" : "\n", f);
        }
        else
            continue;
        sent++;
    }
    log_close(f);
    return sent;
}

/* Virtual key -> set 1 scan code, US layout, as MapVirtualKey(vk, MAPVK_VK_TO_VSC) answers it. */
static const uint8_t vkToScan[256] = {
    [0x08] = 0x0E, [0x09] = 0x0F, [0x0C] = 0x4C, [0x0D] = 0x1C, /* Back, Tab, Clear, Return */
    [0x10] = 0x2A, [0x11] = 0x1D, [0x12] = 0x38, [0x13] = 0x45, [0x14] = 0x3A, /* Shift, Control, Menu, Pause, CapsLock */
    [0x1B] = 0x01, [0x20] = 0x39, /* Escape, Space */
    [0x21] = 0x49, [0x22] = 0x51, [0x23] = 0x4F, [0x24] = 0x47, /* PageUp, PageDown, End, Home */
    [0x25] = 0x4B, [0x26] = 0x48, [0x27] = 0x4D, [0x28] = 0x50, /* arrows */
    [0x2C] = 0x54, [0x2D] = 0x52, [0x2E] = 0x53, /* PrintScreen, Insert, Delete */
    ['0'] = 0x0B, ['1'] = 0x02, ['2'] = 0x03, ['3'] = 0x04, ['4'] = 0x05,
    ['5'] = 0x06, ['6'] = 0x07, ['7'] = 0x08, ['8'] = 0x09, ['9'] = 0x0A,
    ['A'] = 0x1E, ['B'] = 0x30, ['C'] = 0x2E, ['D'] = 0x20, ['E'] = 0x12, ['F'] = 0x21, ['G'] = 0x22,
    ['H'] = 0x23, ['I'] = 0x17, ['J'] = 0x24, ['K'] = 0x25, ['L'] = 0x26, ['M'] = 0x32, ['N'] = 0x31,
    ['O'] = 0x18, ['P'] = 0x19, ['Q'] = 0x10, ['R'] = 0x13, ['S'] = 0x1F, ['T'] = 0x14, ['U'] = 0x16,
    ['V'] = 0x2F, ['W'] = 0x11, ['X'] = 0x2D, ['Y'] = 0x15, ['Z'] = 0x2C,
    [0x5B] = 0x5B, [0x5C] = 0x5C, [0x5D] = 0x5D, /* LWin, RWin, Apps */
    [0x60] = 0x52, [0x61] = 0x4F, [0x62] = 0x50, [0x63] = 0x51, [0x64] = 0x4B, /* numpad 0-9 */
    [0x65] = 0x4C, [0x66] = 0x4D, [0x67] = 0x47, [0x68] = 0x48, [0x69] = 0x49,
    [0x6A] = 0x37, [0x6B] = 0x4E, [0x6D] = 0x4A, [0x6E] = 0x53, [0x6F] = 0x35, /* * + - . / */
    [0x70] = 0x3B, [0x71] = 0x3C, [0x72] = 0x3D, [0x73] = 0x3E, [0x74] = 0x3F, [0x75] = 0x40, /* F1-F24 */
    [0x76] = 0x41, [0x77] = 0x42, [0x78] = 0x43, [0x79] = 0x44, [0x7A] = 0x57, [0x7B] = 0x58,
    [0x7C] = 0x64, [0x7D] = 0x65, [0x7E] = 0x66, [0x7F] = 0x67, [0x80] = 0x68, [0x81] = 0x69,
    [0x82] = 0x6A, [0x83] = 0x6B, [0x84] = 0x6C, [0x85] = 0x6D, [0x86] = 0x6E, [0x87] = 0x76,
    [0x90] = 0x45, [0x91] = 0x46, /* NumLock, ScrollLock */
    [0xA0] = 0x2A, [0xA1] = 0x36, [0xA2] = 0x1D, [0xA3] = 0x1D, [0xA4] = 0x38, [0xA5] = 0x38, /* L/R Shift, Control, Menu */
    [0xBA] = 0x27, [0xBB] = 0x0D, [0xBC] = 0x33, [0xBD] = 0x0C, [0xBE] = 0x34, [0xBF] = 0x35, /* ; = , - . / */
    [0xC0] = 0x29, [0xDB] = 0x1A, [0xDC] = 0x2B, [0xDD] = 0x1B, [0xDE] = 0x28, [0xE2] = 0x56, /* ` [ \ ] ' 102nd */
};

uint32_t MapVirtualKey(uint32_t code, uint32_t type)
{
    return (type == 0 && code < 256) ? vkToScan[code] : 0;
}

int16_t GetAsyncKeyState(int vk)
{
    return 0;
}

void *GetKeyboardLayout(uint32_t thread)
{
    const char *s = getenv("KEYBOARD_LAYOUT");
    uintptr_t lang = (s && *s) ? (uintptr_t)strtol(s, NULL, 0) & 0xFFFF : 0x0409;
    return (void *)(lang | lang << 16);
}

void *GetForegroundWindow(void)
{
    const char *name = getenv("FOREGROUND_PID");
    FILE *f = name ? fopen(name, "r") : NULL;
    unsigned pid = 0;
    if (f)
    {
        if (fscanf(f, "%u", &pid) != 1)
            pid = 0;
        fclose(f);
    }
    return (void *)(uintptr_t)pid;
}

/* A window handle here is the process id of its program. */
uint32_t GetWindowThreadProcessId(void *hwnd, uint32_t *pid)
{
    if (pid)
        *pid = (uint32_t)(uintptr_t)hwnd;
    return (uint32_t)(uintptr_t)hwnd;
}

/* The handle is a libgdiplus GpRegion. Mono's Region.FromHrgn clones it (GdipCreateRegionHrgn),
 * so the caller still owns it and frees it with DeleteObject. */
void *CreateRoundRectRgn(int l, int t, int r, int b, int w, int h)
{
    void *path, *rgn = NULL;
    if (w > r - l)
        w = r - l;
    if (h > b - t)
        h = b - t;
    GdipCreatePath(0, &path);
    GdipAddPathArcI(path, l, t, w, h, 180, 90);
    GdipAddPathArcI(path, r - w, t, w, h, 270, 90);
    GdipAddPathArcI(path, r - w, b - h, w, h, 0, 90);
    GdipAddPathArcI(path, l, b - h, w, h, 90, 90);
    GdipClosePathFigure(path);
    GdipCreateRegionPath(path, &rgn);
    GdipDeletePath(path);
    return rgn;
}

int DeleteObject(void *h)
{
    return GdipDeleteRegion(h) == 0;
}

static pthread_mutex_t padLock = PTHREAD_MUTEX_INITIALIZER;
static XINPUT_GAMEPAD lastPad[4];
static uint32_t packet[4];

/* Reads controller idx from the XINPUT_STATE file; returns 1 when it is connected. */
static int read_pad(uint32_t idx, XINPUT_GAMEPAD *pad)
{
    const char *name = getenv("XINPUT_STATE");
    FILE *f = (idx < 4 && name) ? fopen(name, "r") : NULL;
    char line[256];
    long v[7];
    uint32_t i;
    int found = 0;

    if (!f)
        return 0;
    for (i = 0; i <= idx && (found = fgets(line, sizeof line, f) != NULL); i++)
        ;
    fclose(f);
    if (!found || sscanf(line, "%li %ld %ld %ld %ld %ld %ld", &v[0], &v[1], &v[2], &v[3], &v[4], &v[5], &v[6]) != 7)
        return 0;
    pad->wButtons = (uint16_t)v[0];
    pad->bLeftTrigger = (uint8_t)v[1];
    pad->bRightTrigger = (uint8_t)v[2];
    pad->sThumbLX = (int16_t)v[3];
    pad->sThumbLY = (int16_t)v[4];
    pad->sThumbRX = (int16_t)v[5];
    pad->sThumbRY = (int16_t)v[6];
    return 1;
}

uint32_t XInputGetState(uint32_t idx, XINPUT_STATE *state)
{
    XINPUT_GAMEPAD pad;
    if (!read_pad(idx, &pad))
        return ERROR_DEVICE_NOT_CONNECTED;
    pthread_mutex_lock(&padLock);
    if (memcmp(&pad, &lastPad[idx], sizeof pad) != 0)
    {
        lastPad[idx] = pad;
        packet[idx]++;
    }
    state->dwPacketNumber = packet[idx];
    pthread_mutex_unlock(&padLock);
    state->Gamepad = pad;
    return 0;
}

uint32_t XInputSetState(uint32_t idx, const XINPUT_VIBRATION *vibration)
{
    XINPUT_GAMEPAD pad;
    FILE *f;
    if (!read_pad(idx, &pad))
        return ERROR_DEVICE_NOT_CONNECTED;
    f = log_open();
    fprintf(f, "vibration %u left=%u right=%u\n", idx, vibration->wLeftMotorSpeed, vibration->wRightMotorSpeed);
    log_close(f);
    return 0;
}

uint32_t XInputGetCapabilities(uint32_t idx, uint32_t flags, XINPUT_CAPABILITIES *caps)
{
    XINPUT_GAMEPAD pad;
    if (!read_pad(idx, &pad))
        return ERROR_DEVICE_NOT_CONNECTED;
    caps->Type = 1;    /* XINPUT_DEVTYPE_GAMEPAD */
    caps->SubType = 1; /* XINPUT_DEVSUBTYPE_GAMEPAD */
    caps->Flags = 0;
    caps->Gamepad.wButtons = 0xF3FF;
    caps->Gamepad.bLeftTrigger = caps->Gamepad.bRightTrigger = 0xFF;
    caps->Gamepad.sThumbLX = caps->Gamepad.sThumbLY = (int16_t)0xFFC0;
    caps->Gamepad.sThumbRX = caps->Gamepad.sThumbRY = (int16_t)0xFFC0;
    caps->Vibration.wLeftMotorSpeed = caps->Vibration.wRightMotorSpeed = 0xFF;
    return 0;
}
