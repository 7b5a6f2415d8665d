/*
 * Two event-argument types carry received bytes together with fields for the values taken from
 * them: one type for TR3 commands and one for Telnet commands. All fields are public and can be
 * changed. Each constructor starts the arrays as null, the strings as empty, and the command as
 * its "other" value. The one-argument form differs only by storing the given input array.
 */
using System;
namespace LanmeTix
{
	/// <summary>
	/// TR3ｲﾍﾞﾝﾄﾏﾈｰｼﾞｬｸﾗｽです。
	/// </summary>
	public class TR3EventArgs : EventArgs
    {
		#region TR3EventArgsｸﾗｽﾊﾟﾌﾞﾘｯｸﾌｨｰﾙﾄﾞ
        /// <summary>
        /// The constructor stores this array reference without copying it, so the caller's array
        /// and this field share the same contents.
        /// </summary>
        public byte[] InputData;
        public TR3_SendCommand SendCommand;
        public byte[] UIDBainary;
        public byte[] DataBainary;
        public string UIDString;
        public string DataString;
		#endregion// TR3EventArgsｸﾗｽﾊﾟﾌﾞﾘｯｸﾌｨｰﾙﾄﾞ
	
		#region TR3EventArgsｺﾝｽﾄﾗｸﾀ
		/// <summary>
		/// ﾃﾞﾌｫﾙﾄのｺﾝｽﾄﾗｸﾀです。
		/// </summary>
		public TR3EventArgs()
		{
            this.InputData = null;
            // The command starts as Other, so a handler that checks SendCommand always finds a
            // defined value.
            this.SendCommand = TR3_SendCommand.Other;
            this.UIDBainary = null;
            this.DataBainary = null;
            // Strings start empty rather than null, so handlers can read their length without a
            // null check.
            this.UIDString = "";
            this.DataString = "";
		}
        /// <summary>
		/// 入力情報を指定して、ｺﾝｽﾄﾗｸﾀを初期化します。
		/// </summary>
		/// <param name="InputData">情報</param>
		public TR3EventArgs(byte[] InputData) 
		{
            this.InputData = InputData;
            this.SendCommand = TR3_SendCommand.Other;
            this.UIDBainary = null;
            this.DataBainary = null;
            this.UIDString = "";
            this.DataString = "";
		}
		#endregion// TR3EventArgsｺﾝｽﾄﾗｸﾀ
	}

	/// <summary>
	/// ﾃﾚﾈｯﾄｲﾍﾞﾝﾄﾏﾈｰｼﾞｬｸﾗｽです。
	/// </summary>
	public class TelnetEventArgs : EventArgs
    {
		#region ﾃﾚﾈｯﾄｲﾍﾞﾝﾄﾏﾈｰｼﾞｬｸﾗｽﾊﾟﾌﾞﾘｯｸﾌｨｰﾙﾄﾞ
        public byte[] InputData;
        public byte[] DataBainary;
        public string DataString;
        public Telnet_SendCommand SendCommand;
		#endregion// ﾃﾚﾈｯﾄｲﾍﾞﾝﾄﾏﾈｰｼﾞｬｸﾗｽﾊﾟﾌﾞﾘｯｸﾌｨｰﾙﾄﾞ
	
		#region ﾃﾚﾈｯﾄｲﾍﾞﾝﾄﾏﾈｰｼﾞｬｺﾝｽﾄﾗｸﾀ
		/// <summary>
		/// ﾃﾞﾌｫﾙﾄのｺﾝｽﾄﾗｸﾀです。
		/// </summary>
		public TelnetEventArgs()
		{
            this.InputData = null;
            this.DataBainary = null;
            this.DataString = "";
            this.SendCommand = Telnet_SendCommand.other;
		}
        /// <summary>
		/// 入力情報を指定して、ｺﾝｽﾄﾗｸﾀを初期化します。
		/// </summary>
		/// <param name="InputData">情報</param>
		public TelnetEventArgs(byte[] InputData) 
		{
            // As in TR3EventArgs, the array is stored by reference, and the other fields keep
            // their defaults.
            this.InputData = InputData;
            this.DataBainary = null;
            this.DataString = "";
            this.SendCommand = Telnet_SendCommand.other;
		}
		#endregion// ﾃﾚﾈｯﾄｲﾍﾞﾝﾄﾏﾈｰｼﾞｬｺﾝｽﾄﾗｸﾀ
	}
}
