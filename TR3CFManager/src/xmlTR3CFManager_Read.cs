/*
 * Fills the settings objects held by xmlTR3CFManager from an XML settings file, one element at a
 * time. Each ReadElement_ method takes an XmlReader positioned on an element and compares its Name
 * with the element names it knows. On a match it consumes the element text with ReadString,
 * converts it and stores the value in one member object such as m_Application, m_RWInterface or
 * m_RepeatCmd. Unmatched names change nothing and leave the reader where it was. Most flags
 * compare the text with one literal, so any other text selects the second choice, while numeric
 * codes go through a switch with a fallback.
 */
using System;
using System.Xml;

namespace TR3CFManager
{
    partial class xmlTR3CFManager
    {
        /// <summary>
        /// XMLファイルからapplication配下情報を読み込み情報を設定します
        /// </summary>
        /// <param name="xr">XmlReader</param>
        private void ReadElement_ApplicationInfo(XmlReader xr)
        {
            // Names are compared ordinally and case-sensitively, so an element named "activeLog"
            // matches no branch and changes nothing. Each matched branch calls ReadString once,
            // except address_flag, which is matched but whose text is left unread.
            try
            {
                if (xr.Name == "ActivePage")
                {
                    // ReadString does not trim, so the text must be exactly "0" to select Grid. "
                    // 0", "00" and an empty element's "" all select Log.
                    this.m_Application.ActivePage = xr.ReadString() == "0" ? APL_ActivePage.Grid : APL_ActivePage.Log;
                }
                else if (xr.Name == "RWType")
                {
                    // The fallback is assigned before the string switch, so text outside "0" to
                    // "3", such as "4" or "", leaves FixationOrModule rather than the previous
                    // RWType. A string switch cannot throw here.
                    this.m_Application.RWType = APL_RWType.FixationOrModule;
                    switch (xr.ReadString())
                    {
                        case "0": this.m_Application.RWType = APL_RWType.FixationOrModule; break;
                        case "1": this.m_Application.RWType = APL_RWType.TR3G001B; break;
                        case "2": this.m_Application.RWType = APL_RWType.TR3G003; break;
                        case "3": this.m_Application.RWType = APL_RWType.CFRW; break;
                    }
                }
                else if (xr.Name == "CmdTimeout")
                {
                    // The value must fit 0 to 65535. "70000" throws OverflowException and "" or
                    // "abc" throws FormatException, in both cases before the assignment, so the
                    // old timeout stays.
                    this.m_Application.CmdTimeout = Convert.ToUInt16(xr.ReadString());
                }
                else if (xr.Name == "WriteMode")
                {
                    // Only the exact text "0" selects Text. Every other value, including "1" and
                    // "", selects Binary.
                    this.m_Application.WriteMode = xr.ReadString() == "0" ? APL_WriteMode.Text : APL_WriteMode.Binary;
                }
                else if (xr.Name == "ActiveLog")
                {
                    // "0" disables logging. Any other text, even "false", enables it.
                    this.m_Application.ActiveLog = xr.ReadString() == "0" ? APL_ActiveLog.Disable : APL_ActiveLog.Enable;
                }
                else if (xr.Name == "LogFolder")
                {
                    // The folder text is stored verbatim. Nothing here checks that the path
                    // exists, and an empty element stores "".
                    this.m_Application.LogFolder = xr.ReadString();
                }
                else if (xr.Name == "SendRWID")
                {
                    // Same one-literal rule: "0" gives Disable, and everything else gives Enable.
                    this.m_Application.SendRWID = xr.ReadString() == "0" ? APL_SendRWID.Disable : APL_SendRWID.Enable;
                }
                else if (xr.Name == "RWID")
                {
                    // RWID is parsed as decimal 0 to 255. "256" throws OverflowException and hex
                    // text such as "1F" throws FormatException.
                    this.m_Application.RWID = Convert.ToByte(xr.ReadString());
                }
                else if (xr.Name == "DispRespData")
                {
                    // "0" selects SJIS display of response data. Any other text selects HEX.
                    this.m_Application.DispRespData = xr.ReadString() == "0" ? APL_DispRespData.SJIS : APL_DispRespData.HEX;
                }
                else if (xr.Name == "BlockSize")
                {
                    // Here the literal tested is "8", not "0". Only "8" gives byte8, and "4", "0"
                    // or "" all give byte4.
                    this.m_Application.BlockSize = xr.ReadString() == "8" ? LanmeTix.TR3_BlockSize.byte8 : LanmeTix.TR3_BlockSize.byte4;
                }
                else if (xr.Name == "Inventory2RespSeq")
                {
                    // "0" gives Count_UID ordering. Every other value gives UID_Count.
                    this.m_Application.Inventory2RespSeq = xr.ReadString() == "0" ? APL_Inventory2RespSeq.Count_UID : APL_Inventory2RespSeq.UID_Count;
                }
                else if (xr.Name == "uid_flag")
                {
                    // The codes are two-character strings, so "1" without its leading zero does
                    // not match "01" and keeps this UnSpecifiedUID fallback. Likewise "11" and ""
                    // fall back.
                    this.m_Application.OptionFlag.UIDOption = LanmeTix.RFID_UIDOption.UnSpecifiedUID;
                    switch (xr.ReadString())
                    {
                        case "00": this.m_Application.OptionFlag.UIDOption = LanmeTix.RFID_UIDOption.UnSpecifiedUID; break;
                        case "01": this.m_Application.OptionFlag.UIDOption = LanmeTix.RFID_UIDOption.SpecifiedUID; break;
                        case "10": this.m_Application.OptionFlag.UIDOption = LanmeTix.RFID_UIDOption.CurrentUID; break;
                    }
                }
                else if (xr.Name == "select_flag")
                {
                    // "0" disables tag selection. Any other text enables it.
                    this.m_Application.OptionFlag.SelectTag = xr.ReadString() == "0" ? LanmeTix.RFID_SelectTag.Disable : LanmeTix.RFID_SelectTag.Enable;
                }
                else if (xr.Name == "address_flag")
                {
                    // 現在、UIDサイズ固定のためこのオプションは使用しない
                }
                else if (xr.Name == "option_flag")
                {
                    // "0" maps to d0 and everything else to d1.
                    this.m_Application.OptionFlag.ElseOption = xr.ReadString() == "0" ? LanmeTix.RFID_ElseOption.d0 : LanmeTix.RFID_ElseOption.d1;
                }
                else if (xr.Name == "afi_flag")
                {
                    // "0" gives AFIOption.Disable, and every other value gives Enable.
                    this.m_Application.OptionFlag.AFIOption = xr.ReadString() == "0" ? LanmeTix.RFID_AFIOption.Disable : LanmeTix.RFID_AFIOption.Enable;
                }
                else if (xr.Name == "nbslots_flag")
                {
                    // "0" gives Slot1 and any other text Slot16. For example, "16" and "1" both
                    // give Slot16.
                    this.m_Application.OptionFlag.NBSlot = xr.ReadString() == "0" ? LanmeTix.RFID_NBSlot.Slot1 : LanmeTix.RFID_NBSlot.Slot16;
                }
                else if (xr.Name == "UID")
                {
                    // The UID text is stored as a raw string. Its length and hex content are not
                    // checked in this method.
                    this.m_Application.UID = xr.ReadString();
                }
                else
                {
                    // UnKnown
                }
            }
            catch (Exception ex)
            {
                #region Exception調査用
                // The same exception object is rethrown, so the caller receives the
                // FormatException or OverflowException raised by Convert. Because this is `throw
                // ex`, the stack trace restarts at this line.
                throw ex;
                #endregion
            }
        }


