/*
 * Tests the SDK calls that put keys and credentials into a config and read them back: WEP keys,
 * the PSK, and the credentials of each EAP kind. Most tests set a value on a config, then read it
 * twice, once from the config in memory and once from the copy GetConfig returns after Stored has
 * added it to the database, so both the setter and the stored record are checked. The EAP kinds
 * taking a user, password and CA certificate share CheckPasswordCred, and those taking a user
 * certificate share CheckTLSCred, each given the set and get calls as delegates.
 */
using System.Text;
using Xunit;
using static Taldavia.WIFI.SDK;

namespace Taldavia.WIFI.Tests
{
    public class SecurityTests : DatabaseTest
    {
        //! <summary>The cfg as GetConfig gives it back after AddConfig.</summary>
        private static SDCConfig Stored(SDCConfig cfg)
        {
            // Adding asserts success, so each test stores a given config only once; DatabaseTest
            // removes it afterwards.
            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.AddConfig(ref cfg));
            SDCConfig got = new SDCConfig();
            SDK.GetConfig(cfg.configName, ref got);
            return got;
        }

        private static SDCConfig EapConfig(EAPTYPE eapType)
        {
            SDCConfig cfg = NewConfig("Secure");
            cfg.eapType = eapType;
            return cfg;
        }

        private static byte[] Text(string text)
        {
            // Pads the text with zero bytes to the size of a certificate field; text longer than
            // CRED_CERT_SZ makes CopyTo throw.
            byte[] bytes = new byte[CRED_CERT_SZ];
            Encoding.ASCII.GetBytes(text).CopyTo(bytes, 0);
            return bytes;
        }

        private static string Text(byte[] bytes)
        {
            // Strips the zero bytes that pad the text to the buffer's size.
            return Encoding.ASCII.GetString(bytes).TrimEnd('\0');
        }

        [Fact]
        public void SetWEPKeyThenGetWEPKey()
        {
            // 13 bytes, the size passed for a 128-bit key; 0xFF and 0x80 check that bytes above
            // 0x7F come back unchanged.
            byte[] key = { 0xFF, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 0x80 };
            SDCConfig cfg = EapConfig(EAPTYPE.EAP_NONE);
            // Key slot 2, and the last argument 1 is what GetWEPKey is expected to give back as tx
            // for that slot.
            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.SetWEPKey(ref cfg, 2, WEPLEN.WEPLEN_128BIT, key, 1));

