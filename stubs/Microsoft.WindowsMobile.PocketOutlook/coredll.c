/* Stand-in for coredll.dll, the Windows CE system library of the device, which this machine
   lacks. It holds only GetDeviceUniqueID, which 009 MobileSync calls: it fills the 20-byte output
   with a stand-in device id mixed from this machine's host name and the caller's application data
   (so one machine is one device, and other application data give another id). Built by
   009_MobileSync/MobileSync.csproj into libcoredll.so beside MobileSync.exe. */
#include <unistd.h>

int GetDeviceUniqueID(unsigned char *appdata, int cbappdata, int version,
                      unsigned char *output, unsigned int *outputsize)
{
    char host[256] = "";
    unsigned int h = 2166136261u;
    int i;
    gethostname(host, sizeof host - 1);
    for (i = 0; host[i]; i++)
        h = (h ^ (unsigned char)host[i]) * 16777619u;
    for (i = 0; i < cbappdata; i++)
        h = (h ^ appdata[i]) * 16777619u;
    for (i = 0; i < 20; i++)
    {
        h = (h ^ (unsigned int)i) * 16777619u;
        output[i] = (unsigned char)(h >> 24);
    }
    *outputsize = 20;
    return 0;
}
