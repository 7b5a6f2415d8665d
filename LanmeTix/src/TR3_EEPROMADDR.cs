/*
 * Byte addresses of EEPROM settings. Each name ends in the address written in hex, while the value
 * is given in decimal: RetryCount16 is 0x16 = 22, and RS485RWID1C is 0x1C = 28. Many constants
 * share a value. For example, 30 (0x1E) is used by RS485Connect1E, AutoModeErrorSignal1E,
 * BuzzerType1E, AutoModeTriger1E and AntIOPort1E, so several settings map to the same byte.
 */
namespace LanmeTix
{
	public class TR3_EEPROMADDR
	{
		public const byte AFICode5 = 5;							
		public const byte NoReadCmd6 = 6;						
		/// <summary>
		/// AutoModeAFI7 and SimpleWriteUID7 both point to byte 7.
		/// </summary>
		public const byte AutoModeAFI7 = 7;						
		public const byte SimpleWriteUID7 = 7;					
		public const byte RetryCount16 = 22;					
		public const byte RS485RWID1C = 28;						
		public const byte RS485Connect1E = 30;				
		public const byte RS485Connect1F = 31;				
		public const byte RS485Connect20 = 32;				
		public const byte RS485Connect21 = 33;				
		public const byte AutoModeErrorSignal1E = 30;				
		public const byte AutoModeErrorSignal1F = 31;				
		public const byte AutoModeErrorSignal20 = 32;				
		public const byte AutoModeErrorSignal21 = 33;				
		public const byte AntiColSpd1F = 31;					
		public const byte AntiColSpd26 = 38;					
		public const byte BlockSize24 = 36;						
		public const byte RFCommunication16 = 22;				
		public const byte RFCommunication24 = 36;				
		public const byte RFCommunication26 = 38;				
		public const byte BuzzerType1E = 30;					
		public const byte BuzzerType26 = 38;					
		public const byte AutoModeTriger1E = 30;				
		public const byte AutoModeTriger20 = 32;				
		public const byte AutoModeTriger21 = 33;				
		public const byte AutoModeTriger26 = 38;				               
		public const byte RDLoopStartBlock2E = 46;				
		public const byte RDLoopByteCount2F = 47;					
		public const byte AntIOPort1E = 30;				
		public const byte AntIOPort20 = 32;				
		public const byte AntIOPort21 = 33;				
		public const byte AntInfo27 = 39;						
		public const byte AntCascade2A = 42;					
		public const byte AntCascade2B = 43;					
		public const byte AntCascade2C = 44;					
		public const byte AntCascade2D = 45;					
	}
}
