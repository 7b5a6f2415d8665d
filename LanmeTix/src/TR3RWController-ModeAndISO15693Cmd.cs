using System;
using System.Collections.Generic;
using LanmeTix._internal;

namespace LanmeTix
{
    /// <summary>
    /// Generic RF controller class.
    /// </summary>
    public partial class TR3RWController
    {
        #region Serial Port
        
        /// <summary>
        /// The 0x90 code is a parameter read. Unlike the other queries, this method has no
        /// overloads with default address or timeout.
        /// </summary>
        public TR3_CommandResult GetROMVersion(byte rwid, ushort timeout)
        {
            List<byte> list = null;
            byte[] cmd = null;

            // Every command returns Fail without building a frame when there is no connection. Any
            // exception while building or sending ends as TR3_CommandResult.Exception.
            if (IsConnect == false)
                return TR3_CommandResult.Fail;

            try
            {
                list = new List<byte>();
                list.Add((byte)TR3DetailCmdKind.GetROMVersion);
                cmd = constructCmd(rwid, TR3CmdKind.GetParameter, list.ToArray());
                
                return SendCommand(TR3_SendCommand.GetROMVersion, cmd, timeout);
            }
            catch (Exception ex)
            { }

            return TR3_CommandResult.Exception;
        }
        
        /// <summary>
        /// RW를 재시작합니다.
        /// </summary>
        /// <returns></returns>
        public TR3_CommandResult Restart()
        {
            return Restart(CMD_ADDR);
        }
        
        /// <summary>
        /// RW를 재시작합니다.
        /// </summary>
        /// <param name="rwid"></param>
        /// <returns></returns>
        public TR3_CommandResult Restart(byte rwid)
        {
            List<byte> list = null;
            byte[] cmd = null;

            if (IsConnect == false)
                return TR3_CommandResult.Fail;

            try
            {
                list = new List<byte>();
                list.Add((byte)TR3DetailCmdKind.Restart);
                cmd = constructCmd(rwid, TR3CmdKind.SetParameter, list.ToArray());

                if (TR3SendCmd != null)
                {
                    TR3SendCmd(this, cmd);
                }
                if (!mobj_commTR3Serial.SendCommand(cmd))
                    return TR3_CommandResult.Fail;

                // Gives the device one second to come back up before the caller sends anything
                // else. Removing this lets the next command reach a device that is still
                // restarting.
                System.Threading.Thread.Sleep(1000);
                return TR3_CommandResult.ACK;
            }
            catch (Exception ex)
            { }

            return TR3_CommandResult.Exception;
        }
        
        public TR3_CommandResult GetRWModelName()
        {            
            return GetRWModelName(CMD_ADDR, CmdTimeout);
        }
        
        public TR3_CommandResult GetRWModelName(byte rwid)
        {            
            return GetRWModelName(rwid, CmdTimeout);
        }
        
        public TR3_CommandResult GetRWModelName(ushort timeout)
        {            
            return GetRWModelName(CMD_ADDR, timeout);
        }
        
        public TR3_CommandResult GetRWModelName(byte rwid, ushort timeout)
        {
            List<byte> list = null;
            byte[] cmd = null;

            if (IsConnect == false)
                return TR3_CommandResult.Fail;

            try
            {
                list = new List<byte>();
                list.Add((byte)TR3DetailCmdKind.GetRWModelName);
                cmd = constructCmd(rwid, TR3CmdKind.GetParameter, list.ToArray());

                return SendCommand(TR3_SendCommand.GetRWModelName, cmd, timeout);
            }
            catch (Exception ex)
            { }

            return TR3_CommandResult.Exception;
        }
        #endregion

        #region Operation Mode
        
        /// <summary>
        /// Action Mode 설정 상태를 읽어옵니다. (RW 작동 방식)
        /// </summary>
        /// <returns></returns>
        public TR3_CommandResult GetActionMode()
        {
            // Parameterless overloads use CMD_ADDR and CmdTimeout.
            return GetActionMode(CMD_ADDR, CmdTimeout);
        }

        
        /// <summary>
        /// Action Mode 설정 상태를 읽어옵니다. (RW 작동 방식)
        /// </summary>
        /// <param name="rwid"></param>
        /// <returns></returns>
        public TR3_CommandResult GetActionMode(byte rwid)
        { 
            return GetActionMode(rwid, CmdTimeout);
        }
        
        /// <summary>
        /// Action Mode 설정 상태를 읽어옵니다. (RW 작동 방식)
        /// </summary>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public TR3_CommandResult GetActionMode(ushort timeout)
        {
            return GetActionMode(CMD_ADDR, timeout);
        }
        
        /// <summary>
        /// Action Mode 설정 상태를 읽어옵니다. (RW 작동 방식)
        /// </summary>
        /// <param name="rwid"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public TR3_CommandResult GetActionMode(byte rwid, ushort timeout)
        {
            List<byte> list = null;
            byte[] cmd = null;

            if (IsConnect == false)
                return TR3_CommandResult.Fail;

            try
            {
                list = new List<byte>();
                // Parameter code 0x00 matches the code SetActionMode sends when it does not write
                // to EEPROM.
                list.Add((byte)TR3DetailCmdKind.GetActionMode);
                cmd = constructCmd(rwid, TR3CmdKind.GetParameter, list.ToArray());

                return SendCommand(TR3_SendCommand.GetActionMode, cmd, timeout);
            }
            catch (Exception ex)
            { }

            return TR3_CommandResult.Exception;
        }
        
