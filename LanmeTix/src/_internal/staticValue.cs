namespace LanmeTix._internal
{
	/// <summary>
	/// ﾗｲﾌﾞﾗﾘ内部で使用する定数のｸﾗｽです。
	/// </summary>
	internal class staticValue
	{
		// 改行文字
		internal const string AppCrLf = "\r\n";
		// STX
		internal const byte STX = 2;
		// ETX
		internal const byte ETX = 3;
		// CR
		internal const byte CR = 13;
		// ｱﾄﾞﾚｽ
		internal const byte ADDR = 0;
		// UID長
		internal const int UidLength = 8;
		// TR3ｺﾏﾝﾄﾞ最小長
		internal const int TR3CmdMinLength = 7;
		// Telnetﾎﾟｰﾄ番号
		internal const int TelnetPort = 23;
	}
}
