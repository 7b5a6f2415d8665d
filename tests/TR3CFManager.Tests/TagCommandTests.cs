using System.Collections.Generic;
using LanmeTix;
using Xunit;

namespace TR3CFManager.Tests
{
    // The 通信Cmd tag commands through the form's wrappers, against the stand-in's two
    // tags E0 04 01 00 12 34 56 78 and E0 04 01 00 AB CD EF 01 (64 blocks of 4 bytes each).
    public class TagCommandTests
    {
        private const string Tag1 = "E0 04 01 00 12 34 56 78", Tag2 = "E0 04 01 00 AB CD EF 01";

        private static Device Open()
        {
            var dev = new Device();
            Assert.True(dev.Start(TR3_SerialSpd.Spd19200, TR3_RWAutoSearch.Disable));
            return dev;
        }

        private static ISO15693Option Option(Device dev, RFID_UIDOption uidOption)
        {
            dev.Settings.Application.OptionFlag.UIDOption = uidOption;
            return dev.Settings.Application.OptionFlag;
        }

        private static byte[] Uid(string uid)
        {
            return functionGroup.UIDStringToByteArray(uid, true);
        }

        // The UID option set to the UID in the settings, and that UID as the menu handlers pass it.
        private static byte[] Addressed(Device dev, string uid)
        {
            Option(dev, RFID_UIDOption.SpecifiedUID);
            dev.Settings.Application.UID = uid;
            return Uid(dev.Settings.Application.UID);
        }

        // Inventory
        [Fact]
        public void Inventory_LogsDSFIDAndTheFirstTagsUID()
        {
            using (var dev = Open())
            {
                Assert.True((bool)dev.Call("Inventory", Option(dev, RFID_UIDOption.UnSpecifiedUID)));
                Assert.Contains("DSFID : 00\r\n", dev.Log);
                Assert.Contains("UID   : " + Tag1, dev.Log);
            }
        }

        // Inventory2: count only, then count with each UID, in the settings' default reply order
        // (count first, as the stand-in replies).
        [Fact]
        public void Inventory2_CountsBothTagsAndListsTheirUIDs()
        {
            using (var dev = Open())
            {
                var opt = Option(dev, RFID_UIDOption.UnSpecifiedUID);
                Assert.True((bool)dev.Call("Inventory2", opt, TR3_Inventory2Type.CountOnly));
                Assert.Contains("UID数 : 2", dev.Log);
                Assert.DoesNotContain(Tag1, dev.Log);

                Assert.Equal(APL_Inventory2RespSeq.Count_UID, dev.Settings.Application.Inventory2RespSeq);
                Assert.True((bool)dev.Call("Inventory2", opt, TR3_Inventory2Type.CountWithUID));
                Assert.Equal(2, ((List<byte[]>)dev.Field("m_localInv2UID")).Count);
                string log = dev.Log;
                Assert.True(log.IndexOf("UID   : " + Tag1) < log.IndexOf("UID   : " + Tag2));
            }
        }

        // StayQuiet to the settings' UID; Inventory skips that tag until ResetToReady.
        [Fact]
        public void StayQuiet_SkipsTheTagUntilResetToReady()
        {
            using (var dev = Open())
            {
                byte[] uid = Addressed(dev, Tag1);
                var opt = dev.Settings.Application.OptionFlag;
                Assert.True((bool)dev.Call("StayQuiet", opt, uid));
                Assert.True((bool)dev.Call("Inventory", opt));
                Assert.Contains("UID   : " + Tag2, dev.Log);

                Assert.True((bool)dev.Call("ResetToReady", opt, uid));
                Assert.True((bool)dev.Call("Inventory", opt));
                Assert.Equal(Tag1.Replace(" ", ""), functionGroup.ConstructUID((byte[])dev.Field("m_localUID"), true));
            }
        }

        // GetSystemInfo, addressed to the second tag.
        [Fact]
        public void GetSystemInfo_LogsTheAddressedTagsFields()
        {
            using (var dev = Open())
            {
                Assert.True((bool)dev.Call("GetSystemInfo", dev.Settings.Application.OptionFlag, Addressed(dev, Tag2)));
                string log = dev.Log;
                Assert.Contains("情報ﾌﾗｸﾞ        : 0F", log);
                Assert.Contains("UID             : " + Tag2, log);
                Assert.Contains("DSFID           : 00", log);
                Assert.Contains("AFI             : 00", log);
                Assert.Contains("ﾌﾞﾛｯｸ数         : 64", log);
                Assert.Contains("ﾌﾞﾛｯｸｻｲｽﾞ(byte) : 4", log);
                Assert.Contains("IC基準情報      : 01", log);
            }
        }

