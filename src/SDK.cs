using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Reflection;

//! <summary>This library provides the access/configure functions to Taldavia Radio Configuration Databse.</summary>
namespace Taldavia.WIFI
{
    //! <summary>This class is the wrapper using C# code to access/configure LRD Radio Configuration Database.</summary>
    public class SDK
    {
        //! <summary>Name of the native/unmanaged DLL that contains all LRD Radio Configuration Database functions</summary>
        private const string WrapperDll = "LrdWifiLib.dll";

        //! length of config name in order to be consistent with radio
        public const int CONFIG_NAME_SZ = 33;
        //! length of the SSID in order to be consistent with the radio
        public const int SSID_SZ = 33;
        //! length of card name in order to be consistent with the radio
        public const int CLIENT_NAME_SZ = 17;
        //! length of username string in configs
        public const int USER_NAME_SZ = 65;
        //! length of password string in configs
        public const int USER_PWD_SZ = 65;
        //! length of PSK string in configs
        public const int PSK_SZ = 65;
        //! maximum number of configs the database can hold
        public const int MAX_CFGS = 20;
        //! maximum number of wep keys
        public const int NUM_WEP_KEYS = 4;
        //! low limit of probe delay
        public const int PDELAY_LOW = 0;
        //! high limit of probe delay
        public const int PDELAY_HIGH = 7200000;
        //! low limit of probe time
        public const int PTIME_LOW = 0;
        //! high limit of probe time
        public const int PTIME_HIGH = 30000;
        //! Low limit of fragment threshold
        public const int FRAG_LOW = 256;
        //! High limit of fragment threshold
        public const int FRAG_HIGH = 2346;
        //! low limit of RTS threshold
        public const int RTS_LOW = 0;
        //! high limit of RTS threshold
        public const int RTS_HIGH = 2347;
        //! low limit for authentication timeout
        public const int AUTH_LOW = 3;
        //! high limit for authentication timeout
        public const int AUTH_HIGH = 60;
        //! low limit for scan DFS time
        public const int SCANDFSTIME_LOW = 20;
        //! high limit for scan DFS time
        public const int SCANDFSTIME_HIGH = 500;

        //! Maximum size of a certificate path
        public const int MAX_CERT_PATH = 65;
        //! Parameter 2 in the Set/GetEAPCredentials functions of ca.cert in TLS info buffer
        public const int CRED_CA_POS = 72;
        //! Parameter 2 in the Set/GetEAPCredentials functions of user.cert in TLS info buffer
        public const int CRED_UCA_POS = 72;
        //! Parameter 2 in the Set/GetEAPCredentials functions of PAC File name in TLS info buffer
        public const int CRED_PFILE_POS = 34;
        //! Bytes allocated for credential filename
        public const int CRED_CERT_SZ = 48;
        //! Bytes allocated for PAC password
        public const int CRED_PFILE_SZ = 32;
        //! Bytes allocated for user password of certificate
        public const int USER_CERT_PW_SZ = 64;

        //! Maximum number of LRS channels
        public const int LRS_MAX_CHAN = 32;

        //! LRS bitmask offset for BCM radios
        public const int RADIOTYPE_BCM_OFFSET = 0;
        //! LRS bitmask offset for Atheros radios
        public const int RADIOTYPE_AR_OFFSET = 256;

        //! Takes the xmit bit in the bitmask for bitmask operations
        public const int XMITBIT = 256;
        //! Buffer size for encrypted strings
        public const int CRYPT_BUFFER_SIZE = 120;

        //! SUPPINFO FIPS-authenticator bit
        public const UInt32 SUPPINFO_FIPS = 0x00000001;
        //! SUPPINFO time checking bit
        public const UInt32 SUPPINFO_TLS_TIME_CHECK = 0x00000004;
        //! SUPPINFO original operation of WPA supplicant bit
        public const UInt32 SUPPINFO_WPA1_ORIGINAL_OPERATION = 0x00000008;

        //! maximum size of an SSID, in octets.
        public const int LRD_WF_MAX_SSID_LEN = 32;
        //! length of a BSSID, in octets.
        public const int LRD_WF_MAC_ADDR_LEN = 6;
        //! Third Party Config(not supported now)
        public const int THIRD_PARTY_CONFIG = 0x00;

        //! size of the parameter cfg in GetConfigFileInfo. DO NOT CHANGE THIS!!!
        public const int CONFIG_FILE_INFO_SIZE = 10;
        //! maximum length of a component name, e.g. "DRIVER", "NDISMGR", "RADIO", "FIRMWARE"
        public const int COMPONENT_NAME_SIZE = 32;
        //! maximum length of a component version(SDKVersion)
        public const int COMPONENT_VERSION_SIZE = 32;
        //! Size of SDCConfig structure
        private const int SDCCONFIG_SIZE = 623;
        //! size of SDCGlobalConfig structure
        private const int SDCGLOBLAS_SIZE = 394;
        //! Size of SDC3rdPartyConfig struct
        private const int SDCTHIRDPARTY_SIZE = 34;
        //! Size of the ScanItem struct
        private const int SCANITEM_SIZE = 92;
        //! size of LRD_WF_COMPONENT_VERSIONS structure
        private const int COMPONENT_STRUCT_SIZE = 64;

        #region Dll Imports

        /// <summary>
        /// Each entry point is bound by name in LrdWifiLib.dll. If the DLL or an entry point cannot
        /// be found, that only surfaces as an exception at the first call. byte[] parameters are
        /// blittable arrays pinned for the call, so bytes the native side writes appear in the
        /// managed array without an Out attribute.
        /// </summary>
        [DllImport(WrapperDll, EntryPoint = "SDCGetOSVersionNum")]
        static extern bool GetOSVersionNum(ref uint Majorversion, ref uint Minorversion);

        [DllImport(WrapperDll, EntryPoint = "getChipSet")]
        static extern RADIOCHIPSET getChipSet();

        [DllImport(WrapperDll, EntryPoint = "DriverNdisVer")]
        static extern DriverNDISVersion DriverNdisVer();

        //!< Imports == to Function Prototypes in WrapperDll.h
        [DllImport(WrapperDll, EntryPoint = "GetCurrentConfig")]
        static extern SDCERR getCurrentConfig(ref uint num, byte[] name);

        [DllImport(WrapperDll, EntryPoint = "GetConfig")]
        static extern SDCERR getConfig(byte[] name, byte[] cfg);

        /// <summary>
        /// versionBuffer here is raw bytes, 64 per entry, while bufSize counts entries.
        /// </summary>
        [DllImport(WrapperDll, EntryPoint = "LRD_WF_GetComponentVersions")]
        static extern SDCERR LRD_WF_getComponentVersions(byte[] versionBuffer,
                                                                          uint bufSize,
                                                                          ref uint numItemsFound);
        [DllImport(WrapperDll, EntryPoint = "GetNumConfigs")]
        public static extern SDCERR GetNumConfigs(ref uint num);

        [DllImport(WrapperDll, EntryPoint = "ActivateConfig")]
        static extern SDCERR activateConfig(byte[] name);

        [DllImport(WrapperDll, EntryPoint = "SetDefaultConfigValues")]
        static extern SDCERR setDefaultConfigValues(byte[] cfg);

        [DllImport(WrapperDll, EntryPoint = "CreateConfig")]
        static extern SDCERR createConfig(byte[] cfg);

        [DllImport(WrapperDll, EntryPoint = "AddConfig")]
        static extern SDCERR addConfig(byte[] cfg);

        [DllImport(WrapperDll, EntryPoint = "ModifyConfig")]
        static extern SDCERR modifyConfig(byte[] name, byte[] cfg);

        [DllImport(WrapperDll, EntryPoint = "DeleteConfig")]
        static extern SDCERR deleteConfig(byte[] name);

        [DllImport(WrapperDll, EntryPoint = "GetAllConfigs")]
        static extern SDCERR getAllConfigs(byte[] cfgs, ref uint num);

        [DllImport(WrapperDll, EntryPoint = "SetAllConfigs")]
        static extern SDCERR setAllConfigs(uint num, byte[] cfgs);

        /// <summary>
        /// numBufEntries is passed by reference. The wrapper sizes the byte buffer from its value
        /// before the call.
        /// </summary>
        [DllImport(WrapperDll, EntryPoint = "GetBSSIDList")]
        static extern SDCERR getBSSIDList(byte[] list, ref uint numBufEntries);

        [DllImport(WrapperDll, EntryPoint = "GetGlobalSettings")]
        static extern SDCERR getGlobalSettings(byte[] gcfg);

        [DllImport(WrapperDll, EntryPoint = "SetGlobalSettings")]
        static extern SDCERR setGlobalSettings(byte[] gcfg);

        [DllImport(WrapperDll, EntryPoint = "Get3rdPartyConfig")]
        static extern SDCERR get3rdPartyConfig(byte[] cfg3rd);

        [DllImport(WrapperDll, EntryPoint = "Set3rdPartyConfig")]
        static extern SDCERR set3rdPartyConfig(byte[] cfg3rd);

        [DllImport(WrapperDll, EntryPoint = "GetCurrentStatus")]
        static extern SDCERR getCurrentStatus(byte[] status);

        [DllImport(WrapperDll, EntryPoint = "SetWEPKey")]
        static extern SDCERR setWEPKey(byte[] cfg,
                                       int nWepKey,
                                       WEPLEN keyLength,
                                       byte[] key,
                                       byte txKey);

        [DllImport(WrapperDll, EntryPoint = "GetWEPKey")]
        static extern SDCERR getWEPKey(byte[] cfg,
                                    int       nWepKey,
                                    ref WEPLEN keyLength,
                                    byte[]    key,
                                    ref byte  txKey);

        /// <summary>
        /// Public overload taking the packed 623-byte record. The SetMultipleWEPKeys that takes ref
        /// SDCConfig shares the name and calls this one.
        /// </summary>
        [DllImport(WrapperDll, EntryPoint = "SetMultipleWEPKeys")]
        public static extern SDCERR SetMultipleWEPKeys(byte[] cfg,
                                                       int   nTxKey,
                                                       WEPLEN key1Length,
                                                       byte[] key1,
                                                       WEPLEN key2Length,
                                                       byte[] key2,
                                                       WEPLEN key3Length,
                                                       byte[] key3,
                                                       WEPLEN key4Length,
                                                       byte[] key4);

        [DllImport(WrapperDll, EntryPoint = "GetMultipleWEPKeys")]
        static extern SDCERR getMultipleWEPKeys(byte[] cfg,
                                                ref int   nTxKey,
                                                ref WEPLEN key1Length,
                                                byte[]    key1,
                                                ref WEPLEN key2Length,
                                                byte[]    key2,
                                                ref WEPLEN key3Length,
                                                byte[]    key3,
                                                ref WEPLEN key4Length,
                                                byte[]    key4);

        [DllImport(WrapperDll, EntryPoint = "SetPSK")]
        static extern SDCERR setPSK(byte[] cfg, byte[] psk);

        [DllImport(WrapperDll, EntryPoint = "GetPSK")]
        static extern SDCERR getPSK(byte[] cfg, byte[] psk);

        [DllImport(WrapperDll, EntryPoint = "SetLEAPCred")]
        static extern SDCERR setLEAPCred(byte[] cfg,
                                         byte[] username,
                                         byte[] password);

        [DllImport(WrapperDll, EntryPoint = "GetLEAPCred")]
        static extern SDCERR getLEAPCred(byte[] cfg,
                                         byte[] username,
                                         byte[] password);

        [DllImport(WrapperDll, EntryPoint = "SetEAPFASTCred")]
        static extern SDCERR setEAPFASTCred(byte[] cfg,
                                            byte[] username,
                                            byte[] password,
                                            byte[] pacfilename,
                                            byte[] pacpassword);

        [DllImport(WrapperDll, EntryPoint = "GetEAPFASTCred")]
        static extern SDCERR getEAPFASTCred(byte[] cfg,
                                            byte[] username,
                                            byte[] password,
                                            byte[] pacfilename,
                                            byte[] pacpassword);

        [DllImport(WrapperDll, EntryPoint = "SetPEAPGTCCred")]
        static extern SDCERR setPEAPGTCCred(byte[] cfg,
                                            byte[] username,
                                            byte[] password,
                                            CERTLOCATION CAcertLocation,
                                            byte[] caCert);

        [DllImport(WrapperDll, EntryPoint = "GetPEAPGTCCred")]
        static extern SDCERR getPEAPGTCCred(byte[] cfg,
                                            byte[] username,
                                            byte[] password,
                                            ref CERTLOCATION CAcertLocation,
                                            byte[] caCert);

        [DllImport(WrapperDll, EntryPoint = "SetPEAPMSCHAPCred")]
        static extern SDCERR setPEAPMSCHAPCred(byte[] cfg,
                                               byte[] username,
                                               byte[] password,
                                               CERTLOCATION CAcertLocation,
                                               byte[] caCert);

        [DllImport(WrapperDll, EntryPoint = "GetPEAPMSCHAPCred")]
        static extern SDCERR getPEAPMSCHAPCred(byte[] cfg,
                                               byte[] username,
                                               byte[] password,
                                               ref CERTLOCATION CAcertLocation,
                                               byte[] caCert);

        [DllImport(WrapperDll, EntryPoint = "SetEAPTLSCred")]
        static extern SDCERR setEAPTLSCred(byte[] cfg,
                                           byte[] username,
                                           byte[] userCert,
                                           CERTLOCATION certLocation,
                                           byte[] caCert);

        [DllImport(WrapperDll, EntryPoint = "GetEAPTLSCred")]
        static extern SDCERR getEAPTLSCred(byte[] cfg,
                                           byte[] username,
                                           byte[] userCert,
                                           ref CERTLOCATION certLocation,
                                           byte[] caCert);

        [DllImport(WrapperDll, EntryPoint = "SetEAPTTLSCred")]
        static extern SDCERR setEAPTTLSCred(byte[] cfg,
                                            byte[] username,
                                            byte[] password,
                                            CERTLOCATION CAcertLocation,
                                            byte[] caCert);

        [DllImport(WrapperDll, EntryPoint = "GetEAPTTLSCred")]
        static extern SDCERR getEAPTTLSCred(byte[] cfg,
                                            byte[] username,
                                            byte[] password,
                                            ref CERTLOCATION CAcertLocation,
                                            byte[] caCert);

        [DllImport(WrapperDll, EntryPoint = "SetPEAPTLSCred")]
        static extern SDCERR setPEAPTLSCred(byte[] cfg,
                                            byte[] username,
                                            byte[] userCert,
                                            CERTLOCATION certLocation,
                                            byte[] caCert);

        [DllImport(WrapperDll, EntryPoint = "GetPEAPTLSCred")]
        static extern SDCERR getPEAPTLSCred(byte[] cfg,
                                            byte[] username,
                                            byte[] userCert,
                                            ref CERTLOCATION certLocation,
                                            byte[] caCert);

        [DllImport(WrapperDll, EntryPoint = "GetConfigFileInfo")]
        static extern SDCERR getConfigFileInfo(byte[] name, byte[] cfg);

        /// <summary>
        /// SDC_ALL holds only a count and three pointers, so it is blittable, and passing it by ref
        /// lets the count written by the native side come back into the caller's copy.
        /// </summary>
        [DllImport(WrapperDll, EntryPoint = "importSettings")]
        static extern SDCERR importSettings(byte[] filename, ref SDC_ALL all);

        [DllImport(WrapperDll, EntryPoint = "exportSettings")]
        static extern SDCERR exportSettings(byte[] name, ref SDC_ALL all);

        [DllImport(WrapperDll, EntryPoint = "get_IF_name2")]
        static extern void get_IF_name2(byte[] name);
        
        [DllImport(WrapperDll, EntryPoint = "GetCurrentDomain")]
        public static extern REG_DOMAIN GetCurrentDomain();

        [DllImport(WrapperDll, EntryPoint = "GetCurrentDomainEx")]
        public static extern REG_DOMAIN GetCurrentDomainEx();

        //
        //  Taldavia Radio Driver Only.(not available for SDC)
        //
        [DllImport(WrapperDll, EntryPoint = "LRD_WF_GetSSID")]
        public static extern SDCERR LRD_WF_GetSSID(ref LRD_WF_SSID ssid);

        [DllImport(WrapperDll, EntryPoint = "LRD_WF_IcmpSendEcho")]
        public static extern SDCERR LRD_WF_IcmpSendEcho(byte[] IPAddress,
                                                       uint IPAddressLen,
                                                       uint PayloadSize,
                                                       uint Timeout);


        [DllImport(WrapperDll, EntryPoint = "RadioDisable")]
        public static extern SDCERR RadioDisable();

        [DllImport(WrapperDll, EntryPoint = "RadioEnable")]
        public static extern SDCERR RadioEnable();

        [DllImport(WrapperDll, EntryPoint = "Validate_WEP_EAP_Combo")]
        static extern SDCERR Validate_WEP_EAP_Combo(WEPTYPE wt, EAPTYPE et);

        /// <summary>
        /// LRD_WF_LRSChannels carries LRS_MAX_CHAN (32) UInt32 entries. It goes by value to the
        /// bitmask calls and by ref to the channel calls, which fill it.
        /// </summary>
        [DllImport(WrapperDll, EntryPoint = "LRD_WF_GetbLRSBitmask")]
        static extern SDCERR LRD_WF_GetbLRSBitmask(UInt32 numChannels,
                                                      LRD_WF_LRSChannels channels,
                                                      ref UInt32 bitmask);

        [DllImport(WrapperDll, EntryPoint = "LRD_WF_GetaLRSBitmask")]
        static extern SDCERR LRD_WF_GetaLRSBitmask(UInt32 numChannels,
                                                      LRD_WF_LRSChannels channels,
                                                      ref UInt32 bitmask);

        [DllImport(WrapperDll, EntryPoint = "LRD_WF_GetbLRSChannels")]
        static extern SDCERR LRD_WF_GetbLRSChannels(ref UInt32 numChannels,
                                                 ref LRD_WF_LRSChannels channels,
                                                 UInt32 bitmask);

        [DllImport(WrapperDll, EntryPoint = "LRD_WF_GetaLRSChannels")]
        static extern SDCERR LRD_WF_GetaLRSChannels(ref UInt32 numChannels,
                                               ref LRD_WF_LRSChannels channels,
                                               UInt32 bitmask);

        [DllImport(WrapperDll, EntryPoint = "sanitizeProfiles")]
        public static extern SDCERR sanitizeProfiles();
        #endregion

