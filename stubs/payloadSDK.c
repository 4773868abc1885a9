/*
 * Stand-in for the native payload SDK (payloadSDK.dll) and the payload devices behind it.
 * Not the real SDK: it has no network. Every exported function prints one line
 * "[payloadSDK] <function> <arguments>" (also appended to $PAYLOADSDK_LOG when set), and the
 * devices answer in-process from the state that the commands set, through the registered
 * callbacks, on a thread of this library. The myOpus_* functions are handed on to libopus.
 * Built by the README's build command into libpayloadSDK.so beside the program's exe.
 */
#include <math.h>
#include <opus/opus.h>
#include <pthread.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

typedef void (*data_cb)(const unsigned char *data, int length);
typedef void (*int_cb)(int value);
typedef void (*int2_cb)(int first, int second);

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_mutex_t log_lock = PTHREAD_MUTEX_INITIALIZER;

static void say(const char *fmt, ...)
{
    char line[4096];
    va_list ap;
    va_start(ap, fmt);
    vsnprintf(line, sizeof line, fmt, ap);
    va_end(ap);
    pthread_mutex_lock(&log_lock);
    printf("[payloadSDK] %s\n", line);
    fflush(stdout);
    const char *path = getenv("PAYLOADSDK_LOG");
    FILE *f = path && *path ? fopen(path, "a") : NULL;
    if (f) {
        fprintf(f, "[payloadSDK] %s\n", line);
        fclose(f);
    }
    pthread_mutex_unlock(&log_lock);
}

/* ---------- strings handed in by the panels ---------- */

/* A UTF-16 string (CharSet.Unicode) as UTF-8. */
static void utf16_to_utf8(const uint16_t *s, char *out, size_t size)
{
    size_t n = 0;
    for (; s && *s && n + 5 < size; s++) {
        uint32_t c = *s;
        if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*++s - 0xDC00);
        if (c < 0x80) out[n++] = (char)c;
        else if (c < 0x800) { out[n++] = 0xC0 | c >> 6; out[n++] = 0x80 | (c & 63); }
        else if (c < 0x10000) { out[n++] = 0xE0 | c >> 12; out[n++] = 0x80 | (c >> 6 & 63); out[n++] = 0x80 | (c & 63); }
        else { out[n++] = 0xF0 | c >> 18; out[n++] = 0x80 | (c >> 12 & 63); out[n++] = 0x80 | (c >> 6 & 63); out[n++] = 0x80 | (c & 63); }
    }
    out[n] = 0;
}

/* UTF-8 bytes (a byte[] of the panels) up to their end, which is the first zero byte. */
static void bytes_text(const char *s, char *out, size_t size)
{
    size_t n = 0;
    while (s && s[n] && n + 1 < size) { out[n] = s[n]; n++; }
    out[n] = 0;
}

/* ---------- config.ini ---------- */

/* Reads key from the [device] section of config.ini in the working directory. */
static int device_address(const char *key, char *out, size_t size)
{
    FILE *f = fopen("config.ini", "r");
    char line[512];
    int in_device = 0, found = 0;
    if (!f) return 0;
    while (!found && fgets(line, sizeof line, f)) {
        char *p = line, *e;
        while (*p == ' ' || *p == '\t') p++;
        for (e = p + strlen(p); e > p && (e[-1] == '\n' || e[-1] == '\r' || e[-1] == ' ' || e[-1] == '\t'); ) *--e = 0;
        if (*p == '[') { in_device = strcmp(p, "[device]") == 0; continue; }
        char *eq = strchr(p, '=');
        if (!in_device || !eq) continue;
        *eq = 0;
        for (e = eq; e > p && (e[-1] == ' ' || e[-1] == '\t'); ) *--e = 0;
        if (strcmp(p, key) == 0) {
            for (p = eq + 1; *p == ' ' || *p == '\t'; ) p++;
            snprintf(out, size, "%s", p);
            found = 1;
        }
    }
    fclose(f);
    return found;
}

