/* Stand-in for the motion controller's MotionAPI library: opens controller handles and keeps
 * register memory (MB bits, MW words, ML double words) by register name, so data set can be
 * read back. Unknown names or no open controller give an error code, not MMC_OK. */
#include <ctype.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define MMC_OK 0x00000000u
#define MMC_NOT_OPEN 0x000F0001u
#define MMC_BAD_HANDLE 0x000F0002u
#define MMC_BAD_REGISTER 0x000F0003u
#define WORDS 65536
#define HANDLES 65536

typedef struct {
    uint16_t ComDeviceType, PortNumber, CpuNumber, NetworkNumber, StationNumber, UnitNumber;
    const char *IPAddress;
    uint32_t Timeout;
} COM_DEVICE;

enum { REG_B = 1, REG_W = 2, REG_L = 3 };

static uint16_t words[WORDS];
static unsigned char open_handles[HANDLES];
static unsigned open_count, next_handle;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

uint32_t ymcOpenController(COM_DEVICE *device, uint32_t *controller)
{
    if (device == NULL || controller == NULL) return MMC_BAD_HANDLE;
    pthread_mutex_lock(&lock);
    unsigned tries = 0;
    do { next_handle = next_handle % (HANDLES - 1) + 1; } while (open_handles[next_handle] && ++tries < HANDLES);
    uint32_t rc = MMC_BAD_HANDLE;
    if (!open_handles[next_handle]) {
        open_handles[next_handle] = 1;
        open_count++;
        *controller = next_handle;
        rc = MMC_OK;
    }
    pthread_mutex_unlock(&lock);
    return rc;
}

uint32_t ymcSetAPITimeoutValue(int32_t timeout)
{
    return timeout >= 0 ? MMC_OK : MMC_BAD_HANDLE;
}

uint32_t ymcCloseController(uint32_t controller)
{
    uint32_t rc = MMC_BAD_HANDLE;
    pthread_mutex_lock(&lock);
    if (controller < HANDLES && open_handles[controller]) {
        open_handles[controller] = 0;
        open_count--;
        rc = MMC_OK;
    }
    pthread_mutex_unlock(&lock);
    return rc;
}

/* "MB" + 5 decimal word digits + 1 hex bit digit, "MW"/"ML" + 5 decimal word digits.
 * The handle holds the type in its top byte and the bit or word address below it. */
uint32_t ymcGetRegisterDataHandle(const char *name, uint32_t *handle)
{
    if (name == NULL || handle == NULL || strlen(name) < 7 || name[0] != 'M') return MMC_BAD_REGISTER;
    size_t digits = name[1] == 'B' ? 6 : 5;
    if (strlen(name) != 2 + digits) return MMC_BAD_REGISTER;
    for (size_t i = 2; i < 7; i++) if (!isdigit((unsigned char)name[i])) return MMC_BAD_REGISTER;
    char word_text[6];
    memcpy(word_text, name + 2, 5);
    word_text[5] = 0;
    uint32_t word = (uint32_t)atoi(word_text);
    if (word >= WORDS) return MMC_BAD_REGISTER;
    pthread_mutex_lock(&lock);
    unsigned opened = open_count;
    pthread_mutex_unlock(&lock);
    if (opened == 0) return MMC_NOT_OPEN;
    switch (name[1]) {
    case 'B':
        if (!isxdigit((unsigned char)name[7])) return MMC_BAD_REGISTER;
        char bit_text[2] = { name[7], 0 };
        *handle = (REG_B << 24) | (word * 16 + (uint32_t)strtol(bit_text, NULL, 16));
        return MMC_OK;
    case 'W': *handle = (REG_W << 24) | word; return MMC_OK;
    case 'L': *handle = (REG_L << 24) | word; return MMC_OK;
    }
    return MMC_BAD_REGISTER;
}

/* Copies count points between the caller's buffer and register memory: a bit register takes one
 * 16-bit word per bit (non-zero sets it), MW one word, ML two words, low word first. */
static uint32_t transfer(uint32_t handle, uint32_t count, void *data, int write)
{
    uint32_t type = handle >> 24, address = handle & 0xFFFFFF;
    uint32_t span = type == REG_B ? count : type == REG_W ? count : count * 2;
    if (data == NULL || type < REG_B || type > REG_L) return MMC_BAD_HANDLE;
    if (address + span > (type == REG_B ? WORDS * 16u : WORDS)) return MMC_BAD_REGISTER;
    pthread_mutex_lock(&lock);
    uint32_t rc = open_count ? MMC_OK : MMC_NOT_OPEN;
    for (uint32_t i = 0; rc == MMC_OK && i < count; i++) {
        if (type == REG_B) {
            uint32_t bit = address + i;
            uint16_t *value = (uint16_t *)data + i;
            if (write) {
                if (*value) words[bit / 16] |= (uint16_t)(1u << (bit % 16));
                else words[bit / 16] &= (uint16_t)~(1u << (bit % 16));
            } else {
                *value = (words[bit / 16] >> (bit % 16)) & 1;
            }
        } else if (type == REG_W) {
            uint16_t *value = (uint16_t *)data + i;
            if (write) words[address + i] = *value; else *value = words[address + i];
        } else {
            uint32_t *value = (uint32_t *)data + i;
            uint32_t w = address + i * 2;
            if (write) {
                words[w] = (uint16_t)*value;
                words[w + 1] = (uint16_t)(*value >> 16);
            } else {
                *value = words[w] | (uint32_t)words[w + 1] << 16;
            }
        }
    }
    pthread_mutex_unlock(&lock);
    return rc;
}

uint32_t ymcSetRegisterData(uint32_t handle, uint32_t count, void *data)
{
    return transfer(handle, count, data, 1);
}

uint32_t ymcGetRegisterData(uint32_t handle, uint32_t count, void *data, uint32_t *read)
{
    uint32_t rc = transfer(handle, count, data, 0);
    if (read != NULL) *read = rc == MMC_OK ? count : 0;
    return rc;
}
