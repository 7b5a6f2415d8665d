using System;
using System.Windows.Forms;
using LanmeTix;
using Xunit;

namespace TR3CFManager.Tests
{
    // The 通信設定 menu, the mode buttons and the speed change, through the form's
    // own wrappers and handlers against the stand-in. Each test puts the device back as it found it.
    public class ReaderSettingsTests
    {
        private static Device Started()
        {
            var dev = new Device();
            Assert.True(dev.Start(TR3_SerialSpd.Spd19200, TR3_RWAutoSearch.Disable));
            return dev;
        }

        private static string Mode(Device dev) { return ((Control)dev.Field("txt_mode")).Text; }
        private static bool MenuOn(Device dev) { return ((MenuItem)dev.Field("menuConnConf")).Enabled; }

        // Every field of the action mode, written to RAM, read back into the log and the mode box.
        [Fact]
        public void ActionMode_WrittenThenReadBack()
        {
            using (var dev = Started())
            {
                RWActionModeInfo am = dev.Settings.RWActionMode;
                am.ScanMode = TR3_ScanMode.PollingScanMode;
                am.AntiColision = TR3_AntiColision.Enable;
                am.ReadAction = TR3_ReadAction.Continue;
                am.UseBuzzer = TR3_UseBuzzer.Enable;
                am.SendData = TR3_SendData.DataWithUID;
                am.PolTime = 5;
                Assert.True((bool)dev.Call("SetActionMode", am));
                Assert.True((bool)dev.Call("GetActionMode"));
                string log = dev.Log;
                Assert.Contains("[recv] 02 00 30 07 00 03 00 3C 00 00 05", log);
                Assert.Contains("ﾘｰﾀﾞﾗｲﾀ動作ﾓｰﾄﾞ : ﾎﾟｰﾘﾝｸﾞﾓｰﾄﾞ", log);
                Assert.Contains("ｱﾝﾁｺﾘｼﾞｮﾝ         : 有効", log);
                Assert.Contains("読取り動作         : 連続", log);
                Assert.Contains("ﾌﾞｻﾞｰ                : ON", log);
                Assert.Contains("送信ﾃﾞｰﾀ           : ﾕｰｻﾞﾃﾞｰﾀ + UID", log);
                Assert.Equal("ﾎﾟｰﾘﾝｸﾞﾓｰﾄﾞ", Mode(dev));
                Assert.False(MenuOn(dev));

                am.Clear();
                Assert.True((bool)dev.Call("SetActionMode", am));
            }
        }

        // Each mode button sets the reader's scan mode; the menus are on only in command mode.
        [Fact]
        public void ModeButtons_SetTheScanMode_MenusOnlyInCommandMode()
        {
            using (var dev = Started())
            {
                string[,] buttons = {
                    { "bt_SetActionMode_InvContinue_Click", "連続ｲﾝﾍﾞﾝﾄﾘﾓｰﾄﾞ" },
                    { "bt_SetActionMode_RD_Click", "RDLOOPﾓｰﾄﾞ" },
                    { "bt_SetActionMode_Auto_Click", "ｵｰﾄｽｷｬﾝﾓｰﾄﾞ" },
                    { "bt_SetActionMode_Cmd_Click", "ｺﾏﾝﾄﾞﾓｰﾄﾞ" } };
                for (int i = 0; i < buttons.GetLength(0); i++)
                {
                    dev.Call(buttons[i, 0], null, EventArgs.Empty);
                    Assert.True((bool)dev.Call("GetActionMode"));
                    Assert.Equal(buttons[i, 1], Mode(dev));
                    Assert.Equal(i == 3, MenuOn(dev));
                }
            }
        }

