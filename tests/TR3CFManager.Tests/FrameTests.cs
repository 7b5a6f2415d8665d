using LanmeTix;
using Xunit;

namespace TR3CFManager.Tests
{
    public class FrameTests
    {
        // Every ISO15693 tag command carries this byte: UID option in bits 0-1, select in bit 2,
        // option flag in bit 4, AFI in bit 5, NB slot in bit 6.
        [Fact]
        public void OptionByte_PacksEachFieldInItsBit()
        {
            var opt = new ISO15693Option();
            Assert.Equal(0x00, opt.ToByte());
            opt.UIDOption = RFID_UIDOption.SpecifiedUID;
            opt.SelectTag = RFID_SelectTag.Enable;
            opt.ElseOption = RFID_ElseOption.d1;
            opt.AFIOption = RFID_AFIOption.Enable;
            opt.NBSlot = RFID_NBSlot.Slot1;
            Assert.Equal(0x75, opt.ToByte());
        }
    }
}
