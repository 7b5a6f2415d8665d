using LanmeTix;
using Xunit;

namespace TR3CFManager.Tests
{
    public class StartupTests
    {
        // Job 1: connect, ROM version, action mode and model name, as the form runs them at start.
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

        // Job 2: at a speed the reader does not use, only the auto-search finds it.
        [Fact]
        public void Start_AtAnotherSpeed_FailsUnlessSearching()
        {
            using (var dev = new Device())
            {
                dev.Ctrl.CmdTimeout = 1000;
                Assert.False(dev.Start(TR3_SerialSpd.Spd38400, TR3_RWAutoSearch.Disable));
                Assert.False(dev.Ctrl.IsConnect);
                Assert.True(dev.Start(TR3_SerialSpd.Spd38400, TR3_RWAutoSearch.Enable));
                Assert.Equal(TR3_SerialSpd.Spd19200, dev.Settings.RWInterface.SerialSpd);
            }
        }
    }
}
