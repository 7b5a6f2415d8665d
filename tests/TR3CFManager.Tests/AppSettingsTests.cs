using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using LanmeTix;
using Xunit;

namespace TR3CFManager.Tests
{
    // 各種設定 → ｱﾌﾟﾘｹｰｼｮﾝ設定 run through the form's own handler (its modal
    // dialog answered by a timer, as a user would), the log file, ｸﾘｱ and ﾌｧｲﾙ → 終了. The settings
    // file lives beside the assembly, as in SettingsTests.
    public class AppSettingsTests : IDisposable
    {
        private static readonly string SettingsFile = Path.Combine(
            Path.GetDirectoryName(typeof(xmlTR3CFManager).Assembly.Location), "TR3CFManager.xml");
        private readonly string logDir = Path.Combine(Path.GetTempPath(), "tr3log" + Guid.NewGuid().ToString("N"));
        private readonly TextWriter stdout = Console.Out;
        private readonly List<string> boxes = new List<string>();

        public AppSettingsTests()
        {
            File.Delete(SettingsFile);
        }

        public void Dispose()
        {
            Console.SetOut(stdout);
            File.Delete(SettingsFile);
            if (Directory.Exists(logDir)) Directory.Delete(logDir, true);
        }

        // Runs body while a timer answers each window it opens: the settings dialog with dialog,
        // message boxes with OK (their captions kept in boxes). Answers are posted, so the dialog's
        // handlers and the boxes they show run from the message loop.
        private void Answering(Action<Form> dialog, Action body)
        {
            var answered = new HashSet<Form>();
            Action<Form> answer = f =>
            {
                if (f is ApplicationInfoDlg) { dialog(f); return; }
                boxes.Add(f.Text);
                f.DialogResult = DialogResult.OK;
            };
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                        if (f.Visible && answered.Add(f)) f.BeginInvoke(answer, f);
                };
                timer.Start();
                body();
            }
        }

        private static T Ctl<T>(Form f, string name)
        {
            return (T)typeof(ApplicationInfoDlg).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
        }

        private static void Check(Form f, params string[] radios)
        {
            foreach (string r in radios) Ctl<RadioButton>(f, r).Checked = true;
        }

        private void AppSetting(Device dev, Action<Form> dialog)
        {
            Answering(dialog, () => dev.Call("bt_ApplicationSetting_Click", null, EventArgs.Empty));
        }

        // From the program's start: Cancel leaves the settings; OK stores the choices
        // and opens <folder>/yyyyMMddHHmmss.log, where a command's lines land once each; ｸﾘｱ empties
        // the screen's log; 終了 saves, disconnects, and the next start reads the choices back.
        [Fact]
        public void ChosenSettings_LogTheCommands_AndSurviveExitAndTheNextStart()
        {
            Directory.CreateDirectory(logDir);
            var dev = new Device();
            Assert.True(dev.Settings.ReadXmlFile());
            Assert.True(dev.Start(TR3_SerialSpd.Spd19200, TR3_RWAutoSearch.Disable));

            AppSetting(dev, f => { Check(f, "rb_BlockSize8"); Ctl<Button>(f, "bt_Cancel").PerformClick(); });
            Assert.Equal(TR3_BlockSize.byte4, dev.Settings.Application.BlockSize);

            bool orderShown = false;
            AppSetting(dev, f =>
            {
                orderShown = Ctl<Panel>(f, "panel_Inventory2RespSeq").Visible;
                Check(f, "rb_ActiveLogEnable", "rb_BlockSize8", "rb_Inventory2RespSeqUIDCount");
                Ctl<TextBox>(f, "txt_LogFolder").Text = logDir;
                Ctl<Button>(f, "bt_OK").PerformClick();
            });
            Assert.True(orderShown);
            Assert.Equal(TR3_BlockSize.byte8, dev.Ctrl.BlockSize);

            dev.Call("menuExtenCmd_ReadROMVersion_Click", null, EventArgs.Empty);
            Assert.Contains("[recv] 02 00 30", dev.Log);
            dev.Call("bt_DataClear_Click", null, EventArgs.Empty);
            Assert.Equal("", dev.Log);

            string file = Directory.GetFiles(logDir).Single();
            Assert.Matches(@"^\d{14}\.log$", Path.GetFileName(file));
            string[] lines;
            using (var s = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                lines = new StreamReader(s, Encoding.GetEncoding(932)).ReadToEnd().Split('\n');
            Assert.Equal("日付,時刻,区分,データ \r", lines[0]);
            Assert.Matches(@"^\d\d/\d\d,\d\d:\d\d:\d\d\.\d{3},cmt,/\* ROMﾊﾞｰｼﾞｮﾝの読取り \*/$", lines[1]);
            Assert.Single(lines, l => l.EndsWith(",send,02 00 4F 01 90 03 E5 0D"));
            Assert.Single(lines, l => l.Contains(",recv,02 00 30 0A 90 31 33 35"));
            Assert.Single(lines, l => l.Contains(",cmt,ROMﾊﾞｰｼﾞｮﾝ    : 1.35"));

            dev.Call("menuFile_AppClose_Click", null, EventArgs.Empty);
            Assert.Null(dev.Field("m_TR3Ctrl"));

            var next = new xmlTR3CFManager();
            Assert.True(next.ReadXmlFile());
            Assert.Equal(APL_ActiveLog.Enable, next.Application.ActiveLog);
            Assert.Equal(logDir, next.Application.LogFolder);
            Assert.Equal(TR3_BlockSize.byte8, next.Application.BlockSize);
            Assert.Equal(APL_Inventory2RespSeq.UID_Count, next.Application.Inventory2RespSeq);
        }

        // With the log on, OK with no folder is refused and the dialog stays open; a folder that
        // does not exist closes it, and the form turns the log off but keeps the other settings.
        [Fact]
        public void LogFolder_EmptyIsRefused_AMissingOneTurnsTheLogOff()
        {
            using (var dev = new Device())
            {
                dev.Settings.Application.DispRespData = APL_DispRespData.HEX;

                DialogResult afterEmpty = DialogResult.Abort;
                AppSetting(dev, f =>
                {
                    Check(f, "rb_ActiveLogEnable", "rb_BlockSize8");
                    Ctl<TextBox>(f, "txt_LogFolder").Text = "";
                    Ctl<Button>(f, "bt_OK").PerformClick();
                    afterEmpty = f.DialogResult;
                    Ctl<TextBox>(f, "txt_LogFolder").Text = logDir;
                    Ctl<Button>(f, "bt_OK").PerformClick();
                });

                Assert.Equal(DialogResult.None, afterEmpty);
                Assert.Equal(new[] { "不正な入力値", "Information" }, boxes);
                Assert.Equal(APL_ActiveLog.Disable, dev.Settings.Application.ActiveLog);
                Assert.Equal(logDir, dev.Settings.Application.LogFolder);
                Assert.Equal(TR3_BlockSize.byte8, dev.Settings.Application.BlockSize);
                Assert.Equal(APL_DispRespData.HEX, dev.Settings.Application.DispRespData);
            }
        }

        // Start with the log on and its folder gone: the form says so, turns the log off and
        // keeps the other settings.
        [Fact]
        public void Start_WithTheLogFolderGone_TurnsTheLogOffAndKeepsTheRest()
        {
            var settings = new xmlTR3CFManager();
            Assert.True(settings.ReadXmlFile());
            settings.Application.ActiveLog = APL_ActiveLog.Enable;
            settings.Application.LogFolder = logDir;
            settings.Application.BlockSize = TR3_BlockSize.byte8;
            settings.Application.DispRespData = APL_DispRespData.HEX;
            settings.SaveXmlFile();
            using (var dev = new Device())
            {
                Answering(f => { }, () => dev.Call("FrmMain_Load", null, EventArgs.Empty));

                Assert.Contains("Information", boxes);
                Assert.Equal(APL_ActiveLog.Disable, dev.Settings.Application.ActiveLog);
                Assert.Equal(TR3_BlockSize.byte8, dev.Ctrl.BlockSize);
                Assert.Equal(APL_DispRespData.HEX, dev.Settings.Application.DispRespData);
            }
        }
    }
}
