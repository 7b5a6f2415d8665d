using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LanmeTix;
using Xunit;

namespace TR3CFManager.Tests
{
    public class StartupTests
    {
        // Start: connect, ROM version, action mode and model name, as the form runs them at start.
        [Fact]
        public void Start_IdentifiesTheReader()
        {
            using (var dev = new Device())
            {
                Assert.True(dev.Start(TR3_SerialSpd.Spd19200, TR3_RWAutoSearch.Disable));
                Assert.Equal(135, (int)dev.Field("m_RWVersion"));
                Assert.Equal(APL_RWType.CFRW, dev.Settings.Application.RWType);
                string log = dev.Log;
                Assert.Contains("COMﾎﾟｰﾄのｵｰﾌﾟﾝに成功", log);
                Assert.Contains("ｺﾏﾝﾄﾞﾓｰﾄﾞ", log);
            }
        }

        // 各種設定 → ｲﾝﾀｰﾌｪｰｽ設定 reconnects with the dialog's choices (answered by a timer).
        // At a speed the reader does not use, without the search, the form shows 通信できません and
        // is disabled; at the reader's speed it connects again and reads the ROM version again;
        // at the other speed with the search on, the search finds the reader's speed.
        [Fact]
        public void InterfaceSetting_ReconnectsAtTheChosenSpeed()
        {
            using (var dev = new Device())
            {
                Assert.True(dev.Start(TR3_SerialSpd.Spd19200, TR3_RWAutoSearch.Disable));
                dev.Ctrl.CmdTimeout = 1000;
                InterfaceSetting(dev, "rb_SerialSpd38400", false);
                Assert.Equal("通信できません", ((Control)dev.Field("txt_mode")).Text);
                Assert.False(((Control)dev.Field("bt_SetActionMode")).Enabled);
                Assert.Equal(1, Regex.Matches(dev.Log, "SIM01").Count);

                InterfaceSetting(dev, "rb_SerialSpd19200", false);
                Assert.True(dev.Ctrl.IsConnect);
                Assert.Equal("ｺﾏﾝﾄﾞﾓｰﾄﾞ", ((Control)dev.Field("txt_mode")).Text);
                Assert.Equal(2, Regex.Matches(dev.Log, "SIM01").Count);

                InterfaceSetting(dev, "rb_SerialSpd38400", true);
                Assert.True(dev.Ctrl.IsConnect);
                Assert.Equal(TR3_SerialSpd.Spd19200, dev.Settings.RWInterface.SerialSpd);
            }
        }

        private static void InterfaceSetting(Device dev, string speed, bool search)
        {
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    Form dlg = Application.OpenForms.OfType<TR3DlgInterface>().FirstOrDefault(f => f.Visible);
                    if (dlg == null) return;
                    timer.Stop();
                    Func<string, object> field = name => typeof(TR3DlgInterface).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dlg);
                    ((RadioButton)field(speed)).Checked = true;
                    ((CheckBox)field("ckb_SerialRWAutoSearch")).Checked = search;
                    dlg.DialogResult = DialogResult.OK;
                };
                timer.Start();
                dev.Call("bt_InterfaceSetting_Click", null, EventArgs.Empty);
            }
        }
    }
}