        /// <summary>
        /// RF Tag Mode 설정 상태를 읽어옵니다. (RFID 규격)
        /// </summary>
        /// <returns></returns>
        public TR3_CommandResult GetRFTagMode()
        { 
            return GetRFTagMode(CMD_ADDR, CmdTimeout);
        }

        /// <summary>
        /// RF Tag Mode 설정 상태를 읽어옵니다. (RFID 규격)
        /// </summary>
        /// <param name="rwid"></param>
        /// <returns></returns>
        public TR3_CommandResult GetRFTagMode(byte rwid)
        {
            return GetRFTagMode(rwid, CmdTimeout);
        }

        /// <summary>
        /// RF Tag Mode 설정 상태를 읽어옵니다. (RFID 규격)
        /// </summary>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public TR3_CommandResult GetRFTagMode(ushort timeout)
        {
            return GetRFTagMode(CMD_ADDR, timeout);
        }

        /// <summary>
        /// RF Tag Mode 설정 상태를 읽어옵니다. (RFID 규격)
        /// </summary>
        /// <param name="rwid"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public TR3_CommandResult GetRFTagMode(byte rwid, ushort timeout)
        { 
            List<byte> list = null;
            byte[] cmd = null;

            if (IsConnect == false)
                return TR3_CommandResult.Fail;

            try
            {
                list = new List<byte>();
                // Parameter code 0x09 matches the code SetRFTagMode sends when it does not write
                // to EEPROM.
                list.Add((byte)TR3DetailCmdKind.GetRFTagMode);
                cmd = constructCmd(rwid, TR3CmdKind.GetParameter, list.ToArray());

                return SendCommand(TR3_SendCommand.GetRFTagMode, cmd, timeout);
            }
            catch (Exception ex)
            { }

            return TR3_CommandResult.Exception;
        }

        /// <summary>
        /// General IO Port 상태를 읽어옵니다.
        /// </summary>
        /// <returns></returns>
        public TR3_CommandResult GetGeneralIOPortState()
        {
            return GetGeneralIOPortState(CMD_ADDR, CmdTimeout);
        }

        /// <summary>
        /// General IO Port 상태를 읽어옵니다.
        /// </summary>
        /// <param name="rwid"></param>
        /// <returns></returns>
        public TR3_CommandResult GetGeneralIOPortState(byte rwid)
        {
            return GetGeneralIOPortState(rwid, CmdTimeout);
        }

        /// <summary>
        /// General IO Port 상태를 읽어옵니다.
        /// </summary>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public TR3_CommandResult GetGeneralIOPortState(ushort timeout)
        {
            return GetGeneralIOPortState(CMD_ADDR, timeout);
        }

        /// <summary>
        /// General IO Port 상태를 읽어옵니다.
        /// </summary>
        /// <param name="rwid"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public TR3_CommandResult GetGeneralIOPortState(byte rwid, ushort timeout)
        {
            List<byte> list = null;
            byte[] cmd = null;

            if (IsConnect == false)
                return TR3_CommandResult.Fail;

            try
            {
                list = new List<byte>();
                list.Add((byte)TR3DetailCmdKind.GetGeneralIOPortState);
                cmd = constructCmd(rwid, TR3CmdKind.GetParameter, list.ToArray());

                return SendCommand(TR3_SendCommand.GetGeneralIOPortState, cmd, timeout);
            }
            catch (Exception ex)
            { }
                        
            return TR3_CommandResult.Exception;
        }

        /// <summary>
        /// Action Mode 설정 상태를 설정합니다.
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public TR3_CommandResult SetActionMode(RWActionModeInfo param)
        {
            return SetActionMode(param.ScanMode, param.AntiColision, param.ReadAction, param.UseBuzzer, param.SendData, param.SerialSpd, param.PolTime, param.WriteEEPROM, CMD_ADDR, CmdTimeout);
        }
        
        public TR3_CommandResult SetActionMode(RWActionModeInfo param, byte rwid)
        {
            return SetActionMode(param.ScanMode, param.AntiColision, param.ReadAction, param.UseBuzzer, param.SendData, param.SerialSpd, param.PolTime, param.WriteEEPROM, rwid, CmdTimeout);
        }
        
        public TR3_CommandResult SetActionMode(RWActionModeInfo param, ushort timeout)
        {
            return SetActionMode(param.ScanMode, param.AntiColision, param.ReadAction, param.UseBuzzer, param.SendData, param.SerialSpd, param.PolTime, param.WriteEEPROM, CMD_ADDR, timeout);
        }
        
        /// <summary>
        /// Overloads without rwid or timeout fall back to CMD_ADDR and CmdTimeout.
        /// </summary>
        public TR3_CommandResult SetActionMode(TR3_ScanMode ScanMode, TR3_AntiColision AntiColision, TR3_ReadAction ReadAction, TR3_UseBuzzer UseBuzzer, TR3_SendData SendData, TR3_SerialSpd SerialSpd, Int32 PolTime, bool WriteEEPROM)
        {
            return SetActionMode(ScanMode, AntiColision, ReadAction, UseBuzzer, SendData, SerialSpd, PolTime, WriteEEPROM, CMD_ADDR, CmdTimeout);
        }
        
