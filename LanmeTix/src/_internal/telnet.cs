using System;
using System.Timers;
using System.Windows.Forms;

namespace LanmeTix._internal
{
    /// <summary>
    /// Telnetｸﾗｽです。
    /// </summary>
    internal class telnet
    {
		#region telnetｺﾏﾝﾄﾞ定義
		#region Telnetｺﾏﾝﾄﾞ定義 - telnetｺﾏﾝﾄﾞ関連値定義
		/// <summary>
		/// Header and footer lengths count the bytes around a telnet subnegotiation, such as IAC SB
		/// option ... IAC SE.
		/// </summary>
		internal class staticVal
		{
			// telnetｺﾏﾝﾄﾞﾍｯﾀﾞ長
			internal const int TelnetHeaderLength = 3;
			// telnetｺﾏﾝﾄﾞﾌｯﾀ長
			internal const int TelnetFooterLength = 3;
		}
		#endregion
		#region Telnetｺﾏﾝﾄﾞ定義 - telnetｺﾏﾝﾄﾞ文値定義
		/// <summary>
		/// These are the byte values of the standard telnet commands; IAC (255) comes before every
		/// command byte in the stream.
		/// </summary>
		internal enum cmdtype : byte
		{
			// 副ｵﾌﾟｼｮﾝ終了
			SE = 240,//F0
			// No Operation（何もしない）
			NOP = 241,//F1
			// Data Mark
			DM = 242,//F2
			// Break
			BRK = 243,//F3
			// Interrupt Process
			IP = 244,//F4
			// Abort Output
			AO = 245,//F5
			// Are You There
			AYT = 246,//F6
			// Erase Character（1文字を消去する）
			EC = 247,//F7
			// Erase Line（1行を消去する）
			EL = 248,//F8
			// Go Ahead
			GA = 249,//F9
			// 副ｵﾌﾟｼｮﾝ開始
			SB = 250,//FA
			// 「option」を使用することを申し出る。
			WILL = 251,//FB
			// 過去に送った「WILL option」を撤回する。
			WONT = 252,//FC
			// 「option」を使用するように、相手に勧める。
			DO = 253,//FD
			// 過去に送った「DO option」を撤回する。
			DONT = 254,//FE
			// Interpret As Command
			IAC = 255
		}
		#endregion
		#region Telnetｺﾏﾝﾄﾞ定義 - telnetｺﾏﾝﾄﾞｵﾌﾟｼｮﾝ値定義
		/// <summary>
		/// Option codes follow the command bytes WILL, WONT, DO or DONT in a negotiation.
		/// </summary>
		internal enum optioncode : byte
		{
			// Binary Transmission
			BT = 0,
			// Echo
			ECHO = 1,
			// Suppress Go Ahead
			SGA = 3,
			// Status
			ST = 5,
			// Timing Mark
			TM = 6,
			// Terminal Type
			TT = 24,
			// End Of Record
			EOR = 25,
			// Linemode
			LM = 34,
			// X Display Location
			XDL = 35,
			/// <summary>
			/// EOL shares the value 255 with IAC.
			/// </summary>
			EOL = 255
		}
		#endregion
		#region Telnetｺﾏﾝﾄﾞ定義 - telnetｺﾏﾝﾄﾞ名定義
		/// <summary>
		/// The names are sent as text commands to the reader's telnet setup, so their spelling must
		/// match what the device accepts.
		/// </summary>
		internal class cmdname
		{
			#region ｺﾏﾝﾄﾞ名定義 - 設定
			// IPｱﾄﾞﾚｽ
			internal const string l_ip = "l_ip";
			// ｻﾌﾞﾈｯﾄﾏｽｸ
			internal const string mask = "mask";
			// ｹﾞｰﾄｳｪｲIPｱﾄﾞﾚｽ
			internal const string gwip = "gwip";
			internal const string f_ip = "f_ip";
			internal const string l_pt = "l_pt";
			internal const string f_pt = "f_pt";
			internal const string idle = "idle";
			internal const string keep = "keep";
			internal const string timr = "timr";
			internal const string mode = "mode";
			// ﾎﾞｰﾚｰﾄ
			internal const string bps = "bps";
			// ﾃﾞｰﾀﾋﾞｯﾄ
			internal const string bits = "bits";
			// ﾊﾟﾘﾃｨ
			internal const string pari = "pari";
			// ｽﾄｯﾌﾟﾋﾞｯﾄ
			internal const string stop = "stop";
			internal const string xoff = "xoff";
			internal const string timv = "timv";
			internal const string mdem = "mdem";
			internal const string dmask = "dmask";
			// RS485
			internal const string rs485 = "485";
			internal const string edge = "edge";
			internal const string conn = "conn";
			// RARPﾌﾟﾛﾄｺﾙ使用
			internal const string rarp = "rarp";
			// MACｱﾄﾞﾚｽ
			internal const string madr = "madr";
			internal const string ip01 = "ip01";
			internal const string ip02 = "ip02";
			internal const string ip03 = "ip03";
			internal const string ip04 = "ip04";
			internal const string ip05 = "ip05";
			internal const string ip06 = "ip06";
			internal const string ip07 = "ip07";
			internal const string ip08 = "ip08";
			// telnetﾊﾟｽﾜｰﾄﾞ
			internal const string psw = "psw";
			// 設定保存
			internal const string save = "save";
			#endregion
			#region ｺﾏﾝﾄﾞ名定義 - 設定参照/終了
			// 設定参照
			internal const string conf = "conf";
			// 設定終了
			internal const string exit = "exit";
			#endregion
			#region ｺﾏﾝﾄﾞ名定義 - 制御
			// Reset
			internal const string reset = "reset";
			// PING
			internal const string ping = "ping";
			#endregion
		}
		#endregion
		#endregion

		#region TelnetｸﾗｽnvtChar定義
		/// <summary>
		/// These are the network virtual terminal control characters; CR here has the same value as
		/// staticValue.CR.
		/// </summary>
		internal enum nvtchar : byte
		{
			// NULL
			NULL = 0,
			// BEL
			BEL = 7,
			// BS
			BS = 8,
			// HT
			HT = 9,
			// LF
			LF = 10,
			// VT
			VT = 11,
			// FF
			FF = 12,
			// CR
			CR = 13
		}
		#endregion
    }
}