            // Stored(cfg) runs once, when the array is built, so the loop compares the in-memory
            // config and the stored copy.
            foreach (SDCConfig c in new[] { cfg, Stored(cfg) })
            {
                // A foreach variable can't be passed by ref, so each config is copied to a local
                // first.
                SDCConfig k = c;
                WEPLEN length = WEPLEN.WEPLEN_NOT_SET;
                byte[] got = new byte[13];
                byte tx = 0;
                Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.GetWEPKey(ref k, 2, ref length, ref got, ref tx));
                Assert.Equal((WEPLEN.WEPLEN_128BIT, 1), (length, tx));
                Assert.Equal(key, got);
                SDK.GetWEPKey(ref k, 1, ref length, ref got, ref tx);
                // Slot 1 was never set: no length and tx 0 are expected for it.
                Assert.Equal((WEPLEN.WEPLEN_NOT_SET, 0), (length, tx));
            }
        }

        [Fact]
        public void SetMultipleWEPKeysLeavesUnsetKeysAlone()
        {
            // 40-bit keys are 5 bytes and the 128-bit key 13; key4 is zero but for its last byte,
            // so comparing all of g4 shows its full length is kept.
            byte[] key1 = { 1, 2, 3, 4, 5 }, key2 = { 6, 7, 8, 9, 10 }, key4 = new byte[13];
            key4[12] = 0xEE;
            SDCConfig cfg = EapConfig(EAPTYPE.EAP_NONE);
            // Key 2 is set alone first, so passing WEPLEN_NOT_SET with null for key 2 below must
            // leave it as it is.
            SDK.SetWEPKey(ref cfg, 2, WEPLEN.WEPLEN_40BIT, key2, 0);
            // The first number, 4, is what GetMultipleWEPKeys is expected to give back in tx.
            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.SetMultipleWEPKeys(ref cfg, 4, WEPLEN.WEPLEN_40BIT, key1,
                WEPLEN.WEPLEN_NOT_SET, null, WEPLEN.WEPLEN_NOT_SET, null, WEPLEN.WEPLEN_128BIT, key4));

            foreach (SDCConfig c in new[] { cfg, Stored(cfg) })
            {
                SDCConfig k = c;
                int tx = 0;
                WEPLEN l1 = 0, l2 = 0, l3 = 0, l4 = 0;
                byte[] g1 = new byte[13], g2 = new byte[13], g3 = new byte[13], g4 = new byte[13];
                Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.GetMultipleWEPKeys(ref k, ref tx, ref l1, g1, ref l2, g2, ref l3, g3, ref l4, g4));
                Assert.Equal(4, tx);
                Assert.Equal(new[] { WEPLEN.WEPLEN_40BIT, WEPLEN.WEPLEN_40BIT, WEPLEN.WEPLEN_NOT_SET, WEPLEN.WEPLEN_128BIT }, new[] { l1, l2, l3, l4 });
                // The getter buffers are 13 bytes each; only the first 5 are compared for the
                // 40-bit keys.
                Assert.Equal(key1, g1[..5]);
                Assert.Equal(key2, g2[..5]);
                Assert.Equal(key4, g4);
            }
        }

        [Fact]
        public void WEPKeyNumbersOutsideOneToFourAreRefused()
        {
            SDCConfig cfg = EapConfig(EAPTYPE.EAP_NONE);
            byte[] key = new byte[13];
            WEPLEN length = 0;
            byte tx = 0;
            Assert.Equal(SDCERR.SDCERR_INVALID_PARAMETER, SDK.SetWEPKey(ref cfg, 5, WEPLEN.WEPLEN_40BIT, key, 0));
            Assert.Equal(SDCERR.SDCERR_INVALID_PARAMETER, SDK.GetWEPKey(ref cfg, 0, ref length, ref key, ref tx));
            // 0 in the first number position is refused just as slot numbers 0 and 5 are.
            Assert.Equal(SDCERR.SDCERR_INVALID_PARAMETER, SDK.SetMultipleWEPKeys(ref cfg, 0, WEPLEN.WEPLEN_40BIT, key,
                WEPLEN.WEPLEN_NOT_SET, null, WEPLEN.WEPLEN_NOT_SET, null, WEPLEN.WEPLEN_NOT_SET, null));
        }

        [Fact]
        public void SetPSKThenGetPSK()
        {
            SDCConfig cfg = EapConfig(EAPTYPE.EAP_NONE);
            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.SetPSK(ref cfg, "correct horse"));
            foreach (SDCConfig c in new[] { cfg, Stored(cfg) })
            {
                SDCConfig k = c;
                StringBuilder psk = new StringBuilder();
                Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.GetPSK(ref k, psk));
                Assert.Equal("correct horse", psk.ToString());
            }
        }

        [Fact]
        public void SetPSKTakesEightToSixtyThreeCharactersOrSixtyFourHexDigits()
        {
            SDCConfig cfg = EapConfig(EAPTYPE.EAP_NONE);
            // Worked limits: 7 characters is too short, 63 characters is accepted, 64 non-hex
            // characters are refused, and 63 'a' plus '9' makes 64 hex digits, which are accepted.
            Assert.Equal(SDCERR.SDCERR_INVALID_PARAMETER, SDK.SetPSK(ref cfg, "short77"));
            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.SetPSK(ref cfg, new string('x', 63)));
            Assert.Equal(SDCERR.SDCERR_INVALID_PARAMETER, SDK.SetPSK(ref cfg, new string('x', 64)));
            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.SetPSK(ref cfg, new string('a', 63) + "9"));
        }

        [Fact]
        public void SetLEAPCredThenGetLEAPCred()
        {
            SDCConfig cfg = EapConfig(EAPTYPE.EAP_LEAP);
            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.SetLEAPCred(ref cfg, "leap-user", "leap-pass"));
            foreach (SDCConfig c in new[] { cfg, Stored(cfg) })
            {
                SDCConfig k = c;
                StringBuilder user = new StringBuilder(), pwd = new StringBuilder();
                Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.GetLEAPCred(ref k, user, pwd));
                Assert.Equal(("leap-user", "leap-pass"), (user.ToString(), pwd.ToString()));
            }
        }

        [Fact]
        public void SetEAPFASTCredThenGetEAPFASTCred()
        {
            SDCConfig cfg = EapConfig(EAPTYPE.EAP_EAPFAST);
            Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.SetEAPFASTCred(ref cfg, "fast-user", "fast-pass", "pac.file", "pac-pass"));
            foreach (SDCConfig c in new[] { cfg, Stored(cfg) })
            {
                SDCConfig k = c;
                StringBuilder user = new StringBuilder(), pwd = new StringBuilder(), file = new StringBuilder(), pacPwd = new StringBuilder();
                Assert.Equal(SDCERR.SDCERR_SUCCESS, SDK.GetEAPFASTCred(ref k, user, pwd, file, pacPwd));
                Assert.Equal(("fast-user", "fast-pass", "pac.file", "pac-pass"), (user.ToString(), pwd.ToString(), file.ToString(), pacPwd.ToString()));
            }
        }

        /// <summary>
        /// These match the signatures of the SDK credential calls, so the method groups passed in
        /// the tests below convert to them and one helper checks several EAP kinds.
        /// </summary>
        private delegate SDCERR SetPasswordCred(ref SDCConfig cfg, string username, string password, CERTLOCATION location, byte[] caCert);
        private delegate SDCERR GetPasswordCred(ref SDCConfig cfg, StringBuilder username, StringBuilder password, ref CERTLOCATION location, byte[] caCert);
        private delegate SDCERR SetTLSCred(ref SDCConfig cfg, string username, byte[] userCert, CERTLOCATION location, byte[] caCert);
        private delegate SDCERR GetTLSCred(ref SDCConfig cfg, StringBuilder username, byte[] userCert, ref CERTLOCATION location, byte[] caCert);

        //! <summary>A CA certificate name as long as a certificate field holds.</summary>
        private static readonly string CaCert = new string('c', CRED_CERT_SZ - 2);

        //! <summary>PEAP-GTC, PEAP-MSCHAP and EAP-TTLS: user, password and CA certificate.</summary>
        private static void CheckPasswordCred(EAPTYPE eapType, SetPasswordCred set, GetPasswordCred get)
        {
            // A LEAP config must be refused before the right kind is tried.
            SDCConfig cfg = EapConfig(EAPTYPE.EAP_LEAP);
            Assert.Equal(SDCERR.SDCERR_INVALID_EAP_TYPE, set(ref cfg, "user", "pass", CERTLOCATION.CERT_IN_STORE, Text(CaCert)));
            cfg = EapConfig(eapType);
            Assert.Equal(SDCERR.SDCERR_SUCCESS, set(ref cfg, "user", "pass", CERTLOCATION.CERT_IN_STORE, Text(CaCert)));
            foreach (SDCConfig c in new[] { cfg, Stored(cfg) })
            {
                SDCConfig k = c;
                StringBuilder user = new StringBuilder(), pwd = new StringBuilder();
                CERTLOCATION location = CERTLOCATION.CERT_NONE;
                byte[] caCert = new byte[CRED_CERT_SZ];
                Assert.Equal(SDCERR.SDCERR_SUCCESS, get(ref k, user, pwd, ref location, caCert));
                // The CA certificate comes back at full length once the padding is trimmed, and
                // the location CERT_IN_STORE is kept.
                Assert.Equal(("user", "pass", CERTLOCATION.CERT_IN_STORE, CaCert), (user.ToString(), pwd.ToString(), location, Text(caCert)));
            }
        }

        //! <summary>EAP-TLS and PEAP-TLS: user, user certificate and CA certificate.</summary>
        private static void CheckTLSCred(EAPTYPE eapType, SetTLSCred set, GetTLSCred get)
        {
            SDCConfig cfg = EapConfig(eapType);
            // The user certificate is passed as the padded bytes of a name, user.pem, with the
            // location CERT_FILE.
            Assert.Equal(SDCERR.SDCERR_SUCCESS, set(ref cfg, "user", Text("user.pem"), CERTLOCATION.CERT_FILE, Text(CaCert)));
            foreach (SDCConfig c in new[] { cfg, Stored(cfg) })
            {
                SDCConfig k = c;
                StringBuilder user = new StringBuilder();
                CERTLOCATION location = CERTLOCATION.CERT_NONE;
                byte[] userCert = new byte[CRED_CERT_SZ], caCert = new byte[CRED_CERT_SZ];
                Assert.Equal(SDCERR.SDCERR_SUCCESS, get(ref k, user, userCert, ref location, caCert));
                Assert.Equal(("user", "user.pem", CERTLOCATION.CERT_FILE, CaCert), (user.ToString(), Text(userCert), location, Text(caCert)));
            }
        }

        [Fact]
        public void SetPEAPGTCCredThenGetPEAPGTCCred()
        {
            CheckPasswordCred(EAPTYPE.EAP_PEAPGTC, SDK.SetPEAPGTCCred, SDK.GetPEAPGTCCred);
        }

        [Fact]
        public void SetPEAPMSCHAPCredThenGetPEAPMSCHAPCred()
        {
            CheckPasswordCred(EAPTYPE.EAP_PEAPMSCHAP, SDK.SetPEAPMSCHAPCred, SDK.GetPEAPMSCHAPCred);
        }

        [Fact]
        public void SetEAPTTLSCredThenGetEAPTTLSCred()
        {
            CheckPasswordCred(EAPTYPE.EAP_EAPTTLS, SDK.SetEAPTTLSCred, SDK.GetEAPTTLSCred);
        }

        [Fact]
        public void SetEAPTLSCredThenGetEAPTLSCred()
        {
            CheckTLSCred(EAPTYPE.EAP_EAPTLS, SDK.SetEAPTLSCred, SDK.GetEAPTLSCred);
        }

        [Fact]
        public void SetPEAPTLSCredThenGetPEAPTLSCred()
        {
            CheckTLSCred(EAPTYPE.EAP_PEAPTLS, SDK.SetPEAPTLSCred, SDK.GetPEAPTLSCred);
        }

        [Fact]
        public void CredentialCallsRefuseACfgOfAnotherEAPKind()
        {
            // Every call below is for an EAP kind other than the config's PEAP-MSCHAP, one getter
            // among them, and each must give SDCERR_INVALID_EAP_TYPE.
            SDCConfig cfg = EapConfig(EAPTYPE.EAP_PEAPMSCHAP);
            StringBuilder user = new StringBuilder(), pwd = new StringBuilder();
            CERTLOCATION location = 0;
            byte[] cert = new byte[CRED_CERT_SZ];
            Assert.Equal(SDCERR.SDCERR_INVALID_EAP_TYPE, SDK.SetLEAPCred(ref cfg, "u", "p"));
            Assert.Equal(SDCERR.SDCERR_INVALID_EAP_TYPE, SDK.SetEAPFASTCred(ref cfg, "u", "p", "f", "q"));
            Assert.Equal(SDCERR.SDCERR_INVALID_EAP_TYPE, SDK.GetPEAPGTCCred(ref cfg, user, pwd, ref location, cert));
            Assert.Equal(SDCERR.SDCERR_INVALID_EAP_TYPE, SDK.SetEAPTLSCred(ref cfg, "u", cert, 0, cert));
        }
    }
}