        public TR3_CommandResult SetActionMode(TR3_ScanMode ScanMode, TR3_AntiColision AntiColision, TR3_ReadAction ReadAction, TR3_UseBuzzer UseBuzzer, TR3_SendData SendData, TR3_SerialSpd SerialSpd, Int32 PolTime, bool WriteEEPROM, byte rwid)
        {
            return SetActionMode(ScanMode, AntiColision, ReadAction, UseBuzzer, SendData, SerialSpd, PolTime, WriteEEPROM, rwid, CmdTimeout);
        }
        
        public TR3_CommandResult SetActionMode(TR3_ScanMode ScanMode, TR3_AntiColision AntiColision, TR3_ReadAction ReadAction, TR3_UseBuzzer UseBuzzer, TR3_SendData SendData, TR3_SerialSpd SerialSpd, Int32 PolTime, bool WriteEEPROM, ushort timeout)
        {
            return SetActionMode(ScanMode, AntiColision, ReadAction, UseBuzzer, SendData, SerialSpd, PolTime, WriteEEPROM, CMD_ADDR, timeout);
        }
        
        /// <summary>
        /// Builds the action-mode frame: the parameter code, the scan mode, a zero byte, the option
        /// bit field, and, in polling mode only, three polling-time bytes.
        /// </summary>
        public TR3_CommandResult SetActionMode(TR3_ScanMode ScanMode, TR3_AntiColision AntiColision, TR3_ReadAction ReadAction, TR3_UseBuzzer UseBuzzer, TR3_SendData SendData, TR3_SerialSpd SerialSpd, Int32 PolTime, bool WriteEEPROM, byte rwid, ushort timeout)
        {
            byte val = 0x00;
            List<byte> list = null;
            byte[] cmd = null;

            if (IsConnect == false)
                return TR3_CommandResult.Fail;

            try
            {
                val = 0x00;
                //OpMode
                list = new List<byte>();
                // Bit 4 of the parameter code asks for the setting to be written to EEPROM, as in
                // SetRFTagMode.
                if (WriteEEPROM == true)
                    list.Add((byte)TR3DetailCmdKind.SetActionModeWithEEPROM);
                else
                    list.Add((byte)TR3DetailCmdKind.SetActionMode);
                //Scan
                list.Add((byte)ScanMode);
                //Option
                list.Add((byte)0x00);
                // The option byte leaves bits 0 and 1 clear and puts AntiColision at bit 2,
                // ReadAction at bit 3, UseBuzzer at bit 4, SendData at bit 5 and SerialSpd from
                // bit 6. The values are added, so each must fit its slot: one bit each, and at
                // most two bits for SerialSpd. Example: AntiColision 1, UseBuzzer 1 and SerialSpd
                // 1, with the others 0, give 0x04 + 0x10 + 0x40 = 0x54.
                val = 0x00;
                val += (byte)(((byte)AntiColision) << 2);
                val += (byte)(((byte)ReadAction) << 3);
                val += (byte)(((byte)UseBuzzer) << 4);
                val += (byte)(((byte)SendData) << 5);
                val += (byte)(((byte)SerialSpd) << 6);                
                list.Add(val);
                
                //PolingTime
                if (ScanMode == TR3_ScanMode.PollingScanMode)
                {
                    // The polling time is sent as a zero byte followed by the high byte and then
                    // the low byte of PolTime's lower 16 bits. Bits above 15 are dropped. Example:
                    // PolTime 300 is sent as 00 01 2C.
                    list.Add((byte)0x00);
                    list.Add((byte)((PolTime & 0xFF00) >> 8));
                    list.Add((byte)(PolTime & 0xFF));
                }

                cmd = constructCmd(rwid, TR3CmdKind.SetParameter, list.ToArray());

                return SendCommand(TR3_SendCommand.SetActionMode, cmd, timeout);
            }
            catch (Exception ex)
            { }

            return TR3_CommandResult.Exception;
        }

        /// <summary>
        /// RF Tag Mode 설정 상태를 설정합니다.
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public TR3_CommandResult SetRFTagMode(RFTagModeInfo param)
        {
            return SetRFTagMode(param.Protocol, param.Modulation, param.Subcarrier, param.WriteEEPROM, CMD_ADDR, CmdTimeout);
        }

        /// <summary>
        /// RF Tag Mode 설정 상태를 설정합니다.
        /// </summary>
        /// <param name="param"></param>
        /// <param name="rwid"></param>
        /// <returns></returns>
        public TR3_CommandResult SetRFTagMode(RFTagModeInfo param, byte rwid)
        {
            return SetRFTagMode(param.Protocol, param.Modulation, param.Subcarrier, param.WriteEEPROM, rwid, CmdTimeout);
        }

        /// <summary>
        /// RF Tag Mode 설정 상태를 설정합니다.
        /// </summary>
        /// <param name="param"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public TR3_CommandResult SetRFTagMode(RFTagModeInfo param, ushort timeout)
        {
            return SetRFTagMode(param.Protocol, param.Modulation, param.Subcarrier, param.WriteEEPROM, CMD_ADDR, timeout);        
        }
        
