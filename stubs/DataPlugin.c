/*
 * Stand-in for the analytics plugin DataPlugin.dll, an outside service that is not rebuilt here.
 * LM_TrackEvent appends one tab-separated line a call to DataPlugin.log in the current folder:
 * category, action, label, label value, then each pair as key=value, the UTF-16 strings written
 * as UTF-8. Built by the tests as libDataPlugin.so.
 */
#include <iconv.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>

typedef struct
{
    const uint16_t *key;
    const uint16_t *value;
} ParamPair;

static pthread_mutex_t fileLock = PTHREAD_MUTEX_INITIALIZER;

static void writeText(FILE *file, const uint16_t *text)
{
    size_t length = 0;
    if (text == NULL)
    {
        return;
    }
    while (text[length] != 0)
    {
        length++;
    }
    char out[4096];
    char *in = (char *)text;
    char *outPos = out;
    size_t inLeft = length * 2;
    size_t outLeft = sizeof(out);
    iconv_t cd = iconv_open("UTF-8", "UTF-16LE");
    iconv(cd, &in, &inLeft, &outPos, &outLeft);
    iconv_close(cd);
    fwrite(out, 1, outPos - out, file);
}

int LM_Initd(void)
{
    return 1;
}

unsigned int LM_TrackEvent(const uint16_t *category, const uint16_t *action, const uint16_t *label,
                           int labelValue, int pairCount, const ParamPair *pairs)
{
    pthread_mutex_lock(&fileLock);
    FILE *file = fopen("DataPlugin.log", "a");
    if (file == NULL)
    {
        pthread_mutex_unlock(&fileLock);
        return 1;
    }
    writeText(file, category);
    fputc('\t', file);
    writeText(file, action);
    fputc('\t', file);
    writeText(file, label);
    fprintf(file, "\t%d", labelValue);
    for (int i = 0; i < pairCount; i++)
    {
        fputc('\t', file);
        writeText(file, pairs[i].key);
        fputc('=', file);
        writeText(file, pairs[i].value);
    }
    fputc('\n', file);
    fclose(file);
    pthread_mutex_unlock(&fileLock);
    return 0;
}