        #region Public interfaces
        //<summary>Get the version of this software interface</summary>
        //<returns>Returns string representation of the version of this software interface.</returns>
        public static string GetFrameworkVersion()
        {
            // Reports the version of this managed assembly, not of LrdWifiLib.dll or the driver.
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        //<summary>Get OS Version number</summary>
        //<param name ="Majorversion">out - OS major version</param>
        //<param name ="Minorversion">out - OS minor version</param>
        //<returns>True/False - True if OS version is vaild</returns>
        public static bool GetOSVersion(ref UInt32 Majorversion, ref UInt32 Minorversion)
        {
            // Both references are passed straight to the native call, which writes into them.
            return GetOSVersionNum(ref Majorversion, ref Minorversion);
        }
        //<summary>Gets the radio chip set and NDIS driver version.</summary>
        //<summary>param name="radioID"> chip set ID (see taldavia_mini_wifi.h)</summary>
        //<summary>param name="ndisver"> NDIS driver version.(see taldavia_mini_wifi.h)</summary>
        //<returns>none</returns>
        public static SDCERR GetRadioDriverId(ref RADIOCHIPSET radio, ref DriverNDISVersion ndisver)
        {
            // Both values come straight from the native calls; the return is always
            // SDCERR_SUCCESS.
            radio = getChipSet();
            ndisver = DriverNdisVer();
            return SDCERR.SDCERR_SUCCESS;
        }

        //!<summary>Retrieves the current active configuration name.</summary>
        //!<param name="num">Non-zero if there is an active config (0 when no adapter is active).</param>
        //!<param name="name">Buffer area for current active config name.</param>
        //!<returns>always SDCERR_SUCCESS.</returns>
        public static SDCERR GetCurrentConfig(ref UInt32 num, StringBuilder name)
        {
            byte[] cname = new byte[CONFIG_NAME_SZ];
            // The native result is not kept. The method always returns SDCERR_SUCCESS, and num is
            // whatever the call left in it.
            getCurrentConfig(ref num, cname);
            // Zeros become spaces and Trim removes the padding, so an embedded zero turns into a
            // space: bytes "ab\0cd" followed by zeros read back as "ab cd". The text is appended
            // to the caller's builder.
            name.Append(Encoding.ASCII.GetString(cname, 0, CONFIG_NAME_SZ).Replace('\0', ' ').Trim());
            return SDCERR.SDCERR_SUCCESS;
        }
        
        //!<summary>Retrieves a configuration by name.</summary>
        //!<param name="name">Name of configuration to retrieve(case sensitive).</param>
        //!<param[out] cfg">Buffer space to retrieve configuration.</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!<para>SDCERR_INVALID_NAME = config not found</para>
        //!</returns>
        public static SDCERR GetConfig(string name, ref SDCConfig cfg)
        {
            byte[] cname = new byte[CONFIG_NAME_SZ];
            // The name goes into a zeroed 33-byte slot. Up to 32 characters leaves a terminating
            // zero, 33 fills the slot without one, and a longer name makes Array.Copy throw
            // ArgumentException before the native call. A null name throws as well.
            Array.Copy(Encoding.ASCII.GetBytes(name), cname, name.Length);

            byte[] cfgbytes = new byte[SDCCONFIG_SIZE];
            // The fields below are decoded whether or not the call succeeded, so cfg is
            // overwritten even for an unknown name.
            SDCERR result = getConfig(cname, cfgbytes);

            // The replace-and-Trim decode: zeros become spaces and the ends are trimmed. An
            // embedded zero therefore turns into a space, and a name with a space at either end
            // comes back without it.
            cfg.configName = Encoding.ASCII.GetString(cfgbytes, 0, CONFIG_NAME_SZ).Replace('\0', ' ').Trim();
            cfg.SSID = Encoding.ASCII.GetString(cfgbytes, CONFIG_NAME_SZ, SSID_SZ).Replace('\0', ' ').Trim();
            // 66 is CONFIG_NAME_SZ + SSID_SZ. The Int32 fields follow at 83 to 110, written here
            // as 66 + 17, 70 + 17 and so on.
            cfg.clientName = Encoding.ASCII.GetString(cfgbytes, 66, CLIENT_NAME_SZ).Replace('\0', ' ').Trim();
            cfg.txPower = BitConverter.ToInt32(cfgbytes, 66 + CLIENT_NAME_SZ);
            cfg.authType = (AUTH)BitConverter.ToInt32(cfgbytes, 70 + CLIENT_NAME_SZ);
            cfg.eapType = (EAPTYPE)BitConverter.ToInt32(cfgbytes, 74 + CLIENT_NAME_SZ);
            cfg.powerSave = (POWERSAVE)BitConverter.ToInt32(cfgbytes, 78 + CLIENT_NAME_SZ);
            cfg.wepType = (WEPTYPE)BitConverter.ToInt32(cfgbytes, 82 + CLIENT_NAME_SZ);
            cfg.bitRate = (BITRATE)BitConverter.ToInt32(cfgbytes, 86 + CLIENT_NAME_SZ);
            cfg.radioMode = (RADIOMODE)BitConverter.ToInt32(cfgbytes, 90 + CLIENT_NAME_SZ);
            
            // Only the 120-byte buffers are refreshed here. The size and offset of each CRYPT keep
            // their earlier values, and fresh buffers are needed because the copies below write
            // into them.
            cfg.userName.buffer = new byte[CRYPT_BUFFER_SIZE];
            cfg.userPwd.buffer = new byte[CRYPT_BUFFER_SIZE];
            cfg.PSK.buffer = new byte[CRYPT_BUFFER_SIZE];
            cfg.WEPKeys.buffer = new byte[CRYPT_BUFFER_SIZE];
            // An exception from these copies is swallowed and leaves the affected buffers zeroed;
            // the result of getConfig is still returned.
            try {
                // 98 + 17 = 115, four bytes past the userName block at 111, skipping its size
                // field. Each following block adds 128, giving 243, 371 and 499.
                Array.Copy(cfgbytes, 98 + CLIENT_NAME_SZ, cfg.userName.buffer, 0, CRYPT_BUFFER_SIZE);
                Array.Copy(cfgbytes, 98 + CLIENT_NAME_SZ + CRYPT_BUFFER_SIZE + sizeof(uint) * 2, cfg.userPwd.buffer, 0, CRYPT_BUFFER_SIZE);
                Array.Copy(cfgbytes, 98 + CLIENT_NAME_SZ + (CRYPT_BUFFER_SIZE + sizeof(uint) * 2) * 2, cfg.PSK.buffer, 0, CRYPT_BUFFER_SIZE);
                Array.Copy(cfgbytes, 98 + CLIENT_NAME_SZ + (CRYPT_BUFFER_SIZE + sizeof(uint) * 2) * 3, cfg.WEPKeys.buffer, 0, CRYPT_BUFFER_SIZE);
            }
            catch (Exception) { }
                      
            return result;
        }

        //!<summary>Function to retrieve a list with the current versions of the software and firmware components.</summary>
        //!<param name="versionBuffer">[OUT] Component version(s)</param>
        //!<param name="bufSize">Available buffer size in items</param>
        //!<param name="numItemsFound">[OUT]number of buffer items that were filled</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!<para>SDCERR_FAIL = failure</para>
        //!</returns>
        public static SDCERR LRD_WF_GetComponentVersions([Out] LRD_WF_COMPONENT_VERSIONS[] versionBuffer,
                                                              uint bufSize,
                                                              ref uint numItemsFound)
        {
            // Each entry is 64 bytes: a 32-byte name followed by a 32-byte version. Example:
            // bufSize 4 gives a 256-byte buffer, and entry 2 has its name at 128 and its version
            // at 160.
            byte[] buff = new byte[COMPONENT_STRUCT_SIZE * bufSize];

            SDCERR result = LRD_WF_getComponentVersions(buff, bufSize, ref numItemsFound);

            int count = COMPONENT_STRUCT_SIZE * (int)bufSize;
            // Substring offsets count characters, so they match byte offsets only while every byte
            // decodes to exactly one character under Encoding.Default.
            String strBuf = Encoding.Default.GetString(buff, 0, count);
            // The loop follows numItemsFound as written by the native side. It must not exceed
            // bufSize or the length of versionBuffer, or Substring or the array index throws.
            for (int i = 0; i < (numItemsFound * COMPONENT_STRUCT_SIZE); i += COMPONENT_STRUCT_SIZE)
            {
                // Zeros become spaces and Trim drops them, along with any real leading or trailing
                // spaces.
                versionBuffer[i/COMPONENT_STRUCT_SIZE].componentName = strBuf.Substring(i, COMPONENT_NAME_SIZE).Replace('\0', ' ').Trim();
                versionBuffer[i / COMPONENT_STRUCT_SIZE].componentVersion = strBuf.Substring(i + COMPONENT_NAME_SIZE, COMPONENT_VERSION_SIZE).Replace('\0', ' ').Trim();
            }

            return result;
        }

        //!<summary>Activates a configuration.</summary> 
        //!<param name="name">Name of configuration to activate.</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!<para>SDCERR_INVALID_NAME = config not found</para>
        //!</returns>
        public static SDCERR ActivateConfig(string name)
        {
            byte[] cname = new byte[CONFIG_NAME_SZ];
            // Same 33-byte name rule as GetConfig: at most 32 characters keeps a terminator, and
            // more than 33 throws.
            Array.Copy(Encoding.ASCII.GetBytes(name), cname, name.Length);
            return activateConfig(cname);
        }

        //!<summary>Set default values of configuration.</summary> 
        //!<param name="name">An SDCConfig object to set</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!</returns>
        public static SDCERR SetDefaultConfigValues(ref SDCConfig cfg)
        {
            SDCERR result = SDCERR.SDCERR_SUCCESS;
            // Packed by hand with the same layout as ConvertConfigToByteArray; the literal 128 is
            // CRYPT_BUFFER_SIZE + sizeof(uint) * 2.
            byte[] cfgbytes = new byte[SDCCONFIG_SIZE];
            Array.Copy(Encoding.ASCII.GetBytes(cfg.configName), 0, cfgbytes, 0, cfg.configName.Length);
            Array.Copy(Encoding.ASCII.GetBytes(cfg.SSID), 0, cfgbytes, CONFIG_NAME_SZ, cfg.SSID.Length);
            Array.Copy(Encoding.ASCII.GetBytes(cfg.clientName), 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ, cfg.clientName.Length);
            Array.Copy(BitConverter.GetBytes(cfg.txPower), 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ, sizeof(Int32));
            Array.Copy(BitConverter.GetBytes((Int32)cfg.authType), 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int), sizeof(Int32));
            Array.Copy(BitConverter.GetBytes((Int32)cfg.eapType), 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 2, sizeof(Int32));
            Array.Copy(BitConverter.GetBytes((Int32)cfg.powerSave), 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 3, sizeof(Int32));
            Array.Copy(BitConverter.GetBytes((Int32)cfg.wepType), 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 4, sizeof(Int32));
            Array.Copy(BitConverter.GetBytes((Int32)cfg.bitRate), 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 5, sizeof(Int32));
            Array.Copy(BitConverter.GetBytes((Int32)cfg.radioMode), 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 6, sizeof(Int32));
            Array.Copy(cfg.userName.packStruct, 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 7, 128);
            Array.Copy(cfg.userPwd.packStruct, 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 7 + 128, 128);
            Array.Copy(cfg.PSK.packStruct, 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 7 + 128 * 2, 128);
            Array.Copy(cfg.WEPKeys.packStruct, 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 7 + 128 * 3, 128);

            // The native call rewrites the record in place, and the record is decoded back into
            // cfg even when the call fails.
            result = setDefaultConfigValues(cfgbytes);
            // This decode cuts names at the first zero, unlike GetConfig and CreateConfig, so each
            // name slot needs a terminator.
            ConvertByteArrayToConfig(ref cfgbytes, ref cfg);

            return result;
        }

        //!<summary>Creates a SDCConfig template with default values.</summary> 
        //!<param name="name">An SDCConfig object to template</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!</returns>
        public static SDCERR CreateConfig(ref SDCConfig cfg)
        {
            SDCERR result = SDCERR.SDCERR_SUCCESS;
            byte[] cfgbytes = new byte[SDCCONFIG_SIZE];
            // The native call fills the zeroed record with defaults; the fields below are decoded
            // even if it fails.
            result = createConfig(cfgbytes);

            cfg.configName = Encoding.ASCII.GetString(cfgbytes, 0, CONFIG_NAME_SZ).Replace('\0', ' ').Trim();
            cfg.SSID = Encoding.ASCII.GetString(cfgbytes, CONFIG_NAME_SZ, SSID_SZ).Replace('\0', ' ').Trim();
            cfg.clientName = Encoding.ASCII.GetString(cfgbytes, CONFIG_NAME_SZ + SSID_SZ, CLIENT_NAME_SZ).Replace('\0', ' ').Trim();
            cfg.txPower = BitConverter.ToInt32(cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ);
            cfg.authType = (AUTH)BitConverter.ToInt32(cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int));
            cfg.eapType = (EAPTYPE)BitConverter.ToInt32(cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 2);
            cfg.powerSave = (POWERSAVE)BitConverter.ToInt32(cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 3);
            cfg.wepType = (WEPTYPE)BitConverter.ToInt32(cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 4);
            cfg.bitRate = (BITRATE)BitConverter.ToInt32(cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 5);
            cfg.radioMode = (RADIOMODE)BitConverter.ToInt32(cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 6);
            // new CRYPT() leaves buffer null and size and offset zero. The buffers are allocated
            // next because the packStruct setter copies into an existing buffer rather than
            // creating one.
            cfg.userName = new CRYPT();
            cfg.userPwd = new CRYPT();
            cfg.PSK = new CRYPT();
            cfg.WEPKeys = new CRYPT();
            cfg.userName.buffer = new byte[CRYPT_BUFFER_SIZE];
            cfg.userPwd.buffer = new byte[CRYPT_BUFFER_SIZE];
            cfg.PSK.buffer = new byte[CRYPT_BUFFER_SIZE];
            cfg.WEPKeys.buffer = new byte[CRYPT_BUFFER_SIZE];
            try
            {
                // Each slice is a full 128-byte block, so size and offset are restored along with
                // the buffer: 111 to 238, 239 to 366, 367 to 494 and 495 to 622.
                cfg.userName.packStruct = new ArraySegment<byte>(cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 7, CRYPT_BUFFER_SIZE + sizeof(uint) * 2).ToArray();
                cfg.userPwd.packStruct = new ArraySegment<byte>(cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 7 + (CRYPT_BUFFER_SIZE + sizeof(uint) * 2), CRYPT_BUFFER_SIZE + sizeof(uint) * 2).ToArray();
                cfg.PSK.packStruct = new ArraySegment<byte>(cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 7 + (CRYPT_BUFFER_SIZE + sizeof(uint) * 2) * 2, CRYPT_BUFFER_SIZE + sizeof(uint) * 2).ToArray();
                cfg.WEPKeys.packStruct = new ArraySegment<byte>(cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 7 + (CRYPT_BUFFER_SIZE + sizeof(uint) * 2) * 3, CRYPT_BUFFER_SIZE + sizeof(uint) * 2).ToArray();
            }
            catch (Exception) { }

            return result;
        }