        public TR3_CommandResult SetRFTagMode(RFID_Protocol Protocol, RFID_Modulation Modulation, RFID_Subcarrier Subcarrier, bool WriteEEPROM)
        {
            return SetRFTagMode(Protocol, Modulation, Subcarrier, WriteEEPROM, CMD_ADDR, CmdTimeout);
        }
        
        public TR3_CommandResult SetRFTagMode(RFID_Protocol Protocol, RFID_Modulation Modulation, RFID_Subcarrier Subcarrier, bool WriteEEPROM, byte rwid)
        {
            return SetRFTagMode(Protocol, Modulation, Subcarrier, WriteEEPROM, rwid, CmdTimeout);
        }
        
        public TR3_CommandResult SetRFTagMode(RFID_Protocol Protocol, RFID_Modulation Modulation, RFID_Subcarrier Subcarrier, bool WriteEEPROM, ushort timeout)
        {
            return SetRFTagMode(Protocol, Modulation, Subcarrier, WriteEEPROM, CMD_ADDR, timeout);        
        }
        
        /// <summary>
        /// The tag-mode byte packs Protocol from bit 1, Modulation at bit 4 and Subcarrier at bit
        /// 5, always sets bit 6, and uses bit 7 as a parity bit so the byte as a whole has an even
        /// number of set bits. The fields are added rather than ORed, so Protocol must fit in bits
        /// 1 to 3 and the other two in one bit each, or a value carries into the next field.
        /// </summary>
        public TR3_CommandResult SetRFTagMode(RFID_Protocol Protocol, RFID_Modulation Modulation, RFID_Subcarrier Subcarrier, bool WriteEEPROM, byte rwid, ushort timeout)
        {            
            byte val = 0x00;
            byte val2;            
            List<byte> list = null;
            int tmpv = 0;
            int j = 0;
            byte[] cmd = null;
            
            if (IsConnect == false)
                return TR3_CommandResult.Fail;

            try
            {
                val = 0x00;
                //OpMode
                list = new List<byte>();
                // The parameter code is 0x19 when the setting is to be written to EEPROM and 0x09
                // otherwise. It differs only in bit 4, the same pattern as 0x10 and 0x00 in
                // SetActionMode.
                if (WriteEEPROM == true)
                    list.Add((byte)TR3DetailCmdKind.SetRFTagModeWithEEPROM);
                else
                    list.Add((byte)TR3DetailCmdKind.SetRFTagMode);
                
                val = 0x00;
                // Example: Protocol 1, Modulation 0 and Subcarrier 0 give 0x02 + 0x40 = 0x42,
                // which has two set bits, so bit 7 stays clear and 0x42 is sent.
                val += (byte)(((byte)Protocol) << 1);
                val += (byte)(((byte)Modulation) << 4);
                val += (byte)(((byte)Subcarrier) << 5);
                val += (byte)0x40;

                // Counts the set bits among the eight. Bit 7 is still zero at this point, so only
                // bits 0 to 6 are counted.
                tmpv = 0;
                val2 = 0x01;
                for (j = 0; j < 8; j++)
                {
                    if ((val & val2) > 0)
                        tmpv++;

                    val2 = (byte) (val2 << 1);
                }
                
                // An odd count sets bit 7 to make the total even. Example: Protocol 1 and
                // Modulation 1 give 0x02 + 0x10 + 0x40 = 0x52, which has three set bits, so 0xD2
                // is sent.
                val += (byte) ((tmpv % 2 == 0) ? 0x00 : 0x80);
                list.Add(val);
                
                cmd = constructCmd(rwid, TR3CmdKind.SetParameter, list.ToArray());
                
                return SendCommand(TR3_SendCommand.SetRFTagMode, cmd, timeout);
            }
            catch (Exception ex)
            {}

            return TR3_CommandResult.Exception;
        }

        /// <summary>
        /// General IO Port 상태를 설정합니다.
        /// </summary>
        /// <param name="portInOut">General IO Port Input/Output</param>
        /// <param name="portOnOff">General IO Port ON/OFF</param>
        /// <returns></returns>
        public TR3_CommandResult SetGeneralIOPortState(byte portInOut, byte portOnOff)
        {
            return SetGeneralIOPortState(portInOut, portOnOff, CMD_ADDR, CmdTimeout);
        }

        /// <summary>
        /// General IO Port 상태를 설정합니다.
        /// </summary>
        /// <param name="portInOut"></param>
        /// <param name="portOnOff"></param>
        /// <param name="rwid"></param>
        /// <returns></returns>
        public TR3_CommandResult SetGeneralIOPortState(byte portInOut, byte portOnOff, byte rwid)
        {
            return SetGeneralIOPortState(portInOut, portOnOff, rwid, CmdTimeout);
        }

        /// <summary>
        /// General IO Port 상태를 설정합니다.
        /// </summary>
        /// <param name="portInOut"></param>
        /// <param name="portOnOff"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public TR3_CommandResult SetGeneralIOPortState(byte portInOut, byte portOnOff, ushort timeout)
        {
            return SetGeneralIOPortState(portInOut, portOnOff, CMD_ADDR, timeout);
        }

