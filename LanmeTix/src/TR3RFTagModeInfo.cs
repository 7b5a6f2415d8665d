/*
 * Holds the RFID tag protocol, modulation and subcarrier choices plus a flag for writing them to
 * EEPROM; Clear selects ISO15693 defaults.
 */
namespace LanmeTix
{
	public struct RFTagModeInfo
	{
		public RFID_Protocol Protocol;
		public RFID_Modulation Modulation;
		public RFID_Subcarrier Subcarrier;


		public bool WriteEEPROM;

		public void Clear()
		{
			Protocol = RFID_Protocol.ISO15693_1_4;
			Modulation = RFID_Modulation.Percent10;
			Subcarrier = RFID_Subcarrier.Dual;
			WriteEEPROM = false;
		}
	}
}