/* ---------- the devices ---------- */

enum { MEGAPHONE, LIGHT, PLLIGHT, FOURINONE, CAPTURENET, EMITTER, GRIPPER, RESQME,
       EXTINGUISHER, WATERGUN, WATERBRANCH, SLOWDESCENT, DEVICES };
static const char *ini_keys[DEVICES] = { "megaphone_ip", "light_ip", "plLight_ip", "fourInOne_ip",
    "captureNet_ip", "emitter_ip", "gripper_ip", "resqme_ip", "extinguisher_ip", "waterGun_ip",
    "waterBranch_ip", "slowDescentDevice_ip" };
static volatile int connected[DEVICES];

static int connect_device(const char *function, int device)
{
    char address[256];
    if (device_address(ini_keys[device], address, sizeof address))
        say("%s %s=%s", function, ini_keys[device], address);
    else
        say("%s no %s in config.ini [device]", function, ini_keys[device]);
    connected[device] = 1;
    return 1;
}

/* Registered callbacks. */
static data_cb emitter_cb, resqme_cb, slow_cb, waterbranch_cb, megaphone_cb, fourinone_other_cb,
               fourinone_radio_cb, pllight_cb;
static int_cb extinguisher_cb;
static int2_cb light_cb, watergun_cb;

/* Requests answered on the next round of the device thread. */
static int emitter_status_due, extinguisher_due, waterbranch_due, watergun_due, light_due;

static int emitter_slots[6] = { 1, 1, 1, 1, 1, 1 };
static int extinguisher_state = 0;
static int watergun_state = 1, watergun_position = 5;
static int resqme_rounds[2] = { 0, 0 };
static int slow_enable, slow_length, slow_speed, slow_emergency;
static int light_open, light_luminance;
static int volume[2] = { 30, 30 };  /* megaphone, four-in-one */

/* Files on the megaphone (0) and the four-in-one (1). */
#define MAX_FILES 64
static char *files[2][MAX_FILES];
static int file_count[2];
static char file_list_json[2][16384];

static void sleep_ms(int ms)
{
    struct timespec t = { ms / 1000, (long)(ms % 1000) * 1000000L };
    nanosleep(&t, NULL);
}

static int clamp(int v, int low, int high) { return v < low ? low : v > high ? high : v; }

/* The volume and temperature report of the megaphone and the four-in-one. */
static int temperature_report(int which, unsigned char *out)
{
    int temperature = 30 + volume[which] / 2;
    int limit = temperature <= 70 ? 100 : 80;
    int real = volume[which] < limit ? volume[which] : limit;
    char json[128];
    int n = snprintf(json, sizeof json, "{\"volume_real\":%d,\"volume_limit\":%d,\"temperature\":\"%d\"}",
                     real, limit, temperature);
    memcpy(out, "[99]", 4);
    out[4] = (unsigned char)n;
    memcpy(out + 5, json, n);
    out[5 + n] = 0x0D;
    return n + 6;
}

/* One round of the device thread: answers requests, and every tenth round sends the reports of
   the connected devices. */
