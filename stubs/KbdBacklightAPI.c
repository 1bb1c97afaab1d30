/*
 * Stand-in for the vendor's keyboard driver library (KbdBacklightAPI.dll), which drives the
 * device and is not rebuilt here. It keeps the backlight level and the flip-open flag in memory,
 * reads back whatever level was set, and answers 0 (success) like the driver. Built by the
 * tests as libKbdBacklightAPI.so.
 */
static volatile unsigned int level;
static volatile int flipOpenStatus;

int SetFlipOpenStatus(int status)
{
    flipOpenStatus = status;
    return 0;
}

unsigned int SetKbdledMode(unsigned int mode)
{
    level = mode;
    return 0;
}

unsigned int GetKbdledMode(unsigned int *mode)
{
    *mode = level;
    return 0;
}