        /// <summary>
        /// General IO Port 상태를 설정합니다.
        /// </summary>
        /// <param name="portInOut"></param>
        /// <param name="portOnOff"></param>
        /// <param name="rwid"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public TR3_CommandResult SetGeneralIOPortState(byte portInOut, byte portOnOff, byte rwid, ushort timeout)
        {
            List<byte> list = null;
            byte[] cmd = null;

            if (IsConnect == false)
                return TR3_CommandResult.Fail;

            try
            {
                list = new List<byte>();
                
                // The same 0x9F code as GetGeneralIOPortState. The direction byte and the on/off
                // byte follow in that order, and the port stores them exactly as passed.
                list.Add((byte)TR3DetailCmdKind.SetGeneralIOPortState);
                
                list.Add(portInOut);
                list.Add(portOnOff);
                
                cmd = constructCmd(rwid, TR3CmdKind.SetParameter, list.ToArray());

                return SendCommand(TR3_SendCommand.SetGeneralIOPortState, cmd, timeout);
            }
            catch (Exception ex)
            { }

            return TR3_CommandResult.Exception;
        }

        /// <summary>
        /// Anti-coliision option등을 조회합니다.
        /// </summary>
        /// <returns></returns>
        public TR3_CommandResult GetAntiColMode()
        { 
            return GetAntiColMode(CMD_ADDR, CmdTimeout);
        }

        /// <summary>
        /// Anti-coliision option등을 조회합니다.
        /// </summary>
        /// <param name="rwid"></param>
        /// <returns></returns>
        public TR3_CommandResult GetAntiColMode(byte rwid)
        {
            return GetAntiColMode(rwid, CmdTimeout);
        }

        /// <summary>
        /// Anti-coliision option등을 조회합니다.
        /// </summary>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public TR3_CommandResult GetAntiColMode(ushort timeout)
        {
            return GetAntiColMode(CMD_ADDR, timeout);
        }

        /// <summary>
        /// Anti-coliision option등을 조회합니다.
        /// </summary>
        /// <param name="rwid"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public TR3_CommandResult GetAntiColMode(byte rwid, ushort timeout)
        {
            List<byte> list = null;
            byte[] cmd = null;

            if (IsConnect == false)
                return TR3_CommandResult.Fail;

            try
            {
                list = new List<byte>();
                list.Add((byte)TR3DetailCmdKind.GetAntiColMode);
                cmd = constructCmd(rwid, TR3CmdKind.GetParameter, list.ToArray());

                return SendCommand(TR3_SendCommand.GetAntiColMode, cmd, timeout);
            }
            catch (Exception ex)
            { }

            return TR3_CommandResult.Exception;
        }

        /// <summary>
        /// RF Carrier 설정 옵션등을 조회합니다.
        /// </summary>
        /// <returns></returns>
        public TR3_CommandResult GetRFCarrierSetting()
        {
            return GetRFCarrierSetting(CMD_ADDR, CmdTimeout);
        }

        /// <summary>
        /// RF Carrier 설정 옵션등을 조회합니다.
        /// </summary>
        /// <param name="rwid"></param>
        /// <returns></returns>
        public TR3_CommandResult GetRFCarrierSetting(byte rwid)
        {
            return GetRFCarrierSetting(rwid, CmdTimeout);
        }

        /// <summary>
        /// RF Carrier 설정 옵션등을 조회합니다.
        /// </summary>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public TR3_CommandResult GetRFCarrierSetting(ushort timeout)
        {
            return GetRFCarrierSetting(CMD_ADDR, timeout);
        }

        /// <summary>
        /// RF Carrier 설정 옵션등을 조회합니다.
        /// </summary>
        /// <param name="rwid"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public TR3_CommandResult GetRFCarrierSetting(byte rwid, ushort timeout)
        {
            List<byte> list = null;
            byte[] cmd = null;

            if (IsConnect == false)
                return TR3_CommandResult.Fail;

            try
            {
                list = new List<byte>();
                list.Add((byte)TR3DetailCmdKind.GetRFCarrierSetting);
                cmd = constructCmd(rwid, TR3CmdKind.GetParameter, list.ToArray());

                return SendCommand(TR3_SendCommand.GetRFCarrierSetting, cmd, timeout);
            }
            catch (Exception ex)
            { }

            return TR3_CommandResult.Exception;
        }

        /// <summary>
        /// RF 통신 옵션 등을 조회합니다.
        /// </summary>
        /// <returns></returns>
        public TR3_CommandResult GetRFCommunication()
        {
            return GetRFCommunication(CMD_ADDR, CmdTimeout);
        }

        /// <summary>
        /// RF 통신 옵션 등을 조회합니다.
        /// </summary>
        /// <param name="rwid"></param>
        /// <returns></returns>
        public TR3_CommandResult GetRFCommunication(byte rwid)
        {
            return GetRFCommunication(rwid, CmdTimeout);
        }

        /// <summary>
        /// RF 통신 옵션 등을 조회합니다.
        /// </summary>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public TR3_CommandResult GetRFCommunication(ushort timeout)
        {
            return GetRFCommunication(CMD_ADDR, timeout);
        }

