/*
 * Tests the radio calls of SDK: versions, chip set and interface name, the list of access points
 * heard, the link status, ping, and switching the radio off and on. Each test gets a fresh
 * temporary directory made current in the constructor, with a scan.txt of two access points; the
 * status tests activate a config whose SSID matches the second of them. Dispose turns the radio
 * back on, returns to the old directory, deletes the temporary one and then lets DatabaseTest
 * restore the configs.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;
using static Taldavia.WIFI.SDK;

namespace Taldavia.WIFI.Tests
{
    //! <summary>Each test runs in a working directory of its own, where it writes the scan.txt it needs.</summary>
    public class RadioTests : DatabaseTest
    {
        /// <summary>
        /// Columns follow the header line written with it;
        /// StatusIsAssociatedWhenTheActiveConfigsSSIDIsHeard expects the BSSID, channel 6 and RSSI
        /// -55 from this line.
        /// </summary>
        private const string HeardNet = "my-net 0a:1b:2c:3d:4e:5f 2437 6 -55 1 1 5 0\n";
        /// <summary>
        /// Field initializers run before any constructor, so this is the directory in force before
        /// the test moves into its own.
        /// </summary>
        private readonly string cwd = Directory.GetCurrentDirectory();
        private readonly string dir = Directory.CreateTempSubdirectory().FullName;

        public RadioTests()
        {
            Directory.SetCurrentDirectory(dir);
            // Line order matters: GetBSSIDList gives the access points in file order, the comment
            // line not counted, so other comes first.
            File.WriteAllText("scan.txt", "# ssid bssid freq channel rssi security eapType wepType adHocMode\n"
                + "other 00:11:22:33:44:01 2412 1 -80 0 0 0 0\n" + HeardNet);
        }

        public override void Dispose()
        {
            // The radio is switched back on first, in case the test left it off, before the
            // configs are restored.
            SDK.RadioEnable();
            Directory.SetCurrentDirectory(cwd);
            Directory.Delete(dir, true);
            base.Dispose();
        }

        //! <summary>Adds a config for the SSID and makes it the active one.</summary>
        private static void Activate(string ssid)
        {
            SDCConfig cfg = NewConfig("Radio", ssid);
            cfg.clientName = "handheld";
            cfg.eapType = EAPTYPE.EAP_LEAP;
            cfg.bitRate = BITRATE.BITRATE_54;
            cfg.txPower = (int)TXPOWER.TXPOWER_20;
            SDK.AddConfig(ref cfg);
            SDK.ActivateConfig("Radio");
        }

        private static CF10G_STATUS Status()
        {
            CF10G_STATUS status = new CF10G_STATUS();
            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.GetCurrentStatus(ref status));
            return status;
        }

        private static string[] Heard()
        {
            // num goes in as the buffer's capacity, 4, and comes back as the count filled; only
            // the ssid of each entry's first item is kept.
            SDC_802_11_BSSID_LIST_EX[] list = new SDC_802_11_BSSID_LIST_EX[4];
            uint num = 4;
            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.GetBSSIDList(list, ref num));
            return list[..(int)num].Select(l => l.Bssid[0].ssid).ToArray();
        }

        [Fact]
        public void VersionsGiveTheKernelAndTheComponents()
        {
            uint major = 0, minor = 0;
            Assert.True(SDK.GetOSVersion(ref major, ref minor));
            // The OS version reported is checked against the one .NET reports for the same
            // machine.
            Assert.Equal((Environment.OSVersion.Version.Major, Environment.OSVersion.Version.Minor), ((int)major, (int)minor));
            Assert.NotEmpty(SDK.GetFrameworkVersion());

            LRD_WF_COMPONENT_VERSIONS[] versions = new LRD_WF_COMPONENT_VERSIONS[8];
            uint found = 0;
            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.LRD_WF_GetComponentVersions(versions, 8, ref found));
            // The three components are expected in this order, each with a nonempty version
            // string.
            Assert.Equal(new[] { "SDK", "DRIVER", "FIRMWARE" }, versions[..(int)found].Select(v => v.componentName));
            Assert.All(versions[..(int)found], v => Assert.NotEmpty(v.componentVersion));
            // With room for only 2 entries, found stops at 2 though three components exist.
            SDK.LRD_WF_GetComponentVersions(versions, 2, ref found);
            Assert.Equal(2u, found);
        }

        [Fact]
        public void IdentityGivesTheChipSetAndTheInterfaceName()
        {
            RADIOCHIPSET chipSet = RADIOCHIPSET.RADIOCHIPSET_NONE;
            DriverNDISVersion ndis = DriverNDISVersion.NDIS0;
            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.GetRadioDriverId(ref chipSet, ref ndis));
            Assert.Equal((RADIOCHIPSET.RADIOCHIPSET_SDC45, DriverNDISVersion.NDIS62), (chipSet, ndis));
            StringBuilder name = new StringBuilder();
            SDK.LRD_WF_GetInterfaceName(name);
            Assert.Equal("wlan0", name.ToString());
        }

        [Fact]
        public void GetBSSIDListGivesTheAccessPointsHeardUpToTheBuffer()
        {
            // A buffer of one entry: num comes back as 1 and only the first line of scan.txt,
            // other, is returned.
            SDC_802_11_BSSID_LIST_EX[] list = new SDC_802_11_BSSID_LIST_EX[1];
            uint num = 1;
            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.GetBSSIDList(list, ref num));
            Assert.Equal((1u, 1u), (num, list[0].NumberOfItems));
            SCAN_ITEM_INFO ap = list[0].Bssid[0];
            Assert.Equal(("other", "00:11:22:33:44:01", 2412, 1, -80), (ap.ssid, ap.bssid, ap.freq, ap.channel, ap.rssi));
            Assert.Equal(new[] { "other", "my-net" }, Heard());
        }

        [Fact]
        public void StatusIsAssociatedWhenTheActiveConfigsSSIDIsHeard()
        {
            Activate("my-net");
            CF10G_STATUS status = Status();
            Assert.Equal(CARDSTATE.CARDSTATE_ASSOCIATED, status.cardState);
            Assert.Equal(("Radio", "handheld", EAPTYPE.EAP_LEAP, BITRATE.BITRATE_54, TXPOWER.TXPOWER_20),
                         (status.configName, status.clientName, status.eapType, status.bitRate, status.txPower));
            // The BSSID text 0a:1b:2c:3d:4e:5f of HeardNet comes back as its six bytes.
            Assert.Equal(new byte[] { 0x0a, 0x1b, 0x2c, 0x3d, 0x4e, 0x5f }, status.AP_MAC);
            Assert.Equal((6u, -55), (status.channel, status.rssi));

            LRD_WF_SSID ssid = new LRD_WF_SSID();
            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.LRD_WF_GetSSID(ref ssid));
            // Only the first len bytes of val are read as the SSID.
            Assert.Equal("my-net", Encoding.ASCII.GetString(ssid.val, 0, ssid.len));
        }

        [Fact]
        public void PingGetsTheReplyOfThisMachine()
        {
            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.LRD_WF_IcmpSendEcho(new byte[] { 127, 0, 0, 1 }, 4, 64, 2000));
        }

        [Fact]
        public void ARadioThatIsOffHearsNothingAndSendsNoPing()
        {
            Activate("my-net");
            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.RadioDisable());
            Assert.Equal(CARDSTATE.CARDSTATE_DISABLED, Status().cardState);
            Assert.Null(CurrentConfig());
            Assert.Empty(Heard());
            Assert.Equal(SDCERR.SDCERR_FAIL, SDK.LRD_WF_IcmpSendEcho(new byte[] { 127, 0, 0, 1 }, 4, 64, 500));

            // After RadioEnable the status is expected to be associated again without a new
            // ActivateConfig call.
            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.RadioEnable());
            Assert.Equal(CARDSTATE.CARDSTATE_ASSOCIATED, Status().cardState);
        }
    }
}
