/* Stand-in for the ICube camera SDK: one camera; on a software trigger it calls the registered
 * callback, on its own thread, with a generated RGB gradient frame of the set mode's size. */
#include <pthread.h>
#include <stdlib.h>
#include <string.h>

#define IC_SUCCESS 0
#define IC_ERROR 1
#define IC_IF_NOT_OPEN -1
#define IC_WRONG_PARAM -2
#define IC_OUT_OF_MEMORY -3
#define IC_NOT_IF_STARTED -7
#define TRIG_SW_START 0
#define TRIG_SW_DO 1
#define TRIG_STOP 3

typedef int (*frame_callback)(unsigned char *buffer, int size, int context);

static const int widths[] = { 320, 640, 752, 800, 1024, 1280, 1600, 2048, 2592, 3840 };
static const int heights[] = { 240, 480, 480, 600, 768, 1024, 1200, 1536, 1944, 2748 };
static const int modes[] = { 1, 0 };
static int is_open, is_started, mode = 1, trigger = TRIG_STOP, callback_context;
static frame_callback callback;

int ICubeSDK_Init(void) { return 1; }

int ICubeSDK_GetName(int cam, char *name)
{
    if (cam != 0 || name == NULL) return IC_WRONG_PARAM;
    strcpy(name, "ICube-StandIn");
    return IC_SUCCESS;
}

int ICubeSDK_Open(int cam)
{
    if (cam != 0) return IC_WRONG_PARAM;
    is_open = 1;
    return IC_SUCCESS;
}

int ICubeSDK_IsOpen(int cam) { return cam == 0 && is_open; }

int ICubeSDK_IsStarted(int cam) { return cam == 0 && is_started; }

int ICubeSDK_Close(int cam)
{
    if (!ICubeSDK_IsOpen(cam)) return IC_IF_NOT_OPEN;
    is_open = is_started = 0;
    return IC_SUCCESS;
}

int ICubeSDK_GetModeList(int cam, int *length, int *list)
{
    if (!ICubeSDK_IsOpen(cam)) return IC_IF_NOT_OPEN;
    int count = (int)(sizeof modes / sizeof modes[0]);
    if (*length < count) count = *length;
    memcpy(list, modes, sizeof(int) * (size_t)count);
    *length = count;
    return IC_SUCCESS;
}

int ICubeSDK_SetMode(int cam, int new_mode)
{
    if (!ICubeSDK_IsOpen(cam)) return IC_IF_NOT_OPEN;
    for (size_t i = 0; i < sizeof modes / sizeof modes[0]; i++) {
        if (modes[i] == new_mode) { mode = new_mode; return IC_SUCCESS; }
    }
    return IC_WRONG_PARAM;
}

int ICubeSDK_SetCallback(int cam, int cb_mode, frame_callback function, int context)
{
    if (!ICubeSDK_IsOpen(cam)) return IC_IF_NOT_OPEN;
    (void)cb_mode;
    callback = function;
    callback_context = context;
    return IC_SUCCESS;
}

int ICubeSDK_Start(int cam, void *window, int preview, int cb_mode)
{
    (void)window; (void)preview; (void)cb_mode;
    if (!ICubeSDK_IsOpen(cam)) return IC_IF_NOT_OPEN;
    is_started = 1;
    return IC_SUCCESS;
}

int ICubeSDK_Stop(int cam)
{
    if (!ICubeSDK_IsStarted(cam)) return IC_NOT_IF_STARTED;
    is_started = 0;
    return IC_SUCCESS;
}

static void *deliver_frame(void *frame)
{
    int size = widths[mode] * heights[mode] * 3;
    callback((unsigned char *)frame, size, callback_context);
    free(frame);
    return NULL;
}

int ICubeSDK_SetTrigger(int cam, int new_trigger)
{
    if (!ICubeSDK_IsOpen(cam)) return IC_IF_NOT_OPEN;
    if (new_trigger != TRIG_SW_DO) { trigger = new_trigger; return IC_SUCCESS; }
    if (!is_started) return IC_NOT_IF_STARTED;
    if (trigger != TRIG_SW_START || callback == NULL) return IC_ERROR;
    int width = widths[mode], height = heights[mode];
    unsigned char *frame = malloc((size_t)width * height * 3);
    if (frame == NULL) return IC_OUT_OF_MEMORY;
    for (int y = 0; y < height; y++) {
        for (int x = 0; x < width; x++) {
            unsigned char *pixel = frame + ((size_t)y * width + x) * 3;
            pixel[0] = (unsigned char)(x * 255 / (width - 1));
            pixel[1] = (unsigned char)(y * 255 / (height - 1));
            pixel[2] = 128;
        }
    }
    pthread_t thread;
    if (pthread_create(&thread, NULL, deliver_frame, frame) != 0) { free(frame); return IC_ERROR; }
    pthread_detach(thread);
    return IC_SUCCESS;
}
