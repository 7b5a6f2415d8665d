using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LanmeTix;
using Xunit;

namespace TR3CFManager.Tests
{
    // The RDLOOP command, a repeated command, a directly typed frame and the frames the
    // reader sends by itself in its loop and continuous-inventory modes. The stand-in holds two
    // tags; every test leaves the reader in command scan mode with no loop running.
    public class RepeatAndLoopTests
    {
        private const string Tag1 = "E004010012345678", Tag2 = "E0040100ABCDEF01";

        // Lets the reader send and the form's update thread show what it queued, for ms.
        private static void Pump(int ms)
        {
            for (int start = Environment.TickCount; Environment.TickCount - start < ms; )
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        private static string[] Items(Device dev, string list)
        {
            return ((ListBox)dev.Field(list)).Items.Cast<object>().Select(o => o.ToString()).ToArray();
        }

        private static string Mode(Device dev)
        {
            return ((Control)dev.Field("txt_mode")).Text;
        }

        // RDLOOPCmd starts the loop, the UID and memory the reader then sends land in the
        // grid, one row per tag whose count rises with each repeat, and the command mode stops it.
        [Fact]
        public void RDLoopCmd_RowsCountUpUntilStopped()
        {
            using (var dev = new Device())
            {
                Assert.True(dev.Start(TR3_SerialSpd.Spd19200, TR3_RWAutoSearch.Disable));
                var loop = new RDLoopCmdInfo { MoveMode = TR3_MoveMode.RDLOOP, StartBlock = 0, ReadByteLength = 4 };
                Assert.True((bool)dev.Call("RDLoopCmd", loop));
                Assert.Equal("RDLOOPﾓｰﾄﾞ", Mode(dev));
                Pump(1000);

                loop.MoveMode = TR3_MoveMode.CMD;
                Assert.True((bool)dev.Call("RDLoopCmd", loop));
                Assert.Equal("ｺﾏﾝﾄﾞﾓｰﾄﾞ", Mode(dev));
                Pump(300);
                string[] counts = Items(dev, "listb_DataCount");
                Pump(700);

                Assert.Equal(new[] { Tag1, Tag2 }, Items(dev, "listb_UID"));
                Assert.All(Items(dev, "listb_DataCount"), c => Assert.True(int.Parse(c) >= 2));
                Assert.Equal(counts, Items(dev, "listb_DataCount"));
            }
        }

        // The mode buttons: in continuous-inventory mode each UID the reader sends shows
        // as "[uid]", in RDLOOP mode the UID with the memory the EEPROM names, in auto scan mode
        // (data only) that memory without a UID, one row for both tags.
        [Fact]
        public void ModeButtons_FramesTheReaderSendsReachTheGrid()
        {
            using (var dev = new Device())
            {
                Assert.True(dev.Start(TR3_SerialSpd.Spd19200, TR3_RWAutoSearch.Disable));
                dev.Call("bt_SetActionMode_InvContinue_Click", null, EventArgs.Empty);
                Assert.Equal("連続ｲﾝﾍﾞﾝﾄﾘﾓｰﾄﾞ", Mode(dev));
                Pump(800);
                dev.Call("bt_SetActionMode_RD_Click", null, EventArgs.Empty);
                Assert.Equal("RDLOOPﾓｰﾄﾞ", Mode(dev));
                Pump(800);
                dev.Call("bt_SetActionMode_Auto_Click", null, EventArgs.Empty);
                Assert.Equal("ｵｰﾄｽｷｬﾝﾓｰﾄﾞ", Mode(dev));
                Pump(800);
                dev.Call("bt_SetActionMode_Cmd_Click", null, EventArgs.Empty);
                Assert.Equal("ｺﾏﾝﾄﾞﾓｰﾄﾞ", Mode(dev));
                Pump(300);

                string[] data = Items(dev, "listb_Data");
                Assert.Equal(5, data.Length);
                Assert.Equal(new[] { "[" + Tag1 + "]", "[" + Tag2 + "]" }, data.Take(2));
                Assert.Equal(new[] { Tag1, Tag2, Tag1, Tag2, "" }, Items(dev, "listb_UID"));
                Assert.True(int.Parse(Items(dev, "listb_DataCount")[4]) >= 2);
            }
        }

        // Runs a repeat as ｺﾏﾝﾄﾞ連続実行 does once its dialogs return OK: thRepeatCmd queued to
        // the window's thread. abortAfter > 0 presses the progress dialog's abort after that many ms.
        private static string Repeat(Device dev, RepeatCmdInfo info, int abortAfter)
        {
            info.optionRead = new ISO15693ReadOption();
            info.optionWrite = new ISO15693WriteOption();
            var abort = new System.Windows.Forms.Timer { Interval = Math.Max(abortAfter, 1) };
            abort.Tick += (s, e) =>
            {
                abort.Stop();
                Form wait = Application.OpenForms.OfType<TR3DlgWait>().First();
                typeof(TR3DlgWait).GetMethod("btnCancel_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(wait, new object[] { null, EventArgs.Empty });
            };
            abort.Enabled = abortAfter > 0;
            dev.Form.BeginInvoke(new WaitCallback(o => dev.Call("thRepeatCmd", o)), info);
            for (int start = Environment.TickCount; !dev.Log.Contains("実行間隔平均値") && Environment.TickCount - start < 20000; )
            {
            }
            abort.Dispose();
            Pump(300);
            Assert.True(((MenuItem)dev.Field("menuRFTagCmd")).Enabled);
            return dev.Log;
        }

        // Inventory2 + ReadSingleBlock three times: three runs, each with its interval line,
        // then the average; each tag is read by its own UID, so its row carries its own data,
        // counted three times. Inventory + ReadSingleBlock reads the tag Inventory found.
        [Fact]
        public void Repeat_RunsTheCommandNTimes()
        {
            using (var dev = new Device())
            {
                Assert.True(dev.Start(TR3_SerialSpd.Spd19200, TR3_RWAutoSearch.Disable));
                dev.Settings.Application.DispRespData = APL_DispRespData.SJIS;
                ReadInputInfo read = dev.Settings.ReadInput;
                read.StartBlock = 1;
                dev.Settings.ReadInput = read;
                Write(dev, Tag1, "TAG1");
                Write(dev, Tag2, "TAG2");
                string log = Repeat(dev, new RepeatCmdInfo { RepeatCmd = TR3_RepeatCmd.Inventory2ReadSingleBlock, RepeatCount = 3 }, 0);

                Assert.Equal(3, log.Split('\n').Count(l => l.Contains("実行間隔：")));
                Assert.Equal(new[] { Tag1, Tag2 }, Items(dev, "listb_UID"));
                Assert.Equal(new[] { "TAG1", "TAG2" }, Items(dev, "listb_Data"));
                Assert.Equal(new[] { "3", "3" }, Items(dev, "listb_DataCount"));

                Repeat(dev, new RepeatCmdInfo { RepeatCmd = TR3_RepeatCmd.InventoryReadSingleBlock, RepeatCount = 1 }, 0);
                Assert.Equal(new[] { "4", "3" }, Items(dev, "listb_DataCount"));
                Write(dev, Tag1, "\0\0\0\0");
                Write(dev, Tag2, "\0\0\0\0");
            }
        }

        // Writes block 1 of the tag, addressed by its UID.
        private static void Write(Device dev, string tag, string text)
        {
            var opt = new ISO15693WriteOption { UIDOption = RFID_UIDOption.SpecifiedUID };
            Assert.True((bool)dev.Call("WriteSingleBlock", (byte)1, functionGroup.SJISStringToByteArray(text), opt, functionGroup.UIDStringToByteArray(tag, true)));
        }

        // Abort: an unlimited repeat stops at the abort between two runs, logs its average
        // and gives the menus back.
        [Fact]
        public void Repeat_Unlimited_StopsAtAbort()
        {
            using (var dev = new Device())
            {
                Assert.True(dev.Start(TR3_SerialSpd.Spd19200, TR3_RWAutoSearch.Disable));
                string log = Repeat(dev, new RepeatCmdInfo { RepeatCmd = TR3_RepeatCmd.Inventory, Unlimited = true }, 500);

                Assert.Contains("実行間隔平均値", log);
                int runs = int.Parse(Items(dev, "listb_DataCount").Single());
                Assert.InRange(runs, 1, 1000);
            }
        }

        // A typed frame (ROM version, as the start sent it) goes out as it is and the
        // reader's reply is logged. Chosen in ｺﾏﾝﾄﾞ連続実行 (its dialogs answered OK by a timer), it
        // goes out once more as the dialogs close and once on each of two runs.
        [Fact]
        public void DirectInput_SendsTheFrameAsTyped_AndLogsTheReply()
        {
            using (var dev = new Device())
            {
                Assert.True(dev.Start(TR3_SerialSpd.Spd19200, TR3_RWAutoSearch.Disable));
                Assert.True((bool)dev.Call("DirectInput", functionGroup.HexStringToByteArray("0200" + "4F0190" + "03E50D")));
                Pump(300);
                string log = dev.Log;

                Assert.Contains("02 00 4F 01 90 03 E5 0D", log);
                Assert.Contains("02 00 30 0A 90 31 33 35", log);

                dev.Settings.RepeatCmd = new RepeatCmdInfo { RepeatCmd = TR3_RepeatCmd.DirectInput, RepeatCount = 2 };
                dev.Settings.DirectInput = new DirectInputInfo { Data = "02004F019003E50D" };
                using (var ok = new System.Windows.Forms.Timer { Interval = 50 })
                {
                    ok.Tick += (s, e) =>
                    {
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal))
                            f.BeginInvoke(new Action(() => f.DialogResult = DialogResult.OK));
                    };
                    ok.Start();
                    dev.Call("menuRFTagCmd_ExecContinue_Click", null, EventArgs.Empty);
                    for (int start = Environment.TickCount; !dev.Log.Contains("実行間隔平均値") && Environment.TickCount - start < 5000; )
                    {
                    }
                }
                Assert.Equal(5, dev.Log.Split('\n').Count(l => l.Contains("02 00 4F 01 90 03 E5 0D")));
            }
        }
    }
}