        // RF tag mode: coding, modulation and subcarrier written, then read back.
        [Fact]
        public void RFTagMode_WrittenThenReadBack()
        {
            using (var dev = Started())
            {
                RFTagModeInfo tm = new RFTagModeInfo();
                tm.Protocol = RFID_Protocol.ISO15693_1_256;
                tm.Modulation = RFID_Modulation.Percent100;
                tm.Subcarrier = RFID_Subcarrier.Single;
                Assert.True((bool)dev.Call("SetRFTagMode", tm));
                Assert.True((bool)dev.Call("GetRFTagMode"));
                string log = dev.Log;
                Assert.Contains("符号化方式   : ISO15693 1/256", log);
                Assert.Contains("変調度       : 100%", log);
                Assert.Contains("ｻﾌﾞｷｬﾘｱ   : ｼﾝｸﾞﾙ(ASK)", log);

                tm.Clear();
                Assert.True((bool)dev.Call("SetRFTagMode", tm));
            }
        }

        // Anti-collision mode, RF carrier setting and RF tag communication, each written
        // then read back into the log and the value the write dialog is seeded with.
        [Fact]
        public void OneByteSettings_WrittenThenReadBack()
        {
            using (var dev = Started())
            {
                Assert.True((bool)dev.Call("SetAntiColMode", TR3_AntiColMode.High02));
                Assert.True((bool)dev.Call("SetRFCarrierSetting", TR3_RFCarrierSettingType.type03));
                Assert.True((bool)dev.Call("SetRFCommunication", TR3_RFCommunication.MB89R));
                Assert.True((bool)dev.Call("GetAntiColMode"));
                Assert.True((bool)dev.Call("GetRFCarrierSetting"));
                Assert.True((bool)dev.Call("GetRFCommunication"));
                string log = dev.Log;
                Assert.Contains("ｱﾝﾁｺﾘｼﾞｮﾝﾓｰﾄﾞ : 高速処理ﾓｰﾄﾞ2", log);
                Assert.Contains("RF送信信号設定 : 起動時含め、ｺﾏﾝﾄﾞ実行時以外は常時OFF", log);
                Assert.Contains("RFﾀｸﾞ通信設定 : MB89R116/MB89R118", log);
                Assert.Equal(TR3_AntiColMode.High02, dev.Field("m_localAntiColMode"));
                Assert.Equal(TR3_RFCarrierSettingType.type03, dev.Field("m_localRFCarrierSettingType"));
                Assert.Equal(TR3_RFCommunication.MB89R, dev.Field("m_localRFCommunication"));

                Assert.True((bool)dev.Call("SetAntiColMode", TR3_AntiColMode.Normal));
                Assert.True((bool)dev.Call("SetRFCarrierSetting", TR3_RFCarrierSettingType.type01));
                Assert.True((bool)dev.Call("SetRFCommunication", TR3_RFCommunication.Normal));
            }
        }

        // A value the reader refuses: the write fails, the error byte is logged, the setting stays.
        [Fact]
        public void RefusedValue_IsNackedAndLogged()
        {
            using (var dev = Started())
            {
                Assert.False((bool)dev.Call("SetAntiColMode", (TR3_AntiColMode)4));
                Assert.True((bool)dev.Call("GetAntiColMode"));
                string log = dev.Log;
                Assert.Contains("[recv] 02 00 31 02 76 03", log);
                Assert.Contains("ｴﾗｰ情報    : 03", log);
                Assert.Contains("ｱﾝﾁｺﾘｼﾞｮﾝﾓｰﾄﾞ : 通常処理ﾓｰﾄﾞ", log);
            }
        }

        // The speed combo writes the speed to EEPROM, restarts the reader and reconnects at it.
        [Fact]
        public void SpeedCombo_ReconnectsAtTheNewSpeed()
        {
            using (var dev = Started())
            {
                var combo = (ComboBox)dev.Field("cmb_SerialSpd");
                combo.SelectedIndex = 2;
                Assert.Equal(38400, dev.Ctrl.BaudRate);
                Assert.Equal(TR3_SerialSpd.Spd38400, dev.Settings.RWInterface.SerialSpd);
                Assert.Contains("通信速度           : 38400bps", dev.Log);
                Assert.Equal("ｺﾏﾝﾄﾞﾓｰﾄﾞ", Mode(dev));

                combo.SelectedIndex = 1;
                Assert.Equal(19200, dev.Ctrl.BaudRate);
                Assert.True((bool)dev.Call("GetActionMode"));
            }
        }
    }
}
