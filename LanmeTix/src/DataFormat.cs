using System;

namespace LanmeTix
{
	/// <summary>
	/// ﾌｧｲﾙﾊﾟｽ		:s6700/src/csSDNET2008/CommandManagement/DataFormat.cs
	/// 機能（要約）：処理ﾌｪｰｽﾞで使用する構造体、一部ｸﾗｽのﾒﾝﾊﾞ変数
	/// </summary>
	#region - public enumrater -

	#region - 共通 -
	/// <summary>
	/// TR3_Command構造体部用FuncCodeｴﾚﾒﾝﾄ
	/// </summary>
	public enum TR3_ComFuncCode
	{
		/// <summary>
		///　応答用
		/// </summary>
		Response = 0x00,
		/// <summary>
		/// RF-IDﾀｸﾞﾘｰﾀﾞ初期化
		/// </summary>
		Reader_Initialize = 0x01,
		/// <summary>
		/// 機器ﾊﾟﾗﾒｰﾀ設定
		/// </summary>
		Parameter_Setting = 0x02,
		/// <summary>
		/// ﾘｰﾀﾞ/ﾗｲﾀ設定情報取得
		/// </summary> 
		Select_Function = 0x03,
		/// <summary>
		/// ﾘｰﾀﾞ/ﾗｲﾀ設定情報設定
		/// </summary> 
		Setting_Function = 0x04,
		/// <summary>
		/// 電磁波送信
		/// </summary>
		Electromagnetic_Send = 0x0d,
		/// <summary>
		/// 通信試験
		/// </summary>
		Test = 0x0f,
		/// <summary>
		/// ISO15693ｺﾏﾝﾄﾞ
		/// </summary>
		APC_ISO15693_Command = 0x50,
		/// <summary>
		/// ISO14443_TypeCﾌﾟﾛﾄｺﾙｺﾏﾝﾄﾞ
		/// </summary>
		APC_ISO14443_TypeC_Command = 0x52,
	}

	/// <summary>
	/// 共通拡張ｺﾏﾝﾄﾞｺｰﾄﾞ
	/// </summary>
	public enum TR3_ExFuncCode
	{
		/// <summary>
		///　応答用
		/// </summary>
		Response = 0x00,
		/// <summary>
		/// RF-IDﾀｸﾞﾘｰﾀﾞ初期化
		/// </summary>
		Reader_Initialize = 0x01,
		/// <summary>
		/// 機器ﾊﾟﾗﾒｰﾀ設定
		/// </summary>
		Parameter_Setting = 0x02,
		/// <summary>
		/// 動作ﾓｰﾄﾞ設定
		/// </summary>
		ActionMode_SettingReading = 0x05,
		/// <summary>
		/// 動作ﾓｰﾄﾞ設定
		/// </summary>
		ActionMode_SettingWriting = 0x06,
		/// <summary>
		/// ﾀｸﾞﾓｰﾄﾞ設定
		/// </summary>
		TagMode_SettingReading = 0x07,
		/// <summary>
		/// ﾀｸﾞﾓｰﾄﾞ設定
		/// </summary>
		TagMode_SettingWriting = 0x08,
		/// <summary>
		/// ｱｲﾄﾞﾙﾗﾝﾌﾟON/OFF
		/// </summary>
		IdleLamp = 0x09,
		/// <summary>
		/// 受信機ｶｳﾝﾀｸﾘｱ
		/// </summary>
		Receiver_Counter = 0x0a,
		/// <summary>
		/// 受信機ﾄｯﾌﾟｴﾝﾄﾞ切り替え
		/// </summary>
		Receiver_SwitchTopOrEnd = 0x0b,
		/// <summary>
		/// ﾘﾌﾚｯｼｭｺﾏﾝﾄﾞ
		/// </summary>
		Refresh = 0x0e,
		/// <summary>
		/// 自動読み取り停止
		/// </summary>
		SuspendAutomaticReading = 0x10,
		/// <summary>
		/// 無線ﾌﾟﾛｯｸ無効
		/// </summary>
		RFBlockInvalid = 0x11,
	}

