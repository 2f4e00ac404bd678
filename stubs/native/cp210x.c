/* Stand-in for the USB-serial chip's (CP210x) configuration library behind CSepSIChipWrap.
 * One chip, whose 16-byte port configuration, latch and serial number are kept in memory for
 * the life of the process. Every call answers 0 for success.
 * Build: gcc -shared -fPIC -o libcp210x.so cp210x.c; VFD_Soft.exe.config maps CP210x.dll to it. */
#include <stdint.h>
#include <string.h>

static struct {
    int open;
    uint8_t config[16];
    uint16_t latch;
    uint8_t serial[16];
    uint8_t serialLength;
} chip = { 0, { [6] = 0x17 }, 0x0F };

int CP210x_getNumberOfDevices(uint32_t *numDevices) { *numDevices = 1; return 0; }

int CP210x_open(int deviceIndex, void **handle)
{
    if (deviceIndex != 0) return 2;
    chip.open = 1;
    *handle = &chip;
    return 0;
}

int CP210x_getPortConfig(void *handle, uint8_t *config) { memcpy(config, chip.config, 16); return 0; }

int CP210x_setPortConfig(void *handle, const uint8_t *config) { memcpy(chip.config, config, 16); return 0; }

int CP210x_WriteLatch(void *handle, uint16_t mask, uint16_t latch)
{
    chip.latch = (chip.latch & ~mask) | (latch & mask);
    return 0;
}

int CP210x_getDeviceSerialNumber(void *handle, uint8_t *serial, uint8_t *length, int isString)
{
    memcpy(serial, chip.serial, 16);
    *length = chip.serialLength;
    return 0;
}

int CP210x_setDeviceSerialNumber(void *handle, const uint8_t *serial, uint8_t length, int isString)
{
    if (length > 16) return 2;
    memset(chip.serial, 0, 16);
    memcpy(chip.serial, serial, length);
    chip.serialLength = length;
    return 0;
}

int CP210x_Reset(void *handle) { return 0; }

int CP210x_close(void *handle)
{
    if (handle != &chip || !chip.open) return 2;
    chip.open = 0;
    return 0;
}