static void *device_round(void *arg)
{
    int round = *(int *)arg;
    unsigned char emitter[9], resqme[5], slow[11], mega[160], four[160];
    int mega_len = 0, four_len = 0, ext_state = 0, gun_state = 0, gun_location = 0, lamp = 0, drive = 0;
    int send_emitter, send_ext, send_branch, send_gun, send_light, second = round % 10 == 0;
    data_cb e_cb, r_cb, s_cb, b_cb, m_cb, f_cb;
    int_cb x_cb;
    int2_cb l_cb, g_cb;

    pthread_mutex_lock(&lock);
    send_emitter = emitter_status_due; emitter_status_due = 0;
    send_ext = extinguisher_due; extinguisher_due = 0;
    send_branch = waterbranch_due; waterbranch_due = 0;
    send_gun = watergun_due; watergun_due = 0;
    send_light = light_due; light_due = 0;
    emitter[0] = 0xA5; emitter[1] = 0x5A; emitter[2] = 6;
    for (int i = 0; i < 6; i++) emitter[3 + i] = (unsigned char)emitter_slots[i];
    ext_state = extinguisher_state;
    if (send_gun) {
        gun_state = watergun_state;
        gun_location = watergun_position == 0 ? 1 : watergun_position == 10 ? 2 : 3;
        if (watergun_state == 3) watergun_state = 4;  /* switching ends with manual mode */
    }
    lamp = light_open ? 30 + light_luminance * 40 / 100 : 25;
    drive = light_open ? 28 + light_luminance * 20 / 100 : 25;
    if (second) {
        resqme[0] = 0xA5; resqme[1] = 0x5A; resqme[2] = 2;
        resqme[3] = (unsigned char)resqme_rounds[0]; resqme[4] = (unsigned char)resqme_rounds[1];
        if (slow_enable && !slow_emergency && slow_speed)
            slow_length = clamp(slow_length + slow_speed, 0, 300);
        slow[0] = 0xA5; slow[1] = 0x5A; slow[2] = 8;
        slow[3] = (unsigned char)slow_enable;
        slow[4] = slow_length == 300; slow[5] = slow_length == 0;
        slow[6] = (unsigned char)(slow_length >> 8); slow[7] = (unsigned char)(slow_length & 0xFF);
        slow[8] = slow_length == 0 ? 1 : slow_length == 300 ? 2 : 0;
        slow[9] = 0;
        slow[10] = (unsigned char)slow_emergency;
        mega_len = temperature_report(0, mega);
        four_len = temperature_report(1, four);
    }
    e_cb = emitter_cb; r_cb = resqme_cb; s_cb = slow_cb; b_cb = waterbranch_cb;
    m_cb = megaphone_cb; f_cb = fourinone_other_cb; x_cb = extinguisher_cb;
    l_cb = light_cb; g_cb = watergun_cb;
    pthread_mutex_unlock(&lock);

    /* No lock is held while a panel handles a report. */
    if (send_emitter && e_cb) e_cb(emitter, 9);
    if (send_ext && x_cb) x_cb(ext_state);
    if (send_branch && b_cb) {
        unsigned char frame[5] = { 0xA5, 0x5A, 1, 1, 0 };
        b_cb(frame, 5);
    }
    if (send_gun && g_cb) g_cb(gun_state, gun_location);
    if (send_light && l_cb) l_cb(lamp, drive);
    if (second) {
        if (connected[RESQME] && r_cb) r_cb(resqme, 5);
        if (connected[SLOWDESCENT] && s_cb) s_cb(slow, 11);
        if (connected[MEGAPHONE] && m_cb) m_cb(mega, mega_len);
        if (connected[FOURINONE] && f_cb) f_cb(four, four_len);
    }
    return NULL;
}

/* Runs a round every 100 ms, each on a thread that ends with it: Mono keeps a thread that called
   into the program as one of its own and waits for it when the program exits. */
static void *device_thread(void *arg)
{
    (void)arg;
    for (int round = 0;; round++) {
        sleep_ms(100);
        pthread_t t;
        pthread_create(&t, NULL, device_round, &round);
        pthread_join(t, NULL);
    }
    return NULL;
}

static pthread_once_t device_once = PTHREAD_ONCE_INIT;
static void start_device_thread(void)
{
    pthread_t t;
    pthread_create(&t, NULL, device_thread, NULL);
    pthread_detach(t);
}
#define STARTED() pthread_once(&device_once, start_device_thread)

/* Asks the device thread to answer on its next round. */
static void request(int *due)
{
    STARTED();
    pthread_mutex_lock(&lock);
    *due = 1;
    pthread_mutex_unlock(&lock);
}

/* ---------- Opus ---------- */

#define MAX_CODECS 64
static OpusEncoder *encoders[MAX_CODECS];
static OpusDecoder *decoders[MAX_CODECS];

