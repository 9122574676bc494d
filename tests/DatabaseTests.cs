/*
 * Tests the config database calls of SDK: adding, reading, changing, deleting, activating and
 * replacing configs, and the defaults that CreateConfig and SetDefaultConfigValues give.
 * DatabaseTest snapshots the stored configs and the active config's name in its constructor and
 * writes both back in Dispose, so each test may change the database freely. The other test classes
 * derive from it for the same reason. Its static helpers build default configs and read back the
 * current name or the list of names for the tests to compare.
 */
using System;
using System.Text;
using Taldavia.WIFI;
using Xunit;
using static Taldavia.WIFI.SDK;

//! The stand-in holds one database per process: its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Taldavia.WIFI.Tests
{
    //! <summary>Saves the configs and the active config before a test and puts them back after it.</summary>
    public abstract class DatabaseTest : IDisposable
    {
        /// <summary>
        /// Sized MAX_CFGS so it can take as many configs as GetAllConfigs may report; only the
        /// first savedNum entries are meaningful.
        /// </summary>
        private readonly SDCConfig[] saved = new SDCConfig[MAX_CFGS];
        private readonly uint savedNum;
        private readonly string savedActive;

        protected DatabaseTest()
        {
            // Runs before any derived constructor body, so the snapshot is of the database as the
            // test found it.
            SDK.GetAllConfigs(saved, ref savedNum);
            savedActive = CurrentConfig();
        }

        public virtual void Dispose()
        {
            // The whole set is replaced first, so the config named savedActive exists again before
            // it is activated.
            SDK.SetAllConfigs(savedNum, saved);
            SDK.ActivateConfig(savedActive);
        }

        //! <summary>A config with default values, named and with an SSID.</summary>
        protected static SDCConfig NewConfig(string name, string ssid = "")
        {
            SDCConfig cfg = new SDCConfig();
            // Defaults are filled in before the name and SSID are set, since CreateConfig would
            // otherwise overwrite them; CreateConfigFillsDefaults expects it to leave both empty.
            SDK.CreateConfig(ref cfg);
            cfg.configName = name;
            cfg.SSID = ssid;
            return cfg;
        }

        protected static string CurrentConfig()
        {
            uint num = 0;
            StringBuilder name = new StringBuilder();
            SDK.GetCurrentConfig(ref num, name);
            // A count of zero means no config is active, which comes back as null;
            // SetAllConfigsReplacesTheSetAsGiven and the radio-off test expect exactly that.
            return num == 0 ? null : name.ToString();
        }

        protected static string[] ConfigNames()
        {
            SDCConfig[] cfgs = new SDCConfig[MAX_CFGS];
            uint num = 0;
            SDK.GetAllConfigs(cfgs, ref num);
            // Only the first num entries were filled, so the slice drops the unused tail before
            // the names are taken.
            return Array.ConvertAll(cfgs[..(int)num], c => c.configName);
        }
    }

    public class DatabaseTests : DatabaseTest
    {
        [Fact]
        public void CreateConfigFillsDefaults()
        {
            SDCConfig cfg = new SDCConfig();
            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.CreateConfig(ref cfg));
            Assert.Equal("", cfg.configName);
            Assert.Equal("", cfg.SSID);
            Assert.Equal(AUTH.AUTH_OPEN, cfg.authType);
            Assert.Equal(EAPTYPE.EAP_NONE, cfg.eapType);
            Assert.Equal(WEPTYPE.WEP_OFF, cfg.wepType);
            Assert.Equal(BITRATE.BITRATE_AUTO, cfg.bitRate);
        }

        [Fact]
        public void SetDefaultConfigValuesResetsAllButTheName()
        {
            SDCConfig cfg = NewConfig("Mine", "net");
            cfg.authType = AUTH.AUTH_SHARED;
            cfg.wepType = WEPTYPE.WEP_ON;
            cfg.bitRate = BITRATE.BITRATE_54;
            cfg.PSK.buffer[0] = (byte)'k';

            // Every field changed above is expected back at its default, SSID and PSK included,
            // while configName keeps its value.
            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.SetDefaultConfigValues(ref cfg));
            Assert.Equal("Mine", cfg.configName);
            Assert.Equal("", cfg.SSID);
            Assert.Equal(AUTH.AUTH_OPEN, cfg.authType);
            Assert.Equal(WEPTYPE.WEP_OFF, cfg.wepType);
            Assert.Equal(BITRATE.BITRATE_AUTO, cfg.bitRate);
            Assert.Equal(0, cfg.PSK.buffer[0]);
        }

        [Fact]
        public void AddConfigThenGetConfigByName()
        {
            uint before = 0, after = 0;
            SDK.GetNumConfigs(ref before);
            SDCConfig cfg = NewConfig("Office", "office-net");
            cfg.bitRate = BITRATE.BITRATE_11;
            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.AddConfig(ref cfg));
            SDK.GetNumConfigs(ref after);
            Assert.Equal(before + 1, after);

            SDCConfig got = new SDCConfig();
            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.GetConfig("Office", ref got));
            Assert.Equal("office-net", got.SSID);
            Assert.Equal(BITRATE.BITRATE_11, got.bitRate);
            // Names are matched with case: "office" does not find "Office".
            Assert.Equal(SDCERR.SDCERR_INVALID_NAME, SDK.GetConfig("office", ref got));
        }

        [Fact]
        public void AddConfigRefusesEmptyOrTakenNamesAndAFullDatabase()
        {
            SDCConfig cfg = NewConfig("");
            Assert.Equal(SDCERR.SDCERR_INVALID_NAME, SDK.AddConfig(ref cfg));
            cfg = NewConfig("Default");
            // The test expects the name Default to be refused with the same code as the empty
            // name.
            Assert.Equal(SDCERR.SDCERR_INVALID_NAME, SDK.AddConfig(ref cfg));

            uint num = 0;
            SDK.GetNumConfigs(ref num);
            // Fills every free slot from the current count upward, e.g. 2 configs stored gives
            // MAX_CFGS - 2 additions, each expected to succeed, so the next AddConfig meets a full
            // database.
            for (uint i = num; i < MAX_CFGS; i++)
            {
                cfg = NewConfig("Fill" + i);
                Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.AddConfig(ref cfg));
            }
            cfg = NewConfig("OneTooMany");
            // A full database answers with SDCERR_POWERCYCLE_REQUIRED, not with a name error.
            Assert.Equal(SDCERR.SDCERR_POWERCYCLE_REQUIRED, SDK.AddConfig(ref cfg));
        }

        [Fact]
        public void ModifyConfigReplacesItAndARenamedActiveConfigStaysActive()
        {
            SDCConfig cfg = NewConfig("Old", "old-net");
            SDK.AddConfig(ref cfg);
            SDK.ActivateConfig("Old");

            cfg = NewConfig("New", "new-net");
            // A byte above 0x7F checks that the password buffer comes through ModifyConfig
            // unchanged.
            cfg.userPwd.buffer[0] = 0xE9;
            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.ModifyConfig("Old", ref cfg));
            SDCConfig got = new SDCConfig();
            Assert.Equal(SDCERR.SDCERR_INVALID_NAME, SDK.GetConfig("Old", ref got));
            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.GetConfig("New", ref got));
            Assert.Equal(("new-net", (byte)0xE9), (got.SSID, got.userPwd.buffer[0]));
            Assert.Equal("New", CurrentConfig());

            Assert.Equal(SDCERR.SDCERR_INVALID_NAME, SDK.ModifyConfig("Absent", ref cfg));
        }

        [Fact]
        public void DeleteConfigRemovesItButNotTheActiveOrAnAbsentOne()
        {
            SDCConfig cfg = NewConfig("Gone");
            SDK.AddConfig(ref cfg);
            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.DeleteConfig("Gone"));
            Assert.DoesNotContain("Gone", ConfigNames());

            Assert.Equal(SDCERR.SDCERR_INVALID_NAME, SDK.DeleteConfig("Gone"));
            // The active config can't be deleted; the test expects SDCERR_INVALID_DELETE, a code
            // distinct from the missing-name one above.
            Assert.Equal(SDCERR.SDCERR_INVALID_DELETE, SDK.DeleteConfig(CurrentConfig()));
        }

        [Fact]
        public void ActivateConfigMakesItCurrent()
        {
            SDCConfig cfg = NewConfig("Home");
            SDK.AddConfig(ref cfg);
            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.ActivateConfig("Home"));
            Assert.Equal("Home", CurrentConfig());
            // A failed activation leaves the previously active config current.
            Assert.Equal(SDCERR.SDCERR_INVALID_NAME, SDK.ActivateConfig("Absent"));
            Assert.Equal("Home", CurrentConfig());
        }

        [Fact]
        public void SetAllConfigsReplacesTheSetAsGiven()
        {
            SDCConfig[] cfgs = { NewConfig("A", "a-net"), NewConfig(""), NewConfig("A", "other") };
            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.SetAllConfigs(3, cfgs));
            // No name checks are made here: the empty name and the repeated A are stored in the
            // given order.
            Assert.Equal(new[] { "A", "", "A" }, ConfigNames());
            // Replacing the set leaves no config active.
            Assert.Null(CurrentConfig());
        }

        [Fact]
        public void SanitizeProfilesDropsEmptyAndRepeatedNamesAndActivatesTheFirst()
        {
            SDCConfig[] cfgs = { NewConfig(""), NewConfig("B", "b-net"), NewConfig("C"), NewConfig("B", "other") };
            SDK.SetAllConfigs(4, cfgs);

            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.sanitizeProfiles());
            // The empty name goes and, of the two B entries, the first stays, as the b-net SSID
            // below shows; the order of the rest is kept.
            Assert.Equal(new[] { "B", "C" }, ConfigNames());
            SDCConfig got = new SDCConfig();
            SDK.GetConfig("B", ref got);
            Assert.Equal("b-net", got.SSID);
            // With nothing active after SetAllConfigs, the first remaining config is activated.
            Assert.Equal("B", CurrentConfig());
        }
    }
}
