/*
 * Stand-in for Windows' kernel32 (see README.md): the functions the project calls through
 * DllImport("kernel32"), built by gcc into libkernel32.so beside the assemblies so that Mono finds
 * it on Linux. Strings arrive as UTF-8.
 *  - GetPrivateProfileString / WritePrivateProfileString: INI files as Windows reads and writes them.
 *  - QueryPerformanceCounter / QueryPerformanceFrequency: the monotonic clock, in nanoseconds.
 *  - GetSystemTime / SetSystemTime: UTC; SetSystemTime never changes this machine's clock, it keeps
 *    the difference as an offset inside the process, which later GetSystemTime calls add.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>

typedef struct
{
    uint16_t wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
} SYSTEMTIME;

static int64_t g_llSystemTimeOffsetMs = 0;

/* Reads the whole file; NULL when it does not exist. */
static char *ReadFile(const char *szPath, long *pnLength)
{
    FILE *pFile = fopen(szPath, "rb");
    char *szText;

    if (pFile == NULL)
    {
        return NULL;
    }

    fseek(pFile, 0, SEEK_END);
    *pnLength = ftell(pFile);
    fseek(pFile, 0, SEEK_SET);
    szText = malloc(*pnLength + 1);
    *pnLength = (long)fread(szText, 1, *pnLength, pFile);
    szText[*pnLength] = '\0';
    fclose(pFile);

    return szText;
}

/* Cuts the blanks around [pBegin, pEnd) and gives back the new length. */
static size_t Trim(const char **ppBegin, const char *pEnd)
{
    while (*ppBegin < pEnd && (**ppBegin == ' ' || **ppBegin == '\t'))
    {
        (*ppBegin)++;
    }

    while (pEnd > *ppBegin && (pEnd[-1] == ' ' || pEnd[-1] == '\t' || pEnd[-1] == '\r'))
    {
        pEnd--;
    }

    return (size_t)(pEnd - *ppBegin);
}

/* The line is "[szSection]" (case-insensitive, blanks allowed around the name). */
static int IsSection(const char *pLine, const char *pEnd, const char *szSection)
{
    size_t nLength = Trim(&pLine, pEnd);
    const char *pName;

    if (nLength < 2 || pLine[0] != '[' || pLine[nLength - 1] != ']')
    {
        return 0;
    }

    pName = pLine + 1;
    nLength = Trim(&pName, pLine + nLength - 1);

    return nLength == strlen(szSection) && strncasecmp(pName, szSection, nLength) == 0;
}

/* For a line "szKey = value" sets *ppValue and returns its length; -1 for any other line. */
static long KeyValue(const char *pLine, const char *pEnd, const char *szKey, const char **ppValue)
{
    const char *pEqual = memchr(pLine, '=', (size_t)(pEnd - pLine));
    size_t nLength;

    if (pEqual == NULL)
    {
        return -1;
    }

    nLength = Trim(&pLine, pEqual);

    if (nLength != strlen(szKey) || strncasecmp(pLine, szKey, nLength) != 0)
    {
        return -1;
    }

    *ppValue = pEqual + 1;

    return (long)Trim(ppValue, pEnd);
}

/*
 * Finds szKey in [szSection]. Returns the offset of its line (or -1) and sets *pnInsert to where a
 * new key of the section goes (-1 when the section is missing).
 */
static long FindKey(const char *szText, const char *szSection, const char *szKey, long *pnInsert, const char **ppValue, long *pnValueLength)
{
    const char *pLine = szText;
    int bInSection = 0;

    *pnInsert = -1;

    while (*pLine != '\0')
    {
        const char *pEnd = strchr(pLine, '\n');
        const char *pNext = (pEnd == NULL) ? pLine + strlen(pLine) : pEnd + 1;

        if (pEnd == NULL)
        {
            pEnd = pNext;
        }

        const char *pTrimmed = pLine;
        size_t nTrimmed = Trim(&pTrimmed, pEnd);

        if (IsSection(pLine, pEnd, szSection))
        {
            bInSection = 1;
            *pnInsert = (long)(pNext - szText);
        }
        else if (nTrimmed > 0 && *pTrimmed == '[')
        {
            bInSection = 0;
        }
        else if (bInSection)
        {
            *pnValueLength = KeyValue(pLine, pEnd, szKey, ppValue);

            if (*pnValueLength >= 0)
            {
                return (long)(pLine - szText);
            }

            if (nTrimmed > 0)
            {
                *pnInsert = (long)(pNext - szText);
            }
        }

        pLine = pNext;
    }

    return -1;
}

