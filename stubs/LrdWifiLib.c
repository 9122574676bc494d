/*
 * Stand-in for LrdWifiLib.dll, the radio maker's native library that src/SDK.cs calls through
 * DllImport, which can't be had here. The build compiles it into each runnable project's output
 * folder as LrdWifiLib.dll.so. Its configuration database does the real work, in memory, one per
 * process; the radio is a plain simulated device. It reads and writes the byte layouts that
 * SDK.cs packs and unpacks (../shared/STANDIN.md), and exports only the entry points SDK.cs calls.
 */
#define _POSIX_C_SOURCE 200809L
#include <ctype.h>
#include <netinet/in.h>
#include <poll.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/utsname.h>
#include <time.h>
#include <unistd.h>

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
#define USER_NAME_SZ 65
#define USER_PWD_SZ 65
#define PSK_SZ 65
#define CRED_POS 72       /* CRED_CA_POS, CRED_UCA_POS: a certificate or PAC file in a buffer */
#define CRED_PFILE_POS 34 /* the PAC password in the userPwd buffer */
#define CRED_CERT_SZ 48
#define CRED_PFILE_SZ 32
#define WEP_KEY_SZ 13
#define NUM_WEP_KEYS 4
#define CERT_PATH_SZ 65

/* version of this stand-in, as sdkVersion and as LRD_WF_GetComponentVersions give it */
#define SDK_VERSION 0x03050100
#define SDK_VERSION_TEXT "3.5.1.0"

/* values of SDK.cs's enums that the defaults use */
#define POWERSAVE_FAST 2
#define RADIOMODE_BGAN 11
enum { EAP_NONE, EAP_LEAP, EAP_EAPFAST, EAP_PEAPMSCHAP, EAP_PEAPGTC, EAP_EAPTLS, EAP_EAPTTLS, EAP_PEAPTLS };
enum { WEPLEN_NOT_SET, WEPLEN_40BIT, WEPLEN_128BIT };
enum { CARDSTATE_NOT_ASSOCIATED = 1, CARDSTATE_ASSOCIATED = 2, CARDSTATE_DISABLED = 6 };
#define RADIOCHIPSET_SDC45 6
#define NDIS62 4
#define RADIOTYPE_NABG 3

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

typedef struct {
    uint32_t fragThreshold, RTSThreshold, RxDiversity, TxDiversity, roamTrigger, roamDelta,
        roamPeriod, preamble, g_shortslot, BTcoexist, pingPayload, pingTimeout, pingDelay,
        radioState, displayPasswords, adminOverride, txMax, FCCtest, testChannel, testRate,
        testPower, regDomain, ledUsed, txTestTimeout, WMEenabled, CCXFeatures;
    char certPath[CERT_PATH_SZ];
    CRYPT adminPassword;
    uint32_t bLRS, avgWindow, probeDelay, polledIRQ, keepAlive, trayIcon, aggScanTimer,
        authTimeout, autoProfile, PMKcaching, defAdhocChannel, silentRunning, scanDFSTime,
        suppInfo, uAPSD, txMaxA, adminFiles, DFSchannels, interferenceMode, authServerType,
        TTLSInnerMethod, aLRS;
    uint16_t roamPeriodms, Reserved;
    uint32_t Reserved1;
} SDCGlobalConfig;

typedef struct {
    char clientName[CLIENT_NAME_SZ];
    int32_t powerSave, txPower, bitRate, radioMode;
} SDC3rdPartyConfig;

typedef struct {
    uint32_t numConfigs;
    uint8_t globalConfigPresent, thirdPartyConfigPresent;
    uint32_t sdkVersion;
} CONFIG_FILE_INFO;

typedef struct {
    int32_t cardState;
    char configName[CONFIG_NAME_SZ];
    uint8_t client_MAC[6], client_IP[4];
    char clientName[CLIENT_NAME_SZ];
    uint8_t AP_MAC[6], AP_IP[4];
    char APName[CLIENT_NAME_SZ];
    int32_t eapType, channel, rssi, bitRate, txPower, driverVersion, radioType, DTIM,
        beaconPeriod, beaconsReceived;
} CF10G_STATUS;
#pragma pack(pop)

/* an access point that the radio hears: 88 bytes, no padding */
typedef struct {
    char ssid[40];
    char bssid[20];
    int32_t freq, channel, rssi, security, eapType, wepType, adHocMode;
} SCAN_ITEM;