        /// <summary>
        /// RF 통신 옵션 등을 조회합니다.
        /// </summary>
        /// <param name="rwid"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public TR3_CommandResult GetRFCommunication(byte rwid, ushort timeout)
        {
            List<byte> list = null;
            byte[] cmd = null;

            if (IsConnect == false)
                return TR3_CommandResult.Fail;

            try
            {
                list = new List<byte>();
                list.Add((byte)TR3DetailCmdKind.GetRFCommunication);
                cmd = constructCmd(rwid, TR3CmdKind.GetParameter, list.ToArray());

                return SendCommand(TR3_SendCommand.GetRFCommunication, cmd, timeout);
            }
            catch (Exception ex)
            { }

            return TR3_CommandResult.Exception;
        }

        /// <summary>
        /// S6700 Compatibility Mode 를 조회합니다.
        /// </summary>
        /// <returns></returns>
        public TR3_CommandResult GetS6700CompMode()
        {
            return GetS6700CompMode(CMD_ADDR, CmdTimeout);
        }

        /// <summary>
        /// S6700 Compatibility Mode 를 조회합니다.
        /// </summary>
        /// <param name="rwid"></param>
        /// <returns></returns>
        public TR3_CommandResult GetS6700CompMode(byte rwid)
        {
            return GetS6700CompMode(rwid, CmdTimeout);
        }

        /// <summary>
        /// S6700 Compatibility Mode 를 조회합니다.
        /// </summary>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public TR3_CommandResult GetS6700CompMode(ushort timeout)
        {
            return GetS6700CompMode(CMD_ADDR, timeout);
        }

        /// <summary>
        /// S6700 Compatibility Mode 를 조회합니다.
        /// </summary>
        /// <param name="rwid"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public TR3_CommandResult GetS6700CompMode(byte rwid, ushort timeout)
        {
            List<byte> list = null;
            byte[] cmd = null;

            if (IsConnect == false)
                return TR3_CommandResult.Fail;

            try
            {
                list = new List<byte>();
                list.Add((byte)TR3DetailCmdKind.GetS6700CompMode);
                cmd = constructCmd(rwid, TR3CmdKind.GetParameter, list.ToArray());

                return SendCommand(TR3_SendCommand.GetS6700CompMode, cmd, timeout);
            }
            catch (Exception ex)
            { }

            return TR3_CommandResult.Exception;
        }

        /// <summary>
        /// Anti-coliision option등을 설정합니다.
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public TR3_CommandResult SetAntiColMode(TR3_AntiColMode mode)
        {
            return SetAntiColMode(mode, CMD_ADDR, CmdTimeout);
        }

        /// <summary>
        /// Anti-coliision option등을 설정합니다.
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="rwid"></param>
        /// <returns></returns>
        public TR3_CommandResult SetAntiColMode(TR3_AntiColMode mode, byte rwid)
        {
            return SetAntiColMode(mode, rwid, CmdTimeout);
        }

        /// <summary>
        /// Anti-coliision option등을 설정합니다.
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public TR3_CommandResult SetAntiColMode(TR3_AntiColMode mode, ushort timeout)
        {
            return SetAntiColMode(mode, CMD_ADDR, timeout);
        }

        /// <summary>
        /// Anti-coliision option등을 설정합니다.
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="rwid"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public TR3_CommandResult SetAntiColMode(TR3_AntiColMode mode, byte rwid, ushort timeout)
        {
            List<byte> list = null;
            byte[] cmd = null;

            if (IsConnect == false)
                return TR3_CommandResult.Fail;

            try
            {
                list = new List<byte>();
                // The 0x76 code is shared with GetAntiColMode. A set frame differs from the get
                // frame only by the trailing mode byte and the SetParameter kind.
                list.Add((byte)TR3DetailCmdKind.SetAntiColMode);

                list.Add((byte)mode);

                cmd = constructCmd(rwid, TR3CmdKind.SetParameter, list.ToArray());

                return SendCommand(TR3_SendCommand.SetAntiColMode, cmd, timeout);
            }
            catch (Exception ex)
            { }

            return TR3_CommandResult.Exception;
        }

        /// <summary>
        /// RF Carrier 설정 옵션등을 설정합니다.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public TR3_CommandResult SetRFCarrierSetting(TR3_RFCarrierSettingType type)
        {
            return SetRFCarrierSetting(type, CMD_ADDR, CmdTimeout);
        }

        /// <summary>
        /// RF Carrier 설정 옵션등을 설정합니다.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="rwid"></param>
        /// <returns></returns>
        public TR3_CommandResult SetRFCarrierSetting(TR3_RFCarrierSettingType type, byte rwid)
        {
            return SetRFCarrierSetting(type, rwid, CmdTimeout);
        }

        /// <summary>
        /// RF Carrier 설정 옵션등을 설정합니다.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public TR3_CommandResult SetRFCarrierSetting(TR3_RFCarrierSettingType type, ushort timeout)
        {
            return SetRFCarrierSetting(type, CMD_ADDR, timeout);
        }

        /// <summary>
        /// RF Carrier 설정 옵션등을 설정합니다.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="rwid"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public TR3_CommandResult SetRFCarrierSetting(TR3_RFCarrierSettingType type, byte rwid, ushort timeout)
        {
            List<byte> list = null;
            byte[] cmd = null;

            if (IsConnect == false)
                return TR3_CommandResult.Fail;

            try
            {
                list = new List<byte>();
                // The 0x77 code is shared with GetRFCarrierSetting, followed here by the setting
                // value.
                list.Add((byte)TR3DetailCmdKind.SetRFCarrierSetting);
                
                list.Add((byte)type);

                cmd = constructCmd(rwid, TR3CmdKind.SetParameter, list.ToArray());

                return SendCommand(TR3_SendCommand.SetRFCarrierSetting, cmd, timeout);
            }
            catch (Exception ex)
            { }

            return TR3_CommandResult.Exception;
        }

