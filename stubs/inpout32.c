/* Stand-in for inpout32.dll and the device behind the PC's I/O ports, which cannot be
 * reached here. Inp32 answers the last value written to that port (0 before any, so the
 * keyboard controller's status port 0x64 reads ready); Out32 stores the value and appends
 * a line "PP VV" (port and value in hex) to inpout32.log in the current folder. */
#include <stdio.h>

static short portas[0x10000];

short Inp32(short PortAddress)
{
    return portas[(unsigned short)PortAddress];
}

void Out32(short PortAddress, short data)
{
    FILE *log;

    portas[(unsigned short)PortAddress] = data;
    log = fopen("inpout32.log", "a");
    if (log == NULL)
        return;
    fprintf(log, "%02X %02X\n", (unsigned short)PortAddress, (unsigned short)data);
    fclose(log);
}