int GetPrivateProfileString(const char *szSection, const char *szKey, const char *szDefault, char *szBuffer, int nSize, const char *szPath)
{
    long nLength = 0, nInsert, nValueLength = 0;
    const char *pValue = szDefault == NULL ? "" : szDefault;
    char *szText = ReadFile(szPath, &nLength);

    if (nSize <= 0)
    {
        free(szText);
        return 0;
    }

    if (szText == NULL || FindKey(szText, szSection, szKey, &nInsert, &pValue, &nValueLength) < 0)
    {
        pValue = szDefault == NULL ? "" : szDefault;
        nValueLength = (long)strlen(pValue);

        while (nValueLength > 0 && pValue[nValueLength - 1] == ' ')
        {
            nValueLength--;
        }
    }
    else if (nValueLength >= 2 && (pValue[0] == '"' || pValue[0] == '\'') && pValue[nValueLength - 1] == pValue[0])
    {
        pValue++;
        nValueLength -= 2;
    }

    /* The value is cut to the buffer, never in the middle of a UTF-8 character. */
    if (nValueLength > nSize - 1)
    {
        nValueLength = nSize - 1;

        while (nValueLength > 0 && (pValue[nValueLength] & 0xC0) == 0x80)
        {
            nValueLength--;
        }
    }

    memcpy(szBuffer, pValue, (size_t)nValueLength);
    szBuffer[nValueLength] = '\0';
    free(szText);

    return (int)nValueLength;
}

int WritePrivateProfileString(const char *szSection, const char *szKey, const char *szValue, const char *szPath)
{
    long nLength = 0, nInsert, nValueLength = 0, nKeyLine;
    const char *pValue;
    char *szText = ReadFile(szPath, &nLength);
    FILE *pFile;

    if (szSection == NULL || szKey == NULL || szValue == NULL)
    {
        free(szText);
        return 0;
    }

    if (szText == NULL)
    {
        szText = calloc(1, 1);
        nLength = 0;
    }

    nKeyLine = FindKey(szText, szSection, szKey, &nInsert, &pValue, &nValueLength);
    pFile = fopen(szPath, "wb");

    if (pFile == NULL)
    {
        free(szText);
        return 0;
    }

    if (nKeyLine >= 0)
    {
        /* Replaces the value and keeps the rest of the line's ending and of the file. */
        long nValueAt = (long)(pValue - szText);
        const char *pAfter = pValue + nValueLength;

        fwrite(szText, 1, (size_t)nValueAt, pFile);
        fputs(szValue, pFile);
        fwrite(pAfter, 1, strlen(pAfter), pFile);
    }
    else if (nInsert >= 0)
    {
        int bNeedsBreak = nInsert > 0 && szText[nInsert - 1] != '\n';

        fwrite(szText, 1, (size_t)nInsert, pFile);
        fprintf(pFile, "%s%s=%s\r\n", bNeedsBreak ? "\r\n" : "", szKey, szValue);
        fwrite(szText + nInsert, 1, (size_t)(nLength - nInsert), pFile);
    }
    else
    {
        fwrite(szText, 1, (size_t)nLength, pFile);
        fprintf(pFile, "%s[%s]\r\n%s=%s\r\n", (nLength > 0 && szText[nLength - 1] != '\n') ? "\r\n" : "", szSection, szKey, szValue);
    }

    fclose(pFile);
    free(szText);

    return 1;
}

int QueryPerformanceCounter(int64_t *pllCount)
{
    struct timespec tsNow;

    clock_gettime(CLOCK_MONOTONIC, &tsNow);
    *pllCount = (int64_t)tsNow.tv_sec * 1000000000LL + tsNow.tv_nsec;

    return 1;
}

int QueryPerformanceFrequency(int64_t *pllFrequency)
{
    *pllFrequency = 1000000000LL;

    return 1;
}

static int64_t NowMs(void)
{
    struct timespec tsNow;

    clock_gettime(CLOCK_REALTIME, &tsNow);

    return (int64_t)tsNow.tv_sec * 1000 + tsNow.tv_nsec / 1000000;
}

int GetSystemTime(SYSTEMTIME *pSystemTime)
{
    int64_t llMs = NowMs() + g_llSystemTimeOffsetMs;
    time_t tSeconds = (time_t)(llMs / 1000);
    struct tm tmUtc;

    gmtime_r(&tSeconds, &tmUtc);
    pSystemTime->wYear = (uint16_t)(tmUtc.tm_year + 1900);
    pSystemTime->wMonth = (uint16_t)(tmUtc.tm_mon + 1);
    pSystemTime->wDayOfWeek = (uint16_t)tmUtc.tm_wday;
    pSystemTime->wDay = (uint16_t)tmUtc.tm_mday;
    pSystemTime->wHour = (uint16_t)tmUtc.tm_hour;
    pSystemTime->wMinute = (uint16_t)tmUtc.tm_min;
    pSystemTime->wSecond = (uint16_t)tmUtc.tm_sec;
    pSystemTime->wMilliseconds = (uint16_t)(llMs % 1000);

    return 1;
}

int SetSystemTime(const SYSTEMTIME *pSystemTime)
{
    struct tm tmUtc;

    memset(&tmUtc, 0, sizeof(tmUtc));
    tmUtc.tm_year = pSystemTime->wYear - 1900;
    tmUtc.tm_mon = pSystemTime->wMonth - 1;
    tmUtc.tm_mday = pSystemTime->wDay;
    tmUtc.tm_hour = pSystemTime->wHour;
    tmUtc.tm_min = pSystemTime->wMinute;
    tmUtc.tm_sec = pSystemTime->wSecond;
    g_llSystemTimeOffsetMs = (int64_t)timegm(&tmUtc) * 1000 + pSystemTime->wMilliseconds - NowMs();

    return 1;
}