        /// <summary>
        /// RF 통신 옵션을 설정합니다.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public TR3_CommandResult SetRFCommunication(TR3_RFCommunication type)
        {
            return SetRFCommunication(type, CMD_ADDR, CmdTimeout);
        }

        /// <summary>
        /// RF 통신 옵션을 설정합니다.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="rwid"></param>
        /// <returns></returns>
        public TR3_CommandResult SetRFCommunication(TR3_RFCommunication type, byte rwid)
        {
            return SetRFCommunication(type, rwid, CmdTimeout);
        }

        /// <summary>
        /// RF 통신 옵션을 설정합니다.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public TR3_CommandResult SetRFCommunication(TR3_RFCommunication type, ushort timeout)
        {
            return SetRFCommunication(type, CMD_ADDR, timeout);
        }

        /// <summary>
        /// RF 통신 옵션을 설정합니다.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="rwid"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public TR3_CommandResult SetRFCommunication(TR3_RFCommunication type, byte rwid, ushort timeout)
        {
            List<byte> list = null;
            byte[] cmd = null;

            if (IsConnect == false)
                return TR3_CommandResult.Fail;

            try
            {
                list = new List<byte>();
                // The 0x78 code is shared with GetRFCommunication, followed here by the option
                // value.
                list.Add((byte)TR3DetailCmdKind.SetRFCommunication);

                list.Add((byte)type);

                cmd = constructCmd(rwid, TR3CmdKind.SetParameter, list.ToArray());

                return SendCommand(TR3_SendCommand.SetRFCommunication, cmd, timeout);
            }
            catch (Exception ex)
            { }

            return TR3_CommandResult.Exception;
        }

        /// <summary>
        /// S6700 Compatibility Mode 를 설정합니다.
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public TR3_CommandResult SetS6700CompMode(TR3_S6700CompMode mode)
        {
            return SetS6700CompMode(mode, CMD_ADDR, CmdTimeout);
        }

        /// <summary>
        /// S6700 Compatibility Mode 를 설정합니다.
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="rwid"></param>
        /// <returns></returns>
        public TR3_CommandResult SetS6700CompMode(TR3_S6700CompMode mode, byte rwid)
        {
            return SetS6700CompMode(mode, rwid, CmdTimeout);
        }

        /// <summary>
        /// S6700 Compatibility Mode 를 설정합니다.
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public TR3_CommandResult SetS6700CompMode(TR3_S6700CompMode mode, ushort timeout)
        {
            return SetS6700CompMode(mode, CMD_ADDR, timeout);
        }

        /// <summary>
        /// S6700 Compatibility Mode 를 설정합니다.
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="rwid"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public TR3_CommandResult SetS6700CompMode(TR3_S6700CompMode mode, byte rwid, ushort timeout)
        {
            List<byte> list = null;
            byte[] cmd = null;

            if (IsConnect == false)
                return TR3_CommandResult.Fail;

            try
            {
                list = new List<byte>();
                // The 0x79 code is shared with GetS6700CompMode, followed here by the mode value.
                list.Add((byte)TR3DetailCmdKind.SetS6700CompMode);

                list.Add((byte)mode);
                
                cmd = constructCmd(rwid, TR3CmdKind.SetParameter, list.ToArray());

                return SendCommand(TR3_SendCommand.SetS6700CompMode, cmd, timeout);
            }
            catch (Exception ex)
            { }

            return TR3_CommandResult.Exception;
        }


        #endregion

        #region ISO15693Cmds

        /// <summary>
        /// Perform 15693 inventory
        /// </summary>
        /// <param name="option"></param>
        /// <returns></returns>
        public TR3_CommandResult Inventory(ISO15693Option option)
        {
            return Inventory(option, CMD_ADDR, CmdTimeout);
        }
        
        /// <summary>
        /// Perform 15693 inventory
        /// </summary>
        /// <param name="option"></param>
        /// <param name="rwid"></param>
        /// <returns></returns>
        public TR3_CommandResult Inventory(ISO15693Option option, byte rwid)
        {
            return Inventory(option, rwid, CmdTimeout);
        }
        
        /// <summary>
        /// Perform 15693 inventory
        /// </summary>
        /// <param name="option"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public TR3_CommandResult Inventory(ISO15693Option option, ushort timeout)
        {
            return Inventory(option, CMD_ADDR, timeout);
        }
        
        /// <summary>
        /// Perform 15693 inventory
        /// </summary>
        /// <param name="option"></param>
        /// <param name="rwid"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public TR3_CommandResult Inventory(ISO15693Option option, byte rwid, ushort timeout)
        {
            List<byte> list = null;
            byte[] cmd = null;

            if (IsConnect == false)
                return TR3_CommandResult.Fail;

            try
            {
                list = new List<byte>();
                list.Add((byte)TR3DetailCmdKind.Inventory);
                //Option
                list.Add(option.ToByte());

                cmd = constructCmd(rwid, TR3CmdKind.ISO15693, list.ToArray());

                return SendCommand(TR3_SendCommand.Inventory, cmd, timeout);
            }
            catch (Exception ex)
            { }

            return TR3_CommandResult.Exception;
        }
        
