/* Stand-in for a light controller on a serial line: opens a pseudo-terminal, prints the
 * device path on its first line, then decodes each 6-byte frame (0xD1, or 0xB1 from the point
 * light controller, 0x0A + channel, command, intensity, 0x00, XOR of the five) and prints
 * "CH <channel> = <intensity>" with the channel's kept intensity, or "BAD FRAME" when the check fails. */
#define _XOPEN_SOURCE 600
#define _DEFAULT_SOURCE
#include <fcntl.h>
#include <stdio.h>
#include <stdlib.h>
#include <termios.h>
#include <unistd.h>

int main(void)
{
    int intensities[256] = { 0 };
    int master = posix_openpt(O_RDWR | O_NOCTTY);
    if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0) { perror("pty"); return 1; }
    struct termios mode;
    int slave = open(ptsname(master), O_RDWR | O_NOCTTY);
    tcgetattr(slave, &mode);
    cfmakeraw(&mode);
    tcsetattr(slave, TCSANOW, &mode);
    printf("%s\n", ptsname(master));
    fflush(stdout);
    unsigned char frame[6];
    size_t have = 0;
    for (;;) {
        ssize_t n = read(master, frame + have, 1);
        if (n <= 0) { usleep(10000); continue; }
        if (have == 0 && frame[0] != 0xD1 && frame[0] != 0xB1) continue;
        if (++have < sizeof frame) continue;
        have = 0;
        unsigned char check = frame[0] ^ frame[1] ^ frame[2] ^ frame[3] ^ frame[4];
        if (check != frame[5] || frame[1] < 0x0B) { printf("BAD FRAME\n"); fflush(stdout); continue; }
        int channel = frame[1] - 0x0A;
        intensities[channel] = frame[3];
        printf("CH %d = %d\n", channel, intensities[channel]);
        fflush(stdout);
    }
}
