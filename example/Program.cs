/*
 * Command-line program that takes an SSID and a pre-shared key, builds a WPA2-PSK config named
 * after the SSID, adds it and activates it, then prints the stored config names, the scanned
 * access points and the radio's current status. Every SDK call's result goes through Check, so a
 * failing call is printed but never stops the run or changes the exit code of 0.
 */
using System;
using Taldavia.WIFI;

//! <summary>The library's one short example: adds and activates a WPA2-PSK config, then reads the radio's state.</summary>
namespace Taldavia.WIFI.Example
{
    public class Program
    {
        //! Most access points the example lists
        private const int MAX_APS = 16;

        //!<summary>Prints an SDCERR other than SDCERR_SUCCESS with the call that returned it.</summary>
        private static void Check(string call, SDK.SDCERR result)
        {
            if (result != SDK.SDCERR.SDCERR_SUCCESS)
                Console.WriteLine(call + ": " + result);
        }

        public static int Main(string[] args)
        {
            // Both the SSID and the key are required; with fewer than two arguments nothing is
            // sent to the SDK and the exit code is 1.
            if (args.Length < 2)
            {
                Console.WriteLine("usage: example <ssid> <psk>");
                return 1;
            }

            SDK.SDCConfig cfg = new SDK.SDCConfig();
            Check("CreateConfig", SDK.CreateConfig(ref cfg));
            cfg.configName = args[0];
            cfg.SSID = args[0];
            cfg.wepType = SDK.WEPTYPE.WPA2_PSK;
            Check("SetPSK", SDK.SetPSK(ref cfg, args[1]));
            Check("AddConfig", SDK.AddConfig(ref cfg));
            // Activation looks the config up by args[0], the same string stored as configName
            // above.
            Check("ActivateConfig", SDK.ActivateConfig(args[0]));

            SDK.SDCConfig[] cfgs = new SDK.SDCConfig[SDK.MAX_CFGS];
            uint num = 0;
            Check("GetAllConfigs", SDK.GetAllConfigs(cfgs, ref num));
            Console.WriteLine("Configs:");
            for (int i = 0; i < num; i++)
                Console.WriteLine("  " + cfgs[i].configName);

            SDK.SDC_802_11_BSSID_LIST_EX[] list = new SDK.SDC_802_11_BSSID_LIST_EX[MAX_APS];
            uint entries = MAX_APS;
            Check("GetBSSIDList", SDK.GetBSSIDList(list, ref entries));
            Console.WriteLine("Access points:");
            // The loop runs to whatever count the call left in entries, which started at the
            // length of list.
            for (int i = 0; i < entries; i++)
            {
                // Only the first item of each entry's Bssid is printed.
                SDK.SCAN_ITEM_INFO ap = list[i].Bssid[0];
                Console.WriteLine("  " + ap.ssid + " " + ap.bssid + " channel " + ap.channel + " rssi " + ap.rssi);
            }

            SDK.CF10G_STATUS status = new SDK.CF10G_STATUS();
            Check("GetCurrentStatus", SDK.GetCurrentStatus(ref status));
            Console.WriteLine("Status:");
            Console.WriteLine("  card state: " + status.cardState);
            Console.WriteLine("  config: " + status.configName);
            // BitConverter gives hyphen-separated hex such as 00-1A-2B, which Replace turns into
            // 00:1A:2B.
            Console.WriteLine("  access point: " + BitConverter.ToString(status.AP_MAC).Replace('-', ':'));
            Console.WriteLine("  channel: " + status.channel);
            Console.WriteLine("  rssi: " + status.rssi);
            return 0;
        }
    }
}
