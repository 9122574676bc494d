/*
 * Stand-in for LrdWifiLib.dll, the radio maker's native library that src/SDK.cs calls through
 * DllImport, which can't be had here. The build compiles it into each runnable project's output
 * folder as LrdWifiLib.dll.so. Its configuration database does the real work, in memory, one per
 * process; the radio is a plain simulated device. It reads and writes the byte layouts that
 * SDK.cs packs and unpacks (../shared/STANDIN.md), and exports only the entry points SDK.cs calls.
 */
#define _POSIX_C_SOURCE 200809L
#include <stdint.h>
#include <string.h>

typedef int32_t SDCERR;
enum {
    SDCERR_SUCCESS, SDCERR_FAIL, SDCERR_INVALID_NAME, SDCERR_INVALID_CONFIG, SDCERR_INVALID_DELETE,
    SDCERR_POWERCYCLE_REQUIRED, SDCERR_INVALID_PARAMETER, SDCERR_INVALID_EAP_TYPE,
    SDCERR_INVALID_WEP_TYPE, SDCERR_INVALID_FILE, SDCERR_INSUFFICIENT_MEMORY,
    SDCERR_NOT_IMPLEMENTED, SDCERR_NO_HARDWARE, SDCERR_INVALID_VALUE
};

#define CONFIG_NAME_SZ 33
#define SSID_SZ 33
#define CLIENT_NAME_SZ 17
#define MAX_CFGS 20
#define CRYPT_BUFFER_SIZE 120

/* values of SDK.cs's enums that the defaults use */
#define POWERSAVE_FAST 2
#define RADIOMODE_BGAN 11

#pragma pack(push, 1)
typedef struct {
    uint32_t size;
    unsigned char buffer[CRYPT_BUFFER_SIZE];
    uint32_t offset;
} CRYPT;

typedef struct {
    char configName[CONFIG_NAME_SZ];
    char SSID[SSID_SZ];
    char clientName[CLIENT_NAME_SZ];
    int32_t txPower, authType, eapType, powerSave, wepType, bitRate, radioMode;
    CRYPT userName, userPwd, PSK, WEPKeys;
} SDCConfig;
#pragma pack(pop)

/* the configuration database */
static SDCConfig configs[MAX_CFGS];
static uint32_t numConfigs;
static char activeName[CONFIG_NAME_SZ];
static int started;

/* Fills cfg with the default values: empty name and SSID, open, no EAP, no WEP, automatic rate. */
static void default_config(SDCConfig *cfg)
{
    memset(cfg, 0, sizeof *cfg);
    cfg->powerSave = POWERSAVE_FAST;
    cfg->radioMode = RADIOMODE_BGAN;
}

/* Lays the database as the radio first holds it: one active config "Default". */
static void start(void)
{
    if (started)
        return;
    started = 1;
    default_config(&configs[0]);
    strcpy(configs[0].configName, "Default");
    numConfigs = 1;
    strcpy(activeName, "Default");
}

/* Index of the config of that name (case sensitive) among the first count, or -1. */
static int find_among(const char *name, uint32_t count)
{
    for (uint32_t i = 0; i < count; i++)
        if (strncmp(configs[i].configName, name, CONFIG_NAME_SZ) == 0)
            return (int)i;
    return -1;
}

static int find(const char *name)
{
    return find_among(name, numConfigs);
}

SDCERR CreateConfig(SDCConfig *cfg)
{
    default_config(cfg);
    return SDCERR_SUCCESS;
}

SDCERR SetDefaultConfigValues(SDCConfig *cfg)
{
    char name[CONFIG_NAME_SZ];
    memcpy(name, cfg->configName, CONFIG_NAME_SZ);
    default_config(cfg);
    memcpy(cfg->configName, name, CONFIG_NAME_SZ);
    return SDCERR_SUCCESS;
}

SDCERR AddConfig(const SDCConfig *cfg)
{
    start();
    if (cfg->configName[0] == '\0' || find(cfg->configName) >= 0)
        return SDCERR_INVALID_NAME;
    if (numConfigs == MAX_CFGS)
        return SDCERR_POWERCYCLE_REQUIRED;
    configs[numConfigs++] = *cfg;
    return SDCERR_SUCCESS;
}

SDCERR GetConfig(const char *name, SDCConfig *cfg)
{
    start();
    int i = find(name);
    if (i < 0)
        return SDCERR_INVALID_NAME;
    *cfg = configs[i];
    return SDCERR_SUCCESS;
}

SDCERR GetNumConfigs(uint32_t *num)
{
    start();
    *num = numConfigs;
    return SDCERR_SUCCESS;
}

SDCERR ModifyConfig(const char *name, const SDCConfig *cfg)
{
    start();
    int i = find(name);
    if (i < 0)
        return SDCERR_INVALID_NAME;
    if (strncmp(activeName, name, CONFIG_NAME_SZ) == 0)
        memcpy(activeName, cfg->configName, CONFIG_NAME_SZ);
    configs[i] = *cfg;
    return SDCERR_SUCCESS;
}

SDCERR DeleteConfig(const char *name)
{
    start();
    int i = find(name);
    if (i < 0)
        return SDCERR_INVALID_NAME;
    if (strncmp(activeName, name, CONFIG_NAME_SZ) == 0)
        return SDCERR_INVALID_DELETE;
    memmove(&configs[i], &configs[i + 1], (numConfigs - i - 1) * sizeof(SDCConfig));
    numConfigs--;
    return SDCERR_SUCCESS;
}

SDCERR ActivateConfig(const char *name)
{
    start();
    if (find(name) < 0)
        return SDCERR_INVALID_NAME;
    memcpy(activeName, name, CONFIG_NAME_SZ);
    return SDCERR_SUCCESS;
}

SDCERR GetCurrentConfig(uint32_t *num, char *name)
{
    start();
    int i = find(activeName);
    *num = i < 0 ? 0 : (uint32_t)i + 1;
    if (i >= 0)
        memcpy(name, configs[i].configName, CONFIG_NAME_SZ);
    return SDCERR_SUCCESS;
}

SDCERR GetAllConfigs(SDCConfig *cfgs, uint32_t *num)
{
    start();
    memcpy(cfgs, configs, numConfigs * sizeof(SDCConfig));
    *num = numConfigs;
    return SDCERR_SUCCESS;
}

SDCERR SetAllConfigs(uint32_t num, const SDCConfig *cfgs)
{
    start();
    memcpy(configs, cfgs, num * sizeof(SDCConfig));
    numConfigs = num;
    return SDCERR_SUCCESS;
}

SDCERR sanitizeProfiles(void)
{
    start();
    uint32_t kept = 0;
    for (uint32_t i = 0; i < numConfigs; i++)
        if (configs[i].configName[0] != '\0' && find_among(configs[i].configName, kept) < 0)
            configs[kept++] = configs[i];
    numConfigs = kept;
    if (find(activeName) < 0 && numConfigs > 0)
        memcpy(activeName, configs[0].configName, CONFIG_NAME_SZ);
    return SDCERR_SUCCESS;
}
