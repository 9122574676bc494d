/*
 * Tests the global settings, the third-party config and the export and import of settings files.
 * On top of the configs that DatabaseTest restores, the constructor saves the global settings and
 * the third-party config, and Dispose writes both back before deleting the temporary file the
 * tests write to. Export tests write to that file, read its counts with GetConfigFileInfo and load
 * it again with ImportSettings; the failure test writes files by hand that must be refused.
 */
using System.IO;
using System.Text;
using Xunit;
using static Taldavia.WIFI.SDK;

namespace Taldavia.WIFI.Tests
{
    public class SettingsTests : DatabaseTest
    {
        private readonly SDCGlobalConfig savedGlobals = new SDCGlobalConfig();
        private readonly SDC3rdPartyConfig savedThirdParty = new SDC3rdPartyConfig();
        /// <summary>
        /// Path.GetTempFileName creates an empty file and returns its path; the tests overwrite it
        /// and Dispose deletes it.
        /// </summary>
        private readonly string file = Path.GetTempFileName();

        public SettingsTests()
        {
            // Readonly fields may be passed by ref only in a constructor, which is why the
            // snapshot is taken here.
            SDK.GetGlobalSettings(ref savedGlobals);
            SDK.Get3rdPartyConfig(ref savedThirdParty);
        }

        public override void Dispose()
        {
            // Copied to locals because, outside a constructor, readonly fields can't be passed by
            // ref.
            SDCGlobalConfig g = savedGlobals;
            SDK.SetGlobalSettings(ref g);
            SDC3rdPartyConfig t = savedThirdParty;
            SDK.Set3rdPartyConfig(ref t);
            File.Delete(file);
            base.Dispose();
        }

        [Fact]
        public void SetGlobalSettingsThenGetThemAndTheDomain()
        {
            // Starting from the saved record keeps every other field as it was read; only three
            // are changed.
            SDCGlobalConfig g = savedGlobals;
            g.fragThreshold = 1000;
            g.regDomain = (uint)REG_DOMAIN.REG_ETSI;
            g.certPath = "/certs";
            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.SetGlobalSettings(ref g));

