/*
 * Holds a reader/writer's action-mode settings (scan mode, anti-collision, read action, buzzer,
 * data sent, serial speed and polling time) plus a flag for writing them to EEPROM, and Clear
 * restores the defaults.
 */
using System;

namespace LanmeTix
{
	public struct RWActionModeInfo
	{

		public TR3_ScanMode ScanMode;
		public TR3_AntiColision AntiColision;
		public TR3_ReadAction ReadAction;
		public TR3_UseBuzzer UseBuzzer;
		public TR3_SendData SendData;
		public TR3_SerialSpd SerialSpd;
		public int PolTime;

		public bool WriteEEPROM;


		public void Clear()
		{
			ScanMode = TR3_ScanMode.CommandScanMode;
			AntiColision = TR3_AntiColision.Disable;
			ReadAction = TR3_ReadAction.Single;
			UseBuzzer = TR3_UseBuzzer.Disable;
			SendData = TR3_SendData.DataOnly;
			SerialSpd = TR3_SerialSpd.Spd19200;
			PolTime = 0;
			WriteEEPROM = false;
		}
	}
}