int myOpus_encoder_create(int sample_rate, int channels, int *error)
{
    int err = 0, handle = -1;
    OpusEncoder *enc = opus_encoder_create(sample_rate, channels, OPUS_APPLICATION_VOIP, &err);
    pthread_mutex_lock(&lock);
    for (int i = 0; enc && i < MAX_CODECS && handle < 0; i++)
        if (!encoders[i]) { encoders[i] = enc; handle = i; }
    pthread_mutex_unlock(&lock);
    if (enc && handle < 0) { opus_encoder_destroy(enc); err = OPUS_ALLOC_FAIL; }
    if (error) *error = err;
    say("myOpus_encoder_create %d %d -> %d (error %d)", sample_rate, channels, handle, err);
    return handle;
}

int myOpus_encode(int handle, const float *pcm, int frame_size, unsigned char *output, int max_size)
{
    int n = handle >= 0 && handle < MAX_CODECS && encoders[handle]
        ? opus_encode_float(encoders[handle], pcm, frame_size, output, max_size) : OPUS_BAD_ARG;
    say("myOpus_encode %d %d -> %d", handle, frame_size, n);
    return n;
}

void myOpus_encoder_destroy(int handle)
{
    say("myOpus_encoder_destroy %d", handle);
    if (handle < 0 || handle >= MAX_CODECS) return;
    pthread_mutex_lock(&lock);
    if (encoders[handle]) opus_encoder_destroy(encoders[handle]);
    encoders[handle] = NULL;
    pthread_mutex_unlock(&lock);
}

int myOpus_decoder_create(int sample_rate, int channels, int *error)
{
    int err = 0, handle = -1;
    OpusDecoder *dec = opus_decoder_create(sample_rate, channels, &err);
    pthread_mutex_lock(&lock);
    for (int i = 0; dec && i < MAX_CODECS && handle < 0; i++)
        if (!decoders[i]) { decoders[i] = dec; handle = i; }
    pthread_mutex_unlock(&lock);
    if (dec && handle < 0) { opus_decoder_destroy(dec); err = OPUS_ALLOC_FAIL; }
    if (error) *error = err;
    say("myOpus_decoder_create %d %d -> %d (error %d)", sample_rate, channels, handle, err);
    return handle;
}

int myOpus_decode(int handle, float *pcm, int frame_size, const unsigned char *data, int len)
{
    int n = handle >= 0 && handle < MAX_CODECS && decoders[handle]
        ? opus_decode_float(decoders[handle], data, len, pcm, frame_size, 0) : OPUS_BAD_ARG;
    say("myOpus_decode %d %d bytes -> %d", handle, len, n);
    return n;
}

void myOpus_decoder_destroy(int handle)
{
    say("myOpus_decoder_destroy %d", handle);
    if (handle < 0 || handle >= MAX_CODECS) return;
    pthread_mutex_lock(&lock);
    if (decoders[handle]) opus_decoder_destroy(decoders[handle]);
    decoders[handle] = NULL;
    pthread_mutex_unlock(&lock);
}

/* ---------- connection functions of every device ---------- */

#define CONNECTION(prefix, device) \
    int prefix##_IsConnected(void) { say(#prefix "_IsConnected -> %d", connected[device]); return connected[device]; } \
    int prefix##_Connection(void) { STARTED(); return connect_device(#prefix "_Connection", device); }
#define DISCONNECT(prefix, device) \
    int prefix##_DisConnected(void) { say(#prefix "_DisConnected"); connected[device] = 0; return 1; }

CONNECTION(MegaphoneService, MEGAPHONE)
CONNECTION(LightService, LIGHT)
CONNECTION(PLLightService, PLLIGHT)
CONNECTION(FourInOneService, FOURINONE)
CONNECTION(CaptureNetService, CAPTURENET)
CONNECTION(EmitterService, EMITTER)
CONNECTION(GripperService, GRIPPER)
CONNECTION(ResqmeService, RESQME)
CONNECTION(ExtinguisherService, EXTINGUISHER)
CONNECTION(WaterGunService, WATERGUN)
CONNECTION(WaterBranchService, WATERBRANCH)
CONNECTION(SlowDescentDeviceService, SLOWDESCENT)
DISCONNECT(ResqmeService, RESQME)
DISCONNECT(ExtinguisherService, EXTINGUISHER)
DISCONNECT(WaterGunService, WATERGUN)
DISCONNECT(WaterBranchService, WATERBRANCH)
DISCONNECT(SlowDescentDeviceService, SLOWDESCENT)