        /// <summary>
        /// XMLファイルからRWInterface情報を読み込み情報を設定します
        /// </summary>
        /// <param name="xr">XmlReader</param>
        private void ReadElement_RWInterfaceInfo(XmlReader xr)
        {
            // RWInterfaceInfo is read from an attribute and its text is never consumed. The other
            // names consume their element text. There is no final else, so an unknown name simply
            // drops out of the chain.
            try
            {
                // 一時退避バッファ
                Int32 tmp = 0;

                #region XMLファイル

                #region RWInterfaceInfo
                // <RWInterfaceInfo>
                if (xr.Name == "RWInterfaceInfo")
                {
                    #region 属性
                    // GetAttribute(0) takes the first attribute whatever its name, so attribute
                    // order decides the value. "0" selects Serial and any other value LAN. An
                    // element without attributes keeps the previous interface.
                    if (xr.HasAttributes)
                    {
                        // 接続先 (Serial.COM(0),Network.Lan(1))
                        this.m_RWInterface.RWInterface = xr.GetAttribute(0) == "0" ? LanmeTix.TR3_RWInterface.Serial : LanmeTix.TR3_RWInterface.LAN;
                    }
                    #endregion
                }
                #endregion

                #region SerialPort
                // <SerialPort>
                else if (xr.Name == "SerialPort")
                {
                    // The port number is parsed as Int32 with no range check. "" throws
                    // FormatException before assignment.
                    this.m_RWInterface.SerialPort = Convert.ToInt32(xr.ReadString());
                }
                #endregion
                #region SerialSpd
                // <SerialSpd>
                else if (xr.Name == "SerialSpd")
                {
                    // Parsing comes before the fallback on the next line. Text that
                    // Convert.ToInt32 rejects therefore throws while SerialSpd still holds its
                    // previous value.
                    tmp = Convert.ToInt32(xr.ReadString());
                    // Spd19200 is the fallback. A parsed 19200 and any unlisted rate such as
                    // 115200 both end with this value, which is why case 19200 only breaks.
                    this.m_RWInterface.SerialSpd = LanmeTix.TR3_SerialSpd.Spd19200;
                    switch (tmp)
                    {
                        case 9600: this.m_RWInterface.SerialSpd = LanmeTix.TR3_SerialSpd.Spd9600; break;
                        case 19200: break;
                        case 38400: this.m_RWInterface.SerialSpd = LanmeTix.TR3_SerialSpd.Spd38400; break;
                    }
                }
                #endregion
                #region RWAutoSearch
                // <RWAutoSearch>
                else if (xr.Name == "RWAutoSearch")
                {
                    // "0" is written for an enabled auto search, so only "0" enables it.
                    this.m_RWInterface.RWAutoSearch = xr.ReadString() == "0" ? LanmeTix.TR3_RWAutoSearch.Enable : LanmeTix.TR3_RWAutoSearch.Disable;
                }
                #endregion
                #region LANRWConnection
                // <LANRWConnection>
                else if (xr.Name == "LANRWConnection")
                {
                    // "0" selects Server. Every other value selects AutoClient.
                    this.m_RWInterface.LANRWConnection = xr.ReadString() == "0" ? LanmeTix.TR3_LANRWConnection.Server : LanmeTix.TR3_LANRWConnection.AutoClient;
                }
                #endregion
                #region ServerIPAddr
                // <ServerIPAddr>
                else if (xr.Name == "ServerIPAddr")
                {
                    // The address text is stored verbatim. No IP parsing happens here, so
                    // malformed text is accepted as it stands.
                    this.m_RWInterface.ServerIPAddr = xr.ReadString();
                }
                #endregion
                #region ServerTCPPort
                // <ServerTCPPort>
                else if (xr.Name == "ServerTCPPort")
                {
                    // The port is parsed as Int32 without a 0 to 65535 check, so "70000" is
                    // stored, while "" throws.
                    this.m_RWInterface.ServerTCPPort = Convert.ToInt32(xr.ReadString());
                }
                #endregion
                #region AutoClientTCPPort
                // <AutoClientTCPPort>
                else if (xr.Name == "AutoClientTCPPort")
                {
                    // This uses the same parse as ServerTCPPort but fills the separate
                    // AutoClientTCPPort field. Reading one leaves the other unchanged.
                    this.m_RWInterface.AutoClientTCPPort = Convert.ToInt32(xr.ReadString());
                }
                #endregion

                #endregion
            }
            catch (Exception ex)
            {
                #region Exception調査用
                // Rethrows the conversion exception unchanged to the caller, with its stack trace
                // starting here.
                throw ex;
                #endregion
            }
        }