        // Reads and writes in the text write mode (Shift-JIS): each write reads back the same.
        [Fact]
        public void TextWrites_ReadBackTheSameShiftJISBytes()
        {
            using (var dev = Open())
            {
                var opt = Option(dev, RFID_UIDOption.UnSpecifiedUID);
                byte[] kanji = functionGroup.SJISStringToByteArray("日本"), kana = functionGroup.SJISStringToByteArray("ﾃｽﾄｶﾅ");
                Assert.True((bool)dev.Call("WriteSingleBlock", (byte)2, kanji, new ISO15693WriteOption(), null));
                Assert.True((bool)dev.Call("ReadSingleBlock", (byte)2, new ISO15693ReadOption(), null));
                Assert.Equal(kanji, (byte[])dev.Field("m_localUserData"));

                Assert.True((bool)dev.Call("WriteBytes", (byte)3, kana, opt, null));
                Assert.True((bool)dev.Call("ReadBytes", (byte)3, (byte)kana.Length, opt, null));
                Assert.Equal(kana, (byte[])dev.Field("m_localUserData"));
                Assert.True((bool)dev.Call("ReadMultiBlock", (byte)2, (byte)1, new ISO15693ReadOption(), null));
                Assert.Contains("DATA : 93 FA 96 7B C3 BD C4 B6", dev.Log);

                Assert.True((bool)dev.Call("SimpleWrite", kana));
                Assert.True((bool)dev.Call("ReadBytes", (byte)1, (byte)kana.Length, opt, null));
                Assert.Equal(kana, (byte[])dev.Field("m_localUserData"));
                Clear(dev, opt, Tag1);
            }
        }

        // Reads and writes in the binary write mode (hex), with the UID option: the commands go to
        // the UID in the settings and leave the other tag alone.
        [Fact]
        public void BinaryWrites_ToTheSettingsUID_ReadBackTheSame()
        {
            using (var dev = Open())
            {
                byte[] uid = Addressed(dev, Tag2), data = functionGroup.HexStringToByteArray("0102A0FF");
                var opt = dev.Settings.Application.OptionFlag;
                var wopt = new ISO15693WriteOption { UIDOption = opt.UIDOption };
                var ropt = new ISO15693ReadOption { UIDOption = opt.UIDOption };
                Assert.True((bool)dev.Call("WriteSingleBlock", (byte)0, data, wopt, uid));
                Assert.True((bool)dev.Call("WriteBytes", (byte)1, data, opt, uid));
                Assert.True((bool)dev.Call("ReadMultiBlock", (byte)0, (byte)1, ropt, uid));
                Assert.Equal("01 02 A0 FF 01 02 A0 FF", functionGroup.ByteArrayToHexString((byte[])dev.Field("m_localUserData"), true));

                Assert.True((bool)dev.Call("ReadBytes", (byte)0, (byte)8, opt, Uid(Tag1)));
                Assert.Equal(new byte[8], (byte[])dev.Field("m_localUserData"));
                Clear(dev, opt, Tag2);
            }
        }

        // The NACK the commands rest on: an addressed UID not in the field, a block out of range.
        [Fact]
        public void UnknownUIDOrBlockOutOfRange_FailsWithTheReadersErrorCode()
        {
            using (var dev = Open())
            {
                var ropt = new ISO15693ReadOption { UIDOption = RFID_UIDOption.SpecifiedUID };
                Assert.False((bool)dev.Call("ReadSingleBlock", (byte)0, ropt, Uid("E0040100FFFFFFFF")));
                Assert.Contains("ｴﾗｰ情報    : 10", dev.Log);
                Assert.False((bool)dev.Call("ReadSingleBlock", (byte)64, new ISO15693ReadOption(), null));
                Assert.Contains("ｴﾗｰ情報    : 11", dev.Log);
            }
        }

        // Puts blocks 0-4 of the tag (all the tests write) back to zeros, as the stand-in starts.
        private static void Clear(Device dev, ISO15693Option opt, string tag)
        {
            opt.UIDOption = RFID_UIDOption.SpecifiedUID;
            Assert.True((bool)dev.Call("WriteBytes", (byte)0, new byte[20], opt, Uid(tag)));
        }
    }
}