        //!<summary>Adds an additional configuration to database (max 20 configurations).</summary> 
        //!<param name="name">An SDCConfig object to add</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!<para>SDCERR_INVALID_NAME = config with that name already exists</para>
        //!<para>SDCERR_POWERCYCLE_REQUIRED = adding new entry when there were max configs present, requires a Power Cycle to operate normally</para>
        //!<para>SDCERR_INVALID_CONFIG = invalid configuration</para>
        //!</returns>
        public static SDCERR AddConfig(ref SDCConfig cfg)
        {
            byte[] cfgbytes = new byte[SDCCONFIG_SIZE];
            // Any exception while packing, such as a null string field, is reported as
            // SDCERR_INVALID_CONFIG, and addConfig is not called.
            try {
                Array.Copy(Encoding.ASCII.GetBytes(cfg.configName), 0, cfgbytes, 0, cfg.configName.Length);
                Array.Copy(Encoding.ASCII.GetBytes(cfg.SSID), 0, cfgbytes, CONFIG_NAME_SZ, cfg.SSID.Length);
                Array.Copy(Encoding.ASCII.GetBytes(cfg.clientName), 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ, cfg.clientName.Length);
                Array.Copy(BitConverter.GetBytes(cfg.txPower), 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ, sizeof(Int32));
                Array.Copy(BitConverter.GetBytes((Int32)cfg.authType), 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int), sizeof(Int32));
                Array.Copy(BitConverter.GetBytes((Int32)cfg.eapType), 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 2, sizeof(Int32));
                Array.Copy(BitConverter.GetBytes((Int32)cfg.powerSave), 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 3, sizeof(Int32));
                Array.Copy(BitConverter.GetBytes((Int32)cfg.wepType), 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 4, sizeof(Int32));
                Array.Copy(BitConverter.GetBytes((Int32)cfg.bitRate), 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 5, sizeof(Int32));
                Array.Copy(BitConverter.GetBytes((Int32)cfg.radioMode), 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 6, sizeof(Int32));
                Array.Copy(cfg.userName.packStruct, 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 7, (CRYPT_BUFFER_SIZE + sizeof(uint) * 2));
                Array.Copy(cfg.userPwd.packStruct, 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 7 + (CRYPT_BUFFER_SIZE + sizeof(uint) * 2), CRYPT_BUFFER_SIZE + sizeof(uint) * 2);
                Array.Copy(cfg.PSK.packStruct, 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 7 + (CRYPT_BUFFER_SIZE + sizeof(uint) * 2) * 2, CRYPT_BUFFER_SIZE + sizeof(uint) * 2);
                Array.Copy(cfg.WEPKeys.packStruct, 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 7 + (CRYPT_BUFFER_SIZE + sizeof(uint) * 2) * 3, CRYPT_BUFFER_SIZE + sizeof(uint) * 2);
            }
            catch (Exception){ return SDCERR.SDCERR_INVALID_CONFIG; }
            // The record handed over is built entirely from cfg; nothing is read back into cfg
            // afterwards.
            return addConfig(cfgbytes);
        }

        //!<summary>Modifies an existing configuration.</summary> 
        //!<param name="name">Name of configuration to modify.</param>
        //!<param name="cfg">SDCConfig structure that contains information to modify.</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!<para>SDCERR_INVALID_NAME = non-existent config</para>
        //!<para>SDCERR_INVALID_CONFIG = invalid configuration</para>
        //!</returns>
        public static SDCERR ModifyConfig(string name, ref SDCConfig cfg)
        {
            SDCERR result = SDCERR.SDCERR_SUCCESS;
            byte[] cname = new byte[CONFIG_NAME_SZ];
            // Same 33-byte name rule as GetConfig: at most 32 characters keeps a terminator, and
            // more than 33 throws.
            Array.Copy(Encoding.ASCII.GetBytes(name), cname, name.Length);

            byte[] cfgbytes = new byte[SDCCONFIG_SIZE];
            Array.Copy(Encoding.ASCII.GetBytes(cfg.configName), 0, cfgbytes, 0, cfg.configName.Length);
            Array.Copy(Encoding.ASCII.GetBytes(cfg.SSID), 0, cfgbytes, CONFIG_NAME_SZ, cfg.SSID.Length);
            Array.Copy(Encoding.ASCII.GetBytes(cfg.clientName), 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ, cfg.clientName.Length);
            Array.Copy(BitConverter.GetBytes(cfg.txPower), 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ, sizeof(Int32));
            Array.Copy(BitConverter.GetBytes((Int32)cfg.authType), 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int), sizeof(Int32));
            Array.Copy(BitConverter.GetBytes((Int32)cfg.eapType), 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 2, sizeof(Int32));
            Array.Copy(BitConverter.GetBytes((Int32)cfg.powerSave), 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 3, sizeof(Int32));
            Array.Copy(BitConverter.GetBytes((Int32)cfg.wepType), 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 4, sizeof(Int32));
            Array.Copy(BitConverter.GetBytes((Int32)cfg.bitRate), 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 5, sizeof(Int32));
            Array.Copy(BitConverter.GetBytes((Int32)cfg.radioMode), 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 6, sizeof(Int32));
            // The WEP block is written ahead of the other three. The four blocks do not overlap,
            // so the order has no effect on the record.
            Array.Copy(cfg.WEPKeys.packStruct, 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 7 + (CRYPT_BUFFER_SIZE + sizeof(uint) * 2) * 3, CRYPT_BUFFER_SIZE + sizeof(uint) * 2);
            
            Array.Copy(cfg.userName.packStruct, 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 7, CRYPT_BUFFER_SIZE + sizeof(uint) * 2);
            Array.Copy(cfg.userPwd.packStruct, 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 7 + (CRYPT_BUFFER_SIZE + sizeof(uint) * 2), CRYPT_BUFFER_SIZE + sizeof(uint) * 2);
            Array.Copy(cfg.PSK.packStruct, 0, cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 7 + (CRYPT_BUFFER_SIZE + sizeof(uint) * 2) * 2, CRYPT_BUFFER_SIZE + sizeof(uint) * 2);
            // Only the native call is guarded. An exception raised there, such as LrdWifiLib.dll
            // or the entry point not being found, becomes SDCERR_FAIL, while packing exceptions
            // above reach the caller.
            try {
                result = modifyConfig(cname, cfgbytes);
            } catch (Exception) { result = SDCERR.SDCERR_FAIL; }
            return result;
        }

        //!<summary>Deletes an existing configuration. The GLOBAL configuration cannot be deleted.</summary> 
        //!<param name="name">Name of configuration to delete.</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!<para>SDCERR_INVALID_NAME = config with that name does not exist or invalid config name</para>
        //!<para>SDCERR_INVALID_DELETE = cannot delete the active or global configuration</para>
        //!</returns>
        public static SDCERR DeleteConfig(string name)
        {
            byte[] cname = new byte[CONFIG_NAME_SZ];
            // Same 33-byte name rule as GetConfig: at most 32 characters keeps a terminator, and
            // more than 33 throws.
            Array.Copy(Encoding.ASCII.GetBytes(name), cname, name.Length);
            return deleteConfig(cname);
        }

        //!<summary>Retrieves all LRD Radio Configuration Databse configuration.</summary>
        //!<param name="cfgs">Buffer space to retrieve configurations, caller is responsible for buffer managements.</param>
        //!<param name="num">Retrieved database configuration number.</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!</returns>
        public static SDCERR GetAllConfigs([Out] SDCConfig[] cfgs, ref uint num)
        {
            // Room for MAX_CFGS records: 20 * 623 = 12460 bytes.
            byte[] cfgsbytes = new byte[SDCCONFIG_SIZE * MAX_CFGS];
            // num comes back from the native call and bounds the loop; cfgs must hold at least
            // that many entries.
            getAllConfigs(cfgsbytes, ref num);

            int index = 0;
            for (int i = 0; i < num; i++)
            {
                // Only the name of each bulk record is used, taken from offset 623 * i. Each
                // config is then fetched again by name through GetConfig, and its result code is
                // not kept.
                GetConfig(Encoding.ASCII.GetString(cfgsbytes, index, CONFIG_NAME_SZ).Replace('\0', ' ').Trim(), ref cfgs[i]);
                index += SDCCONFIG_SIZE;
            }

            // Always SDCERR_SUCCESS, whatever getAllConfigs or GetConfig returned.
            return SDCERR.SDCERR_SUCCESS;
        }

        //!<summary>Sets all LRD Radio Configuration Databse configuration.(Currently, this function is not supported)</summary>
        //!<param name="cfgs">Buffer space to retrieve configurations, caller is responsible for buffer managements.</param>
        //!<param name="num">Retrieved database configuration number.</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!</returns>
        public static SDCERR SetAllConfigs(uint num, [In, Out] SDCConfig[] cfgs)
        {
            int index = 0;
            byte[] cfgsbytes = new byte[SDCCONFIG_SIZE * MAX_CFGS];
            byte[] onecfgbyte;
            // cfgs must hold num entries. With num above MAX_CFGS, the copy runs past the
            // 12460-byte buffer and throws before setAllConfigs is reached.
            for (int i = 0; i < num; i++)
            {
                ConvertConfigToByteArray(cfgs[i], out onecfgbyte);

                Array.Copy(onecfgbyte, 0, cfgsbytes, index, SDCCONFIG_SIZE);
                index += SDCCONFIG_SIZE;
            }

            // The whole 12460-byte buffer is handed over, with records past num left as zeros; the
            // result of setAllConfigs is not passed on.
            setAllConfigs(num, cfgsbytes);

            return SDCERR.SDCERR_SUCCESS;
        }

        //!<summary>Retrieves BSSID list from LRD Radio Configuration Database.</summary>
        //!<param name="SDC_802_11_BSSID_LIST_EX[] list">point to BSSID list, caller is responsible for buffer allocate/deallocate.</param>
        //!<param name="numBufEntries">list contains num of SDC_802_11_BSSID_LIST_EX entries</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!<para>SDCErr Value = failure</para>
        //!</returns>
        public static SDCERR GetBSSIDList([Out] SDC_802_11_BSSID_LIST_EX[] list, ref uint numBufEntries)
        {
            // One 92-byte scan record per requested entry. The native side writes a 4-byte count
            // first, so record i starts at 4 + 92 * i. The last field read, adHocMode at +84, ends
            // at 4 + 92 * (n - 1) + 88 = 92 * n, exactly the buffer length. Example: with n = 3,
            // records start at 4, 96 and 188, and the buffer is 276 bytes. A numBufEntries of 0
            // gives an empty buffer, and reading the count then throws.
            byte[] listbytes = new byte[SCANITEM_SIZE * numBufEntries];
            getBSSIDList(listbytes, ref numBufEntries);

            // The entry count is stored only in list[0]. The loop follows this count, not
            // numBufEntries, so list must hold at least that many elements.
            list[0].NumberOfItems = BitConverter.ToUInt32(listbytes, 0);
            int index = sizeof(uint);
            for (int i = 0; i < list[0].NumberOfItems; i++)
            {
                // Each list entry gets a one-element Bssid array holding its own record.
                list[i].Bssid = new SCAN_ITEM_INFO[1];
                // Record layout: ssid as 40 bytes of text at +0 and bssid as 20 bytes of text at
                // +40. Seven Int32 fields follow from +60 to +87; bytes +88 to +91 are not read.
                list[i].Bssid[0].ssid = Encoding.ASCII.GetString(listbytes, index, 40).Replace('\0', ' ').Trim();
                list[i].Bssid[0].bssid = Encoding.ASCII.GetString(listbytes, index + 40, 20).Replace('\0', ' ').Trim();
                list[i].Bssid[0].freq = BitConverter.ToInt32(listbytes, index + 60);
                list[i].Bssid[0].channel = BitConverter.ToInt32(listbytes, index + 64);
                list[i].Bssid[0].rssi = BitConverter.ToInt32(listbytes, index + 68);
                list[i].Bssid[0].security = BitConverter.ToInt32(listbytes, index + 72);
                list[i].Bssid[0].eapType = (EAPTYPE)BitConverter.ToInt32(listbytes, index + 76);
                list[i].Bssid[0].wepType = (WEPTYPE)BitConverter.ToInt32(listbytes, index + 80);
                list[i].Bssid[0].adHocMode = BitConverter.ToInt32(listbytes, index + 84);
                index += SCANITEM_SIZE;
            }

            // Always SDCERR_SUCCESS; the result of getBSSIDList is not passed on.
            return SDCERR.SDCERR_SUCCESS;
        }

        //!<summary>Retrieves the global configuration settings.</summary>
        //!<param name="SDCGlobalConfig gcfg">Buffer space to retrieve global parameter, caller is responsible for buffer managements.</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!</returns>
        public static SDCERR GetGlobalSettings(ref SDCGlobalConfig gcfg)
        {
            SDCERR result = SDCERR.SDCERR_SUCCESS;
            // Sized from the marshalled struct rather than from SDCGLOBLAS_SIZE. The reads below
            // go up to byte 392, so the buffer must be at least 393 bytes.
            byte[] gbuffer = new byte[Marshal.SizeOf(typeof(SDCGlobalConfig))];

            // The fields are decoded whatever the call returned.
            result = getGlobalSettings(gbuffer);
            gcfg.fragThreshold = BitConverter.ToUInt32(gbuffer, 0);
            gcfg.RTSThreshold = BitConverter.ToUInt32(gbuffer, 4);
            gcfg.RxDiversity = (RX_DIV)BitConverter.ToInt32(gbuffer, 8);
            gcfg.TxDiversity = (TX_DIV)BitConverter.ToInt32(gbuffer, 12);
            gcfg.roamTrigger = (ROAM_TRIG)BitConverter.ToInt32(gbuffer, 16);
            gcfg.roamDelta = (ROAM_DELTA)BitConverter.ToInt32(gbuffer, 20);
            gcfg.roamPeriod = (ROAM_PERIOD)BitConverter.ToInt32(gbuffer, 24);
            gcfg.preamble = (PREAMBLE)BitConverter.ToInt32(gbuffer, 28);
            gcfg.g_shortslot = (GSHORTSLOT)BitConverter.ToInt32(gbuffer, 32);
            gcfg.BTcoexist = (BT_COEXIST)BitConverter.ToInt32(gbuffer, 36);
            gcfg.pingPayload = (PING_PAYLOAD)BitConverter.ToInt32(gbuffer, 40);
            gcfg.pingTimeout = BitConverter.ToUInt32(gbuffer, 44);
            gcfg.pingDelay = BitConverter.ToUInt32(gbuffer, 48);
            gcfg.radioState = BitConverter.ToUInt32(gbuffer, 52);
            gcfg.displayPasswords = BitConverter.ToUInt32(gbuffer, 56);
            gcfg.adminOverride = BitConverter.ToUInt32(gbuffer, 60);
            gcfg.txMax = BitConverter.ToUInt32(gbuffer, 64);
            gcfg.FCCtest = (FCC_TEST)BitConverter.ToInt32(gbuffer, 68);
            gcfg.testChannel = BitConverter.ToUInt32(gbuffer, 72);
            gcfg.testRate = (BITRATE)BitConverter.ToInt32(gbuffer, 76);
            gcfg.testPower = (TXPOWER)BitConverter.ToInt32(gbuffer, 80);
            gcfg.regDomain = BitConverter.ToUInt32(gbuffer, 84);
            gcfg.ledUsed = BitConverter.ToUInt32(gbuffer, 88);
            gcfg.txTestTimeout = BitConverter.ToUInt32(gbuffer, 92);
            gcfg.WMEenabled = BitConverter.ToUInt32(gbuffer, 96);
            gcfg.CCXFeatures = (CCX_FEATURES)BitConverter.ToInt32(gbuffer, 100);
            // The path is read from its full 65-byte slot. Zeros become spaces and Trim removes
            // them, so a path with real trailing spaces loses them.
            gcfg.certPath = Encoding.ASCII.GetString(gbuffer, 104, MAX_CERT_PATH).Replace('\0', ' ').Trim();
            gcfg.adminPassword.buffer = new byte[CRYPT_BUFFER_SIZE];
            // A failed copy is swallowed and leaves the password buffer zeroed; parsing continues
            // at 297.
            try {
                Array.Copy(gbuffer, 173, gcfg.adminPassword.buffer, 0, CRYPT_BUFFER_SIZE);
            }
            catch (Exception) { }
            gcfg.bLRS = BitConverter.ToUInt32(gbuffer, 297);
            gcfg.avgWindow = BitConverter.ToUInt32(gbuffer, 301);
            gcfg.probeDelay = BitConverter.ToUInt32(gbuffer, 305);
            gcfg.polledIRQ = BitConverter.ToUInt32(gbuffer, 309);
            gcfg.keepAlive = BitConverter.ToUInt32(gbuffer, 313);
            gcfg.trayIcon = BitConverter.ToUInt32(gbuffer, 317);
            gcfg.aggScanTimer = BitConverter.ToUInt32(gbuffer, 321);
            gcfg.authTimeout = BitConverter.ToUInt32(gbuffer, 325);
            gcfg.autoProfile = BitConverter.ToUInt32(gbuffer, 329);
            gcfg.PMKcaching = BitConverter.ToUInt32(gbuffer, 333);
            gcfg.defAdhocChannel = BitConverter.ToUInt32(gbuffer, 337);
            gcfg.silentRunning = BitConverter.ToUInt32(gbuffer, 341);
            gcfg.scanDFSTime = BitConverter.ToUInt32(gbuffer, 345);
            gcfg.suppInfo = BitConverter.ToUInt32(gbuffer, 349);
            gcfg.uAPSD = BitConverter.ToUInt32(gbuffer, 353);
            gcfg.txMaxA = BitConverter.ToUInt32(gbuffer, 357);
            gcfg.adminFiles = BitConverter.ToUInt32(gbuffer, 361);
            gcfg.DFSchannels = BitConverter.ToUInt32(gbuffer, 365);
            gcfg.interferenceMode = BitConverter.ToUInt32(gbuffer, 369);
            gcfg.authServerType = BitConverter.ToUInt32(gbuffer, 373);
            gcfg.TTLSInnerMethod = BitConverter.ToUInt32(gbuffer, 377);
            gcfg.aLRS = BitConverter.ToUInt32(gbuffer, 381);
            // roamPeriodms and Reserved are 16-bit, which is why Reserved1 sits at 389, only 4
            // bytes after 385.
            gcfg.roamPeriodms = BitConverter.ToUInt16(gbuffer, 385);
            gcfg.Reserved = BitConverter.ToUInt16(gbuffer, 387);
            gcfg.Reserved1 = BitConverter.ToUInt32(gbuffer, 389);
            return result;
        }

        //!<summary>Sets the current adapter the global configuration settings.</summary>
        //!<param name="SDCGlobalConfig gcfg">Buffer space to retrieve global parameter, caller is responsible for buffer managements.</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!</returns>
        public static SDCERR SetGlobalSettings(ref SDCGlobalConfig gcfg)
        {
            SDCERR result = SDCERR.SDCERR_SUCCESS;
            // Packed by hand with the same offsets as ConvertGlobalsToByteArray, and read back by
            // GetGlobalSettings with the same offsets.
            byte[] gbuffer = new byte[SDCGLOBLAS_SIZE];
            Array.Copy(BitConverter.GetBytes(gcfg.fragThreshold), 0, gbuffer, 0, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.RTSThreshold), 0, gbuffer, 4, 4);
            Array.Copy(BitConverter.GetBytes((Int32)gcfg.RxDiversity), 0, gbuffer, 8, 4);
            Array.Copy(BitConverter.GetBytes((Int32)gcfg.TxDiversity), 0, gbuffer, 12, 4);
            Array.Copy(BitConverter.GetBytes((Int32)gcfg.roamTrigger), 0, gbuffer, 16, 4);
            Array.Copy(BitConverter.GetBytes((Int32)gcfg.roamDelta), 0, gbuffer, 20, 4);
            Array.Copy(BitConverter.GetBytes((Int32)gcfg.roamPeriod), 0, gbuffer, 24, 4);
            Array.Copy(BitConverter.GetBytes((Int32)gcfg.preamble), 0, gbuffer, 28, 4);
            Array.Copy(BitConverter.GetBytes((Int32)gcfg.g_shortslot), 0, gbuffer, 32, 4);
            Array.Copy(BitConverter.GetBytes((Int32)gcfg.BTcoexist), 0, gbuffer, 36, 4);
            Array.Copy(BitConverter.GetBytes((Int32)gcfg.pingPayload), 0, gbuffer, 40, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.pingTimeout), 0, gbuffer, 44, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.pingDelay), 0, gbuffer, 48, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.radioState), 0, gbuffer, 52, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.displayPasswords), 0, gbuffer, 56, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.adminOverride), 0, gbuffer, 60, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.txMax), 0, gbuffer, 64, 4);
            Array.Copy(BitConverter.GetBytes((Int32)gcfg.FCCtest), 0, gbuffer, 68, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.testChannel), 0, gbuffer, 72, 4);
            Array.Copy(BitConverter.GetBytes((Int32)gcfg.testRate), 0, gbuffer, 76, 4);
            Array.Copy(BitConverter.GetBytes((Int32)gcfg.testPower), 0, gbuffer, 80, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.regDomain), 0, gbuffer, 84, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.ledUsed), 0, gbuffer, 88, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.txTestTimeout), 0, gbuffer, 92, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.WMEenabled), 0, gbuffer, 96, 4);
            Array.Copy(BitConverter.GetBytes((Int32)gcfg.CCXFeatures), 0, gbuffer, 100, 4);
            Array.Copy(Encoding.ASCII.GetBytes(gcfg.certPath), 0, gbuffer, 104, gcfg.certPath.Length);

            // Always 120 characters, one per byte, so this fills 173 to 292 and stops short of
            // bLRS at 297.
            string adminpwdstring = Encoding.ASCII.GetString(gcfg.adminPassword.buffer, 0, CRYPT_BUFFER_SIZE);
            Array.Copy(Encoding.ASCII.GetBytes(adminpwdstring), 0, gbuffer, 173, adminpwdstring.Length);
            Array.Copy(BitConverter.GetBytes(gcfg.bLRS), 0, gbuffer, 297, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.avgWindow), 0, gbuffer, 301, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.probeDelay), 0, gbuffer, 305, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.polledIRQ), 0, gbuffer, 309, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.keepAlive), 0, gbuffer, 313, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.trayIcon), 0, gbuffer, 317, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.aggScanTimer), 0, gbuffer, 321, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.authTimeout), 0, gbuffer, 325, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.autoProfile), 0, gbuffer, 329, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.PMKcaching), 0, gbuffer, 333, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.defAdhocChannel), 0, gbuffer, 337, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.silentRunning), 0, gbuffer, 341, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.scanDFSTime), 0, gbuffer, 345, 4);
             Array.Copy(BitConverter.GetBytes(gcfg.suppInfo), 0, gbuffer, 349, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.uAPSD), 0, gbuffer, 353, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.txMaxA), 0, gbuffer, 357, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.adminFiles), 0, gbuffer, 361, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.DFSchannels), 0, gbuffer, 365, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.interferenceMode), 0, gbuffer, 369, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.authServerType), 0, gbuffer, 373, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.TTLSInnerMethod), 0, gbuffer, 377, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.aLRS), 0, gbuffer, 381, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.roamPeriodms), 0, gbuffer, 385, 2);
            Array.Copy(BitConverter.GetBytes(gcfg.Reserved), 0, gbuffer, 387, 2);
            // Only the last copy and the native call are guarded. An exception from an earlier
            // copy, such as a null certPath or adminPassword.buffer, reaches the caller instead of
            // becoming SDCERR_FAIL.
            try
            {
                Array.Copy(BitConverter.GetBytes(gcfg.Reserved1), 0, gbuffer, 389, 4);
                result = setGlobalSettings(gbuffer);
            }
            catch (Exception) { result = SDCERR.SDCERR_FAIL; }
            return result;
        }

        //!<summary>Retrieve 3rd party parameters stored in the database.</summary>
        //!<param name="SDC3rdPartyConfig arrays of cfg3rd">Buffer space to retrieve Third Party config value, caller is responsible for buffer managements.</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!<para>SDCErr Value = failure</para>
        //!</returns>
        public static SDCERR Get3rdPartyConfig(ref SDC3rdPartyConfig cfg3rd)
        {
            SDCERR result = SDCERR.SDCERR_SUCCESS;
            byte[] cfg3rdbytes = new byte[SDCTHIRDPARTY_SIZE];
            // cfg3rd is filled whatever the result.
            result = get3rdPartyConfig(cfg3rdbytes);

            // Packed 34-byte record: clientName in 17 bytes at 0, then powerSave, txPower, bitRate
            // and radioMode as Int32 at the unaligned offsets 17, 21, 25 and 29. BitConverter
            // reads at any offset, so no padding is assumed.
            cfg3rd.clientName = Encoding.ASCII.GetString(cfg3rdbytes, 0, CLIENT_NAME_SZ).Replace('\0', ' ').Trim();
            cfg3rd.powerSave = (POWERSAVE)BitConverter.ToInt32(cfg3rdbytes, CLIENT_NAME_SZ);
            cfg3rd.txPower = (TXPOWER)BitConverter.ToInt32(cfg3rdbytes, (CLIENT_NAME_SZ + 4));
            cfg3rd.bitRate = (BITRATE)BitConverter.ToInt32(cfg3rdbytes, (CLIENT_NAME_SZ + 8));
            cfg3rd.radioMode = (RADIOMODE)BitConverter.ToInt32(cfg3rdbytes, (CLIENT_NAME_SZ + 12));
            return result;
        }

        //!<summary>Sets on the database 3rd party parameters. This is an atomic set all operation.</summary>
        //!<param name="SDC3rdPartyConfig Arrays of cfg3rd">Buffer space to set Third Party config value, caller is responsible for buffer managements.</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!<para>SDCErr Value = failure</para>
        //!</returns>
        public static SDCERR Set3rdPartyConfig(ref SDC3rdPartyConfig cfg3rd)
        {
            SDCERR result = SDCERR.SDCERR_SUCCESS;
            byte[] cfg3rdbytes = new byte[SDCTHIRDPARTY_SIZE];
            // clientName is copied for its own length. Up to 16 characters keeps a terminator in
            // the 17-byte slot; a longer name runs into powerSave.
            Array.Copy(Encoding.ASCII.GetBytes(cfg3rd.clientName), 0, cfg3rdbytes, 0, cfg3rd.clientName.Length);
            Array.Copy(BitConverter.GetBytes((int)cfg3rd.powerSave), 0, cfg3rdbytes, CLIENT_NAME_SZ, sizeof(Int32));
            Array.Copy(BitConverter.GetBytes((int)cfg3rd.txPower), 0, cfg3rdbytes, (CLIENT_NAME_SZ + 4), sizeof(Int32));
            Array.Copy(BitConverter.GetBytes((int)cfg3rd.bitRate), 0, cfg3rdbytes, (CLIENT_NAME_SZ + 8), sizeof(Int32));
            Array.Copy(BitConverter.GetBytes((int)cfg3rd.radioMode), 0, cfg3rdbytes, (CLIENT_NAME_SZ + 12), sizeof(Int32));

            result = set3rdPartyConfig(cfg3rdbytes);
            return result;
        }

        //!<summary>Retrieves status of the current active configuration.</summary>
        //!<param name="CF10G_STATUS status">CF10G_STATUS struct filled with wireless adapter status. If no adapter is present, data is invalid.</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!</returns>
        public static SDCERR GetCurrentStatus(ref CF10G_STATUS status)
        {
            // Sized from the marshalled struct rather than from the packed layout; the reads below
            // need at least 131 bytes.
            byte[] statusbytes = new byte[Marshal.SizeOf(typeof(CF10G_STATUS))];
            Array.Clear(statusbytes, 0, Marshal.SizeOf(typeof(CF10G_STATUS)));
            // The native result is not checked and the method always returns SDCERR_SUCCESS. With
            // no adapter present, the fields decode whatever the call left in the buffer, which is
            // zeros wherever it wrote nothing.
            getCurrentStatus(statusbytes);

            // The status record is packed. cardState is at 0 and the 33-byte config name at 4. The
            // client MAC is at 37, the client IP at 43 and the 17-byte client name at 47. The AP
            // MAC is at 64, the AP IP at 70 and the 17-byte AP name at 74. Ten 4-byte fields
            // follow from 91 to 130, so at least 131 bytes are read.
            status.cardState = (CARDSTATE)BitConverter.ToInt32(statusbytes, 0);
            string configNameString = Encoding.ASCII.GetString(statusbytes, sizeof(Int32), CONFIG_NAME_SZ);
            // The config name is cut at its first zero instead of being space-trimmed, so spaces
            // inside or around the name are kept. Example: a zero at index 5 gives Remove(5, 33 -
            // 5), leaving the first 5 characters.
            int index = configNameString.IndexOf('\0');
            if (index != -1 && index < 32)
            {
                configNameString = configNameString.Remove(index, CONFIG_NAME_SZ - index);
            }
            status.configName = configNameString;
            status.client_MAC = new byte[6];
            Array.Copy(statusbytes, 37, status.client_MAC, 0, 6);
            status.client_IP = new byte[4];
            Array.Copy(statusbytes, 43, status.client_IP, 0, 4);
            // The client name between them uses the replace-and-Trim decode instead, so the three
            // names in this record handle spaces differently.
            status.clientName = Encoding.ASCII.GetString(statusbytes, 47, CLIENT_NAME_SZ).Replace('\0', ' ').Trim();
            status.AP_MAC = new byte[6];
            Array.Copy(statusbytes, 64, status.AP_MAC, 0, 6);
            status.AP_IP = new byte[4];
            Array.Copy(statusbytes, 70, status.AP_IP, 0, 4);
            
            // Same cut for the 17-byte AP name, applied for a zero at index 15 or earlier.
            string APNameString = Encoding.ASCII.GetString(statusbytes, 74, CLIENT_NAME_SZ);
            index = APNameString.IndexOf('\0');
            if (index != -1 && index < 16)
            {
                APNameString = APNameString.Remove(index, CLIENT_NAME_SZ - index);
            }
            status.APName = APNameString;
            status.eapType = (EAPTYPE)BitConverter.ToInt32(statusbytes, 91);
            status.channel = BitConverter.ToUInt32(statusbytes, 95);
            status.rssi = BitConverter.ToInt32(statusbytes, 99);
            status.bitRate = (BITRATE)BitConverter.ToInt32(statusbytes, 103);
            status.txPower = (TXPOWER)BitConverter.ToInt32(statusbytes, 107);
            status.driverVersion = BitConverter.ToInt32(statusbytes, 111);
            status.radioType = (RADIOTYPE)BitConverter.ToInt32(statusbytes, 115);
            status.DTIM = BitConverter.ToUInt32(statusbytes, 119);
            status.beaconPeriod = BitConverter.ToUInt32(statusbytes, 123);
            status.beaconsReceived = BitConverter.ToUInt32(statusbytes, 127);

            return SDCERR.SDCERR_SUCCESS;
        }

        //!<summary>Sets a WEP key value in a configuration (one of four values).</summary>
        //!<param name="cfg">Name of configuration to modify.</param>
        //!<param name="nWepKey">Index of the WEP key to set.</param>
        //!<param name="keyLength">Key length.</param>
        //!<param name="key">WEP key value.</parm>
        //!<param name="txKey">1 if this key should be used as tx key otherwise 0.</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!</returns>
        public static SDCERR SetWEPKey(ref SDCConfig cfg, int nWepKey, WEPLEN keyLength, byte[] key, byte txKey)
        {
            byte[] cfgbytes;
            // The config is packed, the native call edits the packed bytes in place, and only the
            // 120-byte WEP buffer is copied back. Every other field of cfg, including the WEP
            // block's size and offset, is left as it was.
            ConvertConfigToByteArray(cfg, out cfgbytes);

            SDCERR result = setWEPKey(cfgbytes, nWepKey, keyLength, key, txKey);

            cfg.WEPKeys.buffer = new byte[CRYPT_BUFFER_SIZE];
            Array.Clear(cfg.WEPKeys.buffer, 0, CRYPT_BUFFER_SIZE);
            // 98 + 17 + 128 * 3 = 499, the WEP buffer four bytes into the block at 495.
            Array.Copy(cfgbytes, 98 + CLIENT_NAME_SZ + (CRYPT_BUFFER_SIZE + sizeof(uint) * 2) * 3, cfg.WEPKeys.buffer, 0, CRYPT_BUFFER_SIZE);
            return result;
        }
        
        //!<summary>Retrieves a WEP key value from a configuration.</summary>
        //!<param name="cfg">Name of configuration to modify.</param>
        //!<param name="nWepKey">Index of the WEP key to get.</param>
        //!<param name="keyLength">Buffer containing key length.</param>
        //!<param name="key">Buffer containing WEP key value.</parm>
        //!<param name="txKey">Buffer containing tx key 1 if this key is tx key.</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!</returns>
        public static SDCERR GetWEPKey(ref SDCConfig cfg, int nWepKey, ref WEPLEN keyLength, ref byte[] key, ref byte txKey)
        {
            byte[] cfgbytes;
            ConvertConfigToByteArray(cfg, out cfgbytes);

            SDCERR result = getWEPKey(cfgbytes, nWepKey, ref keyLength, key, ref txKey);
            // Copies into cfg's existing WEP buffer, which must already be allocated with at least
            // 120 bytes. key is passed as given, so the caller sizes it for the key the native
            // side writes.
            Array.Copy(cfgbytes, 98 + CLIENT_NAME_SZ + (CRYPT_BUFFER_SIZE + sizeof(uint) * 2) * 3, cfg.WEPKeys.buffer, 0, CRYPT_BUFFER_SIZE);

            return result;
        }

        //!<summary>Sets multiple WEP key values in a configuration.</summary>
        //!<param name="cfg">Name of configuration to modify.</param>
        //!<param name="nTxKey">Index of tx key.</param>
        //!<param name="key1Length">Length of key 1, if 0 don't change key 1</param>
        //!<param name="key1">WEP key 1 value.</param>
        //!<param name="key2Length">Length of key 2, if 0 don't change key 2</param>
        //!<param name="key2">WEP key 2 value.</param>
        //!<param name="key3Length">Length of key 3, if 0 don't change key 3</param>
        //!<param name="key3">WEP key 3 value.</param>
        //!<param name="key4Length">Length of key 4, if 0 don't change key 4</param>
        //!<param name="key4">WEP key 4 value.</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!</returns>
        public static SDCERR SetMultipleWEPKeys(ref SDCConfig cfg,
                                                           int nTxKey,
                                                           WEPLEN key1Length, byte[] key1,
                                                           WEPLEN key2Length, byte[] key2,
                                                           WEPLEN key3Length, byte[] key3,
                                                           WEPLEN key4Length, byte[] key4)
        {
            byte[] cfgbytes;
            ConvertConfigToByteArray(cfg, out cfgbytes);

            // Resolves to the extern overload taking byte[], not to this method, because cfgbytes
            // is a byte array.
            SDCERR result = SetMultipleWEPKeys(cfgbytes, nTxKey, key1Length, key1, key2Length, key2, key3Length, key3, key4Length, key4);

            cfg.WEPKeys.buffer = new byte[CRYPT_BUFFER_SIZE];
            Array.Clear(cfg.WEPKeys.buffer, 0, CRYPT_BUFFER_SIZE);
            // Same 499 offset as SetWEPKey; only the WEP buffer is refreshed.
            Array.Copy(cfgbytes, 98 + CLIENT_NAME_SZ + (CRYPT_BUFFER_SIZE + sizeof(uint) * 2) * 3, cfg.WEPKeys.buffer, 0, CRYPT_BUFFER_SIZE);
            return result;
        }

        //!<summary>Retrieves multiple WEP key values in a configuration.</summary>
        //!<param name="cfg">Name of configuration to modify.</param>
        //!<param name="nTxKey">Index of tx key value.</param>
        //!<param name="key1Length">Buffer containing length of key 1, if 0 disable key 1</param>
        //!<param name="key1">Buffer containing WEP key 1 value.</param>
        //!<param name="key2Length">Buffer containing length of key 2, if 0 disable key 2</param>
        //!<param name="key2">Buffer containing WEP key 2 value.</param>
        //!<param name="key3Length">Buffer containing length of key 3, if 0 disable key 3</param>
        //!<param name="key3">Buffer containing WEP key 3 value.</param>
        //!<param name="key4Length">Buffer containing length of key 4, if 0 disable key 4</param>
        //!<param name="key4">Buffer containing WEP key 4 value.</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!</returns>
        public static SDCERR GetMultipleWEPKeys(ref SDCConfig cfg,
                                                           ref int nTxKey,
                                                           ref WEPLEN key1Length, byte[] key1,
                                                           ref WEPLEN key2Length, byte[] key2,
                                                           ref WEPLEN key3Length, byte[] key3,
                                                           ref WEPLEN key4Length, byte[] key4)
        {
            byte[] cfgbytes;
            ConvertConfigToByteArray(cfg, out cfgbytes);

            SDCERR result = getMultipleWEPKeys(cfgbytes, ref nTxKey, ref key1Length, key1, ref key2Length, key2, ref key3Length, key3, ref key4Length, key4);
            // Refreshes cfg's existing WEP buffer from offset 499; the key arrays are passed as
            // given and must be sized by the caller.
            Array.Copy(cfgbytes, 98 + CLIENT_NAME_SZ + (CRYPT_BUFFER_SIZE + sizeof(uint) * 2) * 3, cfg.WEPKeys.buffer, 0, CRYPT_BUFFER_SIZE);

            return result;
        }


        //!<summary>Sets the PSK (Pre-Shared Key) in a configuration.</summary>
        //!<param name="cfg">Name of configuration to modify.</param>
        //!<param name="psk">PSK key value.</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!</returns>
        public static SDCERR SetPSK(ref SDCConfig cfg, string psk)
        {
            byte[] pskbytes = new byte[PSK_SZ];
            // PSK_SZ is 65. Up to 64 characters keeps a zero terminator, 65 fills the buffer, and
            // more throws ArgumentException.
            Array.Copy(Encoding.ASCII.GetBytes(psk), pskbytes, psk.Length);
            
            byte[] cfgbytes;
            ConvertConfigToByteArray(cfg, out cfgbytes);

            // The byte array is pinned for the call, so the native side edits the packed record in
            // place and the copy below reads its result.
            SDCERR result = setPSK(cfgbytes, pskbytes);
            
            cfg.PSK.buffer = new byte[CRYPT_BUFFER_SIZE];
            // 33 + 33 + 17 + 4 * 8 + 128 * 2 = 371, the PSK buffer four bytes into its block at
            // 367.
            Array.Copy(cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 8 + (CRYPT_BUFFER_SIZE + sizeof(uint) * 2) * 2, cfg.PSK.buffer, 0, CRYPT_BUFFER_SIZE);

            return result;
        }

        //!<summary>Retrieves the PSK (Pre-Shared Key) in a configuration.</summary>
        //!<param name="cfg">Name of configuration to get.</param>
        //!<param name="psk">PSK key value.</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!</returns>
        public static SDCERR GetPSK(ref SDCConfig cfg, StringBuilder psk)
        {
            // Clears the builder first. The other string getters in this class append to whatever
            // the caller's builder already holds.
            psk.Length = 0;            
            byte[] pskbytes = new byte[PSK_SZ];
            byte[] cfgbytes;
            ConvertConfigToByteArray(cfg, out cfgbytes);

            SDCERR result = getPSK(cfgbytes, pskbytes);
            // Decoded from the full 65-byte buffer; zeros become spaces and are trimmed off.
            psk.Append(Encoding.ASCII.GetString(pskbytes, 0, PSK_SZ).Replace('\0', ' ').Trim());

            return result;
        }

        //!<summary>Sets the LEAP credentials in a configuration.</summary>
        //!<param name="cfg">Name of configuration to modify.</param>
        //!<param name="username">username of the LEAP credentials.</param>
        //!<param name="password">password of the LEAP credentials.</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!</returns>
        public static SDCERR SetLEAPCred(ref SDCConfig cfg, string username, string password)
        {
            byte[] usernamebytes = new byte[USER_NAME_SZ];
            byte[] passwordbytes = new byte[USER_PWD_SZ];
            // Both slots are 65 bytes. Up to 64 characters keeps a zero terminator, 65 fills the
            // slot, and more throws ArgumentException before the config is packed.
            Array.Copy(Encoding.ASCII.GetBytes(username), usernamebytes, username.Length);
            Array.Copy(Encoding.ASCII.GetBytes(password), passwordbytes, password.Length);

            byte[] cfgbytes;
            ConvertConfigToByteArray(cfg, out cfgbytes);

            SDCERR result = setLEAPCred(cfgbytes, usernamebytes, passwordbytes);
            cfg.userName.buffer = new byte[CRYPT_BUFFER_SIZE];
            // Only the first USER_NAME_SZ (65) bytes of the 120-byte buffer come back, from offset
            // 115; bytes 65 to 119 stay zero in the fresh buffer.
            Array.Copy(cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 8, cfg.userName.buffer, 0, USER_NAME_SZ);
            cfg.userPwd.buffer = new byte[CRYPT_BUFFER_SIZE];
            // 83 + 28 + 128 + 4 = 243, the userPwd buffer past its size field; again only 65 bytes
            // come back.
            Array.Copy(cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 7 + (128 + sizeof(uint)), cfg.userPwd.buffer, 0, USER_PWD_SZ);
            return result;
        }
        
        //!<summary>Gets the LEAP credentials in a configuration.</summary>
        //!<param name="cfg">Name of configuration to modify.</param>
        //!<param name="username">username of the LEAP credentials</param>
        //!<param name="password">password of the LEAP credentials</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!</returns>
        public static SDCERR GetLEAPCred(ref SDCConfig cfg, StringBuilder username, StringBuilder password)
        {
            byte[] usernamebytes = new byte[USER_NAME_SZ];
            byte[] passwordbytes = new byte[USER_PWD_SZ];
            byte[] cfgbytes;
            ConvertConfigToByteArray(cfg, out cfgbytes);

            SDCERR result = getLEAPCred(cfgbytes, usernamebytes, passwordbytes);

            // Zeros become spaces and are trimmed, and both values are appended to the caller's
            // builders rather than replacing their contents.
            string usernameString = Encoding.ASCII.GetString(usernamebytes, 0, USER_NAME_SZ).Replace('\0', ' ').Trim();
            username.Append(usernameString);
            string passwordString = Encoding.ASCII.GetString(passwordbytes, 0, USER_PWD_SZ).Replace('\0', ' ').Trim();
            password.Append(passwordString);

            return result;
        }
        
        //!<summary>Sets the EAP-FAST credentials in a configuration.</summary>
        //!<param name="cfg">Name of configuration to modify.</param>
        //!<param name="username">username of the EAP-FAST credentials.</param>
        //!<param name="password">password of the EAP-FAST credentials.</param>
        //!<param name="pacfilename">filename of the EAP-FAST credentials.</param>
        //!<param name="pacpassword">pacpassword of PAC file of the EAP-FAST credentials.</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!</returns>
        public static SDCERR SetEAPFASTCred(ref SDCConfig cfg,
                                                   string username,
                                                   string password,
                                                   string pacfilename,
                                                   string pacpassword)
        {
            byte[] usernamebytes = new byte[USER_NAME_SZ];
            byte[] passwordbytes = new byte[USER_PWD_SZ];
            byte[] filenamebytes = new byte[USER_NAME_SZ];
            byte[] pacpasswordbytes = new byte[USER_PWD_SZ];
            Array.Copy(Encoding.ASCII.GetBytes(username), usernamebytes, username.Length);
            Array.Copy(Encoding.ASCII.GetBytes(password), passwordbytes, password.Length);
            Array.Copy(Encoding.ASCII.GetBytes(pacfilename), filenamebytes, pacfilename.Length);
            Array.Copy(Encoding.ASCII.GetBytes(pacpassword), pacpasswordbytes, pacpassword.Length);

            byte[] cfgbytes;
            ConvertConfigToByteArray(cfg, out cfgbytes);

            SDCERR result = setEAPFASTCred(cfgbytes, usernamebytes, passwordbytes, filenamebytes, pacpasswordbytes);

            // As with the other credential setters, only chosen slices of the packed record come
            // back into cfg. The CRYPT size and offset fields are not refreshed.
            cfg.userName.buffer = new byte[CRYPT_BUFFER_SIZE];
            Array.Copy(cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 8, cfg.userName.buffer, 0, USER_NAME_SZ);
            // A second slice at buffer position 72 (CRED_CA_POS), 32 bytes long (CRED_PFILE_SZ),
            // covers 72 to 103. Bytes 65 to 71 and 104 to 119 stay zero in the fresh buffer.
            Array.Copy(cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 8 + CRED_CA_POS, cfg.userName.buffer, CRED_CA_POS, CRED_PFILE_SZ);
            cfg.userPwd.buffer = new byte[CRYPT_BUFFER_SIZE];
            Array.Copy(cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 7 + (128 + sizeof(uint)), cfg.userPwd.buffer, 0, USER_PWD_SZ);
            // The PAC password slice at 34 (CRED_PFILE_POS) spans 34 to 65 and overlaps the first
            // copy's 0 to 64. Both come from the same source bytes (243 + k), so the overlap
            // rewrites identical values and the range carried back is 0 to 65.
            Array.Copy(cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 7 + (128 + sizeof(uint)) + CRED_PFILE_POS, cfg.userPwd.buffer, CRED_PFILE_POS, CRED_PFILE_SZ);

            return result;
        }
        
        //!<summary>Gets the EAP-FAST credentials in a configuration.</summary>
        //!<param name="cfg">Name of configuration to modify.</param>
        //!<param name="username">username of the EAP-FAST credentials.</param>
        //!<param name="password">password of the EAP-FAST credentials.</param>
        //!<param name="pacfilename">filename of the EAP-FAST credentials.</param>
        //!<param name="pacpassword">pacpassword of PAC file of the EAP-FASTt credentials.</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!</returns>
        public static SDCERR GetEAPFASTCred(ref SDCConfig cfg,
                                                   StringBuilder username,
                                                   StringBuilder password,
                                                   StringBuilder pacfilename,
                                                   StringBuilder pacpassword)
        {
            byte[] usernamebytes = new byte[USER_NAME_SZ];
            byte[] passwordbytes = new byte[USER_PWD_SZ];
            // The PAC file name and password come back in 32-byte buffers (CRED_PFILE_SZ), so at
            // most 32 bytes of each are decoded.
            byte[] pacfilenamebytes = new byte[CRED_PFILE_SZ];
            byte[] pacpasswordbytes = new byte[CRED_PFILE_SZ];
            byte[] cfgbytes;
            ConvertConfigToByteArray(cfg, out cfgbytes);

            // cfg is only packed and read here; the getter never writes back into it.
            SDCERR result = getEAPFASTCred(cfgbytes, usernamebytes, passwordbytes, pacfilenamebytes, pacpasswordbytes);

            string usernameString = Encoding.ASCII.GetString(usernamebytes, 0, USER_NAME_SZ).Replace('\0', ' ').Trim();
            username.Append(usernameString);
            string passwordString = Encoding.ASCII.GetString(passwordbytes, 0, USER_PWD_SZ).Replace('\0', ' ').Trim();
            password.Append(passwordString);
            string filenameString = Encoding.ASCII.GetString(pacfilenamebytes, 0, CRED_PFILE_SZ).Replace('\0', ' ').Trim();
            pacfilename.Append(filenameString);
            string pacpasswordString = Encoding.ASCII.GetString(pacpasswordbytes, 0, CRED_PFILE_SZ).Replace('\0', ' ').Trim();
            pacpassword.Append(pacpasswordString);

            return result;
        }
        
        //!<summary>Sets the PEAP-GTC credentials in a configuration.</summary>
        //!<param name="cfg">Name of configuration to modify.</param>
        //!<param name="username">username of the PEAP-GTC credentials</param>
        //!<param name="password">password of the PEAP-GTC credentials</param>
        //!<param name="CAcertLocation">clocation of CA certificate of PEAP-GTC credentials</param>
        //!<param name="caCert">filename of CA certificate</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!</returns>
        public static SDCERR SetPEAPGTCCred(ref SDCConfig cfg,
                                                   string username,
                                                   string password,
                                                   CERTLOCATION CAcertLocation,
                                                   byte[] caCert)
        {
            byte[] usernamebytes = new byte[USER_NAME_SZ];
            byte[] passwordbytes = new byte[USER_PWD_SZ];
            Array.Copy(Encoding.ASCII.GetBytes(username), usernamebytes, username.Length);
            Array.Copy(Encoding.ASCII.GetBytes(password), passwordbytes, password.Length);

            byte[] cfgbytes;
            ConvertConfigToByteArray(cfg, out cfgbytes);

            SDCERR result = setPEAPGTCCred(cfgbytes, usernamebytes, passwordbytes, CAcertLocation, caCert);

            cfg.userName.buffer = new byte[CRYPT_BUFFER_SIZE];
            Array.Copy(cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 8, cfg.userName.buffer, 0, USER_NAME_SZ);
            // 72 + CRED_CERT_SZ (48) = 120, so the CA certificate slice runs exactly to the end of
            // the userName buffer. Bytes 65 to 71 stay zero.
            Array.Copy(cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 8 + CRED_CA_POS, cfg.userName.buffer, CRED_CA_POS, CRED_CERT_SZ);
            cfg.userPwd.buffer = new byte[CRYPT_BUFFER_SIZE];
            // 83 + 28 + 128 + 4 = 243, the userPwd buffer past its size field. Only the first 65
            // bytes come back.
            Array.Copy(cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 7 + (128 + sizeof(uint)), cfg.userPwd.buffer, 0, USER_PWD_SZ);

            return result;
        }

        //!<summary>Gets the PEAP-GTCcredentials in a configuration.</summary>
        //!<param name="cfg">Name of configuration to modify.</param>
        //!<param name="username">username of the PEAP-GTC credentials</param>
        //!<param name="password">password of the PEAP-GTC credentials</param>
        //!<param name="CAcertLocation">clocation of CA certificate of PEAP-GTC credentials</param>
        //!<param name="caCert">filename of CA certificate</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!</returns>
        public static SDCERR GetPEAPGTCCred(ref SDCConfig cfg, 
                                                   StringBuilder username, 
                                                   StringBuilder password, 
                                                   ref CERTLOCATION CAcertLocation, 
                                                   byte[] caCert)
        {
            byte[] usernamebytes = new byte[USER_NAME_SZ];
            byte[] passwordbytes = new byte[USER_PWD_SZ];
            SDCERR result = SDCERR.SDCERR_SUCCESS;
            byte[] cfgbytes;
            ConvertConfigToByteArray(cfg, out cfgbytes);

            // Only username and password are decoded here. caCert is passed straight through for
            // the native side to fill, so the caller sizes it. cfg itself is not changed.
            result = getPEAPGTCCred(cfgbytes, usernamebytes, passwordbytes, ref CAcertLocation, caCert);

            string usernameString = Encoding.ASCII.GetString(usernamebytes, 0, USER_NAME_SZ).Replace('\0', ' ').Trim();
            username.Append(usernameString);
            string passwordString = Encoding.ASCII.GetString(passwordbytes, 0, USER_PWD_SZ).Replace('\0', ' ').Trim();
            password.Append(passwordString);

            return result;
        }

        //!<summary>Sets the PEAP-MSCHAP credentials in a configuration.</summary>
        //!<param name="cfg">Name of configuration to modify.</param>
        //!<param name="username">username of the PEAP-MSCHAP credentials</param>
        //!<param name="password">password of the PEAP-MSCHAP credentials</param>
        //!<param name="CAcertLocation">clocation of CA certificate of PEAP-MSCHAP credentials</param>
        //!<param name="caCert">filename of CA certificate</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!</returns>
        public static SDCERR SetPEAPMSCHAPCred(ref SDCConfig cfg,
                                                      string username,
                                                      string password,
                                                      CERTLOCATION CAcertLocation,
                                                      byte[] caCert)
        {
            byte[] usernamebytes = new byte[USER_NAME_SZ];
            byte[] passwordbytes = new byte[USER_PWD_SZ];
            Array.Copy(Encoding.ASCII.GetBytes(username), usernamebytes, username.Length);
            Array.Copy(Encoding.ASCII.GetBytes(password), passwordbytes, password.Length);

            byte[] cfgbytes;
            ConvertConfigToByteArray(cfg, out cfgbytes);

            SDCERR result = setPEAPMSCHAPCred(cfgbytes, usernamebytes, passwordbytes, CAcertLocation, caCert);

            cfg.userName.buffer = new byte[CRYPT_BUFFER_SIZE];
            Array.Copy(cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 8, cfg.userName.buffer, 0, USER_NAME_SZ);
            // Same slices as SetPEAPGTCCred: 0 to 64 plus 72 to 119 of userName, and 0 to 64 of
            // userPwd.
            Array.Copy(cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 8 + CRED_CA_POS, cfg.userName.buffer, CRED_CA_POS, CRED_CERT_SZ);
            cfg.userPwd.buffer = new byte[CRYPT_BUFFER_SIZE];
            Array.Copy(cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 7 + (128 + sizeof(uint)), cfg.userPwd.buffer, 0, USER_PWD_SZ);

            return result;
        }

        //!<summary>Gets the PEAP-MSCHAPcredentials in a configuration.</summary>
        //!<param name="cfg">Name of configuration to modify.</param>
        //!<param name="username">username of the PEAP-MSCHAP credentials</param>
        //!<param name="password">password of the PEAP-MSCHAP credentials</param>
        //!<param name="CAcertLocation">clocation of CA certificate of PEAP-MSCHAP credentials</param>
        //!<param name="caCert">filename of CA certificate</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!</returns>
        public static SDCERR GetPEAPMSCHAPCred(ref SDCConfig cfg,
                                                      StringBuilder username,
                                                      StringBuilder password,
                                                      ref CERTLOCATION CAcertLocation,
                                                      byte[] caCert)
        {
            byte[] usernamebytes = new byte[USER_NAME_SZ];
            byte[] passwordbytes = new byte[USER_PWD_SZ];
            SDCERR result = SDCERR.SDCERR_SUCCESS;

            byte[] cfgbytes;
            ConvertConfigToByteArray(cfg, out cfgbytes);

            // Same pattern as GetPEAPGTCCred: caCert is filled by the native side into the
            // caller's array, and cfg is not changed.
            result = getPEAPMSCHAPCred(cfgbytes, usernamebytes, passwordbytes, ref CAcertLocation, caCert);

            string usernameString = Encoding.ASCII.GetString(usernamebytes, 0, USER_NAME_SZ).Replace('\0', ' ').Trim();
            username.Append(usernameString);
            string passwordString = Encoding.ASCII.GetString(passwordbytes, 0, USER_PWD_SZ).Replace('\0', ' ').Trim();
            password.Append(passwordString);

            return result;
        }

        //!<summary>Sets the EAP-TLS credentials in a configuration.</summary>
        //!<param name="cfg">Name of configuration to modify.</param>
        //!<param name="username">username of the EAP-TLS credentials</param>
        //!<param name="userCert">filename of user certificater</param>
        //!<param name="CAcertLocation">clocation of CA certificate of EAP-TLS credentials</param>
        //!<param name="caCert">filename of CA certificate</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!</returns>
        public static SDCERR SetEAPTLSCred(ref SDCConfig cfg,
                                                  string username,
                                                  byte[] userCert,
                                                  CERTLOCATION CAcertLocation,
                                                  byte[] caCert)
        {
            byte[] usernamebytes = new byte[USER_NAME_SZ];
            Array.Copy(Encoding.ASCII.GetBytes(username), usernamebytes, username.Length);

            SDCERR result = SDCERR.SDCERR_SUCCESS;

            byte[] cfgbytes;
            ConvertConfigToByteArray(cfg, out cfgbytes);

            result = setEAPTLSCred(cfgbytes, usernamebytes, userCert, CAcertLocation, caCert);

            cfg.userName.buffer = new byte[CRYPT_BUFFER_SIZE];
            Array.Copy(cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 8, cfg.userName.buffer, 0, USER_NAME_SZ);
            // CRED_UCA_POS equals CRED_CA_POS, both 72, so this slice is 72 to 119 like the CA
            // slice in the PEAP setters.
            Array.Copy(cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 8 + CRED_UCA_POS, cfg.userName.buffer, CRED_UCA_POS, CRED_CERT_SZ);
            cfg.userPwd.buffer = new byte[CRYPT_BUFFER_SIZE];
            // For the TLS variants the userPwd buffer gets only 72 to 119, read from 243 + 72 =
            // 315; bytes 0 to 71 stay zero.
            Array.Copy(cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 7 + (128 + sizeof(uint)) + CRED_CA_POS, cfg.userPwd.buffer, CRED_CA_POS, CRED_CERT_SZ);

            return result;
        }

        //!<summary>Gets the EAP-TLS credentials in a configuration.</summary>
        //!<param name="cfg">Name of configuration to modify.</param>
        //!<param name="username">username of the EAP-TLS credentials</param>
        //!<param name="userCert">filename of user certificater</param>
        //!<param name="CAcertLocation">clocation of CA certificate of EAP-TLS credentials</param>
        //!<param name="caCert">filename of CA certificate</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!</returns>
        public static SDCERR GetEAPTLSCred(ref SDCConfig cfg,
                                                  StringBuilder username,
                                                  byte[] userCert,
                                                  ref CERTLOCATION CAcertLocation,
                                                  byte[] caCert)
        {
            byte[] usernamebytes = new byte[USER_NAME_SZ];
            SDCERR result = SDCERR.SDCERR_SUCCESS;

            byte[] cfgbytes;
            ConvertConfigToByteArray(cfg, out cfgbytes);

            // userCert and caCert are passed straight through to the native side and filled in the
            // caller's arrays; only the username is decoded here.
            result = getEAPTLSCred(cfgbytes, usernamebytes, userCert, ref CAcertLocation, caCert);

            string usernameString = Encoding.ASCII.GetString(usernamebytes, 0, USER_NAME_SZ).Replace('\0', ' ').Trim();
            username.Append(usernameString);

            return result;
        }

        //!<summary>Sets the EAP-TTLS credentials in a configuration.</summary>
        //!<param name="cfg">Name of configuration to modify.</param>
        //!<param name="username">username of the EAP-TTLS credentials</param>
        //!<param name="password">password of the EAP-TTLS credentials</param>
        //!<param name="CAcertLocation">clocation of CA certificate of EAP-TTLS credentials</param>
        //!<param name="caCert">filename of CA certificate</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!</returns>
        public static SDCERR SetEAPTTLSCred(ref SDCConfig cfg,
                                                          string username,
                                                          string password,
                                                          CERTLOCATION CAcertLocation,
                                                          byte[] caCert)
        {
            byte[] usernamebytes = new byte[USER_NAME_SZ];
            byte[] passwordbytes = new byte[USER_PWD_SZ];
            Array.Copy(Encoding.ASCII.GetBytes(username), usernamebytes, username.Length);
            Array.Copy(Encoding.ASCII.GetBytes(password), passwordbytes, password.Length);

            byte[] cfgbytes;
            ConvertConfigToByteArray(cfg, out cfgbytes);

            SDCERR result = setEAPTTLSCred(cfgbytes, usernamebytes, passwordbytes, CAcertLocation, caCert);

            cfg.userName.buffer = new byte[CRYPT_BUFFER_SIZE];
            Array.Copy(cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 8, cfg.userName.buffer, 0, USER_NAME_SZ);
            // Same slices as SetPEAPGTCCred: 0 to 64 plus 72 to 119 of userName, and 0 to 64 of
            // userPwd.
            Array.Copy(cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 8 + CRED_CA_POS, cfg.userName.buffer, CRED_CA_POS, CRED_CERT_SZ);
            cfg.userPwd.buffer = new byte[CRYPT_BUFFER_SIZE];
            Array.Copy(cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 7 + (128 + sizeof(uint)), cfg.userPwd.buffer, 0, USER_PWD_SZ);

            return result;
        }

        //!<summary>Gets the EAP-TTLS credentials in a configuration.</summary>
        //!<param name="cfg">Name of configuration to modify.</param>
        //!<param name="username">username of the EAP-TTLS credentials</param>
        //!<param name="password">password of the EAP-TTLS credentials</param>
        //!<param name="CAcertLocation">clocation of CA certificate of EAP-TTLS credentials</param>
        //!<param name="caCert">filename of CA certificate</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!</returns>
        public static SDCERR GetEAPTTLSCred(ref SDCConfig cfg,
                                                          StringBuilder username,
                                                          StringBuilder password,
                                                          ref CERTLOCATION CAcertLocation,
                                                          byte[] caCert)
        {
            byte[] usernamebytes = new byte[USER_NAME_SZ];
            byte[] passwordbytes = new byte[USER_PWD_SZ];
            SDCERR result = SDCERR.SDCERR_SUCCESS;

            byte[] cfgbytes;
            ConvertConfigToByteArray(cfg, out cfgbytes);

            // caCert is filled by the native side into the caller's array; cfg is not changed.
            result = getEAPTTLSCred(cfgbytes, usernamebytes, passwordbytes, ref CAcertLocation, caCert);

            string usernameString = Encoding.ASCII.GetString(usernamebytes, 0, USER_NAME_SZ).Replace('\0', ' ').Trim();
            username.Append(usernameString);
            string passwordString = Encoding.ASCII.GetString(passwordbytes, 0, USER_PWD_SZ).Replace('\0', ' ').Trim();
            password.Append(passwordString);

            return result;
        }

        //!<summary>Sets the PEAP-TLS credentials in a configuration.</summary>
        //!<param name="cfg">Name of configuration to modify.</param>
        //!<param name="username">username of the PEAP-TLS credentials</param>
        //!<param name="userCert">filename of user certificater</param>
        //!<param name="CAcertLocation">clocation of CA certificate of PEAP-TLS credentials</param>
        //!<param name="caCert">filename of CA certificate</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!</returns>
        public static SDCERR SetPEAPTLSCred(ref SDCConfig cfg,
                                                     string username,
                                                     byte[] userCert,
                                                     CERTLOCATION CAcertLocation,
                                                     byte[] caCert)
        {
            SDCERR result = SDCERR.SDCERR_SUCCESS;
            byte[] usernamebytes = new byte[USER_NAME_SZ];
            Array.Copy(Encoding.ASCII.GetBytes(username), usernamebytes, username.Length);

            byte[] cfgbytes;
            ConvertConfigToByteArray(cfg, out cfgbytes);

            result = setPEAPTLSCred(cfgbytes, usernamebytes, userCert, CAcertLocation, caCert);

            cfg.userName.buffer = new byte[CRYPT_BUFFER_SIZE];
            Array.Copy(cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 8, cfg.userName.buffer, 0, USER_NAME_SZ);
            Array.Copy(cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 8 + CRED_UCA_POS, cfg.userName.buffer, CRED_UCA_POS, CRED_CERT_SZ);
            cfg.userPwd.buffer = new byte[CRYPT_BUFFER_SIZE];
            // Same as SetEAPTLSCred: userPwd receives only 72 to 119, and bytes 0 to 71 stay zero.
            Array.Copy(cfgbytes, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 7 + (128 + sizeof(uint)) + CRED_CA_POS, cfg.userPwd.buffer, CRED_CA_POS, CRED_CERT_SZ);

            return result;
        }

        //!<summary>Gets the PEAP-TLS credentials in a configuration.</summary>
        //!<param name="cfg">Name of configuration to modify.</param>
        //!<param name="username">username of the PEAP-TLS credentials</param>
        //!<param name="userCert">filename of user certificater</param>
        //!<param name="CAcertLocation">clocation of CA certificate of PEAP-TLS credentials</param>
        //!<param name="caCert">filename of CA certificate</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!</returns>
        public static SDCERR GetPEAPTLSCred(ref SDCConfig cfg,
                                                     StringBuilder username,
                                                     byte[] userCert,
                                                     ref CERTLOCATION CAcertLocation,
                                                     byte[] caCert)
        {
            byte[] usernamebytes = new byte[USER_NAME_SZ];
            SDCERR result = SDCERR.SDCERR_SUCCESS;

            byte[] cfgbytes;
            ConvertConfigToByteArray(cfg, out cfgbytes);

            // userCert and caCert are filled by the native side into the caller's arrays; only the
            // username is decoded here.
            result = getPEAPTLSCred(cfgbytes, usernamebytes, userCert, ref CAcertLocation, caCert);

            string usernameString = Encoding.ASCII.GetString(usernamebytes, 0, USER_NAME_SZ).Replace('\0', ' ').Trim();
            username.Append(usernameString);

            return result;
        }

        /// <summary>
        /// Packs an SDCConfig into the 623-byte record that every config entry point hands to the
        /// native side. The layout has no padding. configName is at 0, SSID at 33 and clientName at
        /// 66. Seven Int32 fields follow from 83 to 110, then four 128-byte CRYPT blocks at 111,
        /// 239, 367 and 495, ending at 111 + 4 * 128 = 623 = SDCCONFIG_SIZE. Each CRYPT block is
        /// written whole through packStruct, so its size and offset fields travel with the 120
        /// buffer bytes. Strings are copied for their own length into a zeroed array. A string
        /// shorter than its slot is followed by a zero byte, one exactly as long as the slot has
        /// none, and a longer one runs into the field after it.
        /// </summary>
        private static SDCERR ConvertConfigToByteArray(SDCConfig cfg, out byte[] outConfig)
        {
            SDCERR result = SDCERR.SDCERR_SUCCESS;
            outConfig = new byte[SDCCONFIG_SIZE];
            Array.Copy(Encoding.ASCII.GetBytes(cfg.configName), 0, outConfig, 0, cfg.configName.Length);
            Array.Copy(Encoding.ASCII.GetBytes(cfg.SSID), 0, outConfig, CONFIG_NAME_SZ, cfg.SSID.Length);
            Array.Copy(Encoding.ASCII.GetBytes(cfg.clientName), 0, outConfig, CONFIG_NAME_SZ + SSID_SZ, cfg.clientName.Length);
            Array.Copy(BitConverter.GetBytes(cfg.txPower), 0, outConfig, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ, sizeof(Int32));
            Array.Copy(BitConverter.GetBytes((Int32)cfg.authType), 0, outConfig, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int), sizeof(Int32));
            Array.Copy(BitConverter.GetBytes((Int32)cfg.eapType), 0, outConfig, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 2, sizeof(Int32));
            Array.Copy(BitConverter.GetBytes((Int32)cfg.powerSave), 0, outConfig, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 3, sizeof(Int32));
            Array.Copy(BitConverter.GetBytes((Int32)cfg.wepType), 0, outConfig, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 4, sizeof(Int32));
            Array.Copy(BitConverter.GetBytes((Int32)cfg.bitRate), 0, outConfig, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 5, sizeof(Int32));
            Array.Copy(BitConverter.GetBytes((Int32)cfg.radioMode), 0, outConfig, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 6, sizeof(Int32));
            Array.Copy(cfg.userName.packStruct, 0, outConfig, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 7, (CRYPT_BUFFER_SIZE + sizeof(uint) * 2));
            Array.Copy(cfg.userPwd.packStruct, 0, outConfig, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 7 + (CRYPT_BUFFER_SIZE + sizeof(uint) * 2), CRYPT_BUFFER_SIZE + sizeof(uint) * 2);
            Array.Copy(cfg.PSK.packStruct, 0, outConfig, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 7 + (CRYPT_BUFFER_SIZE + sizeof(uint) * 2) * 2, CRYPT_BUFFER_SIZE + sizeof(uint) * 2);
            Array.Copy(cfg.WEPKeys.packStruct, 0, outConfig, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 7 + (CRYPT_BUFFER_SIZE + sizeof(uint) * 2) * 3, CRYPT_BUFFER_SIZE + sizeof(uint) * 2);

            return result;
        }

        /// <summary>
        /// Same packed layout as Set3rdPartyConfig: name at 0, four Int32 at 17, 21, 25 and 29.
        /// </summary>
        private static SDCERR ConvertThirdPartyConfigToByteArray(ref SDC3rdPartyConfig cfg3rd, out byte[] outConfig)
        {
            SDCERR result = SDCERR.SDCERR_SUCCESS;
            outConfig = new byte[SDCTHIRDPARTY_SIZE];
            Array.Copy(Encoding.ASCII.GetBytes(cfg3rd.clientName), 0, outConfig, 0, cfg3rd.clientName.Length);
            Array.Copy(BitConverter.GetBytes((int)cfg3rd.powerSave), 0, outConfig, CLIENT_NAME_SZ, sizeof(Int32));
            Array.Copy(BitConverter.GetBytes((int)cfg3rd.txPower), 0, outConfig, (CLIENT_NAME_SZ + 4), sizeof(Int32));
            Array.Copy(BitConverter.GetBytes((int)cfg3rd.bitRate), 0, outConfig, (CLIENT_NAME_SZ + 8), sizeof(Int32));
            Array.Copy(BitConverter.GetBytes((int)cfg3rd.radioMode), 0, outConfig, (CLIENT_NAME_SZ + 12), sizeof(Int32));
            return result;
        }

        /// <summary>
        /// Packs the global settings into the SDCGLOBLAS_SIZE record, again with no padding. The
        /// layout is:
        /// </summary>
        private static SDCERR ConvertGlobalsToByteArray(ref SDCGlobalConfig gcfg, out byte[] outConfig)
        {
            SDCERR result = SDCERR.SDCERR_SUCCESS;
            outConfig = new byte[SDCGLOBLAS_SIZE];
            Array.Copy(BitConverter.GetBytes(gcfg.fragThreshold), 0, outConfig, 0, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.RTSThreshold), 0, outConfig, 4, 4);
            Array.Copy(BitConverter.GetBytes((Int32)gcfg.RxDiversity), 0, outConfig, 8, 4);
            Array.Copy(BitConverter.GetBytes((Int32)gcfg.TxDiversity), 0, outConfig, 12, 4);
            Array.Copy(BitConverter.GetBytes((Int32)gcfg.roamTrigger), 0, outConfig, 16, 4);
            Array.Copy(BitConverter.GetBytes((Int32)gcfg.roamDelta), 0, outConfig, 20, 4);
            Array.Copy(BitConverter.GetBytes((Int32)gcfg.roamPeriod), 0, outConfig, 24, 4);
            Array.Copy(BitConverter.GetBytes((Int32)gcfg.preamble), 0, outConfig, 28, 4);
            Array.Copy(BitConverter.GetBytes((Int32)gcfg.g_shortslot), 0, outConfig, 32, 4);
            Array.Copy(BitConverter.GetBytes((Int32)gcfg.BTcoexist), 0, outConfig, 36, 4);
            Array.Copy(BitConverter.GetBytes((Int32)gcfg.pingPayload), 0, outConfig, 40, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.pingTimeout), 0, outConfig, 44, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.pingDelay), 0, outConfig, 48, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.radioState), 0, outConfig, 52, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.displayPasswords), 0, outConfig, 56, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.adminOverride), 0, outConfig, 60, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.txMax), 0, outConfig, 64, 4);
            Array.Copy(BitConverter.GetBytes((Int32)gcfg.FCCtest), 0, outConfig, 68, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.testChannel), 0, outConfig, 72, 4);
            Array.Copy(BitConverter.GetBytes((Int32)gcfg.testRate), 0, outConfig, 76, 4);
            Array.Copy(BitConverter.GetBytes((Int32)gcfg.testPower), 0, outConfig, 80, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.regDomain), 0, outConfig, 84, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.ledUsed), 0, outConfig, 88, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.txTestTimeout), 0, outConfig, 92, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.WMEenabled), 0, outConfig, 96, 4);
            Array.Copy(BitConverter.GetBytes((Int32)gcfg.CCXFeatures), 0, outConfig, 100, 4);
            // certPath is copied for its own length. Up to MAX_CERT_PATH characters fit before
            // 169; a longer path runs into the adminPassword block.
            Array.Copy(Encoding.ASCII.GetBytes(gcfg.certPath), 0, outConfig, 104, gcfg.certPath.Length);

            // ASCII decoding gives exactly one character per byte, so this string is always 120
            // characters and fills 173 to 292.
            string adminpwdstring = Encoding.ASCII.GetString(gcfg.adminPassword.buffer, 0, CRYPT_BUFFER_SIZE);
            Array.Copy(Encoding.ASCII.GetBytes(adminpwdstring), 0, outConfig, 173, adminpwdstring.Length);
            Array.Copy(BitConverter.GetBytes(gcfg.bLRS), 0, outConfig, 297, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.avgWindow), 0, outConfig, 301, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.probeDelay), 0, outConfig, 305, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.polledIRQ), 0, outConfig, 309, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.keepAlive), 0, outConfig, 313, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.trayIcon), 0, outConfig, 317, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.aggScanTimer), 0, outConfig, 321, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.authTimeout), 0, outConfig, 325, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.autoProfile), 0, outConfig, 329, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.PMKcaching), 0, outConfig, 333, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.defAdhocChannel), 0, outConfig, 337, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.silentRunning), 0, outConfig, 341, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.scanDFSTime), 0, outConfig, 345, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.suppInfo), 0, outConfig, 349, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.uAPSD), 0, outConfig, 353, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.txMaxA), 0, outConfig, 357, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.adminFiles), 0, outConfig, 361, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.DFSchannels), 0, outConfig, 365, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.interferenceMode), 0, outConfig, 369, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.authServerType), 0, outConfig, 373, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.TTLSInnerMethod), 0, outConfig, 377, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.aLRS), 0, outConfig, 381, 4);
            Array.Copy(BitConverter.GetBytes(gcfg.roamPeriodms), 0, outConfig, 385, 2);
            Array.Copy(BitConverter.GetBytes(gcfg.Reserved), 0, outConfig, 387, 2);
            Array.Copy(BitConverter.GetBytes(gcfg.Reserved1), 0, outConfig, 389, 4);

            return result;
        }

        /// <summary>
        /// Mirror of ConvertGlobalsToByteArray, reading the same packed offsets. input must be at
        /// least 393 bytes, the end of Reserved1 at 389.
        /// </summary>
        private static SDCERR ConvertByteArrayToGlobals(ref byte[] input, ref SDCGlobalConfig gcfg)
        {
            SDCERR result = SDCERR.SDCERR_SUCCESS;

            gcfg.fragThreshold = BitConverter.ToUInt32(input, 0);
            gcfg.RTSThreshold = BitConverter.ToUInt32(input, 4);
            gcfg.RxDiversity = (RX_DIV)BitConverter.ToInt32(input, 8);
            gcfg.TxDiversity = (TX_DIV)BitConverter.ToInt32(input, 12);
            gcfg.roamTrigger = (ROAM_TRIG)BitConverter.ToInt32(input, 16);
            gcfg.roamDelta = (ROAM_DELTA)BitConverter.ToInt32(input, 20);
            gcfg.roamPeriod = (ROAM_PERIOD)BitConverter.ToInt32(input, 24);
            gcfg.preamble = (PREAMBLE)BitConverter.ToInt32(input, 28);
            gcfg.g_shortslot = (GSHORTSLOT)BitConverter.ToInt32(input, 32);
            gcfg.BTcoexist = (BT_COEXIST)BitConverter.ToInt32(input, 36);
            gcfg.pingPayload = (PING_PAYLOAD)BitConverter.ToInt32(input, 40);
            gcfg.pingTimeout = BitConverter.ToUInt32(input, 44);
            gcfg.pingDelay = BitConverter.ToUInt32(input, 48);
            gcfg.radioState = BitConverter.ToUInt32(input, 52);
            gcfg.displayPasswords = BitConverter.ToUInt32(input, 56);
            gcfg.adminOverride = BitConverter.ToUInt32(input, 60);
            gcfg.txMax = BitConverter.ToUInt32(input, 64);
            gcfg.FCCtest = (FCC_TEST)BitConverter.ToInt32(input, 68);
            gcfg.testChannel = BitConverter.ToUInt32(input, 72);
            gcfg.testRate = (BITRATE)BitConverter.ToInt32(input, 76);
            gcfg.testPower = (TXPOWER)BitConverter.ToInt32(input, 80);
            gcfg.regDomain = BitConverter.ToUInt32(input, 84);
            gcfg.ledUsed = BitConverter.ToUInt32(input, 88);
            gcfg.txTestTimeout = BitConverter.ToUInt32(input, 92);
            gcfg.WMEenabled = BitConverter.ToUInt32(input, 96);
            gcfg.CCXFeatures = (CCX_FEATURES)BitConverter.ToInt32(input, 100);
            gcfg.certPath = Encoding.ASCII.GetString(input, 104, MAX_CERT_PATH).Replace('\0', ' ').Trim();
            gcfg.adminPassword.buffer = new byte[CRYPT_BUFFER_SIZE];
            try
            {
                // A failed copy is swallowed, leaving the password buffer zeroed; decoding goes on
                // at 297 either way.
                Array.Copy(input, 173, gcfg.adminPassword.buffer, 0, CRYPT_BUFFER_SIZE);
            }
            catch (Exception) { }
            gcfg.bLRS = BitConverter.ToUInt32(input, 297);
            gcfg.avgWindow = BitConverter.ToUInt32(input, 301);
            gcfg.probeDelay = BitConverter.ToUInt32(input, 305);
            gcfg.polledIRQ = BitConverter.ToUInt32(input, 309);
            gcfg.keepAlive = BitConverter.ToUInt32(input, 313);
            gcfg.trayIcon = BitConverter.ToUInt32(input, 317);
            gcfg.aggScanTimer = BitConverter.ToUInt32(input, 321);
            gcfg.authTimeout = BitConverter.ToUInt32(input, 325);
            gcfg.autoProfile = BitConverter.ToUInt32(input, 329);
            gcfg.PMKcaching = BitConverter.ToUInt32(input, 333);
            gcfg.defAdhocChannel = BitConverter.ToUInt32(input, 337);
            gcfg.silentRunning = BitConverter.ToUInt32(input, 341);
            gcfg.scanDFSTime = BitConverter.ToUInt32(input, 345);
            gcfg.suppInfo = BitConverter.ToUInt32(input, 349);
            gcfg.uAPSD = BitConverter.ToUInt32(input, 353);
            gcfg.txMaxA = BitConverter.ToUInt32(input, 357);
            gcfg.adminFiles = BitConverter.ToUInt32(input, 361);
            gcfg.DFSchannels = BitConverter.ToUInt32(input, 365);
            gcfg.interferenceMode = BitConverter.ToUInt32(input, 369);
            gcfg.authServerType = BitConverter.ToUInt32(input, 373);
            gcfg.TTLSInnerMethod = BitConverter.ToUInt32(input, 377);
            gcfg.aLRS = BitConverter.ToUInt32(input, 381);
            gcfg.roamPeriodms = BitConverter.ToUInt16(input, 385);
            gcfg.Reserved = BitConverter.ToUInt16(input, 387);
            gcfg.Reserved1 = BitConverter.ToUInt32(input, 389);
            return result;
        }

        /// <summary>
        /// Reverse of ConvertThirdPartyConfigToByteArray; the name is zero-to-space trimmed.
        /// </summary>
        private static SDCERR ConvertByteArrayToThirdPartyConfig(ref byte[] input, ref SDC3rdPartyConfig cfg3rd)
        {
            SDCERR result = SDCERR.SDCERR_SUCCESS;

            cfg3rd.clientName = Encoding.ASCII.GetString(input, 0, CLIENT_NAME_SZ).Replace('\0', ' ').Trim();
            cfg3rd.powerSave = (POWERSAVE)BitConverter.ToInt32(input, CLIENT_NAME_SZ);
            cfg3rd.txPower = (TXPOWER)BitConverter.ToInt32(input, (CLIENT_NAME_SZ + 4));
            cfg3rd.bitRate = (BITRATE)BitConverter.ToInt32(input, (CLIENT_NAME_SZ + 8));
            cfg3rd.radioMode = (RADIOMODE)BitConverter.ToInt32(input, (CLIENT_NAME_SZ + 12));

            return result;
        }

        /// <summary>
        /// Decodes a 623-byte record back into cfg, the reverse of ConvertConfigToByteArray. The
        /// three names are read up to the first zero byte at or after the start of each slot, not
        /// space-trimmed like GetConfig does it, so each slot needs a terminator of its own.
        /// Without one the search runs on into the next field. With no zero anywhere after the
        /// start, IndexOf returns -1 and GetString throws. Only the 120-byte buffer of each CRYPT
        /// block is taken, starting 4 bytes past the block (115, 243, 371, 499); the size and
        /// offset on cfg keep whatever they held before the call.
        /// </summary>
        private static SDCERR ConvertByteArrayToConfig(ref byte[] input, ref SDCConfig cfg)
        {
            SDCERR result = SDCERR.SDCERR_SUCCESS;

            cfg.configName = Encoding.ASCII.GetString(input, 0, Array.IndexOf(input, (byte)0, 0));
            cfg.SSID = Encoding.ASCII.GetString(input, CONFIG_NAME_SZ, Array.IndexOf(input, (byte)0, CONFIG_NAME_SZ) - CONFIG_NAME_SZ);
            cfg.clientName = Encoding.ASCII.GetString(input, CONFIG_NAME_SZ + SSID_SZ, Array.IndexOf(input, (byte)0, CONFIG_NAME_SZ + SSID_SZ) - (CONFIG_NAME_SZ + SSID_SZ));
            cfg.txPower = BitConverter.ToInt32(input, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ);
            cfg.authType = (AUTH)BitConverter.ToInt32(input, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int));
            cfg.eapType = (EAPTYPE)BitConverter.ToInt32(input, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 2);
            cfg.powerSave = (POWERSAVE)BitConverter.ToInt32(input, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 3);
            cfg.wepType = (WEPTYPE)BitConverter.ToInt32(input, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 4);
            cfg.bitRate = (BITRATE)BitConverter.ToInt32(input, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 5);
            cfg.radioMode = (RADIOMODE)BitConverter.ToInt32(input, CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 6);
            // The copies below need non-null destinations, so the four buffers are allocated
            // first. If a copy throws, the exception is swallowed, and that buffer and the ones
            // after it stay all zeros.
            cfg.userName.buffer = new byte[CRYPT_BUFFER_SIZE];
            cfg.userPwd.buffer = new byte[CRYPT_BUFFER_SIZE];
            cfg.PSK.buffer = new byte[CRYPT_BUFFER_SIZE];
            cfg.WEPKeys.buffer = new byte[CRYPT_BUFFER_SIZE];
            try
            {
                Array.Copy(input, (CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 8), cfg.userName.buffer, 0, CRYPT_BUFFER_SIZE);
                Array.Copy(input, (CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 8 + CRYPT_BUFFER_SIZE + sizeof(uint) * 2), cfg.userPwd.buffer, 0, CRYPT_BUFFER_SIZE);
                Array.Copy(input, (CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 8 + (CRYPT_BUFFER_SIZE + sizeof(uint) * 2) * 2), cfg.PSK.buffer, 0, CRYPT_BUFFER_SIZE);
                Array.Copy(input, (CONFIG_NAME_SZ + SSID_SZ + CLIENT_NAME_SZ + sizeof(int) * 8 + (CRYPT_BUFFER_SIZE + sizeof(uint) * 2) * 3), cfg.WEPKeys.buffer, 0, CRYPT_BUFFER_SIZE);
            }
            catch (Exception) { }

            return result;
        }

        //!<summary>Retrieves information about a configuration file.</summary>
        //!<param name="name">Name of configuration file</param>
        //!<param name="cfg">Configuration file info</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!</returns>
        public static SDCERR GetConfigFileInfo(string name, ref CONFIG_FILE_INFO cfg)
        {
            // One byte longer than the name, so a zero byte always follows the copied characters.
            byte[] cname = new byte[name.Length + 1];
            Array.Copy(Encoding.ASCII.GetBytes(name), cname, name.Length);

            // CONFIG_FILE_INFO_SIZE is the packed size of the native record: 4-byte numConfigs at
            // 0, one-byte flags at 4 and 5, and 4-byte sdkVersion at 6, so 4 + 1 + 1 + 4 = 10. The
            // reads below depend on exactly these offsets.
            byte[] cfgbytes = new byte[CONFIG_FILE_INFO_SIZE];
            SDCERR result = getConfigFileInfo(cname, cfgbytes);

            // Decoded whatever the call returned, so a failed lookup leaves cfg holding whatever
            // the buffer held, zeros where nothing was written.
            cfg.numConfigs = BitConverter.ToUInt32(cfgbytes, 0);
            cfg.globalConfigPresent = cfgbytes[4];
            cfg.thirdPartyConfigPresent = cfgbytes[5];
            cfg.sdkVersion = BitConverter.ToUInt32(cfgbytes, 6);
            return result;
        }

        //!<summary>Imports all configurations (global and 3rd party) from a text file, replacing whatever configurations currently exist.</summary>
        //!<param name="filename">The name of the text file to create</param>
        //!<param name="configThirdParty">The 3rdparty configuration to import</param>
        //!<param name="configGlobal">The global configuration to import</param>
        //!<param name="configs">The array of configurations to import(at least MAX_CFGS elements in array)</param>
        //!<param name="import3rdparty">false = don't import 3rd party cfg from the file.</param>
        //!<param name="importglobal">false = don't import global cfg from the file.</param>
        //!<param name="importconfigs">false = don't import configs from the file.</param>
        //!<param name="numconfigs">on output, number of configurations imported</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!<para>SDCERR_INVALID_FILE = unable to open or create the text file</para>
        //!</returns>
        public static SDCERR ImportSettings(string filename,
                                              ref SDC3rdPartyConfig configThirdParty,
                                              ref SDCGlobalConfig configGlobal,
                                              ref SDCConfig[] configs,
                                              bool import3rdparty,
                                              bool importglobal,
                                              bool importconfigs,
                                              ref UInt32 numconfigs)
        {
            SDCERR result = SDCERR.SDCERR_SUCCESS;
            SDC_ALL all = new SDC_ALL();
            // The extra byte leaves a zero after the copied file name.
            byte[] cname = new byte[filename.Length + 1];
            Array.Copy(Encoding.ASCII.GetBytes(filename), cname, filename.Length);
            // All three blocks are allocated whatever the import flags say. The flags only choose
            // which results are read back into the caller's structures.
            all.configThirdParty = Marshal.AllocHGlobal(Marshal.SizeOf(configThirdParty));
            all.configGlobal = Marshal.AllocHGlobal(Marshal.SizeOf(configGlobal));
            all.configs = Marshal.AllocHGlobal(SDCCONFIG_SIZE * MAX_CFGS);
            // The count passed in ends up 0, and on success it carries back the number the native
            // side filled in.
            all.numConfigs = (UInt32)configs.Length;
            all.numConfigs = 0; // workaround

            result = importSettings(cname, ref all);
            if (result == SDCERR.SDCERR_SUCCESS)
            {
                if (import3rdparty)
                {
                    // Each copy size equals the size allocated for its block above, so every copy
                    // stays inside its block.
                    byte[] cfgbytes = new byte[Marshal.SizeOf(typeof(SDC3rdPartyConfig))];
                    Marshal.Copy(all.configThirdParty, cfgbytes, 0, cfgbytes.Length);
                    ConvertByteArrayToThirdPartyConfig(ref cfgbytes, ref configThirdParty);
                }
                if (importglobal)
                {
                    byte[] cfgbytes = new byte[Marshal.SizeOf(typeof(SDCGlobalConfig))];
                    Marshal.Copy(all.configGlobal, cfgbytes, 0, cfgbytes.Length);
                    ConvertByteArrayToGlobals(ref cfgbytes, ref configGlobal);
                }
                if (importconfigs)
                {
                    // numconfigs is updated only when importconfigs is set and the call succeeded.
                    numconfigs = all.numConfigs;
                    int configCounter = 0;
                    byte[] cfgsbytes = new byte[SDCCONFIG_SIZE * MAX_CFGS];
                    byte[] onecfgbyte = new byte[SDCCONFIG_SIZE];
                    Array.Clear(cfgsbytes, 0, SDCCONFIG_SIZE * MAX_CFGS);
                    Array.Clear(onecfgbyte, 0, SDCCONFIG_SIZE);
                    Marshal.Copy(all.configs, cfgsbytes, 0, cfgsbytes.Length);
                    // The count comes from the native side. configs must have at least numconfigs
                    // elements, and a count above MAX_CFGS makes the slice copy run past the
                    // 12460-byte buffer and throw.
                    for (int i = 0; i < numconfigs; i++)
                    {
                        Array.Copy(cfgsbytes, configCounter, onecfgbyte, 0, SDCCONFIG_SIZE);
                        // Decoded with the zero-terminator reader, so each imported name slot
                        // needs a zero byte.
                        ConvertByteArrayToConfig(ref onecfgbyte, ref configs[i]);
                        configCounter += SDCCONFIG_SIZE;
                    }
                }
            }
            // Freed only after every read from the blocks; all three were allocated above, so each
            // pointer here is live.
            Marshal.FreeHGlobal(all.configs);
            Marshal.FreeHGlobal(all.configGlobal);
            Marshal.FreeHGlobal(all.configThirdParty);

            return result;
        }

        //!<summary>Exports all configurations (global and 3rd party) to a text file.</summary>
        //!<param name="filename">The name of the text file to create</param>
        //!<param name="configThirdParty">The 3rdparty configuration to export</param>
        //!<param name="configGlobal">The global configuration to export</param>
        //!<param name="configs">The configurations to export</param>
        //!<param name="confignum">The number of configurations to export</param>
        //!<param name="export3rdparty">true = export 3rd party cfg to the file.</param>
        //!<param name="exportglobal">true = export global cfg to the file.</param>
        //!<param name="exportconfigs">true = export configs to the file.</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!<para>SDCERR_INVALID_FILE = unable to open or create the text file</para>
        //!</returns>
        public static SDCERR ExportSettings(string filename,
                                              ref SDC3rdPartyConfig configThirdParty,
                                              ref SDCGlobalConfig configGlobal,
                                              ref SDCConfig[] configs,
                                              UInt32 confignum,
                                              bool export3rdparty,
                                              bool exportglobal,
                                              bool exportconfigs)
        {
            SDC_ALL all = new SDC_ALL();
            SDCERR result = SDCERR.SDCERR_SUCCESS;

            // Starts as confignum and is reset to 0 below when configs are not exported, so the
            // count agrees with a zero configs pointer.
            all.numConfigs = confignum;
            byte[] cname = new byte[filename.Length + 1];
            Array.Copy(Encoding.ASCII.GetBytes(filename), cname, filename.Length);
            // Only the requested parts get unmanaged blocks. The others stay IntPtr.Zero from new
            // SDC_ALL().
            if (export3rdparty)
            {
                byte[] cfgbytes;
                all.configThirdParty = Marshal.AllocHGlobal(Marshal.SizeOf(configThirdParty));
                ConvertThirdPartyConfigToByteArray(ref configThirdParty, out cfgbytes);
                Marshal.Copy(cfgbytes, 0, all.configThirdParty, cfgbytes.Length);
            }
            if (exportglobal)
            {
                byte[] cfgbytes;
                all.configGlobal = Marshal.AllocHGlobal(Marshal.SizeOf(configGlobal));
                ConvertGlobalsToByteArray(ref configGlobal, out cfgbytes);
                Marshal.Copy(cfgbytes, 0, all.configGlobal, cfgbytes.Length);
            }
            if (exportconfigs)
            {
                all.configs = Marshal.AllocHGlobal(SDCCONFIG_SIZE * MAX_CFGS);
                int configCounter = 0;
                byte[] cfgsbytes = new byte[SDCCONFIG_SIZE * MAX_CFGS];
                byte[] onecfgbyte;
                // confignum must not exceed MAX_CFGS or configs.Length; past 20 the copy into the
                // 12460-byte buffer throws.
                for (int i = 0; i < confignum; i++)
                {
                    ConvertConfigToByteArray(configs[i], out onecfgbyte);
                    Array.Copy(onecfgbyte, 0, cfgsbytes, configCounter, SDCCONFIG_SIZE);
                    configCounter += SDCCONFIG_SIZE;
                }
                // The whole 12460-byte buffer is copied, so records past confignum go over as
                // zeros.
                Marshal.Copy(cfgsbytes, 0, all.configs, cfgsbytes.Length);
            }
            else
            {
                all.numConfigs = 0;
            }

            // Only the native call is guarded, and its exceptions become SDCERR_FAIL.
            try
            {
                result = exportSettings(cname, ref all);
            }
            catch (Exception) { result = SDCERR.SDCERR_FAIL; }

            // Marshal.FreeHGlobal does nothing for IntPtr.Zero, so blocks that were never
            // allocated can go through the same three calls.
            Marshal.FreeHGlobal(all.configs);
            Marshal.FreeHGlobal(all.configGlobal);
            Marshal.FreeHGlobal(all.configThirdParty);

            return result;
        }

        //!<summary>Retrieves the Taldavia Wi-Fi interface name</summary>
        //!<param name="name">Wi-FI interface name</param>
        //!<returns>
        //!<para>SDCERR_SUCCESS = success</para>
        //!</returns>
        public static SDCERR LRD_WF_GetInterfaceName(StringBuilder name)
        {
            // CONFIG_NAME_SZ (33) bytes are read. The text is appended to the builder, and the
            // result is always SDCERR_SUCCESS.
            byte[] bytes = new byte[CONFIG_NAME_SZ];
            get_IF_name2(bytes);
            name.Append(Encoding.ASCII.GetString(bytes, 0, CONFIG_NAME_SZ).Replace('\0', ' ').Trim());
            return SDCERR.SDCERR_SUCCESS;
        }
        #endregion
        
        #region Enums
        //! <summary>Values for the Auth Type parameter(AuthMode).</summary>
        public enum AUTH
        {
            //! <summary>Open</summary>
            AUTH_OPEN = 0,
            //! <summary>Shared</summary>
            AUTH_SHARED ,
            //! <summary>Network EAP</summary>
            AUTH_NETWORK_EAP
        }

        //! <summary>Values for the Bit Rate parameter.</summary>
        public enum BITRATE
        {
            //! <summary>AUTO</summary>
            BITRATE_AUTO,
            //! <summary>1 Mbps</summary>
            BITRATE_1 = 2,
            //! <summary>2 Mbps</summary>
            BITRATE_2 = 4,
            //! <summary>5.5 Mbps</summary>
            BITRATE_5_5 = 11,
            //! <summary>6 Mbps</summary>
            BITRATE_6 = 12,
            //! <summary>9 Mbps</summary>
            BITRATE_9 = 18,
            //! <summary>11 Mbps</summary>
            BITRATE_11 = 22,
            //! <summary>12 Mbps</summary>
            BITRATE_12 = 24,
            //! <summary>18 Mbps</summary>
            BITRATE_18 = 36,
            //! <summary>24 Mbps</summary>
            BITRATE_24 = 48,
            //! <summary>36 Mbps</summary>
            BITRATE_36 = 72,
            //! <summary>48 Mbps</summary>
            BITRATE_48 = 96,
            //! <summary>54 Mbps</summary>
            BITRATE_54 = 108,
            //! <summary>6.5 Mbps</summary>
            BITRATE_6_5 = 13,
            //! <summary>13 Mbps</summary>
            BITRATE_13 = 26,
            //! <summary>19.5 Mbps</summary>
            BITRATE_19_5 = 39,
            //! <summary>26 Mbps</summary>
            BITRATE_26 = 52,
            //! <summary>39 Mbps</summary>
            BITRATE_39 = 78,
            //! <summary>52 Mbps</summary>
            BITRATE_52 = 104,
            //! <summary>58.5 Mbps</summary>
            BITRATE_58_5= 117,
            //! <summary>65 Mbps</summary>
            BITRATE_65 = 130,
            //! <summary>72 Mbps</summary>
            BITRATE_72 = 144,
            //! <summary>7.2 Mbps</summary>
            BITRATE_7_2 = 14,
            //! <summary>14.4 Mbps</summary>
            BITRATE_14_4 = 28,
            //! <summary>21.7 Mbps</summary>
            BITRATE_21_7 = 42,
            //! <summary>28.9 Mbps</summary>
            BITRATE_28_9 = 56,
            //! <summary>43.3 Mbps</summary>
            BITRATE_43_3 = 86,
            //! <summary>57.8 Mbps</summary>
            BITRATE_57_8 = 114
        }

        //! <summary>Values for the Bit Coexistence (Bluetooth) parameter.</summary>
        public enum BT_COEXIST
        {
            //! <summary>BT Off</summary>
            BT_OFF,
            //! <summary>BT On</summary>
            BT_ON
        }

        //! <summary>Values for the Card state in radio status structure.</summary>
        public enum CARDSTATE
        {
            //! <summary>Card not inserted</summary>
            CARDSTATE_NOT_INSERTED,
            //! <summary>Card inserted but no AP association</summary>
            CARDSTATE_NOT_ASSOCIATED,
            //! <summary>Card inserted and associated to an AP</summary>
            CARDSTATE_ASSOCIATED,
            //! <summary>Card inserted and authenticated to an AP</summary>
            CARDSTATE_AUTHENTICATED,
            //! <summary>FCC test mode</summary>
            CARDSTATE_FCCTEST,
            //! <summary>Card is not an SDC</summary>
            CARDSTATE_NOT_SDC,
            //! <summary>Radio is not enabled</summary>
            CARDSTATE_DISABLED,
            //! <summary>Card in error state</summary>
            CARDSTATE_ERROR,
            //! <summary>Card in AP mode</summary>
            CARDSTATE_AP_MODE
        }
        //! <summary>Values for the CCX(Cisco Compatible eXtensions) Features parameter.</summary>
        public enum CCX_FEATURES
        {
            //! <summary>CCX Optimized</summary>
            CCX_OPTIMIZED,
            //! <summary>CCX Full</summary>
            CCX_FULL,
            //! <summary>CCX off</summary>
            CCX_OFF
        }

        //! <summary>Certification/Key Location Enumeration</summary>
        public enum CERTLOCATION
        {
            //! <summary>N/A</summary>
            CERT_NONE,
            //! <summary>File</summary>
            CERT_FILE,
            //! <summary>All Stores</summary>
            CERT_FULL_STORE,
            //! <summary>Current User Stores</summary>
            CERT_IN_STORE
        }

        //!  <summary>The CF10G_STATUS structure used by SDCGetCurrentStatus.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct CF10G_STATUS
        {
            //! <summary>State of card.</summary>
            public CARDSTATE cardState;
            //! <summary>Data buffer for 33 chars, active config name.</summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CONFIG_NAME_SZ)]
            public string configName;
            //! <summary>Data buffer for six 6 chars.</summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] client_MAC;
            //! <summary>Data buffer for four 4 chars.</summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] client_IP;
            //! <summary>Data buffer for 17 chars.</summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CLIENT_NAME_SZ)]
            public string clientName;
            //! <summary>Data buffer for six 6 chars.</summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] AP_MAC;
            //! <summary>Data buffer for four 4 chars.</summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] AP_IP;
            //! <summary>Data buffer for 17 chars.</summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CLIENT_NAME_SZ)]
            public string APName;
            //! <summary>EAP type for authentication.</summary>
            public EAPTYPE eapType;
            //! <summary>Radio channel</summary>
            public UInt32 channel;
            //! <summary>Signal Strength</summary>
            public Int32 rssi;
            //! <summary>Data rate</summary>
            public BITRATE bitRate;
            //! <summary>Transmit Power</summary>
            public TXPOWER txPower;
            //! <summary>Driver version of radio</summary>
            public Int32 driverVersion;
            //! <summary>Radio Type</summary>
            public RADIOTYPE radioType;
            //!<summary>maximum time between DTIMs broadcasts.</summary>
            public UInt32 DTIM;
            //!<summary>time between beacon broadcasts.</summary>
            public UInt32 beaconPeriod;
            //!<summary>number of beacons received since Initialization.</summary>
            public UInt32 beaconsReceived;
        }

        //!  <summary>The CONFIGFILEINFO structure used by GetConfigFileInfo.</summary>
        public struct CONFIG_FILE_INFO
        {
            //! <summary>Number of configs in the file.</summary>
            public UInt32 numConfigs;
            //! <summary>1 if global present in the file, otherwise 0.</summary>
            public byte globalConfigPresent;
            //! <summary>1 if 3rd party is present in the file, otherwise 0.</summary>
            public byte thirdPartyConfigPresent;
            //! <summary>SDK version loading the database(OS is Operating System 0=Windows/CE 1=Linux)</summary>
            public UInt32 sdkVersion;
        }

        //!<summary>Values for the DFS Channels parameter.</summary>
        public enum DFS_CHANNELS
        {
            //!<summary>DFS Off</summary>
            DFS_OFF,
            //!<summary>All DFS Allowed</summary>
            DFS_FULL,
            //!<summary>Optimized DFS Allowed</summary>
            DFS_OPTIMIZED
        }

        //! <summary>Enumerated types to report the driver model.</summary>
        public enum DriverNDISVersion
        {
                    /*  This enumeration is currently limited in usage to use with the function:
                        "DriverNdisVer()".  Please review the specific requirements of"DriverNdisVer()" in
                        the SDK Users Guide.
                        Notes:
                        1) This enum is only available when using the SDK with the FLX-D605P or FLX-D604P PCMCIA radios.
                        2)  NDIS6.1 and NDIS6.2 are both supported by Vista but for all "explicit" API calls available
                        from this SDK, the driver will return an NDIS version of NDIS6.1.  For the purposes of this
                        SDK there is no difference between NDIS6.1 and NDIS6.2 and the SDK uses it only as information
                        to determine the underlying OS version.
                        */
            //! <summary>NDIS0</summary>
            NDIS0,
            //! <summary>NDIS5</summary>
            NDIS5,
            //! <summary>NDIS6.0</summary>
            NDIS60,
            //! <summary>NDIS6.1</summary>
            NDIS61,
            //! <summary>NDIS6.2</summary>
            NDIS62,
            //! <summary>NDIS6.3</summary>
            NDIS63
        }

        //! <summary>Values for the EAP Type parameter.</summary>
        public enum EAPTYPE
        {
            //! <summary>None</summary>
            EAP_NONE,
            //! <summary>LEAP</summary>
            EAP_LEAP,
            //! <summary>EAP-FAST</summary>
            EAP_EAPFAST,
            //! <summary>PEAP-MS-CHAP V2</summary>
            EAP_PEAPMSCHAP,
            //! <summary>PEAP-GTC</summary>
            EAP_PEAPGTC,
            //! <summary>EAP-TLS</summary>
            EAP_EAPTLS,
            //! <summary>EAP-TTLS</summary>
            EAP_EAPTTLS,
            //! <summary>PEAP-TLS</summary>
            EAP_PEAPTLS,
            //! <summary>WAPI Cert</summary>
            EAP_WAPI_CERT
        }

        //! <summary>Values for the FCC Test Mode parameter.</summary>
        public enum FCC_TEST
        {
            //! <summary>FCC tests off</summary>
            FCCTEST_OFF,
            //! <summary>FCC Tx test</summary>
            FCCTEST_TX,
            //! <summary>FCC RX test</summary>
            FCCTEST_RX = 3,
            //! <summary>FCC frequency test</summary>
            FCCTEST_FREQ = 2
        }

        //! <summary>Values for the G Short Slot parameter.</summary>
        public enum GSHORTSLOT
        {
            //! <summary>Auto</summary>
            GSHORT_AUTO,
            //! <summary>Off</summary>
            GSHORT_OFF,
            //! <summary>On</summary>
            GSHORT_ON
        }

        //! <summary>Values for the Interference Mode select for SDC45.</summary>
        public enum INTERFERENCE
        {
            //! <summary>No interference</summary>
            INTER_NONE,
            //! <summary>Non-standard/non-WLAN interference only</summary>
            INTER_NONWLAN,
            //! <summary>Standard/WLAN interference</summary>
            INTER_WLAN,
            //! <summary>Combination of INTER_NONWLAN and INTER_WLAN</summary>
            INTER_AUTO
        }

        //! <summary>The LRD_WF_BSSLIST structure used by GetBSSList.</summary>
        public struct LRD_WF_BSSID_LIST
        {
            //! <summary>number of entries</summary>
            public UInt32 NumberOfItems;
            //! <summary>variable length data</summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1, ArraySubType = UnmanagedType.Struct)]
            public LRD_WF_SCAN_ITEM_INFO[] Bssid;
        }

        //! <summary>Values to report the underlying Microsoft AP StartNetwork BSSType.</summary>
        public enum LRD_WF_BSSTYPE
        {
            //! <summary>Infrastructure</summary>
	        INFRASTRUCTURE,
            //! <summary>Ad Hoc</summary>
            ADHOC
        }

        //! <summary>The LRD_WF_COMPONENT_VERSIONS structure used by LRD_WF_GetComponentVersions.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct LRD_WF_COMPONENT_VERSIONS
        {
            //! <summary>Component name.</summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = COMPONENT_NAME_SIZE)]
            public string componentName;
            //! <summary>Component version name.</summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = COMPONENT_VERSION_SIZE)]
            public string componentVersion;
        }

        //! <summary>List of LRS channels.</summary>
        public struct LRD_WF_LRSChannels
        {
            //! <summary>channels for LRS probing</summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = LRS_MAX_CHAN)]
            public UInt32[] chan;
        }

        //! <summary>The LRD_WF_SCAN_ITEM_INFO structure used by GetBSSList.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct LRD_WF_SCAN_ITEM_INFO
        {
            //! <summary>radio channel</summary>
            public int channel;
            //! <summary>signal strength</summary>
            public int rssi;
            //! <summary>mask of supported security types</summary>
            public UInt32 securityMask;
            //! <summary>Underlying Microsoft AP StartNetwork BSSType</summary>
            public LRD_WF_BSSTYPE bssType;
            //! <summary>reserved for future additions.</summary>
            public UInt32 reserved;
            //! <summary>BSSID</summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = LRD_WF_MAC_ADDR_LEN)]
            public string bssidMac;
            //! <summary>SSID for the target network</summary>
            public LRD_WF_SSID ssid;
        }

        //! <summary> SSID(Service Set Identifier), a.k.a Network Name. Upto 32 bytes.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct LRD_WF_SSID
        {
            //! <summary>current length of the SSID of the AP/Station</summary>
            public byte len;
            //! <summary>a fixed(max) length array to store the SSID of a AP/Station</summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = LRD_WF_MAX_SSID_LEN)]
            public byte[] val;
        }

        //! <summary>Values for the Ping Payload parameter.</summary>
        public enum PING_PAYLOAD
        {
            //! <summary>Buffer Size 32B</summary>
            PP_32 = 32,
            //! <summary>Buffer Size 64B</summary>
            PP_64 = 64,
            //! <summary>Buffer Size 128B</summary>
            PP_128 = 128,
            //! <summary>Buffer Size 256B</summary>
            PP_256 = 256,
            //! <summary>Buffer Size 512B</summary>
            PP_512 = 512,
            //! <summary>Buffer Size 1024B</summary>
            PP_1024 = 1024
        }

        //! <summary>Values for the Power Save Mode parameter.</summary>
        public enum POWERSAVE
        {
            //! <summary>PS Off (CAM)</summary>
            POWERSAVE_OFF,
            //! <summary>PS Max</summary>
            POWERSAVE_MAX,
            //! <summary>PS Fast</summary>
            POWERSAVE_FAST
        }

        //! <summary>Values for the Tx Preamble parameter.</summary>
        public enum PREAMBLE
        {
            //! <summary>Automatic Short Preamble Detection</summary>
            PRE_AUTO,
            //! <summary>Short Mode</summary>
            PRE_SHORT,
            //! <summary>Long Mode</summary>
            PRE_LONG
        }

        //! <summary>Values for the Radio Chip Set parameter.</summary>
        public enum RADIOCHIPSET
        {
            //! <summary>Null</summary>
            RADIOCHIPSET_NONE,
            //! <summary>CF10</summary>
            RADIOCHIPSET_SDC10,
            //! <summary>CF15</summary>
            RADIOCHIPSET_SDC15,
            //! <summary>CS30</summary>
            RADIOCHIPSET_SDC30,
            //! <summary>SDC40L</summary>
            RADIOCHIPSET_SDC40L,
            //! <summary>SDC40L without WiFi and BT device</summary>
            RADIOCHIPSET_SDC40NBT,
            //! <summary>SDC45</summary>
            RADIOCHIPSET_SDC45,
            //! <summary>SDC50</summary>
            RADIOCHIPSET_SDC50
        }

        //! <summary>Values for the Radio Mode parameter.</summary>
        public enum RADIOMODE
        {
            //! <summary>B only</summary>
            RADIOMODE_B_ONLY = 0,
            //! <summary>Auto: B or BG</summary>
            RADIOMODE_BG,
            //! <summary>G only</summary>
            RADIOMODE_G_ONLY,
            //! <summary>Auto: with LRS</summary>
            RADIOMODE_BG_LRS,
            //! <summary>Reserved for A/B</summary>
            RADIOMODE_A_ONLY,
            //! <summary>ABG</summary>
            RADIOMODE_ABG,
            //! <summary>BGA</summary>
            RADIOMODE_BGA,
            //! <summary>Ad hoc</summary>
            RADIOMODE_ADHOC,
            //! <summary>G-only (draft 802.11n)</summary>
            RADIOMODE_GN,
            //! <summary>A-Only (draft 802.11n)</summary>
            RADIOMODE_AN,
            //! <summary>B/A/G (draft 802.11n)</summary>
            RADIOMODE_ABGN,
            //! <summary>B/G/A (draft 802.11n)</summary>
            RADIOMODE_BGAN,
            //! <summary>B/G (draft 802.11n)</summary>
            RADIOMODE_BGN
        };

        //! <summary>Values for the Radio Type parameter.</summary>
        public enum RADIOTYPE
        {
            //! <summary>BG without transmit feature</summary>
            RADIOTYPE_BG,
            //! <summary>ABG without transmit feature</summary>
            RADIOTYPE_ABG,
            //! <summary>NBG without transmit feature</summary>
            RADIOTYPE_NBG,
            //! <summary>NABG without transmit feature</summary>
            RADIOTYPE_NABG,
            //! <summary>BG with transmit feature</summary>
            RADIOTYPE_AR_BG = 256,
            //! <summary>ABG with transmit feature</summary>
            RADIOTYPE_AR_ABG,
            //! <summary>NBG with transmit feature</summary>
            RADIOTYPE_AR_NBG,
            //! <summary>NABG with transmit feature</summary>
            RADIOTYPE_AR_NABG,
            //! <summary>Deprecated: TX-capable non-SDC radio</summary>
            RADIOTYPE_NOT_SDC = 100,
            //! <summary>Deprecated:one TX seen on non-SDC</summary>
            RADIOTYPE_NOT_SDC_1
        };

        //! <summary>Regulatory Domain Enumeration</summary>
        public enum REG_DOMAIN
        {
            /*
             valid reg domains are:
               FCC (US)
               ETSI (Europe)
               TELEC (Japan)
               WORLDWIDE
               KCC (Korea)
               CANADA
               FRANCE
               ENGLAND
               AUSTRALIA
               NEW ZEALAND
            */
            //! <summary>USA</summary>
            REG_FCC,
            //! <summary>Europe</summary>
            REG_ETSI,
            //! <summary>Japan</summary>
            REG_TELEC,
            //! <summary>Worldwide</summary>
            REG_WW,
            //! <summary>South Korea</summary>
            REG_KCC,
            //! <summary>Canada</summary>
            REG_CA,
            //! <summary>France</summary>
            REG_FR,
            //! <summary>England</summary>
            REG_GB,
            //! <summary>Australia</summary>
            REG_AU,
            //! <summary>New Zealand</summary>
            REG_NZ,
            //! <summary>China</summary>
            REG_CN,
            //! <summary>No valid reg domain</summary>
            REG_MAX = 64
        }

        //! <summary>Values for the Roam Delta parameter.</summary>
        public enum ROAM_DELTA
        {
            //! <summary>0dB</summary>
            RDELTA_0 = 0,
            //! <summary>5dB</summary>
            RDELTA_5 = 5,
            //! <summary>10dB</summary>
            RDELTA_10 = 10,
            //! <summary>15dB</summary>
            RDELTA_15 = 15,
            //! <summary>20dB</summary>
            RDELTA_20 = 20,
            //! <summary>25dB</summary>
            RDELTA_25 = 25,
            //! <summary>30dB</summary>
            RDELTA_30 = 30,
            //! <summary>35dB</summary>
            RDELTA_35 = 35,
            //! <summary>40dB</summary>
            RDELTA_40 = 40,
            //! <summary>45dB</summary>
            RDELTA_45 = 45,
            //! <summary>50dB</summary>
            RDELTA_50 = 50,
            //! <summary>55dB</summary>
            RDELTA_55 = 55
        }

        //! <summary>Values for the Roam Period parameter.</summary>
        public enum ROAM_PERIOD
        {
            /// <summary>
            /// Each value times 100 ms gives the period, so RPERIOD_25 is 2.5 s; RPERIOD_0 is the
            /// exception, noted as 100 ms.
            /// </summary>
            RPERIOD_0 = 0,          //! <summary>100ms</summary>
            RPERIOD_5 = 5,          //! <summary>500ms</summary>
            RPERIOD_10 = 10,        //! <summary>1s</summary>
            RPERIOD_15 = 15,        //! <summary>1.5s</summary>
            RPERIOD_20 = 20,        //! <summary>2s</summary>
            RPERIOD_25 = 25,        //! <summary>2.5s</summary>
            RPERIOD_30 = 30,        //! <summary>3s</summary>
            RPERIOD_35 = 35,        //! <summary>3.5s</summary>
            RPERIOD_40 = 40,        //! <summary>4s</summary>
            RPERIOD_45 = 45,        //! <summary>4.5s</summary>
            RPERIOD_50 = 50,        //! <summary>5s</summary>
            RPERIOD_55 = 55,        //! <summary>5.5s</summary>
            RPERIOD_60 = 60         //! <summary>6s</summary>
        }

        //! <summary>Values for the Roam Trigger parameter. Only supported by SDC40 driver version 3.0.0.27 and newer.</summary>
        public enum ROAM_TRIG
        {
            //! <summary>-50 dBm</summary>
            RTRIG_50 = 50,
            //! <summary>-55 dBm </summary>
            RTRIG_55 = 55,
            //! <summary>-60 dBm</summary>
            RTRIG_60 = 60,
            //! <summary>-65 dBm</summary>
            RTRIG_65 = 65,
            //! <summary>-70 dBm</summary>
            RTRIG_70 = 70,
            //! <summary>-75 dBm</summary>
            RTRIG_75 = 75,
            //! <summary>-80 dBm</summary>
            RTRIG_80 = 80,
            //! <summary>-85 dBm</summary>
            RTRIG_85 = 85,
            //! <summary>-90 dBm</summary>
            RTRIG_90 = 90
        }

        //!  <summary>Values for the Receive Diversity parameter.</summary>
        public enum RX_DIV
        {
            //! <summary>Main only</summary>
            RXDIV_MAIN,
            //! <summary>Aux only</summary>
            RXDIV_AUX,
            //! <summary>Default Aux</summary>
            RXDIV_START_AUX,
            //! <summary>Default Main</summary>
            RXDIV_START_MAIN
        }

        //!  <summary>The SCAN_ITEM_INFO used by SDC_802_11_BSSID_LIST_EX.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct SCAN_ITEM_INFO
        {
            /// <summary>
            /// Mirrors the 92-byte scan record that GetBSSIDList decodes by hand: ssid in 40 bytes
            /// at 0 and bssid in 20 bytes at 40, then seven Int32 from 60 to 87. The decoding does
            /// not use these attributes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string ssid;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string bssid;
            public Int32 freq;
            public Int32 channel;
            public Int32 rssi;
            public Int32 security;
            public EAPTYPE eapType;
            public WEPTYPE wepType;
            public Int32 adHocMode;
        }

        //!  <summary>The SDC3rdPartyConfig is the global settings structure used for all third party configurations.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct SDC3rdPartyConfig
        {
            //! <summary>Client name. 17 bytes including NULL. If NULL it defaults to "WM".</summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CLIENT_NAME_SZ)]
            public string clientName;
            //! <summary>security</summary>
            public POWERSAVE powerSave;
            //! <summary>Power Level</summary>
            public TXPOWER txPower;
            //! <summary>Supported Data Rate</summary>
            public BITRATE bitRate;
            //! <summary>Mode Selection</summary>
            public RADIOMODE radioMode;

        }

        //!  <summary>The SDCConfig is the structure used for all configurations.</summary>
        //! <remarks>For *_SZ constants, there is usually 1 more to the size for the NULL terminator, in some cases
        //! needed by radio(such as SSID). The buffer is allocated for sending over to the unmanaged operating system.
        //! It differs from .NET managed StringBuilder class, which handles encoding/decoding in an OS independent way.
        //! Due to the fact, most commands deal with the SDCConfig structure internally with pack and unpacking them byte
        //! by byte, it is often beneficial to access configuration items directly however, while maintaining ease of use.
        //! We use Arrays for this purpose.</remarks>
        [StructLayout(LayoutKind.Sequential, Size = SDCCONFIG_SIZE, CharSet = CharSet.Auto)]
        public struct SDCConfig
        {
            /// <summary>
            /// The wrapper methods never marshal this struct; they build and read the 623-byte
            /// record by hand. Reordering these fields has no effect on the record, while the
            /// offsets in those helpers define it.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CONFIG_NAME_SZ)]
            public string configName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = SSID_SZ)]
            public string SSID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CLIENT_NAME_SZ)]
            public string clientName;
            public int txPower;
            public AUTH authType;
            public EAPTYPE eapType;
            public POWERSAVE powerSave;
            public WEPTYPE wepType;
            public BITRATE bitRate;
            public RADIOMODE radioMode;
            public CRYPT userName;
            public CRYPT userPwd;
            public CRYPT PSK;
            public CRYPT WEPKeys;
        }


        //!  <summary>CRYPT Encrypt string</summary>
        public struct CRYPT
        {
            /// <summary>
            /// The marshalled form is 128 bytes: size at 0, the 120-byte buffer at 4 and offset at
            /// 124. That is the CRYPT_BUFFER_SIZE + sizeof(uint) * 2 block width used in every
            /// config offset calculation. The packed global record leaves the same 128 bytes for
            /// adminPassword, starting at 169.
            /// </summary>
            public UInt32 size;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = CRYPT_BUFFER_SIZE)]
            public byte[] buffer;
            public UInt32 offset;

            /// <summary>
            /// Converts between this struct and its 128-byte packed form. The setter copies into
            /// the existing buffer instead of replacing it, so buffer must already be allocated
            /// with at least 120 bytes and value must be at least 128 bytes long. Any other
            /// reference to the same buffer array sees the new bytes.
            /// </summary>
            internal byte[] packStruct
            {
                get
                {
                    // Marshal.SizeOf follows the attributes: 4 + 120 + 4 = 128 bytes.
                    int sizeInBytes = Marshal.SizeOf(this);
                    byte[] packedStruct = new byte[sizeInBytes];
                    // Pinned so the garbage collector cannot move the array while StructureToPtr
                    // writes through its raw address.
                    GCHandle pack = GCHandle.Alloc(packedStruct, GCHandleType.Pinned);
                    // false because the destination is a fresh array with no earlier marshalled
                    // data to release.
                    Marshal.StructureToPtr(this, pack.AddrOfPinnedObject(), false);
                    pack.Free();
                    return packedStruct;
                }
                set
                {
                    byte[] packedStruct = value;
                    // Offsets within value: size at 0, buffer bytes at 4 to 123, offset at 124
                    // (sizeof(int) + CRYPT_BUFFER_SIZE).
                    size = BitConverter.ToUInt32(packedStruct, 0);
                    Array.Copy(packedStruct, sizeof(uint), buffer, 0, CRYPT_BUFFER_SIZE);
                    offset = BitConverter.ToUInt32(packedStruct, sizeof(int) + CRYPT_BUFFER_SIZE);
                }
            }
        }

        /*! <summary>Values for the SDCERR parameter.</summary>
         *  Values are:
            <para>SDCERR_SUCCESS = success</para>
            <para>SDCERR_FAIL = failure</para>
            <para>SDCERR_INVALID_NAME = invalid or null config name</para>
            <para>SDCERR_INVALID_CONFIG = invalid configuration structure</para>
            <para>SDCERR_INVALID_DELETE = tried to delete default config</para>
            <para>SDCERR_POWERCYCLE_REQUIRED = max configs in DB, active, or default. Power cycle required.</para>
            <para>SDCERR_INVALID_PARAMETER = parameter is null</para>
            <para>SDCERR_INVALID_EAP_TYPE = WEP and EAP type mismatch</para>
            <para>SDCERR_INVALID_WEP_TYPE = EAP and WEP type mismatch</para>
            <para>SDCERR_INVALID_FILE  = unable to access files</para>
            <para>SDCERR_INSUFFICIENT_MEMORY = memory not allocatable</para>
            <para>SDCERR_NOT_IMPLEMENTED  = feature not implemented</para>
            <para>SDCERR_NO_HARDWARE = radio handle not opened</para>
            <para>SDCERR_INVALID_VALUE = value is outside min/max limit</para>
        */
        public enum SDCERR
        {
            /// <summary>
            /// Values are positional from 0 and are compared with the codes the native calls
            /// return. Inserting a member shifts every code after it.
            /// </summary>
            SDCERR_SUCCESS,
            SDCERR_FAIL,
            SDCERR_INVALID_NAME,
            SDCERR_INVALID_CONFIG,
            SDCERR_INVALID_DELETE,
            SDCERR_POWERCYCLE_REQUIRED,
            SDCERR_INVALID_PARAMETER,
            SDCERR_INVALID_EAP_TYPE,
            SDCERR_INVALID_WEP_TYPE,
            SDCERR_INVALID_FILE,
            SDCERR_INSUFFICIENT_MEMORY,
            SDCERR_NOT_IMPLEMENTED,
            SDCERR_NO_HARDWARE,
            SDCERR_INVALID_VALUE
        }


        //!  <summary>The SDC_GLOBAL_CONFIG is the global settings structure for everything.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct SDCGlobalConfig
        {
            //! <summary>fragmentation threshold, 0-65534</summary>
            public UInt32 fragThreshold;
            //! <summary>RTS threshold, 0-65534</summary>
            public UInt32 RTSThreshold;
            //! <summary>rx diversity on, off, start with main, start with aux, see RX_DIV</summary>
            public RX_DIV RxDiversity;
            //! <summary>tx diversity on, off, main only will not be allowed for Orinoco</summary>
            public TX_DIV TxDiversity;
            //! <summary>one-time deltas for roaming trigger, See ROAM_TRIG</summary>
            public ROAM_TRIG roamTrigger;
            //! <summary>deltas between scans for roaming, see ROAM_DELTA</summary>
            public ROAM_DELTA roamDelta;
            //!<summary>delta between scans, see ROAM_PERIOD</summary>
            public ROAM_PERIOD roamPeriod;
            //! <summary>preamble type, see PREAMBLE</summary>
            public PREAMBLE preamble;
            //! <summary>Use short slot time, see GSHORTSLOT</summary>
            public GSHORTSLOT g_shortslot;
            //! <summary>Use bluetooth co-existence, see BT_COEXIST</summary>
            public BT_COEXIST BTcoexist;
            //! <summary>Payload size for diagnostic ping, see PING_PAYLOAD</summary>
            public PING_PAYLOAD pingPayload;
            //! <summary>Timeout for diagnostic ping, ms</summary>
            public UInt32 pingTimeout;
            //! ignore this, this doesn't work
            public UInt32 pingDelay;
            //! internally used by firmware
            public UInt32 radioState;
            //! not used on WinCE
            public UInt32 displayPasswords;
            //! not used on WinCE
            public UInt32 adminOverride;
            //! 0 = no max transmit
            public UInt32 txMax;
            //!<summary>FCC test mode, see FCC_TEST</summary>
            public FCC_TEST FCCtest;
            //<summary>Channel for FCC test mode</summary>
            public UInt32 testChannel;
            //<summary>Rate for FCC test mode, see BITRATE</summary>
            public BITRATE testRate;
            //<summary>Power level for FCC test mode, see TXPOWER</summary>
            public TXPOWER testPower;
            //<summary>Regulatory domain, see REG_DOMAIN</summary>
            public UInt32 regDomain;
            //<summary>Reserved</summary>
            public UInt32 ledUsed;
            //<summary>Transmit test timeout in seconds</summary>
            public UInt32 txTestTimeout;
            //<summary>not used</summary>
            public UInt32 WMEenabled;
            //<summary>see CCX_FEATURES</summary>
            public CCX_FEATURES CCXFeatures;
            //<summary>Path to store certs in filesystem</summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_CERT_PATH)]
            public string certPath;
            //<summary>not used</summary>
            public CRYPT adminPassword;
            //<summary>bitmask representing which LRS channels should be used for probing/roaming</summary>
            public UInt32 bLRS;
            //<summary>number of channels to keep for LRS probing/roaming</summary>
            public UInt32 avgWindow;
            //<summary>time (in ms) between periodic probing for LRS</summary>
            public UInt32 probeDelay;
            //<summary>not used on WinCE</summary>
            public UInt32 polledIRQ;
            //<summary>seconds between hardware keep alives, 0=disabled</summary>
            public UInt32 keepAlive;
            //<summary>not used on WinCE</summary>
            public UInt32 trayIcon;
            //<summary>idle time in ms before this radio initiates an aggressive scan</summary>
            public UInt32 aggScanTimer;
            //<summary>time to wait for a response on an authentication request in 100ms jiffies 3-60</summary>
            public UInt32 authTimeout;
            //<summary>not used on WinCE</summary>
            public UInt32 autoProfile;
            //<summary>0 = none, N = # of PMK entries is cache</summary>
            public UInt32 PMKcaching;
            //<summary>ad hoc channel</summary>
            public UInt32 defAdhocChannel;
            //<summary>not used</summary>
            public UInt32 silentRunning;
            //<summary>Time in ms to cache DFS scans</summary>
            public UInt32 scanDFSTime;
            //<summary>Supplicant functions, see SUPPINFO bits.</summary>
            public UInt32 suppInfo;
            //<summary>Bitmask of WMM-PowerSave (U-APSD) support; 1=vo, 2=vi, 4=be, 8=bk</summary>
            public UInt32 uAPSD;
            //<summary>tx max power for 802.11A band</summary>
            public UInt32 txMaxA;
            //<summary>not used on WinCE</summary>
            public UInt32 adminFiles;
            //<summary>see DFS_CHANNELS</summary>
            public UInt32 DFSchannels;
            //<summary>see INTERFERENCE</summary>
            public UInt32 interferenceMode;
            public UInt32 authServerType;
            //<summary>see TTLS_INNER_METHOD</summary>
            public UInt32 TTLSInnerMethod;
            public UInt32 aLRS;
            /// <summary>
            /// Two 16-bit fields, at 385 and 387 in the packed global record, which puts Reserved1
            /// at 389.
            /// </summary>
            public UInt16 roamPeriodms;
            public UInt16 Reserved;
            public UInt32 Reserved1;

        }

        //!  <summary>The 802_11_BSSID_LIST_EX structure used by GetBSSList.</summary>
        public struct SDC_802_11_BSSID_LIST_EX
        {
            //! <summary>number of entries</summary>
            public UInt32 NumberOfItems;
            //! <summary>variable length data</summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1, ArraySubType = UnmanagedType.Struct)]
            public SCAN_ITEM_INFO[] Bssid;
        }

        //! <summary>The structure used by ExportSettings and ImportSettings</summary>
        public struct SDC_ALL
        {
            /// <summary>
            /// Fields are in sequential order: the count, then the configs, third-party and global
            /// blocks. ImportSettings and ExportSettings fill the pointers with AllocHGlobal blocks
            /// and free them after the call.
            /// </summary>
            public UInt32 numConfigs;   //! <summary> Number of configurations</summary>
            public IntPtr configs;      //! <summary> Configurations</summary>
            public IntPtr configThirdParty; //! <summary> 3rd party configuration</summary>
            public IntPtr configGlobal; //! <summary> Global configuration</summary>
        }

        //<summary>Values for the Inner Method parameter.</summary> only available on firmware 2.7.4
        public enum TTLS_INNER_METHOD 
        {
            //<summary>Auto Select</summary>
            TTLS_AUTO,  
            //<summary>MS-CHAP-V2</summary>
            TTLS_MSCHAPV2,  
            //<summary>MS-CHAP</summary>
            TTLS_MSCHAP,    
            //<summary>PAP</summary>
            TTLS_PAP,   
            //<summary>CHAP</summary>
            TTLS_CHAP,  
            //<summary>EAP-MSCHAP_V2</summary>
            TTLS_EAP_MSCHAPV2   
        }

        //!<summary> values for the Transmit Power parameter.</summary>
        public enum TXPOWER
        {
            //!<summary>maximum power</summary>
            TXPOWER_MAX,
            //!<summary>1mW</summary>
            TXPOWER_1 = 1,
            //!<summary>5mW</summary>
            TXPOWER_5 = 5,
            //!<summary>10mW</summary>
            TXPOWER_10 = 10,
            //!<summary>20mW</summary>
            TXPOWER_20 = 20,
            //!<summary>30mW</summary>
            TXPOWER_30 = 30,
            //!<summary>50mW</summary>
            TXPOWER_50 = 50
        }

        //!<summary>Values for the Transmit Diversity parameter.</summary>
        public enum TX_DIV
        {
            //!<summary>Tx main</summary>
            TXDIV_MAIN,
            //!<summary>Tx aux - this mode will not be set for Orinoco</summary>
            TXDIV_AUX,
            /// <summary>
            /// Set to 3 explicitly, leaving 2 unused. The number is what goes into the global
            /// record at offset 12, so it must not be renumbered.
            /// </summary>
            TXDIV_ON = 3
        }

        //!  <summary>Values for the Power Save U-APSD Mode parameter.</summary>
        public enum UPASD
        {
            //!<summary>U-APSD VO</summary>
            UAPSD_AC_VO = 0x1,
            //!<summary>U-APSD VI</summary>
            UAPSD_AC_VI = 0x2,
            //!<summary>U-APSD BK</summary>
            UAPSD_AC_BK = 0x4,
            //!<summary>U-APSD BE</summary>
            UAPSD_AC_BE = 0x8
        }

        //!  <summary>Values for the WEP key length parameter.</summary>
        public enum WEPLEN
        {
            //!<summary>none</summary>
            WEPLEN_NOT_SET,
            //!<summary>40-bit</summary>
            WEPLEN_40BIT,
            //!<summary>128bit bits</summary>
            WEPLEN_128BIT
        }

        //! <summary> Values for the WEP Type</summary>
        public enum WEPTYPE
        {
            //! <summary>No Encryption</summary>
            WEP_OFF = 0,
            //! <summary>WEP Encryption</summary>
            WEP_ON = 1,
            //! <summary>Try shared/WEP if fail goes to open/NULL</summary>
            WEP_AUTO = 2,
            //! <summary>WPA-PSK with TKIP</summary>
            WPA_PSK = 3,
            //! <summary>WPA with TKIP</summary>
            WPA_TKIP = 4,
            //! <summary>WPA2-PSK with AES</summary>
            WPA2_PSK = 5,
            //! <summary>WPA2 with AES</summary>
            WPA2_AES = 6,
            //! <summary>CCKM(WPA-like) with TKIP</summary>
            CCKM_TKIP = 7,
            //! <summary>WEP with CKIP</summary>
            WEP_CKIP = 8,
            //! <summary>Try shared/WEP/CKIP if fail goes to open/NULL</summary>
            WEP_AUTO_CKIP = 9,
            //! <summary>CCMK(WPA-like) with AES</summary>
            CCKM_AES = 10,
            //! <summary>WPA-PSK with TKIP+AES</summary>
            WPA_PSK_AES = 11,
            //! <summary>WPA-PSK with AES</summary>
            WPA_AES = 12,
            //! <summary>WPA2-PSK with TKIP+AES</summary>
            WPA2_PSK_TKIP = 13,
            //! <summary>WPA2 with TKIP+AES</summary>
            WPA2_TKIP = 14,
            //! <summary>WAPI with PSK</summary>
            WAPI_PSK = 15,
            //! <summary>WAPI with Certificate</summary>
            WAPI_CERT = 16
        }
#endregion
    }
}