#define REGISTER(name, type, slot) \
    void name(type callback) { STARTED(); say(#name); pthread_mutex_lock(&lock); slot = callback; pthread_mutex_unlock(&lock); }

REGISTER(EmitterService_RegisterCallback, data_cb, emitter_cb)
REGISTER(ExtinguisherService_RegisterCallback, int_cb, extinguisher_cb)
REGISTER(LightService_RegisterCallback, int2_cb, light_cb)
REGISTER(PLLightService_RegisterCallback, data_cb, pllight_cb)
REGISTER(ResqmeService_RegisterCallback, data_cb, resqme_cb)
REGISTER(SlowDescentDeviceService_RegisterCallback, data_cb, slow_cb)
REGISTER(WaterBranchService_RegisterCallback, data_cb, waterbranch_cb)
REGISTER(WaterGunService_RegisterCallback, int2_cb, watergun_cb)
REGISTER(MegaphoneService_RegisterCallback, data_cb, megaphone_cb)
REGISTER(FourInOneService_RegisterCallback, data_cb, fourinone_radio_cb)
REGISTER(FourInOneService_RegisterOtherCallback, data_cb, fourinone_other_cb)

/* Commands that the devices only carry out. */
#define SAY0(name) void name(void) { say(#name); }
#define SAY_INT(ret, name) ret name(int value) { say(#name " %d", value); return (ret)1; }

/* ---------- capture net, gripper ---------- */

/* A launch reaches only a connected device. */
int CaptureNetService_Launch(void) { say("CaptureNetService_Launch"); return connected[CAPTURENET]; }
int GripperService_Grab(void) { say("GripperService_Grab"); return 1; }
int GripperService_Release(void) { say("GripperService_Release"); return 1; }

/* ---------- emitter ---------- */

void EmitterService_Launch(int index)
{
    say("EmitterService_Launch %d", index);
    pthread_mutex_lock(&lock);
    if (index >= 0 && index < 6) emitter_slots[index] = 0;
    pthread_mutex_unlock(&lock);
}

void EmitterService_GetStatus(void)
{
    say("EmitterService_GetStatus");
    request(&emitter_status_due);
}

/* ---------- extinguisher ---------- */

void ExtinguisherService_Operate(int operate_type)
{
    say("ExtinguisherService_Operate %d", operate_type);
    pthread_mutex_lock(&lock);
    extinguisher_state = operate_type;
    pthread_mutex_unlock(&lock);
}

void ExtinguisherService_Heartbeat(void)
{
    say("ExtinguisherService_Heartbeat");
    request(&extinguisher_due);
}

/* ---------- water branch ---------- */

void WaterBranchService_HoseRelease(int operate_type) { say("WaterBranchService_HoseRelease %d", operate_type); }
void WaterBranchService_HoseDetachment(int operate_type) { say("WaterBranchService_HoseDetachment %d", operate_type); }

void WaterBranchService_Heartbeat(void)
{
    say("WaterBranchService_Heartbeat");
    request(&waterbranch_due);
}

/* ---------- water gun ---------- */

void WaterGunService_ModeSwitch(void)
{
    pthread_mutex_lock(&lock);
    int from = watergun_state;
    watergun_state = from == 1 ? 2 : from == 2 ? 3 : from == 4 ? 5 : from == 5 ? 2 : from;
    pthread_mutex_unlock(&lock);
    say("WaterGunService_ModeSwitch state %d -> %d", from, watergun_state);
}

static void watergun_turn(const char *name, int step)
{
    pthread_mutex_lock(&lock);
    if (watergun_state == 4) watergun_position = clamp(watergun_position + step, 0, 10);
    int position = watergun_position;
    pthread_mutex_unlock(&lock);
    say("%s position %d", name, position);
}

void WaterGunService_ToLeft(void) { watergun_turn("WaterGunService_ToLeft", -1); }
void WaterGunService_ToRight(void) { watergun_turn("WaterGunService_ToRight", 1); }

void WaterGunService_Heartbeat(void)
{
    say("WaterGunService_Heartbeat");
    request(&watergun_due);
}

/* ---------- resqme ---------- */

void ResqmeService_Launch(int index)
{
    say("ResqmeService_Launch %d", index);
    pthread_mutex_lock(&lock);
    if (index == 1 || index == 3) resqme_rounds[0] = 1;
    if (index == 2 || index == 3) resqme_rounds[1] = 1;
    pthread_mutex_unlock(&lock);
}

void ResqmeService_SafetySwitch(int state) { say("ResqmeService_SafetySwitch %d", state); }

/* ---------- slow descent device ---------- */

void SlowDescentDeviceService_Enable(int flag)
{
    say("SlowDescentDeviceService_Enable %d", flag);
    pthread_mutex_lock(&lock);
    slow_enable = flag ? 1 : 0;
    pthread_mutex_unlock(&lock);
}

void SlowDescentDeviceService_EmergencyControl(int command)
{
    say("SlowDescentDeviceService_EmergencyControl %d", command);
    pthread_mutex_lock(&lock);
    slow_emergency = command;
    slow_speed = 0;
    pthread_mutex_unlock(&lock);
}

/* mode 1: speed, 20 stops, below rises, above descends; mode 0: length in tenths of a metre. */
void SlowDescentDeviceService_actionControl(int mode, int speed_or_length)
{
    say("SlowDescentDeviceService_actionControl %d %d", mode, speed_or_length);
    pthread_mutex_lock(&lock);
    if (slow_enable && !slow_emergency) {
        if (mode == 1) slow_speed = speed_or_length - 20;
        else { slow_speed = 0; slow_length = clamp(speed_or_length, 0, 300); }
    }
    pthread_mutex_unlock(&lock);
}

/* ---------- light ---------- */

int LightService_FetchTemperature(void)
{
    say("LightService_FetchTemperature");
    request(&light_due);
    return 1;
}

int LightService_OpenLight(int open)
{
    say("LightService_OpenLight %d", open);
    light_open = open;
    return 1;
}

int LightService_LuminanceChange(int lum)
{
    say("LightService_LuminanceChange %d", lum);
    light_luminance = lum;
    return 1;
}

SAY_INT(int, LightService_SharpFlash)
void LightService_GimbalControl(int pitch, int roll, int yaw) { say("LightService_GimbalControl %d %d %d", pitch, roll, yaw); }

/* ---------- PL light ---------- */

void PLLightService_OpenLight(int open) { say("PLLightService_OpenLight %d", open); }
void PLLightService_LuminanceChange(int lum) { say("PLLightService_LuminanceChange %d", lum); }
void PLLightService_setFlashingFrequency(int frequency) { say("PLLightService_setFlashingFrequency %d", frequency); }
SAY0(PLLightService_startFlashing)
SAY0(PLLightService_PTZToCenter)
void PLLightService_PTZCtrlByAngle(int16_t yaw, int16_t pitch, int16_t roll) { say("PLLightService_PTZCtrlByAngle %d %d %d", yaw, pitch, roll); }
void PLLightService_PTZCtrlBySpeed(int16_t yaw, int16_t pitch, int16_t roll) { say("PLLightService_PTZCtrlBySpeed %d %d %d", yaw, pitch, roll); }

/* ---------- megaphone and four-in-one ---------- */

static OpusDecoder *shout_decoders[2];

static void set_volume(const char *name, int which, int value)
{
    say("%s %d", name, value);
    pthread_mutex_lock(&lock);
    volume[which] = clamp(value, 0, 100);
    pthread_mutex_unlock(&lock);
}

static void real_time_shout(const char *name, int which, const unsigned char *data, int length)
{
    float pcm[5760];
    pthread_mutex_lock(&lock);
    if (!shout_decoders[which]) shout_decoders[which] = opus_decoder_create(8000, 1, NULL);
    int samples = shout_decoders[which] && length > 0
        ? opus_decode_float(shout_decoders[which], data, length, pcm, 5760, 0) : OPUS_BAD_ARG;
    pthread_mutex_unlock(&lock);
    say("%s %d bytes, decoded %d samples", name, length, samples);
}

static void play_tts(const char *name, int voice_type, int loop, const char *text)
{
    char utf8[2048];
    bytes_text(text, utf8, sizeof utf8);
    say("%s voice %d loop %d text %s", name, voice_type, loop, utf8);
}

static void upload_file(const char *name, int which, const uint16_t *path)
{
    char utf8[1024];
    utf16_to_utf8(path, utf8, sizeof utf8);
    FILE *f = fopen(utf8, "rb");
    const char *base = utf8;
    for (const char *p = utf8; *p; p++) if (*p == '/' || *p == '\\') base = p + 1;
    if (!f) { say("%s %s (cannot be read)", name, utf8); return; }
    fclose(f);
    pthread_mutex_lock(&lock);
    int i;
    for (i = 0; i < file_count[which] && strcmp(files[which][i], base) != 0; i++) ;
    if (i == file_count[which] && i < MAX_FILES) files[which][file_count[which]++] = strdup(base);
    pthread_mutex_unlock(&lock);
    say("%s %s", name, utf8);
}

static void delete_file(const char *name, int which, const uint16_t *file)
{
    char utf8[1024];
    utf16_to_utf8(file, utf8, sizeof utf8);
    say("%s %s", name, utf8);
    pthread_mutex_lock(&lock);
    for (int i = 0; i < file_count[which]; i++)
        if (strcmp(files[which][i], utf8) == 0) {
            free(files[which][i]);
            memmove(&files[which][i], &files[which][i + 1], (size_t)(file_count[which] - i - 1) * sizeof(char *));
            file_count[which]--;
            break;
        }
    pthread_mutex_unlock(&lock);
}

static const char *file_list(const char *name, int which)
{
    pthread_mutex_lock(&lock);
    char *out = file_list_json[which];
    size_t n = (size_t)snprintf(out, sizeof file_list_json[which], "{\"code\":0,\"data\":[");
    for (int i = 0; i < file_count[which]; i++) {
        if (i) out[n++] = ',';
        out[n++] = '"';
        for (const char *p = files[which][i]; *p && n < sizeof file_list_json[which] - 8; p++) {
            if (*p == '"' || *p == '\\') out[n++] = '\\';
            out[n++] = *p;
        }
        out[n++] = '"';
    }
    snprintf(out + n, sizeof file_list_json[which] - n, "]}");
    pthread_mutex_unlock(&lock);
    say("%s -> %s", name, out);
    return out;
}

static void play_audio(const char *name, const char *file, int loop)
{
    char utf8[1024];
    bytes_text(file, utf8, sizeof utf8);
    say("%s %s loop %d", name, utf8, loop);
}

void MegaphoneService_SetVolumn(int v) { set_volume("MegaphoneService_SetVolumn", 0, v); }
void MegaphoneService_RealTimeShout(const unsigned char *d, int n) { real_time_shout("MegaphoneService_RealTimeShout", 0, d, n); }
void MegaphoneService_PlayTTS(int voice, int loop, const char *text) { play_tts("MegaphoneService_PlayTTS", voice, loop, text); }
void MegaphoneService_UploadFile(const uint16_t *path) { upload_file("MegaphoneService_UploadFile", 0, path); }
const char *MegaphoneService_GetFileList(void) { return file_list("MegaphoneService_GetFileList", 0); }
void MegaphoneService_PlayAudio(const char *file, int loop) { play_audio("MegaphoneService_PlayAudio", file, loop); }
void MegaphoneService_DelFile(const uint16_t *file) { delete_file("MegaphoneService_DelFile", 0, file); }
SAY_INT(void, MegaphoneService_PitchControl)
SAY0(MegaphoneService_StopTTS)
SAY0(MegaphoneService_StopPlayAudio)
SAY0(MegaphoneService_PlayAlarm)
SAY0(MegaphoneService_StopPlayAlarm)

int MegaphoneService_Reboot(void)
{
    say("MegaphoneService_Reboot");
    connected[MEGAPHONE] = 0;
    return 1;
}

void FourInOneService_SetVolumn(int v) { set_volume("FourInOneService_SetVolumn", 1, v); }
void FourInOneService_RealTimeShout(const unsigned char *d, int n) { real_time_shout("FourInOneService_RealTimeShout", 1, d, n); }
void FourInOneService_PlayTTS(int voice, int loop, const char *text) { play_tts("FourInOneService_PlayTTS", voice, loop, text); }
void FourInOneService_UploadFile(const uint16_t *path) { upload_file("FourInOneService_UploadFile", 1, path); }
const char *FourInOneService_GetFileList(void) { return file_list("FourInOneService_GetFileList", 1); }
void FourInOneService_PlayAudio(const char *file, int loop) { play_audio("FourInOneService_PlayAudio", file, loop); }
void FourInOneService_DelFile(const uint16_t *file) { delete_file("FourInOneService_DelFile", 1, file); }
SAY_INT(void, FourInOneService_PitchControl)
SAY0(FourInOneService_StopTTS)
SAY0(FourInOneService_StopPlayAudio)
SAY0(FourInOneService_PlayAlarm)
SAY0(FourInOneService_StopPlayAlarm)
SAY_INT(int, FourInOneService_OpenLight)
SAY_INT(int, FourInOneService_SharpFlash)
SAY_INT(int, FourInOneService_LuminanceChange)
SAY_INT(void, FourInOneService_ControlServo)
SAY_INT(void, FourInOneService_RedBlueLedControl)

/* ---------- four-in-one radio ---------- */

static volatile int radio_on;
static int radio_thread_running;

/* Every 60 ms: 4 header bytes and one Opus packet of a 480-sample 8000 Hz tone. */
static void *radio_thread(void *arg)
{
    (void)arg;
    OpusEncoder *enc = opus_encoder_create(8000, 1, OPUS_APPLICATION_VOIP, NULL);
    float pcm[480];
    unsigned char packet[4 + 400];
    long phase = 0;
    while (radio_on && enc) {
        for (int i = 0; i < 480; i++, phase++) pcm[i] = 0.5f * (float)sin(2 * 3.14159265358979 * 600 * phase / 8000.0);
        int n = opus_encode_float(enc, pcm, 480, packet + 4, 400);
        packet[0] = 0xA5; packet[1] = 0x5A; packet[2] = (unsigned char)(n >> 8); packet[3] = (unsigned char)n;
        pthread_mutex_lock(&lock);
        data_cb cb = fourinone_radio_cb;
        pthread_mutex_unlock(&lock);
        if (n > 0 && cb) cb(packet, n + 4);
        sleep_ms(60);
    }
    if (enc) opus_encoder_destroy(enc);
    pthread_mutex_lock(&lock);
    radio_thread_running = 0;
    pthread_mutex_unlock(&lock);
    return NULL;
}

void FourInOneService_StartRadio(void)
{
    say("FourInOneService_StartRadio");
    pthread_mutex_lock(&lock);
    radio_on = 1;
    if (!radio_thread_running) {
        pthread_t t;
        radio_thread_running = 1;
        pthread_create(&t, NULL, radio_thread, NULL);
        pthread_detach(t);
    }
    pthread_mutex_unlock(&lock);
}

void FourInOneService_StopRadio(void)
{
    say("FourInOneService_StopRadio");
    radio_on = 0;
}