	/// <summary>
	/// TR3_Commandｺﾏﾝﾄﾞ識別子
	/// </summary>
	public enum TR3_HeadSign
	{
		/// <summary>
		/// ｺﾏﾝﾄﾞ識別子(上り用)
		/// </summary>
		Command = (byte)'S',
		/// <summary>
		/// ｺﾏﾝﾄﾞ識別子(応答用)
		/// </summary>
		Response = (byte)'V',
	}
	#endregion

	#endregion

	#region - public class -

	#region - ISO15693 -
	/// <summary>
	/// ISO15693 ｺﾏﾝﾄﾞｵﾌﾟｼｮﾝ
	/// </summary>
	public class ISO15693Option
	{
		/// <summary>
		/// UID設定
		/// </summary>
		public RFID_UIDOption UIDOption;
		/// <summary>
		/// ﾀｸﾞ指定
		/// </summary>
		public RFID_SelectTag SelectTag;
		/// <summary>
		/// AFI設定
		/// </summary>
		public RFID_AFIOption AFIOption;
		/// <summary>
		/// ｽﾛｯﾄ数指定
		/// </summary>
		public RFID_NBSlot NBSlot;
		/// <summary>
		/// 通信ﾓｰﾄﾞｵﾌﾟｼｮﾝ
		/// </summary>
		public RFID_ElseOption ElseOption;

		/// <summary>
		/// ｵﾌﾟｼｮﾝをﾊﾞｲﾄに変換する
		/// </summary>
		/// <returns>ｵﾌﾟｼｮﾝﾊﾞｲﾄ</returns>
		internal virtual byte ToByte()
		{
			// Bits 0-1 hold UIDOption, bit 2 SelectTag, bit 4 ElseOption, bit 5 AFIOption and bit
			// 6 NBSlot; bits 3 and 7 stay 0. Fields are added, not ORed, so each value must fit
			// its width or it carries into the next field. The defaults give 0x00.
			// CurrentUID with every flag set, Slot1 included, gives 2+4+16+32+64 = 0x76.
			byte bOption = 0;
			bOption += (byte)UIDOption;
			bOption += (byte)((int)SelectTag << 2);
			bOption += (byte)((int)ElseOption << 4);
			bOption += (byte)((int)AFIOption << 5);
			bOption += (byte)((int)NBSlot << 6);
			return bOption;
		}

		/// <summary>
		/// constructor
		/// </summary>
		public ISO15693Option()
		{
			UIDOption = RFID_UIDOption.UnSpecifiedUID;
			SelectTag = RFID_SelectTag.Disable;
			ElseOption = RFID_ElseOption.d0;
			AFIOption = RFID_AFIOption.Disable;
			NBSlot = RFID_NBSlot.Slot16;
		}
	}

	/// <summary>
	/// ISO15693 Readｺﾏﾝﾄﾞｵﾌﾟｼｮﾝ
	/// </summary>
	public class ISO15693ReadOption : ISO15693Option
	{
		/// <summary>
		/// Readｺﾏﾝﾄﾞｵﾌﾟｼｮﾝ
		/// </summary>
		public RFID_ReadOption ReadOption;

		/// <summary>
		/// ｵﾌﾟｼｮﾝをﾊﾞｲﾄに変換する
		/// </summary>
		/// <returns>ｵﾌﾟｼｮﾝﾊﾞｲﾄ</returns>
		internal override byte ToByte()
		{
			// ﾌﾞﾛｯｸｾｷｭﾘﾃｨ取得時はOptionFlagをONにする
			if( ReadOption == RFID_ReadOption.WithBlockSecurity ){
				// ElseOption is derived from ReadOption and written back into this object on every
				// call, so a value set on it directly is discarded. WithBlockSecurity sets bit 4.
				ElseOption = RFID_ElseOption.d1;
			}else{
				ElseOption = RFID_ElseOption.d0;
			}
			return base.ToByte();
		}