            SDCGlobalConfig got = new SDCGlobalConfig();
            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.GetGlobalSettings(ref got));
            Assert.Equal((1000u, "/certs"), (got.fragThreshold, got.certPath));
            // Both domain getters are expected to report the regDomain just written.
            Assert.Equal(REG_DOMAIN.REG_ETSI, SDK.GetCurrentDomain());
            Assert.Equal(REG_DOMAIN.REG_ETSI, SDK.GetCurrentDomainEx());
        }

        [Fact]
        public void SetGlobalSettingsRefusesValuesOutsideTheLimitsAndKeepsTheOldRecord()
        {
            SDCGlobalConfig g = savedGlobals;
            // FRAG_LOW - 1 is just under the lower limit and is refused.
            g.fragThreshold = FRAG_LOW - 1;
            Assert.Equal(SDCERR.SDCERR_INVALID_VALUE, SDK.SetGlobalSettings(ref g));
            g = savedGlobals;
            g.probeDelay = PDELAY_HIGH + 1;
            // The domain change rides along with the bad probeDelay, so the check below shows that
            // nothing of a refused record is kept, not even its valid fields.
            g.regDomain = (uint)REG_DOMAIN.REG_KCC;
            Assert.Equal(SDCERR.SDCERR_INVALID_VALUE, SDK.SetGlobalSettings(ref g));

            SDCGlobalConfig got = new SDCGlobalConfig();
            SDK.GetGlobalSettings(ref got);
            Assert.Equal((savedGlobals.fragThreshold, savedGlobals.probeDelay, savedGlobals.regDomain), (got.fragThreshold, got.probeDelay, got.regDomain));
        }

        [Fact]
        public void Set3rdPartyConfigThenGetItWithWMForAnEmptyName()
        {
            SDC3rdPartyConfig t = new SDC3rdPartyConfig { clientName = "Scanner", powerSave = POWERSAVE.POWERSAVE_MAX, bitRate = BITRATE.BITRATE_11 };
            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.Set3rdPartyConfig(ref t));
            SDC3rdPartyConfig got = new SDC3rdPartyConfig();
            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.Get3rdPartyConfig(ref got));
            Assert.Equal(("Scanner", POWERSAVE.POWERSAVE_MAX, BITRATE.BITRATE_11), (got.clientName, got.powerSave, got.bitRate));

            t.clientName = "";
            SDK.Set3rdPartyConfig(ref t);
            SDK.Get3rdPartyConfig(ref got);
            Assert.Equal("WM", got.clientName);
        }

        [Fact]
        public void ExportSettingsThenGetConfigFileInfoThenImportSettings()
        {
            SDCConfig[] configs = new SDCConfig[2];
            configs[0] = NewConfig("Exported", "exp-net");
            SDK.SetPSK(ref configs[0], "exported-key");
            configs[1] = NewConfig("Second");
            SDCGlobalConfig g = savedGlobals;
            g.fragThreshold = 512;
            SDC3rdPartyConfig t = new SDC3rdPartyConfig { clientName = "TP" };
            // Two configs are written and all three flags are true; GetConfigFileInfo is expected
            // to count both configs and report both other sections present.
            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.ExportSettings(file, ref t, ref g, ref configs, 2, true, true, true));

            CONFIG_FILE_INFO info = new CONFIG_FILE_INFO();
            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.GetConfigFileInfo(file, ref info));
            Assert.Equal((2u, (byte)1, (byte)1), (info.numConfigs, info.globalConfigPresent, info.thirdPartyConfigPresent));
            Assert.NotEqual(0u, info.sdkVersion);

            SDCConfig[] imported = new SDCConfig[MAX_CFGS];
            SDCGlobalConfig importedGlobals = new SDCGlobalConfig();
            SDC3rdPartyConfig importedThirdParty = new SDC3rdPartyConfig();
            uint num = 0;
            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.ImportSettings(file, ref importedThirdParty, ref importedGlobals, ref imported, true, true, true, ref num));
            Assert.Equal(2u, num);
            Assert.Equal(("Exported", "exp-net", "Second"), (imported[0].configName, imported[0].SSID, imported[1].configName));
            StringBuilder psk = new StringBuilder();
            // The PSK set before export comes back after import, so keys are written to the file
            // too.
            SDK.GetPSK(ref imported[0], psk);
            Assert.Equal("exported-key", psk.ToString());
            Assert.Equal(512u, importedGlobals.fragThreshold);
            Assert.Equal("TP", importedThirdParty.clientName);
        }

        [Fact]
        public void ExportSettingsWritesOnlyTheSectionsGiven()
        {
            SDCConfig[] configs = new SDCConfig[MAX_CFGS];
            SDCGlobalConfig g = savedGlobals;
            SDC3rdPartyConfig t = savedThirdParty;
            // With only the middle flag true and no configs, the file holds just the global
            // section.
            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.ExportSettings(file, ref t, ref g, ref configs, 0, false, true, false));

            CONFIG_FILE_INFO info = new CONFIG_FILE_INFO();
            SDK.GetConfigFileInfo(file, ref info);
            Assert.Equal((0u, (byte)1, (byte)0), (info.numConfigs, info.globalConfigPresent, info.thirdPartyConfigPresent));
        }

        [Fact]
        public void SettingsFilesThatCantBeCreatedOrReadAreInvalid()
        {
            SDCConfig[] configs = new SDCConfig[MAX_CFGS];
            SDCGlobalConfig g = savedGlobals;
            SDC3rdPartyConfig t = savedThirdParty;
            uint num = 0;
            // A path under a file, not a directory, can't be created, so export fails.
            Assert.Equal(SDCERR.SDCERR_INVALID_FILE, SDK.ExportSettings(Path.Combine(file, "x"), ref t, ref g, ref configs, 0, true, true, false));

            CONFIG_FILE_INFO info = new CONFIG_FILE_INFO();
            Assert.Equal(SDCERR.SDCERR_INVALID_FILE, SDK.GetConfigFileInfo(file + ".absent", ref info));
            // Hand-written content that GetConfigFileInfo is expected to reject.
            File.WriteAllText(file, "LrdWifiLib 1\nconfig 00ff\n");
            Assert.Equal(SDCERR.SDCERR_INVALID_FILE, SDK.GetConfigFileInfo(file, ref info));
            File.WriteAllText(file, "not a settings file\n");
            // Import refuses a file without the settings layout.
            Assert.Equal(SDCERR.SDCERR_INVALID_FILE, SDK.ImportSettings(file, ref t, ref g, ref configs, true, true, true, ref num));
        }
    }
}