        /// <summary>
        /// Send 15693 stay quite command to make a specified tag to stop reacting as you command.
        /// This function only can make matched UID tag' stop.
        /// </summary>
        /// <param name="option"></param>
        /// <param name="uid"></param>
        /// <returns></returns>        
        public TR3_CommandResult StayQuiet(ISO15693Option option, byte[] uid)
        {
            return StayQuiet(option, uid, CMD_ADDR);
        }        
       
        /// <summary>
        ///  Send 15693 stay quite command to make a specified tag to stop reacting as you command.
        /// This function only can make matched UID tag' stop.
        /// </summary>
        /// <param name="option"></param>
        /// <param name="uid"></param>
        /// <returns></returns>
        public TR3_CommandResult StayQuiet(ISO15693Option option, byte[] uid, byte rwid)
        {            
            List<byte> list = null;
            int index = 0;
            byte[] cmd = null;

            if (IsConnect == false)
                return TR3_CommandResult.Fail;

            try
            {
                list = new List<byte>();
                index = 0;


                list.Add((byte)TR3DetailCmdKind.StayQuiet);
                //Option
                list.Add(option.ToByte());

                if (option.UIDOption == RFID_UIDOption.SpecifiedUID)
                {
                    if (uid != null)
                    {
                        // A UID shorter than 8 bytes is padded with zeros, and bytes past the
                        // eighth are ignored. A null UID becomes eight zero bytes.
                        for (index = 0; index < staticValue.UidLength; index++)
                        {
                            if (index <= uid.Length - 1)
                                list.Add(uid[index]);
                            else
                                list.Add((byte)0x00);
                        }
                    }
                    else
                    {
                        for (index = 0; index < staticValue.UidLength; index++)
                            list.Add((byte)0x00);
                    }
                }
                

                // No reply is awaited, so ACK reports only that the frame was written to the port.
                // This overload has no timeout.
                cmd = constructCmd(rwid, TR3CmdKind.ISO15693, list.ToArray());

                if (TR3SendCmd != null)
                {
                    TR3SendCmd(this, cmd);
                }
                if (!mobj_commTR3Serial.SendCommand(cmd))
                    return TR3_CommandResult.Fail;

                return TR3_CommandResult.ACK;
            }
            catch (Exception ex)
            { }

            return TR3_CommandResult.Exception;
        }

        /// <summary>
        /// Read 15693 tag's single block data
        /// </summary>
        /// <param name="BlockNo"></param>
        /// <param name="option"></param>
        /// <returns></returns>
        public TR3_CommandResult ReadSingleBlock(byte BlockNo, ISO15693ReadOption option)
        {
            // Overloads without a uid pass null, leaving the addressing to the read option.
            return ReadSingleBlock(BlockNo, option, null, CMD_ADDR, CmdTimeout);
        }

        /// <summary>
        /// Read 15693 tag's single block data
        /// </summary>
        /// <param name="BlockNo"></param>
        /// <param name="option"></param>
        /// <returns></returns>
        public TR3_CommandResult ReadSingleBlock(byte BlockNo, ISO15693ReadOption option, byte rwid)
        {
            return ReadSingleBlock(BlockNo, option, null, rwid, CmdTimeout);
        }

        /// <summary>
        /// Read 15693 tag's single block data
        /// </summary>
        /// <param name="BlockNo"></param>
        /// <param name="option"></param>
        /// <returns></returns>
        public TR3_CommandResult ReadSingleBlock(byte BlockNo, ISO15693ReadOption option, ushort timeout)
        {
            return ReadSingleBlock(BlockNo, option, null, CMD_ADDR, timeout);
        }

        /// <summary>
        /// Read 15693 tag's single block data
        /// </summary>
        /// <param name="BlockNo"></param>
        /// <param name="option"></param>
        /// <returns></returns>
        public TR3_CommandResult ReadSingleBlock(byte BlockNo, ISO15693ReadOption option, byte[] uid)
        {
            return ReadSingleBlock(BlockNo, option, uid, CMD_ADDR, CmdTimeout);
        }

        /// <summary>
        /// Read 15693 tag's single block data
        /// </summary>
        /// <param name="BlockNo"></param>
        /// <param name="option"></param>
        /// <returns></returns>
        public TR3_CommandResult ReadSingleBlock(byte BlockNo, ISO15693ReadOption option, byte[] uid, byte rwid)
        {
            return ReadSingleBlock(BlockNo, option, uid, rwid, CmdTimeout);
        }

        /// <summary>
        /// Read 15693 tag's single block data
        /// </summary>
        /// <param name="BlockNo"></param>
        /// <param name="option"></param>
        /// <returns></returns>
        public TR3_CommandResult ReadSingleBlock(byte BlockNo, ISO15693ReadOption option, byte[] uid, ushort timeout)
        {
            return ReadSingleBlock(BlockNo, option, uid, CMD_ADDR, timeout);
        }
        #endregion
    }
}