		/// <summary>
		/// constructor
		/// </summary>
		public ISO15693ReadOption()
		{
			ReadOption = RFID_ReadOption.DataOnly;
		}

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="option">元となるｵﾌﾟｼｮﾝ</param>
		public ISO15693ReadOption(ISO15693Option option)
		{
			// ElseOption is not taken from the source, because ToByte derives it from ReadOption,
			// which starts as DataOnly.
			UIDOption = option.UIDOption;
			SelectTag = option.SelectTag;
			AFIOption = option.AFIOption;
			NBSlot = option.NBSlot;
			ReadOption = RFID_ReadOption.DataOnly;
		}
	}

	/// <summary>
	/// ISO15693 Writeｺﾏﾝﾄﾞｵﾌﾟｼｮﾝ
	/// </summary>
	public class ISO15693WriteOption : ISO15693Option
	{
		/// <summary>
		/// 書込み対象のﾀｸﾞ種別
		/// </summary>
		public RFID_WriteTagType TagType;

		/// <summary>
		/// ｵﾌﾟｼｮﾝをﾊﾞｲﾄに変換する
		/// </summary>
		/// <returns>ｵﾌﾟｼｮﾝﾊﾞｲﾄ</returns>
		internal override byte ToByte()
		{
			// TAG-IT製品の時はOptionFlagをONにする
			if( TagType == RFID_WriteTagType.TAG_IT ){
				// Here ElseOption comes from TagType: TAG_IT sets bit 4 and Other clears it. The
				// field keeps that value after the call.
				ElseOption = RFID_ElseOption.d1;
			}else{
				ElseOption = RFID_ElseOption.d0;
			}
			return base.ToByte();
		}

		/// <summary>
		/// constructor
		/// </summary>
		public ISO15693WriteOption()
		{
			TagType = RFID_WriteTagType.TAG_IT;
		}

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="option">元となるｵﾌﾟｼｮﾝ</param>
		public ISO15693WriteOption(ISO15693Option option)
		{
			UIDOption = option.UIDOption;
			SelectTag = option.SelectTag;
			AFIOption = option.AFIOption;
			NBSlot = option.NBSlot;
			// Unlike the parameterless constructor, which targets TAG_IT, a copy starts with
			// Other, so bit 4 is clear until TagType is changed.
			TagType = RFID_WriteTagType.Other;
		}
	}
	#endregion

	#region - ActionMode -
	/// <summary>
	/// 動作ﾓｰﾄﾞｵﾌﾟｼｮﾝ
	/// </summary>
	public class ActionModeOption
	{
		/// <summary>
		/// ｱﾝﾁｺﾘｼﾞｮﾝ
		/// </summary>
		public TR3_AntiColision AntiColision;
		/// <summary>
		/// 読取り動作
		/// </summary>
		public TR3_ReadAction ReadAction;
		/// <summary>
		/// ﾌﾞｻﾞｰ
		/// </summary>
		public TR3_UseBuzzer UseBuzzer;
		/// <summary>
		/// ﾃﾞｰﾀ送信
		/// </summary>
		public TR3_SendData SendData;
		/// <summary>
		/// ﾃﾞｰﾀ送信通信速度
		/// </summary>
		public TR3_SerialSpd SerialSpd;

		/// <summary>
		/// ｵﾌﾟｼｮﾝをﾊﾞｲﾄに変換する
		/// </summary>
		/// <returns>ｵﾌﾟｼｮﾝﾊﾞｲﾄ</returns>
		internal byte ToByte()
		{
			// Bits 0-1 are always 0, bit 2 holds AntiColision, bit 3 ReadAction, bit 4 UseBuzzer,
			// bit 5 SendData and bits 6-7 SerialSpd (0..3). The defaults give 0x00. Everything
			// enabled at Spd115200 gives 0x04+0x08+0x10+0x20+0xC0 = 0xFC.
			byte bOption = 0;
			bOption += (byte)((int)AntiColision << 2);
			bOption += (byte)((int)ReadAction << 3);
			bOption += (byte)((int)UseBuzzer << 4);
			bOption += (byte)((int)SendData << 5);
			bOption += (byte)((int)SerialSpd << 6);
			return bOption;
		}

