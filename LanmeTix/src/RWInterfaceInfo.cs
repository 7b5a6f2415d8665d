/*
 * Holds how the reader/writer is reached: by serial port and speed, or over a LAN with a server
 * address and TCP ports.
 */
namespace LanmeTix
{
	public struct RWInterfaceInfo
	{
		public TR3_RWInterface RWInterface;

		public int SerialPort;

		public TR3_SerialSpd SerialSpd;

		public TR3_RWAutoSearch RWAutoSearch;
		public TR3_LANRWConnection LANRWConnection;
		public string ServerIPAddr;
		public int ServerTCPPort;
		public int AutoClientTCPPort;


		/// <summary>
		/// Clear resets only the interface, serial port, speed and auto-search fields, so the LAN
		/// fields keep whatever values they already had.
		/// </summary>
		public void Clear()
		{
			RWInterface = TR3_RWInterface.Serial;
			SerialPort = 1;
			SerialSpd = TR3_SerialSpd.Spd19200;
			RWAutoSearch = TR3_RWAutoSearch.Disable;
		}
	}
}
