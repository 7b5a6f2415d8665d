/*
 * Copies settings between the class's m_ settings objects and an XML configuration file whose
 * elements sit under a "configuration" root. On the read side, each ReadElement_ method gets an
 * XmlReader already placed on one element and matches the element's name against a fixed set of
 * names. It then converts that element's text into one field of a single settings object, and
 * names it does not know are left alone. On the write side, SaveXmlFile creates the file when it
 * is missing. Otherwise it loads the existing file, runs a fixed series of SaveXml_ methods that
 * each overwrite the text of nodes found by path, and writes the whole document back to the same
 * path. Save steps update only nodes already present in the file; a missing node is skipped rather
 * than added, and errors during save end in a message box instead of an exception.
 */
using System;
using System.Xml;


using System.Windows.Forms;
using System.IO;

namespace TR3CFManager
{
    /// <summary>
    ///	システムXMLファイル入出力クラスです。
    ///	@Date	2011/06/15
    /// </summary>
    internal partial class xmlTR3CFManager
    {
        /// <summary>
        /// Matches the current element's name against ten names and fills one field of
        /// m_EEPROMOneByte. InputPattern and the eight BitVal entries compare the whole text with
        /// "0", so only an exact "0" gives Byte or val0. "1", "2", " 0" or an empty element all
        /// give Bit or val1. AddressNo and ByteVal go through Convert.ToByte, so "255" is accepted,
        /// "256" throws OverflowException and "A" throws FormatException. ReadString reads the
        /// element's text content and moves the reader on, so the caller must not read the same
        /// text again.
        /// </summary>
        private void ReadElement_EEPROMOneByteInfo(XmlReader xr)
        {
            // Any conversion error raised inside is passed on to the caller, so a bad number stops
            // this element without setting its field.
            try
            {
                //入力パターン
                if (xr.Name == "InputPattern")
                { m_EEPROMOneByte.InputPattern = (xr.ReadString() == "0" ? LanmeTix.TR3_InputPattern.Byte : LanmeTix.TR3_InputPattern.Bit); }
                //アドレス番号
                else if (xr.Name == "AddressNo")
                { m_EEPROMOneByte.AddressNo = System.Convert.ToByte(xr.ReadString()); }
                //バイト値
                else if (xr.Name == "ByteVal")
                { m_EEPROMOneByte.ByteVal = System.Convert.ToByte(xr.ReadString()); }
                //ビット値00
                else if (xr.Name == "BitVal00")
                { m_EEPROMOneByte.BitVal00 = (xr.ReadString() == "0" ? LanmeTix.TR3_BitVal.val0 : LanmeTix.TR3_BitVal.val1); }
                //ビット値01
                else if (xr.Name == "BitVal01")
                { m_EEPROMOneByte.BitVal01 = (xr.ReadString() == "0" ? LanmeTix.TR3_BitVal.val0 : LanmeTix.TR3_BitVal.val1); }
                //ビット値02
                else if (xr.Name == "BitVal02")
                { m_EEPROMOneByte.BitVal02 = (xr.ReadString() == "0" ? LanmeTix.TR3_BitVal.val0 : LanmeTix.TR3_BitVal.val1); }
                //ビット値03
                else if (xr.Name == "BitVal03")
                { m_EEPROMOneByte.BitVal03 = (xr.ReadString() == "0" ? LanmeTix.TR3_BitVal.val0 : LanmeTix.TR3_BitVal.val1); }
                //ビット値04
                else if (xr.Name == "BitVal04")
                { m_EEPROMOneByte.BitVal04 = (xr.ReadString() == "0" ? LanmeTix.TR3_BitVal.val0 : LanmeTix.TR3_BitVal.val1); }
                //ビット値05
                else if (xr.Name == "BitVal05")
                { m_EEPROMOneByte.BitVal05 = (xr.ReadString() == "0" ? LanmeTix.TR3_BitVal.val0 : LanmeTix.TR3_BitVal.val1); }
                //ビット値06
                else if (xr.Name == "BitVal06")
                { m_EEPROMOneByte.BitVal06 = (xr.ReadString() == "0" ? LanmeTix.TR3_BitVal.val0 : LanmeTix.TR3_BitVal.val1); }
                //ビット値07
                else if (xr.Name == "BitVal07")
                { m_EEPROMOneByte.BitVal07 = (xr.ReadString() == "0" ? LanmeTix.TR3_BitVal.val0 : LanmeTix.TR3_BitVal.val1); }
            }
            catch (Exception ex)
            {
                // The exception keeps its type, so a caller can still tell an OverflowException
                // from a FormatException.
                throw ex;
            }
        }
        /// <summary>
        /// Fills m_LANConfPsw from one element. IPAddr is stored as raw text with no format check,
        /// so any string, including an empty one, is kept. The two default flags are false only for
        /// the exact text "0"; "1", "true" or an empty element all give true.
        /// </summary>
        private void ReadElement_LANConfPswInfo(XmlReader xr)
        {
            // Only the try body can fail here in practice on a reader error; the string
            // comparisons themselves do not throw.
            try
            {
                //IPアドレス
                if (xr.Name == "IPAddr")
                { m_LANConfPsw.IPAddr = xr.ReadString(); }
                //パスワードのデフォルト設定
                else if (xr.Name == "DefaultPsw")
                { m_LANConfPsw.DefaultPsw = (xr.ReadString() == "0" ? false : true); }
                //IPアドレスのデフォルト設定
                else if (xr.Name == "DefaultIPAddr")
                { m_LANConfPsw.DefaultIPAddr = (xr.ReadString() == "0" ? false : true); }
            }
            catch (Exception ex)
            {
                // Passes the reader's exception on to the caller.
                throw ex;
            }
        }
        /// <summary>
        /// Fills one of fifteen on/off fields of m_BuzzerLampLEDReray, chosen by element name.
        /// Every branch uses the same rule: the exact text "0" gives OFF and any other text gives
        /// ON. For example, &lt;CarrierLED&gt;0&lt;/CarrierLED&gt; turns it off and
        /// &lt;CarrierLED&gt;1&lt;/CarrierLED&gt; or &lt;CarrierLED/&gt; turns it on. An element
        /// name not in the list changes nothing.
        /// </summary>
        private void ReadElement_BuzzerLampLEDRerayInfo(XmlReader xr)
        {
            // Only ReadString can raise an error in this block, since no numeric conversion is
            // done.
            try
            {
                //tagInポジションチェックブザー
                if (xr.Name == "INSound")
                { m_BuzzerLampLEDReray.INSound = (xr.ReadString() == "0" ? LanmeTix.TR3_OFFON.OFF : LanmeTix.TR3_OFFON.ON); }
                //tagOutポジションチェックブザー
                else if (xr.Name == "OUTSound")
                { m_BuzzerLampLEDReray.OUTSound = (xr.ReadString() == "0" ? LanmeTix.TR3_OFFON.OFF : LanmeTix.TR3_OFFON.ON); }
                //エラーブザー
                else if (xr.Name == "ERRSound")
                { m_BuzzerLampLEDReray.ERRSound = (xr.ReadString() == "0" ? LanmeTix.TR3_OFFON.OFF : LanmeTix.TR3_OFFON.ON); }
                //本体アンテナ内蔵ランプ
                else if (xr.Name == "MainAntLamp")
                { m_BuzzerLampLEDReray.MainAntLamp = (xr.ReadString() == "0" ? LanmeTix.TR3_OFFON.OFF : LanmeTix.TR3_OFFON.ON); }
                //拡張アンテナ#1ランプ
                else if (xr.Name == "SubAnt1Lamp")
                { m_BuzzerLampLEDReray.SubAnt1Lamp = (xr.ReadString() == "0" ? LanmeTix.TR3_OFFON.OFF : LanmeTix.TR3_OFFON.ON); }
                //拡張アンテナ#2ランプ
                else if (xr.Name == "SubAnt2Lamp")
                { m_BuzzerLampLEDReray.SubAnt2Lamp = (xr.ReadString() == "0" ? LanmeTix.TR3_OFFON.OFF : LanmeTix.TR3_OFFON.ON); }
                //拡張アンテナ#3ランプ
                else if (xr.Name == "SubAnt3Lamp")
                { m_BuzzerLampLEDReray.SubAnt3Lamp = (xr.ReadString() == "0" ? LanmeTix.TR3_OFFON.OFF : LanmeTix.TR3_OFFON.ON); }
                //in-LED
                else if (xr.Name == "INPanelLED")
                { m_BuzzerLampLEDReray.INPanelLED = (xr.ReadString() == "0" ? LanmeTix.TR3_OFFON.OFF : LanmeTix.TR3_OFFON.ON); }
                //out-LED
                else if (xr.Name == "OUTPanelLED")
                { m_BuzzerLampLEDReray.OUTPanelLED = (xr.ReadString() == "0" ? LanmeTix.TR3_OFFON.OFF : LanmeTix.TR3_OFFON.ON); }
                //err-LED
                else if (xr.Name == "ERRPanelLED")
                { m_BuzzerLampLEDReray.ERRPanelLED = (xr.ReadString() == "0" ? LanmeTix.TR3_OFFON.OFF : LanmeTix.TR3_OFFON.ON); }
                //外部リレー
                else if (xr.Name == "ExternalRerayLED")
                { m_BuzzerLampLEDReray.ExternalRerayLED = (xr.ReadString() == "0" ? LanmeTix.TR3_OFFON.OFF : LanmeTix.TR3_OFFON.ON); }
                //キャリアランプ
                else if (xr.Name == "CarrierLED")
                { m_BuzzerLampLEDReray.CarrierLED = (xr.ReadString() == "0" ? LanmeTix.TR3_OFFON.OFF : LanmeTix.TR3_OFFON.ON); }
                //遠隔操作可能リレー#1
                else if (xr.Name == "ExternalRerayOUT1")
                { m_BuzzerLampLEDReray.ExternalRerayOUT1 = (xr.ReadString() == "0" ? LanmeTix.TR3_OFFON.OFF : LanmeTix.TR3_OFFON.ON); }
                //遠隔操作可能リレー#2
                else if (xr.Name == "ExternalRerayOUT2")
                { m_BuzzerLampLEDReray.ExternalRerayOUT2 = (xr.ReadString() == "0" ? LanmeTix.TR3_OFFON.OFF : LanmeTix.TR3_OFFON.ON); }
                //遠隔操作可能リレー#3
                else if (xr.Name == "ExternalRerayOUT3")
                { m_BuzzerLampLEDReray.ExternalRerayOUT3 = (xr.ReadString() == "0" ? LanmeTix.TR3_OFFON.OFF : LanmeTix.TR3_OFFON.ON); }
            }
            catch (Exception ex)
            {
                // Passes any reader error on to the caller.
                throw ex;
            }
        }
        /// <summary>
        /// Fills m_SoundLamp from one element, with three parsing styles. Numbered enums are parsed
        /// to int and mapped by switch. Enable flags use the "0" test. Volume and SoundLampTime are
        /// converted directly, so Volume must fit a byte (0 to 255) and SoundLampTime an unsigned
        /// 16-bit value (0 to 65535). For example, "70000" for SoundLampTime throws
        /// OverflowException.
        /// </summary>
        private void ReadElement_SoundLampInfo(XmlReader xr)
        {
            try
            {
                // Scratch value shared by every numbered branch; each branch overwrites it before
                // use, so no value carries over between elements.
                int nValue = 0;
                //音声種別
                if (xr.Name == "SelectSoundType")
                {
                    // The field is reset to None before the text is parsed. A non-numeric value
                    // therefore leaves None behind as well as throwing, and any number other than
                    // 1 or 2 also leaves None.
                    m_SoundLamp.SelectSoundType = LanmeTix.TR3_SelectSoundType.None;
                    // Convert.ToInt32 accepts negative and large numbers, which simply match no
                    // case below.
                    nValue = Convert.ToInt32(xr.ReadString());
                    switch (nValue)
                    {
                        // Worked case: "1" gives Buzzer, "2" gives Voice, while "0" or "3" keep
                        // the None set above.
                        case 1: m_SoundLamp.SelectSoundType = LanmeTix.TR3_SelectSoundType.Buzzer; break;
                        case 2: m_SoundLamp.SelectSoundType = LanmeTix.TR3_SelectSoundType.Voice; break;
                    }
                }
                //音声の音量調整
                else if (xr.Name == "CtrlVolume")
                { m_SoundLamp.CtrlVolume = (xr.ReadString() == "0" ? LanmeTix.TR3_DisableEnable.Disable : LanmeTix.TR3_DisableEnable.Enable); }
                //アラーム時間
                else if (xr.Name == "CtrlAlarmTime")
                { m_SoundLamp.CtrlAlarmTime = (xr.ReadString() == "0" ? LanmeTix.TR3_DisableEnable.Disable : LanmeTix.TR3_DisableEnable.Enable); }
                //ゲートブザーの種類
                else if (xr.Name == "BuzzerType")
                {
                    // Here parsing comes before the default is assigned, so a non-numeric value
                    // throws and leaves the earlier BuzzerType untouched. A valid number outside 1
                    // to 3, such as 0, 7 or -1, ends as type0.
                    nValue = Convert.ToInt32(xr.ReadString());
                    m_SoundLamp.BuzzerType = LanmeTix.TR3_GateBuzzerType.type0;
                    switch (nValue)
                    {
                        // The stored number maps to the enum member of the same digit; there is no
                        // offset between the file value and the type name.
                        case 1: m_SoundLamp.BuzzerType = LanmeTix.TR3_GateBuzzerType.type1; break;
                        case 2: m_SoundLamp.BuzzerType = LanmeTix.TR3_GateBuzzerType.type2; break;
                        case 3: m_SoundLamp.BuzzerType = LanmeTix.TR3_GateBuzzerType.type3; break;
                    }
                }
                //ゲート音声の種類
                else if (xr.Name == "VoiceType")
                {
                    // Same order as BuzzerType: parse first, then default to type0, then switch.
                    // Values 1 to 15 map to type1 through typeF, and anything else, such as 0 or
                    // 16, gives type0.
                    nValue = Convert.ToInt32(xr.ReadString());
                    m_SoundLamp.VoiceType = LanmeTix.TR3_GateVoiceType.type0;
                    switch (nValue)
                    {
                        case 1: m_SoundLamp.VoiceType = LanmeTix.TR3_GateVoiceType.type1; break;
                        case 2: m_SoundLamp.VoiceType = LanmeTix.TR3_GateVoiceType.type2; break;
                        case 3: m_SoundLamp.VoiceType = LanmeTix.TR3_GateVoiceType.type3; break;
                        case 4: m_SoundLamp.VoiceType = LanmeTix.TR3_GateVoiceType.type4; break;
                        case 5: m_SoundLamp.VoiceType = LanmeTix.TR3_GateVoiceType.type5; break;
                        case 6: m_SoundLamp.VoiceType = LanmeTix.TR3_GateVoiceType.type6; break;
                        case 7: m_SoundLamp.VoiceType = LanmeTix.TR3_GateVoiceType.type7; break;
                        case 8: m_SoundLamp.VoiceType = LanmeTix.TR3_GateVoiceType.type8; break;
                        case 9: m_SoundLamp.VoiceType = LanmeTix.TR3_GateVoiceType.type9; break;
                        // From 10 upward the member names use the letters A to F, so "10" maps to
                        // typeA and "15" maps to typeF.
                        case 10: m_SoundLamp.VoiceType = LanmeTix.TR3_GateVoiceType.typeA; break;
                        case 11: m_SoundLamp.VoiceType = LanmeTix.TR3_GateVoiceType.typeB; break;
                        case 12: m_SoundLamp.VoiceType = LanmeTix.TR3_GateVoiceType.typeC; break;
                        case 13: m_SoundLamp.VoiceType = LanmeTix.TR3_GateVoiceType.typeD; break;
                        case 14: m_SoundLamp.VoiceType = LanmeTix.TR3_GateVoiceType.typeE; break;
                        case 15: m_SoundLamp.VoiceType = LanmeTix.TR3_GateVoiceType.typeF; break;
                    }
                }
                //音声の音量
                else if (xr.Name == "Volume")
                { m_SoundLamp.Volume = Convert.ToByte(xr.ReadString()); }
                //ゲートランプの種類
                else if (xr.Name == "LampType")
                {
                    // Parses before defaulting, like BuzzerType; 1 to 3 map to type1 to type3 and
                    // every other number gives type0.
                    nValue = Convert.ToInt32(xr.ReadString());
                    m_SoundLamp.LampType = LanmeTix.TR3_GateLampType.type0;
                    switch (nValue)
                    {
                        case 1: m_SoundLamp.LampType = LanmeTix.TR3_GateLampType.type1; break;
                        case 2: m_SoundLamp.LampType = LanmeTix.TR3_GateLampType.type2; break;
                        case 3: m_SoundLamp.LampType = LanmeTix.TR3_GateLampType.type3; break;
                    }
                }
                //音声ランプ出力時間
                else if (xr.Name == "SoundLampTime")
                { m_SoundLamp.SoundLampTime = Convert.ToUInt16(xr.ReadString()); }
            }
            catch (Exception ex)
            {
                // Passes any parse or range error on to the caller.
                throw ex;
            }
        }
        #region XML保存
        /// <summary>
        ///	システムXML保存関数
        ///	@return	なし
        /// </summary>
        public void SaveXmlFile()
        {
            // Filled only in the catch block, to build the text shown to the user.
            string strErrMsg = "";

            // The try covers file creation as well as the update path, so an error from
            // CreateXmlFile also ends in the message box below.
            try
            {
                //XMLファイルが無い場合は、ファイルを作成する
                if (!File.Exists(m_filePath))
                {
                    // Returns right after creating the file, which CreateXmlFile writes from the
                    // current settings.
                    CreateXmlFile(m_filePath);
                    return;
                }

                //XMLドキュメントの取得
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, Load does not fetch external resources such as a referenced
                // DTD, so loading needs only the file itself.
                xmlDoc.XmlResolver = null;
                // The file keeps its own layout; without this the save re-indents it and an empty
                // value comes back as the indent's white space.
                xmlDoc.PreserveWhitespace = true;
                // A missing path is handled above; a malformed file makes Load throw here, before
                // any setting is written, and the file on disk stays as it was.
                xmlDoc.Load(m_filePath);

                //アプリケーションの設定を保存する。
                SaveXml_ApplicationInfo(xmlDoc);

                //RWインターフェース情報を保存する。
                SaveXml_RWInterfaceInfo(xmlDoc);

                //1バイト書込み情報を保存する。
                SaveXml_WriteOneByteInfo(xmlDoc);

                //カレントUID情報を保存する。
                SaveXml_CurUIDInfo(xmlDoc);

                //LED制御情報を保存する。
                SaveXml_CtrlLEDInfo(xmlDoc);

                //ブザー制御情報を保存する。
                SaveXml_CtrlBuzzerInfo(xmlDoc);

                //LEDブザー制御情報を保存する。
                SaveXml_CtrlLEDBuzzerInfo(xmlDoc);

                //無線通信動作モード情報を保存する。
                SaveXml_RWActionModeInfo(xmlDoc);

                //RFタグモード情報を保存する。
                SaveXml_RFTagModeInfo(xmlDoc);

                //入力信号読取り情報を保存する。
                SaveXml_ReadInputInfo(xmlDoc);

                //入力信号書込み情報を保存する。
                SaveXml_WriteInputInfo(xmlDoc);

                //入力信号書込み情報(バイナリ)を保存する。
                SaveXml_WriteInputInfoBinary(xmlDoc);

                //入力信号禁止情報を保存する。
                SaveXml_LockInputInfo(xmlDoc);

                //連続ブロック書込み情報を保存する。
                SaveXml_WriteMultiBlockInfo(xmlDoc);

                //連続ブロック書込み情報(バイナリ)を保存する。
                SaveXml_WriteMultiBlockInfoBinary(xmlDoc);

                //簡易書込み情報を保存する。
                SaveXml_SimpleWriteInfo(xmlDoc);

                //簡易書込み情報(バイナリ)を保存する。
                SaveXml_SimpleWriteInfoBinary(xmlDoc);

                //タグ読取り連続実行コマンドを保存する
                SaveXml_RDLoopCmdInfo(xmlDoc);

                //繰返コマンド情報を保存する。
                SaveXml_RepeatCmdInfo(xmlDoc);

                //ダイレクトインプット情報を保存する。
                SaveXml_DirectInputInfo(xmlDoc);

                //EEPROM1バイト情報を保存する。
                SaveXml_EEPROMOneByteInfo(xmlDoc);

                //LAN接続パスワード情報を保存する。
                SaveXml_LANConfPswInfo(xmlDoc);

                //ブザー、ランプ、LED出力制御情報を保存する。
                SaveXml_BuzzerLampLEDRerayInfo(xmlDoc);

                //音声ランプ出力制御情報を保存する。
                SaveXml_SoundLampInfo(xmlDoc);

                // Nothing is written to disk until this line. If any SaveXml_ step throws, the
                // edits made so far stay in memory only and the file keeps its previous content.
                xmlDoc.Save(m_filePath);
            }
            catch (Exception ex)
            {
                // The message is a fixed heading, two line breaks, a fixed label and
                // ex.ToString(), which includes the exception type, its message and its stack
                // trace.
                strErrMsg = "XMLﾌｧｲﾙの保存中にｴﾗｰが発生しました。" ;
                strErrMsg = strErrMsg + "\r\n";
                strErrMsg = strErrMsg + "\r\n";
                strErrMsg = strErrMsg + "[ｴﾗｰ詳細]";
                strErrMsg = strErrMsg + "\r\n";
                strErrMsg = strErrMsg + ex.ToString();

                // The dialog is modal and the method then returns normally, so a caller cannot
                // learn from SaveXmlFile itself whether the save succeeded.
                MessageBox.Show(strErrMsg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        ///	アプリケーション情報の保存を行います。
        ///	@param[in]	xmlDoc	:XMLドキュメント情報
        ///	@return	なし
        /// </summary>
        private void SaveXml_ApplicationInfo(XmlDocument xmlDoc)
        {
            // Both locals are reused for every setting in turn. Each block sets xmlNodeList first
            // and then takes its first item, so no block depends on what the block before it left
            // behind.
            XmlNode xmlNode;
			XmlNodeList xmlNodeList;

            //APL設定の"アクティブページ"の情報を保存する。
            xmlNodeList = xmlDoc.SelectNodes("configuration/ApplicationInfo/ActivePage");
            // Every block follows one pattern: select by path from the document root, and act only
            // when at least one node matches. Only the first match is updated, and a path with no
            // match is skipped without error.
            if (xmlNodeList.Count > 0)
            {
                xmlNode = xmlNodeList.Item(0);
                // xmlNode is the node inside the document, so setting InnerText edits the document
                // in place. Grid is written as "0" and any other page as "1".
                xmlNode.InnerText = (m_Application.ActivePage == APL_ActivePage.Grid ? "0" : "1");
                // The same node is passed as both the new child and the old one, so it stays at
                // its place in its parent.
                xmlNodeList.Item(0).ParentNode.ReplaceChild(xmlNode, xmlNodeList.Item(0));
            }
            xmlNodeList = xmlDoc.SelectNodes("configuration/ApplicationInfo/RWType");
            if (xmlNodeList.Count > 0)
            {
                xmlNode = xmlNodeList.Item(0);
                // The default "0" is written before the switch, so an RWType not listed below is
                // saved as "0". For example, TR3G003 gives "2" and CFRW gives "3".
                xmlNode.InnerText = "0";
                switch (m_Application.RWType)
                {
                    case APL_RWType.TR3G001B: xmlNode.InnerText = "1"; break;
                    case APL_RWType.TR3G003: xmlNode.InnerText = "2"; break;
                    case APL_RWType.CFRW: xmlNode.InnerText = "3"; break;
                }
                xmlNodeList.Item(0).ParentNode.ReplaceChild(xmlNode, xmlNodeList.Item(0));
            }
            xmlNodeList = xmlDoc.SelectNodes("configuration/ApplicationInfo/CmdTimeout");
            if (xmlNodeList.Count > 0)
            {
                xmlNode = xmlNodeList.Item(0);
                // Written as plain decimal text of the numeric value.
                xmlNode.InnerText = System.Convert.ToString(m_Application.CmdTimeout);
                xmlNodeList.Item(0).ParentNode.ReplaceChild(xmlNode, xmlNodeList.Item(0));
            }
            xmlNodeList = xmlDoc.SelectNodes("configuration/ApplicationInfo/WriteMode");
            if (xmlNodeList.Count > 0)
            {
                xmlNode = xmlNodeList.Item(0);
                xmlNode.InnerText = (m_Application.WriteMode == APL_WriteMode.Text ? "0" : "1");
                xmlNodeList.Item(0).ParentNode.ReplaceChild(xmlNode, xmlNodeList.Item(0));
            }
            xmlNodeList = xmlDoc.SelectNodes("configuration/ApplicationInfo/ActiveLog");
            if (xmlNodeList.Count > 0)
            {
                xmlNode = xmlNodeList.Item(0);
                // Disable is written as "0" and any other value as "1"; the same Disable-to-"0"
                // rule is used for SendRWID, select_flag and afi_flag.
                xmlNode.InnerText = (m_Application.ActiveLog == APL_ActiveLog.Disable ? "0" : "1");
                xmlNodeList.Item(0).ParentNode.ReplaceChild(xmlNode, xmlNodeList.Item(0));
            }
            xmlNodeList = xmlDoc.SelectNodes("configuration/ApplicationInfo/LogFolder");
            if (xmlNodeList.Count > 0)
            {
                xmlNode = xmlNodeList.Item(0);
                // The folder path is written as-is, with no check that it exists.
                xmlNode.InnerText = m_Application.LogFolder;
                xmlNodeList.Item(0).ParentNode.ReplaceChild(xmlNode, xmlNodeList.Item(0));
            }
            xmlNodeList = xmlDoc.SelectNodes("configuration/ApplicationInfo/SendRWID");
            if (xmlNodeList.Count > 0)
            {
                xmlNode = xmlNodeList.Item(0);
                xmlNode.InnerText = (m_Application.SendRWID == APL_SendRWID.Disable ? "0" : "1");
                xmlNodeList.Item(0).ParentNode.ReplaceChild(xmlNode, xmlNodeList.Item(0));
            }
            xmlNodeList = xmlDoc.SelectNodes("configuration/ApplicationInfo/RWID");
            if (xmlNodeList.Count > 0)
            {
                xmlNode = xmlNodeList.Item(0);
                xmlNode.InnerText = System.Convert.ToString(m_Application.RWID);
                xmlNodeList.Item(0).ParentNode.ReplaceChild(xmlNode, xmlNodeList.Item(0));
            }
            xmlNodeList = xmlDoc.SelectNodes("configuration/ApplicationInfo/DispRespData");
            if (xmlNodeList.Count > 0)
            {
                xmlNode = xmlNodeList.Item(0);
                // SJIS is written as "0" and any other display mode as "1".
                xmlNode.InnerText = (m_Application.DispRespData == APL_DispRespData.SJIS ? "0" : "1");
                xmlNodeList.Item(0).ParentNode.ReplaceChild(xmlNode, xmlNodeList.Item(0));
            }
            xmlNodeList = xmlDoc.SelectNodes("configuration/ApplicationInfo/BlockSize");
            if (xmlNodeList.Count > 0)
            {
                xmlNode = xmlNodeList.Item(0);
                // Unlike the 0/1 flags, this writes the block size in bytes: byte4 gives "4" and
                // any other size gives "8".
                xmlNode.InnerText = (m_Application.BlockSize == LanmeTix.TR3_BlockSize.byte4 ? "4" : "8");
                xmlNodeList.Item(0).ParentNode.ReplaceChild(xmlNode, xmlNodeList.Item(0));
            }
            xmlNodeList = xmlDoc.SelectNodes("configuration/ApplicationInfo/Inventory2RespSeq");
            if (xmlNodeList.Count > 0)
            {
                xmlNode = xmlNodeList.Item(0);
                // Count_UID is written as "0" and any other order as "1".
                xmlNode.InnerText = (m_Application.Inventory2RespSeq == APL_Inventory2RespSeq.Count_UID ? "0" : "1");
                xmlNodeList.Item(0).ParentNode.ReplaceChild(xmlNode, xmlNodeList.Item(0));
            }
            xmlNodeList = xmlDoc.SelectNodes("configuration/ApplicationInfo/OptionFlag/uid_flag");
            if (xmlNodeList.Count > 0)
            {
                xmlNode = xmlNodeList.Item(0);
                // Two-character codes are used here. The default "00" is set first, so an option
                // not listed below is saved the same as UnSpecifiedUID.
                xmlNode.InnerText = "00";
                switch (m_Application.OptionFlag.UIDOption)
                {
                    case LanmeTix.RFID_UIDOption.UnSpecifiedUID: xmlNode.InnerText = "00"; break;
                    case LanmeTix.RFID_UIDOption.SpecifiedUID: xmlNode.InnerText = "01"; break;
                    // CurrentUID gives "10", so the three known options write "00", "01" and "10".
                    case LanmeTix.RFID_UIDOption.CurrentUID: xmlNode.InnerText = "10"; break;
                }
                xmlNodeList.Item(0).ParentNode.ReplaceChild(xmlNode, xmlNodeList.Item(0));
            }
            xmlNodeList = xmlDoc.SelectNodes("configuration/ApplicationInfo/OptionFlag/select_flag");
            if (xmlNodeList.Count > 0)
            {
                xmlNode = xmlNodeList.Item(0);
                xmlNode.InnerText = (m_Application.OptionFlag.SelectTag == LanmeTix.RFID_SelectTag.Disable ? "0" : "1");
                xmlNodeList.Item(0).ParentNode.ReplaceChild(xmlNode, xmlNodeList.Item(0));
            }
            xmlNodeList = xmlDoc.SelectNodes("configuration/ApplicationInfo/OptionFlag/address_flag");
            if (xmlNodeList.Count > 0)
            {
                xmlNode = xmlNodeList.Item(0);
                // The text is always "0" whatever the settings hold, so any other value in the
                // file is replaced by "0" on each save.
                xmlNode.InnerText = "0";
                xmlNodeList.Item(0).ParentNode.ReplaceChild(xmlNode, xmlNodeList.Item(0));
            }
            xmlNodeList = xmlDoc.SelectNodes("configuration/ApplicationInfo/OptionFlag/option_flag");
            if (xmlNodeList.Count > 0)
            {
                xmlNode = xmlNodeList.Item(0);
                // d0 is written as "0" and any other option as "1".
                xmlNode.InnerText = (m_Application.OptionFlag.ElseOption == LanmeTix.RFID_ElseOption.d0 ? "0" : "1");
                xmlNodeList.Item(0).ParentNode.ReplaceChild(xmlNode, xmlNodeList.Item(0));
            }
            xmlNodeList = xmlDoc.SelectNodes("configuration/ApplicationInfo/OptionFlag/afi_flag");
            if (xmlNodeList.Count > 0)
            {
                xmlNode = xmlNodeList.Item(0);
                xmlNode.InnerText = (m_Application.OptionFlag.AFIOption == LanmeTix.RFID_AFIOption.Disable ? "0" : "1");
                xmlNodeList.Item(0).ParentNode.ReplaceChild(xmlNode, xmlNodeList.Item(0));
            }
            xmlNodeList = xmlDoc.SelectNodes("configuration/ApplicationInfo/OptionFlag/nbslots_flag");
            if (xmlNodeList.Count > 0)
            {
                xmlNode = xmlNodeList.Item(0);
                // Slot1 is written as "0" and any other slot count as "1".
                xmlNode.InnerText = (m_Application.OptionFlag.NBSlot == LanmeTix.RFID_NBSlot.Slot1 ? "0" : "1");
                xmlNodeList.Item(0).ParentNode.ReplaceChild(xmlNode, xmlNodeList.Item(0));
            }
			xmlNodeList = xmlDoc.SelectNodes("configuration/ApplicationInfo/UID");
			if (xmlNodeList.Count > 0)
			{
				xmlNode = xmlNodeList.Item(0);
				// The UID string is written unchanged; no length or hex check is made here.
				xmlNode.InnerText = m_Application.UID;
				xmlNodeList.Item(0).ParentNode.ReplaceChild(xmlNode, xmlNodeList.Item(0));
			}
        }

		/// <summary>
		///	RWインターフェース情報の保存を行います。
		///	@param[in]	xmlDoc	:XMLドキュメント情報
		///	@return	なし
		/// </summary>
		private void SaveXml_RWInterfaceInfo(XmlDocument xmlDoc)
		{
			XmlNode xmlNode;
			XmlNodeList xmlNodeList;
			// Used only for the interface choice, which is kept as an attribute on the
			// RWInterfaceInfo element rather than as element text like the other settings.
			XmlAttribute xmlAttr;

			//RWIF設定の"RWインターフェース"の情報を保存する。
			xmlNodeList = xmlDoc.SelectNodes("configuration/RWInterfaceInfo");
			if (xmlNodeList.Count > 0)
			{
				xmlNode = xmlNodeList.Item(0);
				// A new attribute is created on each save; appending it to an element that already
				// has an RWInterface attribute replaces the old one, so repeated saves still leave
				// one attribute.
				xmlAttr = xmlDoc.CreateAttribute("RWInterface");
				// Serial is written as "0" and any other interface as "1".
				xmlAttr.Value = (m_RWInterface.RWInterface == LanmeTix.TR3_RWInterface.Serial ? "0" : "1");
				xmlNode.Attributes.Append(xmlAttr);
				xmlNodeList.Item(0).ParentNode.ReplaceChild(xmlNode, xmlNodeList.Item(0));
			}

			//RWIF設定の"COMポート"の情報を保存する。
			xmlNodeList = xmlDoc.SelectNodes("configuration/RWInterfaceInfo/Serial/SerialPort");
			if (xmlNodeList.Count > 0)
			{
				xmlNode = xmlNodeList.Item(0);
				// The COM port number is written as decimal text.
				xmlNode.InnerText = System.Convert.ToString(m_RWInterface.SerialPort);
				xmlNodeList.Item(0).ParentNode.ReplaceChild(xmlNode, xmlNodeList.Item(0));
			}
			//RWIF設定の"ボーレート"の情報を保存する。
			xmlNodeList = xmlDoc.SelectNodes("configuration/RWInterfaceInfo/Serial/SerialSpd");
			if (xmlNodeList.Count > 0)
			{
				xmlNode = xmlNodeList.Item(0);
				// Written as the actual baud rate, not an index. The default "19200" is set before
				// the switch, so a speed not listed below is saved as 19200; Spd38400, for
				// example, gives "38400".
				xmlNode.InnerText = "19200";
				switch (m_RWInterface.SerialSpd)
				{
					case LanmeTix.TR3_SerialSpd.Spd9600: xmlNode.InnerText = "9600"; break;
					case LanmeTix.TR3_SerialSpd.Spd19200: xmlNode.InnerText = "19200"; break;
					case LanmeTix.TR3_SerialSpd.Spd38400: xmlNode.InnerText = "38400"; break;
				}
				xmlNodeList.Item(0).ParentNode.ReplaceChild(xmlNode, xmlNodeList.Item(0));
			}
			//RWIF設定の"RW自動認識機能"の情報を保存する。
			xmlNodeList = xmlDoc.SelectNodes("configuration/RWInterfaceInfo/Serial/RWAutoSearch");
			if (xmlNodeList.Count > 0)
			{
				xmlNode = xmlNodeList.Item(0);
				// Here Enable is written as "0" and any other value as "1", the reverse of the
				// Disable-to-"0" rule used for ActiveLog. The reading code for this node must use
				// the same mapping for a value to come back unchanged.
				xmlNode.InnerText = (m_RWInterface.RWAutoSearch == LanmeTix.TR3_RWAutoSearch.Enable ? "0" : "1");
				xmlNodeList.Item(0).ParentNode.ReplaceChild(xmlNode, xmlNodeList.Item(0));
			}
			//RWIF設定の"LAN接続方式"の情報を保存する。
			xmlNodeList = xmlDoc.SelectNodes("configuration/RWInterfaceInfo/LAN/LANRWConnection");
			if (xmlNodeList.Count > 0)
			{
				xmlNode = xmlNodeList.Item(0);
				// Server is written as "0" and any other connection mode as "1".
				xmlNode.InnerText = (m_RWInterface.LANRWConnection == LanmeTix.TR3_LANRWConnection.Server ? "0" : "1");
				xmlNodeList.Item(0).ParentNode.ReplaceChild(xmlNode, xmlNodeList.Item(0));
			}
			//RWIF設定の"IPアドレス"の情報を保存する。
			xmlNodeList = xmlDoc.SelectNodes("configuration/RWInterfaceInfo/LAN/ServerIPAddr");
			if (xmlNodeList.Count > 0)
			{
				xmlNode = xmlNodeList.Item(0);
				// The server address is written as text with no format check.
				xmlNode.InnerText = m_RWInterface.ServerIPAddr;
				xmlNodeList.Item(0).ParentNode.ReplaceChild(xmlNode, xmlNodeList.Item(0));
			}
			//RWIF設定の"ポート番号(TCP/IP)"の情報を保存する。
			xmlNodeList = xmlDoc.SelectNodes("configuration/RWInterfaceInfo/LAN/ServerTCPPort");
			if (xmlNodeList.Count > 0)
			{
				xmlNode = xmlNodeList.Item(0);
				// Both TCP ports are written as decimal text of the stored numbers.
				xmlNode.InnerText = System.Convert.ToString(m_RWInterface.ServerTCPPort);
				xmlNodeList.Item(0).ParentNode.ReplaceChild(xmlNode, xmlNodeList.Item(0));
			}
			//RWIF設定の"オート端末側ポート番号(TCP/IP)"の情報を保存する。
			xmlNodeList = xmlDoc.SelectNodes("configuration/RWInterfaceInfo/LAN/AutoClientTCPPort");
			if (xmlNodeList.Count > 0)
			{
				xmlNode = xmlNodeList.Item(0);
				xmlNode.InnerText = System.Convert.ToString(m_RWInterface.AutoClientTCPPort);
				xmlNodeList.Item(0).ParentNode.ReplaceChild(xmlNode, xmlNodeList.Item(0));
			}
		}

		/// <summary>
		///	1バイト書込み情報の保存を行います。
		///	@param[in]	xmlDoc	:XMLドキュメント情報
		///	@return	なし
		/// </summary>
		private void SaveXml_WriteOneByteInfo(XmlDocument xmlDoc)
		{
			XmlNode xmlNode;
			XmlNodeList xmlNodeList;

			//XMLドキュメント情報のRFID情報の"1バイト書込み情報"の情報を保存する。
			xmlNodeList = xmlDoc.SelectNodes("configuration/WriteOneByteInfo/OneByte");
			if (xmlNodeList.Count > 0)
			{
				xmlNode = xmlNodeList.Item(0);
				// The byte value is written in decimal, so 255 is saved as "255", not as hex.
				xmlNode.InnerText = System.Convert.ToString(m_WriteOneByte.OneByte);
				xmlNodeList.Item(0).ParentNode.ReplaceChild(xmlNode, xmlNodeList.Item(0));
			}
			//XMLドキュメント情報のRFID情報の"書込み確認種別"の情報を保存する。
			xmlNodeList = xmlDoc.SelectNodes("configuration/WriteOneByteInfo/WriteTagType");
			if (xmlNodeList.Count > 0)
			{
				xmlNode = xmlNodeList.Item(0);
				// Other is written as "0" and any other tag type as "1".
				xmlNode.InnerText = (m_WriteOneByte.WriteTagType == LanmeTix.RFID_WriteTagType.Other ? "0" : "1");
				xmlNodeList.Item(0).ParentNode.ReplaceChild(xmlNode, xmlNodeList.Item(0));
			}
		}

		/// <summary>
		///	カレントUID情報の保存を行います。
		///	@param[in]	xmlDoc	:XMLドキュメント情報
		///	@return	なし
		/// </summary>
		private void SaveXml_CurUIDInfo(XmlDocument xmlDoc)
		{
			XmlNode xmlNode;
			XmlNodeList xmlNodeList;

			//XMLドキュメント情報の"カレントUID"の情報を保存する。
			xmlNodeList = xmlDoc.SelectNodes("configuration/CurUIDInfo/CurUID");
			if (xmlNodeList.Count > 0)
			{
				xmlNode = xmlNodeList.Item(0);
				// The current UID string is written unchanged.
				xmlNode.InnerText = m_CurUID.CurUID;
				xmlNodeList.Item(0).ParentNode.ReplaceChild(xmlNode, xmlNodeList.Item(0));
			}
		}

		/// <summary>
		///	LED制御情報の保存を行います。
		///	@param[in]	xmlDoc	:XMLドキュメント情報
		///	@return	なし
		/// </summary>
		private void SaveXml_CtrlLEDInfo(XmlDocument xmlDoc)
		{
			XmlNode xmlNode;
			XmlNodeList xmlNodeList;

			//LEDの色を設定する。
			xmlNodeList = xmlDoc.SelectNodes("configuration/CtrlLEDInfo/LEDColor");
			if (xmlNodeList.Count > 0)
			{
				xmlNode = xmlNodeList.Item(0);
				// Green is stored as 0 and every other color as 1.
				xmlNode.InnerText = (m_CtrlLED.LEDColor == LanmeTix.TR3_LEDColor.Green ? "0" : "1");
				xmlNodeList.Item(0).ParentNode.ReplaceChild(xmlNode, xmlNodeList.Item(0));
			}
			//LED点灯モードを設定する。
			xmlNodeList = xmlDoc.SelectNodes("configuration/CtrlLEDInfo/LEDMode");
			if (xmlNodeList.Count > 0)
			{
				xmlNode = xmlNodeList.Item(0);
				// The default "0" equals the code for SpecifiedTime, so a mode not listed below is
				// saved as if it were SpecifiedTime. Blinking gives "1" and Always gives "2".
				xmlNode.InnerText = "0";
				switch (m_CtrlLED.LEDMode)
				{
					case LanmeTix.TR3_LEDMode.SpecifiedTime: xmlNode.InnerText = "0"; break;
					case LanmeTix.TR3_LEDMode.Blinking: xmlNode.InnerText = "1"; break;
					case LanmeTix.TR3_LEDMode.Always: xmlNode.InnerText = "2"; break;
				}
				xmlNodeList.Item(0).ParentNode.ReplaceChild(xmlNode, xmlNodeList.Item(0));
			}
			//LED点灯時間を設定する。
			xmlNodeList = xmlDoc.SelectNodes("configuration/CtrlLEDInfo/LEDTime");
			if (xmlNodeList.Count > 0)
			{
				xmlNode = xmlNodeList.Item(0);
				// The lighting time is written as decimal text of the stored value.
				xmlNode.InnerText = System.Convert.ToString(m_CtrlLED.LEDTime);
				xmlNodeList.Item(0).ParentNode.ReplaceChild(xmlNode, xmlNodeList.Item(0));
			}
		}
		#endregion
    }
}
