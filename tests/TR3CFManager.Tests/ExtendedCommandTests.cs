/*
 * Each test opens its own main window through Device, connects at 19200 bps without auto search,
 * and calls the form's private extended-command methods and menu handlers by reflection. Results
 * are checked in the on-screen log, which Device.Log reads only after pumping the message loop, so
 * lines the form's update thread queued have been shown. Disposing each Device stops that thread,
 * disconnects and closes the window, so no test inherits another's connection.
 */
using System;
using LanmeTix;
using Xunit;

namespace TR3CFManager.Tests
{
    public class ExtendedCommandTests
    {
        // A restart brings back the action mode kept in the EEPROM, and the form reads it again.
        [Fact]
        public void Restart_RereadsTheStoredActionMode()
        {
            using (var dev = new Device())
            {
                Assert.True(dev.Start(TR3_SerialSpd.Spd19200, TR3_RWAutoSearch.Disable));
                RWActionModeInfo info = dev.Settings.RWActionMode;
                info.UseBuzzer = TR3_UseBuzzer.Enable;
                // With WriteEEPROM false the buzzer change goes to RAM only, so the restart below
                // should bring back the stored value, OFF, rather than ON.
                info.WriteEEPROM = false;
                Assert.True((bool)dev.Call("SetActionMode", info));
                dev.Call("menuExtenCmd_ReStart_Click", null, EventArgs.Empty);
                string log = dev.Log;
                // The restart command gets no reply from the reader, and the form logs that
                // instead of a time-out.
                Assert.Contains("ﾘｰﾀﾞﾗｲﾀはﾚｽﾎﾟﾝｽを返しません。", log);
                // Searching from the last restart header checks the buzzer line read after the
                // restart, not the one logged during start-up.
                Assert.Contains("ﾌﾞｻﾞｰ                : OFF", log.Substring(log.LastIndexOf("/* ﾘｽﾀｰﾄ */")));
                Assert.Equal(TR3_UseBuzzer.Disable, dev.Settings.RWActionMode.UseBuzzer);
            }
        }

        // ROM version: the version and series show in the log.
        [Fact]
        public void ReadROMVersion_LogsVersionAndSeries()
        {
            using (var dev = new Device())
            {
                Assert.True(dev.Start(TR3_SerialSpd.Spd19200, TR3_RWAutoSearch.Disable));
                dev.Call("menuExtenCmd_ReadROMVersion_Click", null, EventArgs.Empty);
                string log = dev.Log;
                // The start-up connection also reads the ROM version, so only the block after the
                // last such header is checked.
                string rom = log.Substring(log.LastIndexOf("/* ROMﾊﾞｰｼﾞｮﾝの読取り */"));
                Assert.Contains("ROMﾊﾞｰｼﾞｮﾝ    : 1.35", rom);
                Assert.Contains("SIM01", rom);
            }
        }

        // OFF, ON and OFF→ON are each answered within the wait, with no time-out in the log.
        [Fact]
        public void CarrierControl_IsAnsweredForEachType()
        {
            using (var dev = new Device())
            {
                Assert.True(dev.Start(TR3_SerialSpd.Spd19200, TR3_RWAutoSearch.Disable));
                Assert.True((bool)dev.Call("SetTransmitSignal", TR3_RFSignalType.OFF));
                Assert.True((bool)dev.Call("SetTransmitSignal", TR3_RFSignalType.ON));
                Assert.True((bool)dev.Call("SetTransmitSignal", TR3_RFSignalType.OFF_ON));
                string log = dev.Log;
                Assert.Contains("/* RF送信信号の制御 [OFF→ON] */", log);
                Assert.DoesNotContain("規定時間内にすべての応答を受信できませんでした。", log);
            }
        }

        // The two EEPROM values are written, and read back after the restart the menu does.
        [Fact]
        public void EEPROMSimpleConf_WrittenValuesReadBackAfterRestart()
        {
            using (var dev = new Device())
            {
                Assert.True(dev.Start(TR3_SerialSpd.Spd19200, TR3_RWAutoSearch.Disable));
                // Reflection writes the method's out value back into this array, which is how the
                // read settings are recovered.
                object[] args = { null };
                Assert.True((bool)dev.Call("GetEEPROMSimpleConfData", args));
                var before = (EEPROMSimpleConfInfo)args[0];
                Assert.Equal(8, before.RDLoopByteCount);
                var conf = new EEPROMSimpleConfInfo { RDLoopStartBlock = 3, RDLoopByteCount = 16 };
                Assert.True((bool)dev.Call("SetEEPROMSimpleConfData", conf, false));
                Assert.True((bool)dev.Call("Restart"));
                Assert.True((bool)dev.Call("GetEEPROMSimpleConfData", args));
                var after = (EEPROMSimpleConfInfo)args[0];
                // The original values are written back before the assertions, so a failing check
                // still leaves the EEPROM as it was.
                Assert.True((bool)dev.Call("SetEEPROMSimpleConfData", before, false));
                Assert.Equal(3, after.RDLoopStartBlock);
                Assert.Equal(16, after.RDLoopByteCount);
            }
        }
    }
}
