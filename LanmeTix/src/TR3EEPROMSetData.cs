/*
 * Value types that hold reader/writer EEPROM settings, grouped by topic: a single byte at an
 * address, antenna switching and cascade, I/O port functions with direction and initial state,
 * miscellaneous reader options, and LAN configuration login data. Each struct has a Clear method
 * that writes its defaults. A newly declared struct has zero or null fields, which need not match
 * those defaults, so Clear should be called before the struct is filled in.
 */
using System;

namespace LanmeTix
{
	/// <summary>
	/// One EEPROM byte at AddressNo, with its value held both as ByteVal and as eight per-bit
	/// fields BitVal00 to BitVal07, alongside an InputPattern choice that Clear sets to Byte.
	/// </summary>
	public struct EEPROMOneByteInfo
	{
		public TR3_InputPattern InputPattern;
		public Byte AddressNo;
		public Byte ByteVal;
		public TR3_BitVal BitVal00;
		public TR3_BitVal BitVal01;
		public TR3_BitVal BitVal02;
		public TR3_BitVal BitVal03;
		public TR3_BitVal BitVal04;
		public TR3_BitVal BitVal05;
		public TR3_BitVal BitVal06;
		public TR3_BitVal BitVal07;

		public void Clear()
		{
			InputPattern = TR3_InputPattern.Byte;
			AddressNo = 0x00;
			ByteVal = 0x00;
			BitVal00 = TR3_BitVal.val0;
			BitVal01 = TR3_BitVal.val0;
			BitVal02 = TR3_BitVal.val0;
			BitVal03 = TR3_BitVal.val0;
			BitVal04 = TR3_BitVal.val0;
			BitVal05 = TR3_BitVal.val0;
			BitVal06 = TR3_BitVal.val0;
			BitVal07 = TR3_BitVal.val0;
		}
	}

	/// <summary>
	/// Antenna settings: automatic switching, antenna count, control signal and ID, plus a cascade
	/// switch and eight cascade antenna counts, one for each position from 01 to 08.
	/// </summary>
	public struct EEPROMAntInfo
	{
		public TR3_AntAutoChange AntAutoChange;
		public Byte AntCount;
		public TR3_AntAutoChangeCtrlSignal AntAutoChangeCtrlSignal;
		public TR3_AntID AntID;

		public TR3_AntCascade AntCascade;
		public Byte CascadeAntCount01;
		public Byte CascadeAntCount02;
		public Byte CascadeAntCount03;
		public Byte CascadeAntCount04;
		public Byte CascadeAntCount05;
		public Byte CascadeAntCount06;
		public Byte CascadeAntCount07;
		public Byte CascadeAntCount08;

		public void Clear()
		{
			// After Clear, switching, ID and cascade are disabled and every count is zero.
			AntAutoChange = TR3_AntAutoChange.Disable;
			AntCount = 0;
			AntAutoChangeCtrlSignal = TR3_AntAutoChangeCtrlSignal.NormalPort;
			AntID = TR3_AntID.Disable;


			AntCascade = TR3_AntCascade.Disable;
			CascadeAntCount01 = 0;
			CascadeAntCount02 = 0;
			CascadeAntCount03 = 0;
			CascadeAntCount04 = 0;
			CascadeAntCount05 = 0;
			CascadeAntCount06 = 0;
			CascadeAntCount07 = 0;
			CascadeAntCount08 = 0;
		}
	}




	/// <summary>
	/// I/O settings for eight ports. Only ports 1, 2, 3 and 7 have function choices (port 3 also
	/// has a detail function), while each of the eight has its own direction and initial state.
	/// </summary>
	public struct EEPROMIOPortInfo
	{
		public TR3_IO1Function IO1Function;
		public TR3_IO2Function IO2Function;
		public TR3_IO3Function IO3Function;
		public TR3_IO3DetailFunction IO3DetailFunction;
		public TR3_IO7Function IO7Function;
		public TR3_IOInOut IO1InOut;
		public TR3_IOInOut IO2InOut;
		public TR3_IOInOut IO3InOut;
		public TR3_IOInOut IO4InOut;
		public TR3_IOInOut IO5InOut;
		public TR3_IOInOut IO6InOut;
		public TR3_IOInOut IO7InOut;
		public TR3_IOInOut IO8InOut;
		public TR3_IOInitial IO1Initial;
		public TR3_IOInitial IO2Initial;
		public TR3_IOInitial IO3Initial;
		public TR3_IOInitial IO4Initial;
		public TR3_IOInitial IO5Initial;
		public TR3_IOInitial IO6Initial;
		public TR3_IOInitial IO7Initial;
		public TR3_IOInitial IO8Initial;