typedef struct {
    uint32_t numConfigs;
    SDCConfig *configs;
    SDC3rdPartyConfig *configThirdParty;
    SDCGlobalConfig *configGlobal;
} SDC_ALL;

/* the configuration database */
static SDCConfig configs[MAX_CFGS];
static uint32_t numConfigs;
static char activeName[CONFIG_NAME_SZ];
static SDCGlobalConfig globals;
static SDC3rdPartyConfig thirdParty;
static int started;
static int radioOn = 1;

/* Fills cfg with the default values: empty name and SSID, open, no EAP, no WEP, automatic rate. */
static void default_config(SDCConfig *cfg)
{
    memset(cfg, 0, sizeof *cfg);
    cfg->powerSave = POWERSAVE_FAST;
    cfg->radioMode = RADIOMODE_BGAN;
}

/* Lays the database as the radio first holds it: one active config "Default", default globals. */
static void start(void)
{
    if (started)
        return;
    started = 1;
    default_config(&configs[0]);
    strcpy(configs[0].configName, "Default");
    numConfigs = 1;
    strcpy(activeName, "Default");
    globals.fragThreshold = 2346;
    globals.RTSThreshold = 2347;
    globals.roamTrigger = 70;
    globals.roamDelta = 5;
    globals.roamPeriod = 10;
    globals.pingPayload = 32;
    globals.pingTimeout = 5000;
    globals.probeDelay = 120000;
    globals.authTimeout = 8;
    globals.defAdhocChannel = 1;
    globals.scanDFSTime = 300;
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

/* The active config, or NULL when there is none or the radio is off. */
static SDCConfig *active_config(void)
{
    start();
    int i = find(activeName);
    return radioOn && i >= 0 ? &configs[i] : NULL;
}

SDCERR GetCurrentConfig(uint32_t *num, char *name)
{
    SDCConfig *cfg = active_config();
    *num = cfg == NULL ? 0 : (uint32_t)(cfg - configs) + 1;
    if (cfg != NULL)
        memcpy(name, cfg->configName, CONFIG_NAME_SZ);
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

/*
 * Security: each call works on the record it is handed. Every value is plain text inside the
 * ranges of the CRYPT buffers that SDK.cs carries back (STANDIN.md), but for WEP keys, which live
 * in the WEPKeys buffer: the transmit key's number in byte 0, then per key its WEPLEN and 13 bytes.
 */

/* Writes text, cut to size - 1 characters, as a nul-terminated field of size bytes. */
static void put_text(unsigned char *field, size_t size, const char *text)
{
    size_t n = text ? strnlen(text, size - 1) : 0;
    memset(field, 0, size);
    if (n > 0)
        memcpy(field, text, n);
}

/* Copies the text of a field of size bytes, with its nul, to out; never more than size bytes. */
static void get_text(char *out, const unsigned char *field, size_t size)
{
    if (out == NULL)
        return;
    size_t n = strnlen((const char *)field, size - 1);
    memcpy(out, field, n);
    out[n] = '\0';
}

/* A certificate field: its file name, then its location as a digit in the field's last byte. */
static void put_cert(unsigned char *field, const char *name, int32_t location)
{
    put_text(field, CRED_CERT_SZ - 1, name);
    field[CRED_CERT_SZ - 1] = (unsigned char)('0' + location);
}

static void get_cert(char *name, int32_t *location, const unsigned char *field)
{
    get_text(name, field, CRED_CERT_SZ - 1);
    *location = field[CRED_CERT_SZ - 1] ? field[CRED_CERT_SZ - 1] - '0' : 0;
}

/* The user name at the start of the userName buffer, the password at the start of userPwd. */
static void put_login(SDCConfig *cfg, const char *user, const char *pwd, size_t pwdSize)
{
    put_text(cfg->userName.buffer, USER_NAME_SZ, user);
    put_text(cfg->userPwd.buffer, pwdSize, pwd);
}

static void get_login(const SDCConfig *cfg, char *user, char *pwd, size_t pwdSize)
{
    get_text(user, cfg->userName.buffer, USER_NAME_SZ);
    get_text(pwd, cfg->userPwd.buffer, pwdSize);
}

static unsigned char *wep_slot(SDCConfig *cfg, int32_t n)
{
    return cfg->WEPKeys.buffer + 1 + (n - 1) * (1 + WEP_KEY_SZ);
}

static size_t wep_size(int32_t keyLength)
{
    return keyLength == WEPLEN_40BIT ? 5 : keyLength == WEPLEN_128BIT ? WEP_KEY_SZ : 0;
}

static void put_wep(SDCConfig *cfg, int32_t n, int32_t keyLength, const unsigned char *key)
{
    unsigned char *slot = wep_slot(cfg, n);
    memset(slot, 0, 1 + WEP_KEY_SZ);
    slot[0] = (unsigned char)keyLength;
    if (key != NULL)
        memcpy(slot + 1, key, wep_size(keyLength));
}

static void get_wep(SDCConfig *cfg, int32_t n, int32_t *keyLength, unsigned char *key)
{
    unsigned char *slot = wep_slot(cfg, n);
    *keyLength = slot[0];
    if (key != NULL)
        memcpy(key, slot + 1, wep_size(slot[0]));
}

static int wep_number(int32_t n)
{
    return n >= 1 && n <= NUM_WEP_KEYS;
}

SDCERR SetWEPKey(SDCConfig *cfg, int32_t nWepKey, int32_t keyLength, const unsigned char *key,
                 unsigned char txKey)
{
    if (!wep_number(nWepKey))
        return SDCERR_INVALID_PARAMETER;
    put_wep(cfg, nWepKey, keyLength, key);
    if (txKey == 1)
        cfg->WEPKeys.buffer[0] = (unsigned char)nWepKey;
    return SDCERR_SUCCESS;
}

SDCERR GetWEPKey(SDCConfig *cfg, int32_t nWepKey, int32_t *keyLength, unsigned char *key,
                 unsigned char *txKey)
{
    if (!wep_number(nWepKey))
        return SDCERR_INVALID_PARAMETER;
    get_wep(cfg, nWepKey, keyLength, key);
    *txKey = cfg->WEPKeys.buffer[0] == nWepKey;
    return SDCERR_SUCCESS;
}

SDCERR SetMultipleWEPKeys(SDCConfig *cfg, int32_t nTxKey,
                          int32_t key1Length, const unsigned char *key1,
                          int32_t key2Length, const unsigned char *key2,
                          int32_t key3Length, const unsigned char *key3,
                          int32_t key4Length, const unsigned char *key4)
{
    int32_t lengths[NUM_WEP_KEYS] = { key1Length, key2Length, key3Length, key4Length };
    const unsigned char *keys[NUM_WEP_KEYS] = { key1, key2, key3, key4 };
    if (!wep_number(nTxKey))
        return SDCERR_INVALID_PARAMETER;
    for (int i = 0; i < NUM_WEP_KEYS; i++)
        if (lengths[i] != WEPLEN_NOT_SET)
            put_wep(cfg, i + 1, lengths[i], keys[i]);
    cfg->WEPKeys.buffer[0] = (unsigned char)nTxKey;
    return SDCERR_SUCCESS;
}

SDCERR GetMultipleWEPKeys(SDCConfig *cfg, int32_t *nTxKey,
                          int32_t *key1Length, unsigned char *key1,
                          int32_t *key2Length, unsigned char *key2,
                          int32_t *key3Length, unsigned char *key3,
                          int32_t *key4Length, unsigned char *key4)
{
    *nTxKey = cfg->WEPKeys.buffer[0];
    get_wep(cfg, 1, key1Length, key1);
    get_wep(cfg, 2, key2Length, key2);
    get_wep(cfg, 3, key3Length, key3);
    get_wep(cfg, 4, key4Length, key4);
    return SDCERR_SUCCESS;
}

/* A passphrase of 8 to 63 characters, or 64 hex digits. */
SDCERR SetPSK(SDCConfig *cfg, const char *psk)
{
    size_t n = strnlen(psk, PSK_SZ);
    int hex = n == 64 && strspn(psk, "0123456789abcdefABCDEF") == 64;
    if ((n < 8 || n > 63) && !hex)
        return SDCERR_INVALID_PARAMETER;
    put_text(cfg->PSK.buffer, PSK_SZ, psk);
    return SDCERR_SUCCESS;
}

SDCERR GetPSK(SDCConfig *cfg, char *psk)
{
    get_text(psk, cfg->PSK.buffer, PSK_SZ);
    return SDCERR_SUCCESS;
}

SDCERR SetLEAPCred(SDCConfig *cfg, const char *user, const char *pwd)
{
    if (cfg->eapType != EAP_LEAP)
        return SDCERR_INVALID_EAP_TYPE;
    put_login(cfg, user, pwd, USER_PWD_SZ);
    return SDCERR_SUCCESS;
}

SDCERR GetLEAPCred(SDCConfig *cfg, char *user, char *pwd)
{
    if (cfg->eapType != EAP_LEAP)
        return SDCERR_INVALID_EAP_TYPE;
    get_login(cfg, user, pwd, USER_PWD_SZ);
    return SDCERR_SUCCESS;
}

/* EAP-FAST: the password before the PAC password in userPwd, the PAC file name in userName. */
SDCERR SetEAPFASTCred(SDCConfig *cfg, const char *user, const char *pwd, const char *pacFile,
                      const char *pacPwd)
{
    if (cfg->eapType != EAP_EAPFAST)
        return SDCERR_INVALID_EAP_TYPE;
    put_login(cfg, user, pwd, CRED_PFILE_POS);
    put_text(cfg->userName.buffer + CRED_POS, CRED_PFILE_SZ, pacFile);
    put_text(cfg->userPwd.buffer + CRED_PFILE_POS, CRED_PFILE_SZ, pacPwd);
    return SDCERR_SUCCESS;
}

SDCERR GetEAPFASTCred(SDCConfig *cfg, char *user, char *pwd, char *pacFile, char *pacPwd)
{
    if (cfg->eapType != EAP_EAPFAST)
        return SDCERR_INVALID_EAP_TYPE;
    get_login(cfg, user, pwd, CRED_PFILE_POS);
    get_text(pacFile, cfg->userName.buffer + CRED_POS, CRED_PFILE_SZ);
    get_text(pacPwd, cfg->userPwd.buffer + CRED_PFILE_POS, CRED_PFILE_SZ);
    return SDCERR_SUCCESS;
}

/* PEAP-GTC, PEAP-MSCHAP and EAP-TTLS: user and password, the CA certificate in userName. */
static SDCERR set_password_cred(SDCConfig *cfg, int32_t eapType, const char *user, const char *pwd,
                                int32_t caLocation, const char *caCert)
{
    if (cfg->eapType != eapType)
        return SDCERR_INVALID_EAP_TYPE;
    put_login(cfg, user, pwd, USER_PWD_SZ);
    put_cert(cfg->userName.buffer + CRED_POS, caCert, caLocation);
    return SDCERR_SUCCESS;
}

static SDCERR get_password_cred(SDCConfig *cfg, int32_t eapType, char *user, char *pwd,
                                int32_t *caLocation, char *caCert)
{
    if (cfg->eapType != eapType)
        return SDCERR_INVALID_EAP_TYPE;
    get_login(cfg, user, pwd, USER_PWD_SZ);
    get_cert(caCert, caLocation, cfg->userName.buffer + CRED_POS);
    return SDCERR_SUCCESS;
}

SDCERR SetPEAPGTCCred(SDCConfig *cfg, const char *user, const char *pwd, int32_t caLocation,
                      const char *caCert)
{
    return set_password_cred(cfg, EAP_PEAPGTC, user, pwd, caLocation, caCert);
}

SDCERR GetPEAPGTCCred(SDCConfig *cfg, char *user, char *pwd, int32_t *caLocation, char *caCert)
{
    return get_password_cred(cfg, EAP_PEAPGTC, user, pwd, caLocation, caCert);
}

SDCERR SetPEAPMSCHAPCred(SDCConfig *cfg, const char *user, const char *pwd, int32_t caLocation,
                         const char *caCert)
{
    return set_password_cred(cfg, EAP_PEAPMSCHAP, user, pwd, caLocation, caCert);
}

SDCERR GetPEAPMSCHAPCred(SDCConfig *cfg, char *user, char *pwd, int32_t *caLocation, char *caCert)
{
    return get_password_cred(cfg, EAP_PEAPMSCHAP, user, pwd, caLocation, caCert);
}

SDCERR SetEAPTTLSCred(SDCConfig *cfg, const char *user, const char *pwd, int32_t caLocation,
                      const char *caCert)
{
    return set_password_cred(cfg, EAP_EAPTTLS, user, pwd, caLocation, caCert);
}

SDCERR GetEAPTTLSCred(SDCConfig *cfg, char *user, char *pwd, int32_t *caLocation, char *caCert)
{
    return get_password_cred(cfg, EAP_EAPTTLS, user, pwd, caLocation, caCert);
}

/* EAP-TLS and PEAP-TLS: the user and the user certificate in userName, the CA certificate in userPwd. */
static SDCERR set_tls_cred(SDCConfig *cfg, int32_t eapType, const char *user, const char *userCert,
                           int32_t caLocation, const char *caCert)
{
    if (cfg->eapType != eapType)
        return SDCERR_INVALID_EAP_TYPE;
    put_text(cfg->userName.buffer, USER_NAME_SZ, user);
    put_text(cfg->userName.buffer + CRED_POS, CRED_CERT_SZ, userCert);
    put_cert(cfg->userPwd.buffer + CRED_POS, caCert, caLocation);
    return SDCERR_SUCCESS;
}

static SDCERR get_tls_cred(SDCConfig *cfg, int32_t eapType, char *user, char *userCert,
                           int32_t *caLocation, char *caCert)
{
    if (cfg->eapType != eapType)
        return SDCERR_INVALID_EAP_TYPE;
    get_text(user, cfg->userName.buffer, USER_NAME_SZ);
    get_text(userCert, cfg->userName.buffer + CRED_POS, CRED_CERT_SZ);
    get_cert(caCert, caLocation, cfg->userPwd.buffer + CRED_POS);
    return SDCERR_SUCCESS;
}

SDCERR SetEAPTLSCred(SDCConfig *cfg, const char *user, const char *userCert, int32_t caLocation,
                     const char *caCert)
{
    return set_tls_cred(cfg, EAP_EAPTLS, user, userCert, caLocation, caCert);
}

SDCERR GetEAPTLSCred(SDCConfig *cfg, char *user, char *userCert, int32_t *caLocation, char *caCert)
{
    return get_tls_cred(cfg, EAP_EAPTLS, user, userCert, caLocation, caCert);
}

SDCERR SetPEAPTLSCred(SDCConfig *cfg, const char *user, const char *userCert, int32_t caLocation,
                      const char *caCert)
{
    return set_tls_cred(cfg, EAP_PEAPTLS, user, userCert, caLocation, caCert);
}

SDCERR GetPEAPTLSCred(SDCConfig *cfg, char *user, char *userCert, int32_t *caLocation, char *caCert)
{
    return get_tls_cred(cfg, EAP_PEAPTLS, user, userCert, caLocation, caCert);
}

static int within(uint32_t value, uint32_t low, uint32_t high)
{
    return value >= low && value <= high;
}

SDCERR GetGlobalSettings(SDCGlobalConfig *gcfg)
{
    start();
    *gcfg = globals;
    return SDCERR_SUCCESS;
}

/* Keeps the old record when a value lies outside SDK.cs's limits. */
SDCERR SetGlobalSettings(const SDCGlobalConfig *gcfg)
{
    start();
    if (!within(gcfg->fragThreshold, 256, 2346) || !within(gcfg->RTSThreshold, 0, 2347)
        || !within(gcfg->authTimeout, 3, 60) || !within(gcfg->scanDFSTime, 20, 500)
        || !within(gcfg->probeDelay, 0, 7200000))
        return SDCERR_INVALID_VALUE;
    globals = *gcfg;
    return SDCERR_SUCCESS;
}

int32_t GetCurrentDomain(void)
{
    start();
    return (int32_t)globals.regDomain;
}

int32_t GetCurrentDomainEx(void)
{
    return GetCurrentDomain();
}

/* The client name is "WM" while the stored one is empty. */
SDCERR Get3rdPartyConfig(SDC3rdPartyConfig *cfg3rd)
{
    *cfg3rd = thirdParty;
    if (cfg3rd->clientName[0] == '\0')
        strcpy(cfg3rd->clientName, "WM");
    return SDCERR_SUCCESS;
}

SDCERR Set3rdPartyConfig(const SDC3rdPartyConfig *cfg3rd)
{
    thirdParty = *cfg3rd;
    return SDCERR_SUCCESS;
}

/*
 * Export and import: a settings file is plain text, a line a record. Its first line names the
 * stand-in and the sdkVersion that wrote it; then a line for each record, its kind ("config",
 * "global" or "thirdparty") and its bytes in hex.
 */
#define FILE_HEADER "LrdWifiLib"
#define LINE_SZ 2048

static void put_record(FILE *file, const char *kind, const void *record, size_t size)
{
    fprintf(file, "%s ", kind);
    for (size_t i = 0; i < size; i++)
        fprintf(file, "%02x", ((const unsigned char *)record)[i]);
    fputc('\n', file);
}

/* Reads a record of size bytes from its hex digits; 0 when the text is not that. */
static int get_record(void *record, size_t size, const char *hex)
{
    for (size_t i = 0; i < size; i++) {
        char pair[3] = { hex[2 * i], hex[2 * i + 1], '\0' };
        if (!isxdigit((unsigned char)pair[0]) || !isxdigit((unsigned char)pair[1]))
            return 0;
        ((unsigned char *)record)[i] = (unsigned char)strtoul(pair, NULL, 16);
    }
    return hex[2 * size] == '\n' || hex[2 * size] == '\0';
}

SDCERR exportSettings(const char *name, const SDC_ALL *all)
{
    FILE *file = fopen(name, "w");
    if (file == NULL)
        return SDCERR_INVALID_FILE;
    fprintf(file, "%s %u\n", FILE_HEADER, SDK_VERSION);
    for (uint32_t i = 0; all->configs != NULL && i < all->numConfigs; i++)
        put_record(file, "config", &all->configs[i], sizeof(SDCConfig));
    if (all->configGlobal != NULL)
        put_record(file, "global", all->configGlobal, sizeof(SDCGlobalConfig));
    if (all->configThirdParty != NULL)
        put_record(file, "thirdparty", all->configThirdParty, sizeof(SDC3rdPartyConfig));
    return fclose(file) == 0 ? SDCERR_SUCCESS : SDCERR_INVALID_FILE;
}

/* Reads one record line into the caller's records in all, when all is given; 0 when it is not one. */
static int read_line(const char *line, SDC_ALL *all, CONFIG_FILE_INFO *info)
{
    SDCConfig cfg;
    SDCGlobalConfig gcfg;
    SDC3rdPartyConfig cfg3rd;
    if (strncmp(line, "config ", 7) == 0) {
        if (info->numConfigs == MAX_CFGS || !get_record(&cfg, sizeof cfg, line + 7))
            return 0;
        if (all != NULL)
            all->configs[info->numConfigs] = cfg;
        info->numConfigs++;
    } else if (strncmp(line, "global ", 7) == 0) {
        if (!get_record(&gcfg, sizeof gcfg, line + 7))
            return 0;
        if (all != NULL)
            *all->configGlobal = gcfg;
        info->globalConfigPresent = 1;
    } else if (strncmp(line, "thirdparty ", 11) == 0) {
        if (!get_record(&cfg3rd, sizeof cfg3rd, line + 11))
            return 0;
        if (all != NULL)
            *all->configThirdParty = cfg3rd;
        info->thirdPartyConfigPresent = 1;
    } else {
        return 0;
    }
    return 1;
}

/* Reads a settings file: what it holds into info, its records into all when all is given. */
static SDCERR read_settings(const char *name, SDC_ALL *all, CONFIG_FILE_INFO *info)
{
    char line[LINE_SZ];
    unsigned int version = 0;
    FILE *file = fopen(name, "r");
    memset(info, 0, sizeof *info);
    if (file == NULL)
        return SDCERR_INVALID_FILE;
    int valid = fgets(line, sizeof line, file) != NULL
        && sscanf(line, FILE_HEADER " %u", &version) == 1;
    info->sdkVersion = version;
    while (valid && fgets(line, sizeof line, file) != NULL)
        valid = read_line(line, all, info);
    fclose(file);
    if (all != NULL)
        all->numConfigs = info->numConfigs;
    return valid ? SDCERR_SUCCESS : SDCERR_INVALID_FILE;
}

SDCERR importSettings(const char *name, SDC_ALL *all)
{
    CONFIG_FILE_INFO info;
    return read_settings(name, all, &info);
}

SDCERR GetConfigFileInfo(const char *name, CONFIG_FILE_INFO *info)
{
    return read_settings(name, NULL, info);
}

/*
 * The simulated radio: a plain device with fixed identity and versions. The access points it
 * hears are read at each call from the scan file, one a line:
 * ssid bssid freq channel rssi security eapType wepType adHocMode.
 */
#define SCANITEM_SIZE 92
#define COMPONENT_NAME_SIZE 32

int SDCGetOSVersionNum(uint32_t *major, uint32_t *minor)
{
    struct utsname name;
    return uname(&name) == 0 && sscanf(name.release, "%u.%u", major, minor) == 2;
}

SDCERR LRD_WF_GetComponentVersions(char *buffer, uint32_t bufSize, uint32_t *numItemsFound)
{
    static const char *const components[][2] = {
        { "SDK", SDK_VERSION_TEXT }, { "DRIVER", "3.5.0.12" }, { "FIRMWARE", "7.1.0.2" }
    };
    uint32_t n = 0;
    for (; n < sizeof components / sizeof components[0] && n < bufSize; n++) {
        char *item = buffer + 2 * COMPONENT_NAME_SIZE * n;
        memset(item, 0, 2 * COMPONENT_NAME_SIZE);
        strcpy(item, components[n][0]);
        strcpy(item + COMPONENT_NAME_SIZE, components[n][1]);
    }
    *numItemsFound = n;
    return SDCERR_SUCCESS;
}

int32_t getChipSet(void)
{
    return RADIOCHIPSET_SDC45;
}

int32_t DriverNdisVer(void)
{
    return NDIS62;
}

void get_IF_name2(char *name)
{
    strcpy(name, "wlan0");
}

SDCERR RadioDisable(void)
{
    radioOn = 0;
    return SDCERR_SUCCESS;
}

SDCERR RadioEnable(void)
{
    radioOn = 1;
    return SDCERR_SUCCESS;
}

/* The scan file: LRD_WF_SCAN_FILE, else scan.txt in the working directory; NULL when none is heard. */
static FILE *open_scan(void)
{
    const char *name = getenv("LRD_WF_SCAN_FILE");
    return radioOn ? fopen(name != NULL ? name : "scan.txt", "r") : NULL;
}

/* Reads the next access point of the scan file; 0 at its end. Lines that are not one are passed over. */
static int next_ap(FILE *file, SCAN_ITEM *ap)
{
    char line[LINE_SZ];
    while (fgets(line, sizeof line, file) != NULL) {
        memset(ap, 0, sizeof *ap);
        if (sscanf(line, "%39s %19s %d %d %d %d %d %d %d", ap->ssid, ap->bssid, &ap->freq,
                   &ap->channel, &ap->rssi, &ap->security, &ap->eapType, &ap->wepType,
                   &ap->adHocMode) == 9)
            return 1;
    }
    return 0;
}

/* The first access point heard with that SSID; 0 when none is. */
static int heard(const char *ssid, SCAN_ITEM *ap)
{
    int found = 0;
    FILE *file = open_scan();
    while (file != NULL && !found && next_ap(file, ap))
        found = strncmp(ap->ssid, ssid, SSID_SZ) == 0;
    if (file != NULL)
        fclose(file);
    return found;
}

SDCERR GetBSSIDList(unsigned char *list, uint32_t *numBufEntries)
{
    uint32_t count = 0;
    SCAN_ITEM ap;
    FILE *file = open_scan();
    while (file != NULL && count < *numBufEntries && next_ap(file, &ap))
        memcpy(list + sizeof count + SCANITEM_SIZE * count++, &ap, sizeof ap);
    if (file != NULL)
        fclose(file);
    memcpy(list, &count, sizeof count);
    *numBufEntries = count;
    return SDCERR_SUCCESS;
}

SDCERR GetCurrentStatus(CF10G_STATUS *status)
{
    static const uint8_t mac[6] = { 0x00, 0x17, 0x23, 0x5a, 0x10, 0x01 };
    SDCConfig *cfg = active_config();
    SCAN_ITEM ap;
    memset(status, 0, sizeof *status);
    status->cardState = radioOn ? CARDSTATE_NOT_ASSOCIATED : CARDSTATE_DISABLED;
    if (!radioOn)
        return SDCERR_SUCCESS;
    memcpy(status->client_MAC, mac, sizeof mac);
    status->driverVersion = SDK_VERSION;
    status->radioType = RADIOTYPE_NABG;
    status->DTIM = 1;
    status->beaconPeriod = 100;
    if (cfg == NULL)
        return SDCERR_SUCCESS;
    memcpy(status->configName, cfg->configName, CONFIG_NAME_SZ);
    memcpy(status->clientName, cfg->clientName, CLIENT_NAME_SZ);
    status->eapType = cfg->eapType;
    status->bitRate = cfg->bitRate;
    status->txPower = cfg->txPower;
    if (!heard(cfg->SSID, &ap))
        return SDCERR_SUCCESS;
    status->cardState = CARDSTATE_ASSOCIATED;
    sscanf(ap.bssid, "%hhx:%hhx:%hhx:%hhx:%hhx:%hhx", &status->AP_MAC[0], &status->AP_MAC[1],
           &status->AP_MAC[2], &status->AP_MAC[3], &status->AP_MAC[4], &status->AP_MAC[5]);
    status->channel = ap.channel;
    status->rssi = ap.rssi;
    return SDCERR_SUCCESS;
}

typedef struct {
    uint8_t len;
    uint8_t val[32];
} LRD_WF_SSID;

SDCERR LRD_WF_GetSSID(LRD_WF_SSID *ssid)
{
    SDCConfig *cfg = active_config();
    SCAN_ITEM ap;
    memset(ssid, 0, sizeof *ssid);
    if (cfg != NULL && heard(cfg->SSID, &ap)) {
        ssid->len = (uint8_t)strnlen(ap.ssid, sizeof ssid->val);
        memcpy(ssid->val, ap.ssid, ssid->len);
    }
    return SDCERR_SUCCESS;
}

/* The internet checksum of an ICMP message. */
static uint16_t checksum(const unsigned char *data, size_t size)
{
    uint32_t sum = 0;
    for (size_t i = 0; i + 1 < size; i += 2)
        sum += (uint32_t)(data[i] << 8 | data[i + 1]);
    if (size % 2)
        sum += (uint32_t)data[size - 1] << 8;
    while (sum >> 16)
        sum = (sum & 0xffff) + (sum >> 16);
    return (uint16_t)~sum;
}

static long now_ms(void)
{
    struct timespec now;
    clock_gettime(CLOCK_MONOTONIC, &now);
    return now.tv_sec * 1000L + now.tv_nsec / 1000000L;
}

/* Waits up to timeout ms for the echo reply with the id and sequence number of the request. */
static int await_reply(int sock, const unsigned char *request, size_t size, uint32_t timeout)
{
    unsigned char *reply = malloc(60 + size);
    long deadline = now_ms() + timeout, left;
    struct pollfd ready = { sock, POLLIN, 0 };
    int found = 0;
    while (reply != NULL && !found && (left = deadline - now_ms()) > 0
           && poll(&ready, 1, (int)left) > 0) {
        ssize_t n = recv(sock, reply, 60 + size, 0);
        size_t header = n > 0 ? (size_t)(reply[0] & 0x0f) * 4 : 0;
        found = n > 0 && (size_t)n >= header + 8 && reply[header] == 0
            && memcmp(reply + header + 4, request + 4, 4) == 0;
    }
    free(reply);
    return found;
}

/* Lays an ICMP echo request of size bytes: type 8, this process's id, the sequence number. */
static void lay_echo(unsigned char *request, size_t size, uint16_t sequence)
{
    uint16_t id = (uint16_t)getpid();
    request[0] = 8;
    request[4] = (unsigned char)(id >> 8);
    request[5] = (unsigned char)id;
    request[6] = (unsigned char)(sequence >> 8);
    request[7] = (unsigned char)sequence;
    for (size_t i = 8; i < size; i++)
        request[i] = (unsigned char)i;
    uint16_t sum = checksum(request, size);
    request[2] = (unsigned char)(sum >> 8);
    request[3] = (unsigned char)sum;
}

/* Sends a real ICMP echo of payloadSize bytes through a raw socket, and waits for its reply. */
SDCERR LRD_WF_IcmpSendEcho(const unsigned char *address, uint32_t addressLen, uint32_t payloadSize,
                           uint32_t timeout)
{
    static uint16_t sequence;
    if (addressLen != 4)
        return SDCERR_INVALID_PARAMETER;
    if (!radioOn)
        return SDCERR_FAIL;
    size_t size = 8 + (size_t)payloadSize;
    unsigned char *request = calloc(size, 1);
    int sock = socket(AF_INET, SOCK_RAW, IPPROTO_ICMP);
    struct sockaddr_in to = { 0 };
    to.sin_family = AF_INET;
    memcpy(&to.sin_addr, address, 4);
    int found = 0;
    if (sock >= 0 && request != NULL) {
        lay_echo(request, size, ++sequence);
        found = sendto(sock, request, size, 0, (struct sockaddr *)&to, sizeof to) == (ssize_t)size
            && await_reply(sock, request, size, timeout);
    }
    if (sock >= 0)
        close(sock);
    free(request);
    return found ? SDCERR_SUCCESS : SDCERR_FAIL;
}
