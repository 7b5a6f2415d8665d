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
                string log = dev.Log;
                Assert.Contains("COMﾎﾟｰﾄのｵｰﾌﾟﾝに成功", log);
                Assert.Contains("ｺﾏﾝﾄﾞﾓｰﾄﾞ", log);
            }
        }
    }
}