		public void Clear()
		{
			IO1Function = TR3_IO1Function.LED;
			IO2Function = TR3_IO2Function.Triger;
			IO3Function = TR3_IO3Function.RS485;
			IO3DetailFunction = TR3_IO3DetailFunction.RS485;
			IO7Function = TR3_IO7Function.Buzzer;
			// Every port defaults to input with an initial state of OFF.
			IO1InOut = TR3_IOInOut.IN;
			IO2InOut = TR3_IOInOut.IN;
			IO3InOut = TR3_IOInOut.IN;
			IO4InOut = TR3_IOInOut.IN;
			IO5InOut = TR3_IOInOut.IN;
			IO6InOut = TR3_IOInOut.IN;
			IO7InOut = TR3_IOInOut.IN;
			IO8InOut = TR3_IOInOut.IN;
			IO1Initial = TR3_IOInitial.OFF;
			IO2Initial = TR3_IOInitial.OFF;
			IO3Initial = TR3_IOInitial.OFF;
			IO4Initial = TR3_IOInitial.OFF;
			IO5Initial = TR3_IOInitial.OFF;
			IO6Initial = TR3_IOInitial.OFF;
			IO7Initial = TR3_IOInitial.OFF;
			IO8Initial = TR3_IOInitial.OFF;
		}
	}


	/// <summary>
	/// Further options: RF carrier setting type, access type, compatibility mode and an inside
	/// command.
	/// </summary>
	public struct EEPROMOther2Info
	{
		public TR3_RFCarrierSettingType RFCarrierSettingType;
		public TR3_MydAccessType MydAccessType;
		public TR3_S6700CompMode S6700CompMode;
		public TR3_InsideCmd InsideCmd;

		public void Clear()
		{
			RFCarrierSettingType = TR3_RFCarrierSettingType.type01;
			MydAccessType = TR3_MydAccessType.MydCustom;
			S6700CompMode = TR3_S6700CompMode.Normal;
			InsideCmd = TR3_InsideCmd.ReadSingleBlock;
		}
	}




	/// <summary>
	/// Miscellaneous reader settings, including the read-loop start block and byte count, AFI,
	/// retry count, buzzer type, block size and RS485 ID; several of these line up with names in
	/// TR3_EEPROMADDR, such as RetryCount16 and RDLoopStartBlock2E.
	/// </summary>
	public struct EEPROMOtherInfo
	{
		public Byte RDLoopStartBlock;
		public Byte RDLoopByteCount;
		public TR3_AntiColMode AntiColMode;
		public Byte AFI;
		public TR3_AutoModeAFI AutoModeAFI;
		public Byte RetryCount;
		public TR3_SimpleWriteUID SimpleWriteUID;
		public TR3_AutoModeTriger AutoModeTriger;
		public TR3_NoReadCmd NoReadCmd;
		public TR3_BuzzerType BuzzerType;
		public TR3_BlockSize BlockSize;
		public TR3_RFCommunication RFCommunication;
		public Byte RS485RWID;

		public void Clear()
		{
			RDLoopStartBlock = 0;
			RDLoopByteCount = 0;
			// The default anti-collision mode here is High01, while TR3DlgSetAntiColMode
			// preselects Normal.
			AntiColMode = TR3_AntiColMode.High01;
			AFI = 0;
			AutoModeAFI = TR3_AutoModeAFI.Disable;
			RetryCount = 0;
			SimpleWriteUID = TR3_SimpleWriteUID.Disable;
			AutoModeTriger = TR3_AutoModeTriger.Disable;
			NoReadCmd = TR3_NoReadCmd.Disable;
			BuzzerType = TR3_BuzzerType.Jirei;
			BlockSize = TR3_BlockSize.byte4;
			RFCommunication = TR3_RFCommunication.Normal;
			RS485RWID = 0;
		}
	}

	/// <summary>
	/// Address and password for LAN configuration, with flags for using the default password or the
	/// default address.
	/// </summary>
	public struct LANConfPswInfo
	{
		public string IPAddr;
		public string Psw;
		public Boolean DefaultPsw;
		public Boolean DefaultIPAddr;

		public void Clear()
		{
			// Clear empties both strings, so neither is null afterwards, and turns DefaultPsw on
			// but DefaultIPAddr off.
			IPAddr = "";
			Psw = "";
			DefaultIPAddr = false;
			DefaultPsw = true;

		}
	}
}