        /// <summary>
        /// XMLファイルからOneByte情報を読み込み情報を設定します
        /// </summary>
        /// <param name="xr">XmlReader</param>
        private void ReadElement_WriteOneByteInfo(XmlReader xr)
        {
            // Handles two names, OneByte and WriteTagType. Other names leave m_WriteOneByte and
            // the reader as they are.
            try
            {
                #region XMLファイル

                #region OneByte
                // <OneByte>
                if (xr.Name == "OneByte")
                {
                    // The byte is parsed as decimal text with surrounding whitespace allowed. " 65
                    // " gives 65, while "0x41" or "FF" throws FormatException.
                    this.m_WriteOneByte.OneByte = Convert.ToByte(xr.ReadString());
                }
                #endregion
                #region WriteTagType
                // <WriteTagType>
                else if (xr.Name == "WriteTagType")
                {
                    // "0" selects Other. Any other text, including "1" and "", selects TAG_IT.
                    this.m_WriteOneByte.WriteTagType = xr.ReadString() == "0" ? LanmeTix.RFID_WriteTagType.Other : LanmeTix.RFID_WriteTagType.TAG_IT;
                }
                #endregion
                else
                {
                    // UnKnown
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region Exception調査用
                // Any Convert failure above reaches the caller through this rethrow.
                throw ex;
                #endregion
            }
        }


        /// <summary>
        /// XMLファイルからCurUID情報を読み込み情報を設定します
        /// </summary>
        /// <param name="xr">XmlReader</param>
        private void ReadElement_CurUIDInfo(XmlReader xr)
        {
            // Only the CurUID name is recognized. For it the element text replaces the stored UID
            // string.
            try
            {
                #region XMLファイル

                #region CurUID
                // <CurUID>
                if (xr.Name == "CurUID")
                {
                    // The text is stored as is. An empty element sets CurUID to "".
                    this.m_CurUID.CurUID = xr.ReadString();
                }
                #endregion
                else
                {
                    // UnKnown
                }

                #endregion
            }
            catch (Exception ex)
            {
                #region Exception調査用
                // Rethrows whatever ReadString raised to the caller.
                throw ex;
                #endregion
            }
        }


        /// <summary>
        /// XMLファイルから・CtrlLED情報を読み込み情報を設定します
        /// </summary>
        /// <param name="xr">XmlReader</param>
        private void ReadElement_CtrlLEDInfo(XmlReader xr)
        {
            // LEDMode parses before applying its fallback. ReadElement_CtrlLEDBuzzerInfo does
            // these steps the other way round.
            try
            {
                // 一時退避バッファ
                Int32 tmp = 0;

                #region XMLファイル

                #region LEDColor
                // <LEDColor>
                if (xr.Name == "LEDColor")
                {
                    // "0" gives Green. Every other value gives Red.
                    this.m_CtrlLED.LEDColor = xr.ReadString() == "0" ? LanmeTix.TR3_LEDColor.Green : LanmeTix.TR3_LEDColor.Red;
                }
                #endregion
                #region LEDMode
                // <LEDMode>
                else if (xr.Name == "LEDMode")
                {
                    // Parsing first means non-numeric text throws while LEDMode keeps its previous
                    // value.
                    tmp = Convert.ToInt32(xr.ReadString());
                    // SpecifiedTime covers code 0 and any unlisted number. For example, 5 stays
                    // SpecifiedTime.
                    this.m_CtrlLED.LEDMode = LanmeTix.TR3_LEDMode.SpecifiedTime;
                    switch (tmp)
                    {
                        // Case 0 only breaks because the line above already set SpecifiedTime.
                        case 0: break;
                        case 1: this.m_CtrlLED.LEDMode = LanmeTix.TR3_LEDMode.Blinking; break;
                        case 2: this.m_CtrlLED.LEDMode = LanmeTix.TR3_LEDMode.Always; break;
                    }
                }
                #endregion
                #region LEDTime
                // <LEDTime>
                else if (xr.Name == "LEDTime")
                {
                    // LEDTime takes decimal 0 to 255, and "300" throws OverflowException.
                    this.m_CtrlLED.LEDTime = Convert.ToByte(xr.ReadString());
                }
                #endregion
                else
                {
                    // 無
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region Exception調査用
                // FormatException and OverflowException from the conversions surface to the caller
                // here.
                throw ex;
                #endregion
            }
        }


        /// <summary>
        /// XMLファイルからCtrlBuzzer情報を読み込み情報を設定します
        /// </summary>
        /// <param name="xr">XmlReader</param>
        private void ReadElement_CtrlBuzzerInfo(XmlReader xr)
        {
            // BuzzerSound here accepts codes 0 to 8 and 255, as the LED/buzzer handler further
            // down does.
            try
            {
                // 一時退避バッファ
                Int32 tmp = 0;

                #region XMLファイル

                #region RequestResponse
                // <RequestResponse>
                if (xr.Name == "RequestResponse")
                {
                    // "0" disables the request response. Anything else enables it.
                    this.m_CtrlBuzzer.RequestResponse = xr.ReadString() == "0" ? LanmeTix.TR3_RequestResponse.Disable : LanmeTix.TR3_RequestResponse.Enable;
                }
                #endregion
                #region BuzzerSound
                // <BuzzerSound>
                else if (xr.Name == "BuzzerSound")
                {
                    // The reset to Sound00 happens before parsing. Non-numeric text therefore
                    // throws after BuzzerSound has already become Sound00, unlike the LEDMode
                    // order in the LED handler.
                    this.m_CtrlBuzzer.BuzzerSound = LanmeTix.TR3_BuzzerSound.Sound00;

                    // Convert.ToInt32 allows a leading sign and surrounding whitespace. " 7 "
                    // selects Sound07, while "-1" parses and keeps Sound00.
                    tmp = Convert.ToInt32(xr.ReadString());
                    // Codes 0 to 8 and 255 are recognized. Any other number keeps Sound00.
                    switch (tmp)
                    {
                        // Case 0 only breaks because Sound00 is already assigned above.
                        case 0: break;
                        case 1: this.m_CtrlBuzzer.BuzzerSound = LanmeTix.TR3_BuzzerSound.Sound01; break;
                        case 2: this.m_CtrlBuzzer.BuzzerSound = LanmeTix.TR3_BuzzerSound.Sound02; break;
                        case 3: this.m_CtrlBuzzer.BuzzerSound = LanmeTix.TR3_BuzzerSound.Sound03; break;
                        case 4: this.m_CtrlBuzzer.BuzzerSound = LanmeTix.TR3_BuzzerSound.Sound04; break;
                        case 5: this.m_CtrlBuzzer.BuzzerSound = LanmeTix.TR3_BuzzerSound.Sound05; break;
                        case 6: this.m_CtrlBuzzer.BuzzerSound = LanmeTix.TR3_BuzzerSound.Sound06; break;
                        case 7: this.m_CtrlBuzzer.BuzzerSound = LanmeTix.TR3_BuzzerSound.Sound07; break;
                        case 8: this.m_CtrlBuzzer.BuzzerSound = LanmeTix.TR3_BuzzerSound.Sound08; break;
                        case 255: this.m_CtrlBuzzer.BuzzerSound = LanmeTix.TR3_BuzzerSound.SoundFF; break;
                    }
                }
                #endregion

                else
                {
                    // UnKnown
                }

                #endregion
            }
            catch (Exception ex)
            {
                #region Exception調査用
                // Rethrows to the caller. Note that BuzzerSound may already have been reset before
                // the throw.
                throw ex;
                #endregion
            }
        }


        /// <summary>
        /// XMLファイルからCtrlLEDBuzzer情報を読み込み情報を設定します
        /// </summary>
        /// <param name="xr">XmlReader</param>
        private void ReadElement_CtrlLEDBuzzerInfo(XmlReader xr)
        {
            // Every enumerated field here gets its fallback before parsing. A failed parse
            // therefore still resets that field, while byte fields keep their old value.
            try
            {
                // 一時退避バッファ
                Int32 tmp = 0;

                #region XMLファイル

                #region CtrlPort
                // <CtrlPort>
                if (xr.Name == "CtrlPort")
                {
                    // Reset first, so a parse failure below leaves CtrlPort at PortNone.
                    this.m_CtrlLEDBuzzer.CtrlPort = LanmeTix.TR3_CtrlPort.PortNone;

                    // Code 0 and any unlisted number such as 3 give PortNone.
                    tmp = Convert.ToInt32(xr.ReadString());
                    // Only codes 1 and 4 change the port. 1 gives Port01, 4 gives Port03, and 2
                    // keeps PortNone.
                    switch (tmp)
                    {
                        case 0: break;
                        case 1: this.m_CtrlLEDBuzzer.CtrlPort = LanmeTix.TR3_CtrlPort.Port01; break;
                        case 4: this.m_CtrlLEDBuzzer.CtrlPort = LanmeTix.TR3_CtrlPort.Port03; break;
                    }
                }
                #endregion
                #region LEDMode
                // <LEDMode>
                else if (xr.Name == "LEDMode")
                {
                    // The reset comes before parsing. For example, text "x" throws after LEDMode
                    // is already SpecifiedTime.
                    this.m_CtrlLEDBuzzer.LEDMode = LanmeTix.TR3_LEDMode.SpecifiedTime;

                    tmp = Convert.ToInt32(xr.ReadString());
                    switch (tmp)
                    {
                        case 0: break;
                        case 1: this.m_CtrlLEDBuzzer.LEDMode = LanmeTix.TR3_LEDMode.Blinking; break;
                        case 2: this.m_CtrlLEDBuzzer.LEDMode = LanmeTix.TR3_LEDMode.Always; break;
                    }
                }
                #endregion
                #region LEDTime
                // <LEDTime>
                else if (xr.Name == "LEDTime")
                {
                    // LEDTime takes decimal 0 to 255. Values outside that range throw before
                    // assignment.
                    this.m_CtrlLEDBuzzer.LEDTime = Convert.ToByte(xr.ReadString());
                }
                #endregion
                #region BuzzerSound
                // <BuzzerSound>
                else if (xr.Name == "BuzzerSound")
                {
                    // Reset first, as with LEDMode above. 9 to 254 and negative codes keep
                    // Sound00.
                    this.m_CtrlLEDBuzzer.BuzzerSound = LanmeTix.TR3_BuzzerSound.Sound00;

                    tmp = Convert.ToInt32(xr.ReadString());
                    switch (tmp)
                    {
                        case 0: break;
                        case 1: this.m_CtrlLEDBuzzer.BuzzerSound = LanmeTix.TR3_BuzzerSound.Sound01; break;
                        case 2: this.m_CtrlLEDBuzzer.BuzzerSound = LanmeTix.TR3_BuzzerSound.Sound02; break;
                        case 3: this.m_CtrlLEDBuzzer.BuzzerSound = LanmeTix.TR3_BuzzerSound.Sound03; break;
                        case 4: this.m_CtrlLEDBuzzer.BuzzerSound = LanmeTix.TR3_BuzzerSound.Sound04; break;
                        case 5: this.m_CtrlLEDBuzzer.BuzzerSound = LanmeTix.TR3_BuzzerSound.Sound05; break;
                        case 6: this.m_CtrlLEDBuzzer.BuzzerSound = LanmeTix.TR3_BuzzerSound.Sound06; break;
                        case 7: this.m_CtrlLEDBuzzer.BuzzerSound = LanmeTix.TR3_BuzzerSound.Sound07; break;
                        case 8: this.m_CtrlLEDBuzzer.BuzzerSound = LanmeTix.TR3_BuzzerSound.Sound08; break;
                        // 255 maps to SoundFF, as in the buzzer section.
                        case 255: this.m_CtrlLEDBuzzer.BuzzerSound = LanmeTix.TR3_BuzzerSound.SoundFF; break;
                    }
                }
                #endregion
                #region BuzzerTime
                // <BuzzerTime>
                else if (xr.Name == "BuzzerTime")
                {
                    // BuzzerTime is decimal 0 to 255, and "" throws FormatException.
                    this.m_CtrlLEDBuzzer.BuzzerTime = Convert.ToByte(xr.ReadString());
                }
                #endregion

                else
                {
                    // UnKnown
                }

                #endregion
            }
            catch (Exception ex)
            {
                #region Exception調査用
                // Conversion failures from any branch above reach the caller here.
                throw ex;
                #endregion
            }
        }


        /// <summary>
        /// XMLファイルからRFM動作モード情報を読み込み情報を設定します
        /// </summary>
        /// <param name="xr">XmlReader</param>
        private void ReadElement_RWActionModeInfo(XmlReader xr)
        {
            // ScanMode and SerialSpd parse before their fallback. Bad text in those elements keeps
            // the previous value.
            try
            {
                // 一時退避バッファ
                Int32 tmp = 0;

                #region XMLファイル

                #region ScanMode
                // <ScanMode>
                if (xr.Name == "ScanMode")
                {
                    // A non-numeric ScanMode throws here, before the fallback is assigned.
                    tmp = Convert.ToInt32(xr.ReadString());
                    // CommandScanMode covers code 0 and any unlisted code, such as 4 or 25.
                    this.m_RWActionMode.ScanMode = LanmeTix.TR3_ScanMode.CommandScanMode;

                    // The recognized codes are sparse: 0 to 3, 24, 50 and 58. For example, 50
                    // selects InventoryContinue and 51 falls back to CommandScanMode.
                    switch (tmp)
                    {
                        case 0: break;
                        case 1: this.m_RWActionMode.ScanMode = LanmeTix.TR3_ScanMode.AutoScanMode; break;
                        case 2: this.m_RWActionMode.ScanMode = LanmeTix.TR3_ScanMode.TriggerScanMode; break;
                        case 3: this.m_RWActionMode.ScanMode = LanmeTix.TR3_ScanMode.PollingScanMode; break;
                        case 24: this.m_RWActionMode.ScanMode = LanmeTix.TR3_ScanMode.EASMode; break;
                        case 50: this.m_RWActionMode.ScanMode = LanmeTix.TR3_ScanMode.InventoryContinue; break;
                        case 58: this.m_RWActionMode.ScanMode = LanmeTix.TR3_ScanMode.RDLOOPMode; break;
                    }
                }
                #endregion
                #region AntiColision
                // <AntiColision>
                else if (xr.Name == "AntiColision")
                {
                    // "0" disables anti-collision. Any other text enables it.
                    this.m_RWActionMode.AntiColision = xr.ReadString() == "0" ? LanmeTix.TR3_AntiColision.Disable : LanmeTix.TR3_AntiColision.Enable;
                }
                #endregion
                #region ReadAction
                // <ReadAction>
                else if (xr.Name == "ReadAction")
                {
                    // "0" gives Single and everything else Continue.
                    this.m_RWActionMode.ReadAction = xr.ReadString() == "0" ? LanmeTix.TR3_ReadAction.Single : LanmeTix.TR3_ReadAction.Continue;
                }
                #endregion
                #region UseBuzzer
                // <UseBuzzer>
                else if (xr.Name == "UseBuzzer")
                {
                    // "0" turns the buzzer off. Any other text turns it on.
                    this.m_RWActionMode.UseBuzzer = xr.ReadString() == "0" ? LanmeTix.TR3_UseBuzzer.Disable : LanmeTix.TR3_UseBuzzer.Enable;
                }
                #endregion
                #region SendData
                // <SendData>
                else if (xr.Name == "SendData")
                {
                    // "0" sends data only. Any other value adds the UID.
                    this.m_RWActionMode.SendData = xr.ReadString() == "0" ? LanmeTix.TR3_SendData.DataOnly : LanmeTix.TR3_SendData.DataWithUID;
                }
                #endregion
                #region SerialSpd
                // <SerialSpd>
                else if (xr.Name == "SerialSpd")
                {
                    // This mirrors the RWInterface SerialSpd branch but fills
                    // m_RWActionMode.SerialSpd, which is a separate field from
                    // m_RWInterface.SerialSpd.
                    tmp = Convert.ToInt32(xr.ReadString());
                    // 19200 and unlisted rates both end here. For example, 57600 gives Spd19200.
                    this.m_RWActionMode.SerialSpd = LanmeTix.TR3_SerialSpd.Spd19200;
                    switch (tmp)
                    {
                        case 9600: this.m_RWActionMode.SerialSpd = LanmeTix.TR3_SerialSpd.Spd9600; break;
                        case 19200: break;
                        case 38400: this.m_RWActionMode.SerialSpd = LanmeTix.TR3_SerialSpd.Spd38400; break;
                    }
                }
                #endregion
                #region PolTime
                // <PolTime>
                else if (xr.Name == "PolTime")
                {
                    // The polling time is stored as Int32 without a range check, so "-5" is
                    // accepted.
                    this.m_RWActionMode.PolTime = Convert.ToInt32(xr.ReadString());
                }
                #endregion
                #region WriteEEPROM
                // <WriteEEPROM>
                else if (xr.Name == "WriteEEPROM")
                {
                    // Only "0" gives false. The text "false" yields true, as does "".
                    this.m_RWActionMode.WriteEEPROM = xr.ReadString() == "0" ? false : true;
                }
                #endregion

                else
                {
                    // UnKnown
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region Exception調査用
                // Rethrows the conversion exception unchanged to the caller.
                throw ex;
                #endregion
            }
        }


        /// <summary>
        /// XMLファイルからRFタグモード情報を読み込み情報を設定します
        /// </summary>
        /// <param name="xr">XmlReader</param>
        private void ReadElement_RFTagModeInfo(XmlReader xr)
        {
            // Four names are handled. The tested literal is "2" for Protocol and "0" for the rest.
            try
            {
                #region XMLファイル

                #region Protocol
                // <Protocol>
                if (xr.Name == "Protocol")
                {
                    // Only "2" selects ISO15693_1_4. "0", "1" and "" all select ISO15693_1_256.
                    this.m_RFTagMode.Protocol = xr.ReadString() == "2" ? LanmeTix.RFID_Protocol.ISO15693_1_4 : LanmeTix.RFID_Protocol.ISO15693_1_256;
                }
                #endregion
                #region Modulation
                // <Modulation>
                else if (xr.Name == "Modulation")
                {
                    // "0" gives Percent10. Any other text gives Percent100.
                    this.m_RFTagMode.Modulation = xr.ReadString() == "0" ? LanmeTix.RFID_Modulation.Percent10 : LanmeTix.RFID_Modulation.Percent100;
                }
                #endregion
                #region Subcarrier
                // <Subcarrier>
                else if (xr.Name == "Subcarrier")
                {
                    // Only "0" selects Dual. Any other text selects Single.
                    this.m_RFTagMode.Subcarrier = xr.ReadString() == "0" ? LanmeTix.RFID_Subcarrier.Dual : LanmeTix.RFID_Subcarrier.Single;
                }
                #endregion
                #region WriteEEPROM
                // <WriteEEPROM>
                else if (xr.Name == "WriteEEPROM")
                {
                    // This fills m_RFTagMode.WriteEEPROM, which is separate from
                    // m_RWActionMode.WriteEEPROM, using the same rule: only "0" gives false.
                    this.m_RFTagMode.WriteEEPROM = xr.ReadString() == "0" ? false : true;
                }
                #endregion

                else
                {
                    // UnKnown
                }

                #endregion
            }
            catch (Exception ex)
            {
                #region Exception調査用
                // Errors from ReadString propagate from here.
                throw ex;
                #endregion
            }
        }


        /// <summary>
        /// XMLファイルから・スモールコマンド-ReadInput情報を読み込み情報を設定します
        /// </summary>
        /// <param name="xr">XmlReader</param>
        private void ReadElement_ReadInputInfo(XmlReader xr)
        {
            // StartBlock and BlockLength are parsed independently. A StartBlock of 200 with a
            // BlockLength of 100 is stored as given.
            try
            {
                #region XMLファイル

                #region StartBlock
                // <StartBlock>
                if (xr.Name == "StartBlock")
                {
                    // The start block is decimal 0 to 255, and "256" throws OverflowException.
                    this.m_ReadInput.StartBlock = Convert.ToByte(xr.ReadString());
                }
                #endregion
                #region BlockLength
                // <BlockLength>
                else if (xr.Name == "BlockLength")
                {
                    // The length uses the same byte range and parsing as StartBlock.
                    this.m_ReadInput.BlockLength = Convert.ToByte(xr.ReadString());
                }
                #endregion
                #region LockInfo
                // <LockInfo>
                else if (xr.Name == "LockInfo")
                {
                    // "0" gives false. Any other text, including "no", gives true.
                    this.m_ReadInput.LockInfo = xr.ReadString() == "0" ? false : true;
                }
                #endregion

                else
                {
                    // Nothing
                }

                #endregion
            }
            catch (Exception ex)
            {
                #region Exception調査用
                // Rethrows to the caller with the original exception object.
                throw ex;
                #endregion
            }
        }


        /// <summary>
        /// XMLファイルから・スモールコマンド-WriteInput情報を読み込み情報を設定します
        /// </summary>
        /// <param name="xr">XmlReader</param>
        private void ReadElement_WriteInputInfo(XmlReader xr)
        {
            // The element names overlap with the binary variant below. Which method the reader is
            // passed to decides whether m_WriteInput or m_WriteInputBinary is filled.
            try
            {
                #region XMLファイル

                #region StartBlock
                // <StartBlock>
                if (xr.Name == "StartBlock")
                {
                    // The value is decimal 0 to 255. Hex or empty text throws FormatException.
                    this.m_WriteInput.StartBlock = Convert.ToByte(xr.ReadString());
                }
                #endregion
                #region Data
                // <Data>
                else if (xr.Name == "Data")
                {
                    // Data is kept as raw text, whitespace included. This method checks neither
                    // its length nor its format.
                    this.m_WriteInput.Data = xr.ReadString();
                }
                #endregion
                #region WriteTagType
                // <WriteTagType>
                else if (xr.Name == "WriteTagType")
                {
                    // "0" gives Other. Every other value gives TAG_IT.
                    this.m_WriteInput.WriteTagType = xr.ReadString() == "0" ? LanmeTix.RFID_WriteTagType.Other : LanmeTix.RFID_WriteTagType.TAG_IT;
                }
                #endregion

                else
                {
                    // Nothing
                }

                #endregion
            }
            catch (Exception ex)
            {
                #region Exception調査用
                // Conversion exceptions surface to the caller here.
                throw ex;
                #endregion
            }
        }


        /// <summary>
        /// XMLファイルから・スモールコマンド-WriteInputBinary情報を読み込み情報を設定します
        /// </summary>
        /// <param name="xr">XmlReader</param>
        private void ReadElement_WriteInputInfoBinary(XmlReader xr)
        {
            // These are the same three names as ReadElement_WriteInputInfo, but they fill
            // m_WriteInputBinary.
            try
            {
                #region XMLファイル

                #region StartBlock
                // <StartBlock>
                if (xr.Name == "StartBlock")
                {
                    // The start block is a decimal byte. Out-of-range text throws before
                    // assignment.
                    this.m_WriteInputBinary.StartBlock = Convert.ToByte(xr.ReadString());
                }
                #endregion
                #region Data
                // <Data>
                else if (xr.Name == "Data")
                {
                    // Data is stored verbatim. This method does no hex decoding.
                    this.m_WriteInputBinary.Data = xr.ReadString();
                }
                #endregion
                #region WriteTagType
                // <WriteTagType>
                else if (xr.Name == "WriteTagType")
                {
                    // "0" gives Other, and anything else gives TAG_IT.
                    this.m_WriteInputBinary.WriteTagType = xr.ReadString() == "0" ? LanmeTix.RFID_WriteTagType.Other : LanmeTix.RFID_WriteTagType.TAG_IT;
                }
                #endregion

                else
                {
                    // Nothing
                }

                #endregion
            }
            catch (Exception ex)
            {
                #region Exception調査用
                // Rethrows any conversion failure.
                throw ex;
                #endregion
            }
        }


        /// <summary>
        /// XMLファイルから・スモールコマンド-LockInput情報を読み込み情報を設定します
        /// </summary>
        /// <param name="xr">XmlReader</param>
        private void ReadElement_LockInputInfo(XmlReader xr)
        {
            // Handles StartBlock, BlockLength and WriteTagType for m_LockInput.
            try
            {
                #region XMLファイル

                #region StartBlock
                // <StartBlock>
                if (xr.Name == "StartBlock")
                {
                    // The value is a decimal byte from 0 to 255.
                    this.m_LockInput.StartBlock = Convert.ToByte(xr.ReadString());
                }
                #endregion
                #region BlockLength
                // <BlockLength>
                else if (xr.Name == "BlockLength")
                {
                    // A decimal byte. "0" is accepted and stored as 0.
                    this.m_LockInput.BlockLength = Convert.ToByte(xr.ReadString());
                }
                #endregion
                #region WriteTagType
                // <WriteTagType>
                else if (xr.Name == "WriteTagType")
                {
                    // "0" gives Other and other text TAG_IT.
                    this.m_LockInput.WriteTagType = xr.ReadString() == "0" ? LanmeTix.RFID_WriteTagType.Other : LanmeTix.RFID_WriteTagType.TAG_IT;
                }
                #endregion

                else
                {
                    // Nothing
                }

                #endregion
            }
            catch (Exception ex)
            {
                #region Exception調査用
                // Conversion errors from the byte fields reach the caller here.
                throw ex;
                #endregion
            }
        }


        /// <summary>
        /// XMLファイルから・コネクトコマンド-WriteMultiBlock情報を読み込み情報を設定します
        /// </summary>
        /// <param name="xr">XmlReader</param>
        private void ReadElement_WriteMultiBlockInfo(XmlReader xr)
        {
            // Four names fill m_WriteMultiBlock. The names are shared with the binary variant,
            // which fills a different object.
            try
            {
                #region XMLファイル

                #region StartBlock
                // <StartBlock>
                if (xr.Name == "StartBlock")
                {
                    // The start block is a decimal byte. "-1" throws OverflowException.
                    this.m_WriteMultiBlock.StartBlock = Convert.ToByte(xr.ReadString());
                }
                #endregion
                #region BlockLength
                // <BlockLength>
                else if (xr.Name == "BlockLength")
                {
                    // BlockLength is parsed independently of StartBlock and Data.
                    this.m_WriteMultiBlock.BlockLength = Convert.ToByte(xr.ReadString());
                }
                #endregion
                #region Data
                // <Data>
                else if (xr.Name == "Data")
                {
                    // The length of Data is not compared with BlockLength in this method.
                    this.m_WriteMultiBlock.Data = xr.ReadString();
                }
                #endregion
                #region WriteTagType
                // <WriteTagType>
                else if (xr.Name == "WriteTagType")
                {
                    // "0" gives Other, and anything else gives TAG_IT.
                    this.m_WriteMultiBlock.WriteTagType = xr.ReadString() == "0" ? LanmeTix.RFID_WriteTagType.Other : LanmeTix.RFID_WriteTagType.TAG_IT;
                }
                #endregion

                else
                {
                    // Nothing
                }

                #endregion
            }
            catch (Exception ex)
            {
                #region Exception調査用
                // Rethrows to the caller.
                throw ex;
                #endregion
            }
        }


        /// <summary>
        /// XMLファイルから・コネクトコマンド-WriteMultiBlockBinary情報を読み込み情報を設定します
        /// </summary>
        /// <param name="xr">XmlReader</param>
        private void ReadElement_WriteMultiBlockInfoBinary(XmlReader xr)
        {
            // Same element names as ReadElement_WriteMultiBlockInfo, but the target is
            // m_WriteMultiBlockBinary.
            try
            {
                #region XMLファイル

                #region StartBlock
                // <StartBlock>
                if (xr.Name == "StartBlock")
                {
                    // The value is a decimal byte. Non-numeric text throws FormatException.
                    this.m_WriteMultiBlockBinary.StartBlock = Convert.ToByte(xr.ReadString());
                }
                #endregion
                #region BlockLength
                // <BlockLength>
                else if (xr.Name == "BlockLength")
                {
                    // The value is a decimal byte in the range 0 to 255.
                    this.m_WriteMultiBlockBinary.BlockLength = Convert.ToByte(xr.ReadString());
                }
                #endregion
                #region Data
                // <Data>
                else if (xr.Name == "Data")
                {
                    // The text is stored as is, with no decoding here.
                    this.m_WriteMultiBlockBinary.Data = xr.ReadString();
                }
                #endregion
                #region WriteTagType
                // <WriteTagType>
                else if (xr.Name == "WriteTagType")
                {
                    // "0" gives Other and other text TAG_IT.
                    this.m_WriteMultiBlockBinary.WriteTagType = xr.ReadString() == "0" ? LanmeTix.RFID_WriteTagType.Other : LanmeTix.RFID_WriteTagType.TAG_IT;
                }
                #endregion

                else
                {
                    // Nothing
                }

                #endregion
            }
            catch (Exception ex)
            {
                #region Exception調査用
                // Conversion failures propagate from here.
                throw ex;
                #endregion
            }
        }


        /// <summary>
        /// XMLファイルから・コネクトコマンド-SimpleWrite情報を読み込み情報を設定します
        /// </summary>
        /// <param name="xr">XmlReader</param>
        private void ReadElement_SimpleWriteInfo(XmlReader xr)
        {
            // Only the Data name is handled. Other names leave m_SimpleWrite untouched.
            try
            {
                #region XMLファイル

                #region Data
                // <Data>
                if (xr.Name == "Data")
                {
                    // An empty element stores "".
                    this.m_SimpleWrite.Data = xr.ReadString();
                }
                #endregion

                else
                {
                    // Nothing
                }

                #endregion
            }
            catch (Exception ex)
            {
                #region Exception調査用
                // Rethrows any exception raised by ReadString.
                throw ex;
                #endregion
            }
        }


        /// <summary>
        /// XMLファイルから・コネクトコマンド-SimpleWriteBinary情報を読み込み情報を設定します
        /// </summary>
        /// <param name="xr">XmlReader</param>
        private void ReadElement_SimpleWriteInfoBinary(XmlReader xr)
        {
            // This is the binary counterpart of ReadElement_SimpleWriteInfo and writes
            // m_SimpleWriteBinary.
            try
            {
                #region XMLファイル

                #region Data
                // <Data>
                if (xr.Name == "Data")
                {
                    // The text is stored verbatim, with no conversion here.
                    this.m_SimpleWriteBinary.Data = xr.ReadString();
                }
                #endregion

                else
                {
                    // Nothing
                }

                #endregion
            }
            catch (Exception ex)
            {
                #region Exception調査用
                // Rethrows to the caller.
                throw ex;
                #endregion
            }
        }


        /// <summary>
        /// XMLファイルから・コネクトコマンド-RDLoopCmd情報を読み込み情報を設定します
        /// </summary>
        /// <param name="xr">XmlReader</param>
        private void ReadElement_RDLoopCmdInfo(XmlReader xr)
        {
            // Five names fill m_RDLoopCmd. The byte fields throw on text outside 0 to 255.
            try
            {
                #region XMLファイル

                #region MoveMode
                // <MoveMode>
                if (xr.Name == "MoveMode")
                {
                    // "0" selects RDLOOP. Any other text selects CMD.
                    this.m_RDLoopCmd.MoveMode = xr.ReadString() == "0" ? LanmeTix.TR3_MoveMode.RDLOOP : LanmeTix.TR3_MoveMode.CMD;
                }
                #endregion
                #region StartBlock
                // <StartBlock>
                else if (xr.Name == "StartBlock")
                {
                    // The start block is a decimal byte.
                    this.m_RDLoopCmd.StartBlock = Convert.ToByte(xr.ReadString());
                }
                #endregion
                #region ReadByteLength
                // <ReadByteLength>
                else if (xr.Name == "ReadByteLength")
                {
                    // The read length is a decimal byte, so at most 255 can be stored.
                    this.m_RDLoopCmd.ReadByteLength = Convert.ToByte(xr.ReadString());
                }
                #endregion
                #region AFI
                // <AFI>
                else if (xr.Name == "AFI")
                {
                    // AFI is parsed as decimal, not hex. "07" gives 7, while "E0" throws
                    // FormatException.
                    this.m_RDLoopCmd.AFI = Convert.ToByte(xr.ReadString());
                }
                #endregion
                #region AFIOption
                // <AFIOption>
                else if (xr.Name == "AFIOption")
                {
                    // "0" disables the AFI option, and any other text enables it.
                    this.m_RDLoopCmd.AFIOption = xr.ReadString() == "0" ? LanmeTix.RFID_AFIOption.Disable : LanmeTix.RFID_AFIOption.Enable;
                }
                #endregion

                else
                {
                    // Nothing
                }

                #endregion
            }
            catch (Exception ex)
            {
                #region Exception調査用
                // Conversion errors from the byte fields surface to the caller here.
                throw ex;
                #endregion
            }
        }


        /// <summary>
        /// XMLファイルから・ネゴシエーションコマンド-RepeatCmd情報を読み込み情報を設定します
        /// </summary>
        /// <param name="xr">XmlReader</param>
        private void ReadElement_RepeatCmdInfo(XmlReader xr)
        {
            // RepeatCmd is parsed before its fallback is set, so non-numeric text keeps the
            // previous command.
            try
            {
                // 一時退避バッファ
                Int32 tmp = 0;

                #region XMLファイル

                #region RepeatCmd
                // <RepeatCmd>
                if (xr.Name == "RepeatCmd")
                {
                    // Non-numeric or empty text throws here, with m_RepeatCmd unchanged.
                    tmp = Convert.ToInt32(xr.ReadString());
                    // Inventory is the fallback for any number that is no TR3_RepeatCmd value,
                    // such as -1.
                    this.m_RepeatCmd.RepeatCmd = LanmeTix.TR3_RepeatCmd.Inventory;

                    // Codes 0 to 12 map one-to-one onto the commands below, the other defined
                    // codes (13 to 27) by default. Code 0 repeats the default explicitly.
                    switch (tmp)
                    {
                        case 0: this.m_RepeatCmd.RepeatCmd = LanmeTix.TR3_RepeatCmd.Inventory; break;
                        case 1: this.m_RepeatCmd.RepeatCmd = LanmeTix.TR3_RepeatCmd.ReadSingleBlock; break;
                        case 2: this.m_RepeatCmd.RepeatCmd = LanmeTix.TR3_RepeatCmd.WriteSingleBlock; break;
                        case 3: this.m_RepeatCmd.RepeatCmd = LanmeTix.TR3_RepeatCmd.WriteAFI; break;
                        case 4: this.m_RepeatCmd.RepeatCmd = LanmeTix.TR3_RepeatCmd.ReadMultiBlock; break;
                        case 5: this.m_RepeatCmd.RepeatCmd = LanmeTix.TR3_RepeatCmd.WriteMultiBlock; break;
                        case 6: this.m_RepeatCmd.RepeatCmd = LanmeTix.TR3_RepeatCmd.GetSystemInfo; break;
                        case 7: this.m_RepeatCmd.RepeatCmd = LanmeTix.TR3_RepeatCmd.GetMBlockSecSt; break;
                        case 8: this.m_RepeatCmd.RepeatCmd = LanmeTix.TR3_RepeatCmd.Inventory2; break;
                        case 9: this.m_RepeatCmd.RepeatCmd = LanmeTix.TR3_RepeatCmd.ReadBytes; break;
                        case 10: this.m_RepeatCmd.RepeatCmd = LanmeTix.TR3_RepeatCmd.WriteBytes; break;
                        case 11: this.m_RepeatCmd.RepeatCmd = LanmeTix.TR3_RepeatCmd.SimpleRead; break;
                        case 12: this.m_RepeatCmd.RepeatCmd = LanmeTix.TR3_RepeatCmd.SimpleWrite; break;
                        // Any other number is checked with Enum.IsDefined against the declared
                        // TR3_RepeatCmd values. Only a declared value is cast and stored.
                        default: if (Enum.IsDefined(typeof(LanmeTix.TR3_RepeatCmd), tmp)) this.m_RepeatCmd.RepeatCmd = (LanmeTix.TR3_RepeatCmd)tmp; break;
                    }
                }
                #endregion
                #region RepeatCount
                // <RepeatCount>
                else if (xr.Name == "RepeatCount")
                {
                    // The count is stored as Int32 with no range check, so "0" and negative counts
                    // are accepted.
                    this.m_RepeatCmd.RepeatCount = Convert.ToInt32(xr.ReadString());
                }
                #endregion
                #region Unlimited
                // <Unlimited>
                else if (xr.Name == "Unlimited")
                {
                    // Only "0" gives false. "1", "true" and "" give true.
                    this.m_RepeatCmd.Unlimited = xr.ReadString() == "0" ? false : true;
                }
                #endregion

                else
                {
                    // UnKnown
                }

                #endregion
            }
            catch (Exception ex)
            {
                #region Exception調査用
                // Rethrows the conversion exception to the caller.
                throw ex;
                #endregion
            }
        }


        /// <summary>
        /// XMLファイルから・コネクトコマンド-DirectInput情報を読み込み情報を設定します
        /// </summary>
        /// <param name="xr">XmlReader</param>
        private void ReadElement_DirectInputInfo(XmlReader xr)
        {
            // Only Data is handled. Other names leave m_DirectInput as it is.
            try
            {
                #region XMLファイル

                #region Data
                // <Data>
                if (xr.Name == "Data")
                {
                    // The text is kept exactly as read, spaces included.
                    this.m_DirectInput.Data = xr.ReadString();
                }
                #endregion

                else
                {
                    // Nothing
                }

                #endregion
            }
            catch (Exception ex)
            {
                #region Exception調査用
                // Rethrows any ReadString failure to the caller.
                throw ex;
                #endregion
            }
        }

    }
}