		/// <summary>
		/// constructor
		/// </summary>
		public ActionModeOption()
		{
			AntiColision = TR3_AntiColision.Disable;
			ReadAction = TR3_ReadAction.Single;
			UseBuzzer = TR3_UseBuzzer.Disable;
			SendData = TR3_SendData.DataOnly;
			SerialSpd = TR3_SerialSpd.Spd9600;
		}

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="bdata">動作ﾓｰﾄﾞﾊﾞｲﾄ</param>
		public ActionModeOption(byte bdata)
		{
			// This is the inverse of ToByte. Bits 0-1 are ignored, so building from b and calling
			// ToByte returns b with those two bits cleared.
			AntiColision = (TR3_AntiColision)((bdata >> 2) & 0x01);
			ReadAction = (TR3_ReadAction)((bdata >> 3) & 0x01);
			UseBuzzer = (TR3_UseBuzzer)((bdata >> 4) & 0x01);
			SendData = (TR3_SendData)((bdata >> 5) & 0x01);
			SerialSpd = (TR3_SerialSpd)((bdata >> 6) & 0x03);
		}
	}
	#endregion

	#region - TagMode -
	/// <summary>
	/// ﾀｸﾞﾓｰﾄﾞｵﾌﾟｼｮﾝ
	/// </summary>
	public class RFTagModeOption
	{
		/// <summary>
		/// ﾀｸﾞﾓｰﾄﾞ
		/// </summary>
		public RFID_TagMode TagMode;
		/// <summary>
		/// ﾌﾟﾛﾄｺﾙ
		/// </summary>
		public RFID_Protocol Protocol;
		/// <summary>
		/// 変調度
		/// </summary>
		public RFID_Modulation Modulation;
		/// <summary>
		/// ｻﾌﾞｷｬﾘｱ
		/// </summary>
		public RFID_Subcarrier Subcarrier;

		/// <summary>
		/// ｵﾌﾟｼｮﾝをﾊﾞｲﾄに変換する
		/// </summary>
		/// <returns>ｵﾌﾟｼｮﾝﾊﾞｲﾄ</returns>
		internal byte ToByte()
		{
			// Bit 0 holds TagMode, bits 1-3 Protocol (0..5), bit 4 Modulation and bit 5
			// Subcarrier; bit 6 is always 1. The highest value before parity is 0x7F, so adding
			// bit 7 below cannot overflow.
			byte bOption = (byte)((int)TagMode + ((int)Protocol << 1) + ((int)Modulation << 4) + ((int)Subcarrier << 5) + 0x40);

			// 下位6ﾋﾞｯﾄのﾊﾟﾘﾃｨを最上位ﾋﾞｯﾄに設定する
			byte bBitCount = 0;
			byte bWork = bOption;
			// Only bits 0-5 are counted, leaving bit 6 out. Bit 7 is set when the count is odd, so
			// bits 0-5 together with bit 7 always hold an even number of ones. The defaults give
			// 0x42, which has one set bit among bits 0-5, so the result is 0xC2; 0x40 alone stays
			// 0x40.
			for (int i = 0; i < 6; i++) {
				bBitCount += (byte)(bWork & 0x01);
				bWork >>= 1;
			}
			bOption += (byte)((bBitCount & 0x01) << 7);
			return bOption;
		}

		/// <summary>
		/// constructor
		/// </summary>
		public RFTagModeOption()
		{
			TagMode = RFID_TagMode.NormalMode;
			Protocol = RFID_Protocol.ISO15693_1_256;
			Modulation = RFID_Modulation.Percent100;
			Subcarrier = RFID_Subcarrier.Single;
		}

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="bdata">ﾀｸﾞﾓｰﾄﾞﾊﾞｲﾄ</param>
		public RFTagModeOption(byte bdata)
		{
			// Bits 6 and 7 are ignored, so the parity is not checked. A protocol field of 6 or 7
			// yields an RFID_Protocol value with no named member.
			TagMode = (RFID_TagMode)(bdata & 0x01);
			Protocol = (RFID_Protocol)((bdata >> 1) & 0x07);
			Modulation = (RFID_Modulation)((bdata >> 4) & 0x01);
			Subcarrier = (RFID_Subcarrier)((bdata >> 5) & 0x01);
		}
	}
	#endregion

	#endregion
}
