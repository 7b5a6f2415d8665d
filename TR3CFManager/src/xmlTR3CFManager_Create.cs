/*
 * Writes the settings XML file from the values held in memory, and updates the buzzer, lamp, LED
 * and sound sections of an XmlDocument that is already loaded. CreateXmlFile opens one XmlWriter
 * and passes it to one CreateXml_ writer per section, in sequence. Each section writer opens its
 * element, puts an explanatory XML comment before each child, and closes the element, so the calls
 * must stay paired on the shared writer. Children that several sections share, such as
 * WriteTagType, LEDMode and BuzzerSound, come from small helpers, so every section writes them
 * with the same codes. The SaveXml_ methods work the other way: they look up existing elements by
 * path and overwrite their text, and they add no elements.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using LanmeTix;

namespace TR3CFManager
{
    /// <summary>
    /// xmlTR3CFManager クラス　XML作成関数群（既定値のXMLファイル作成／保存の補完）
    /// </summary>
    partial class xmlTR3CFManager
    {
        //
        // 説明      ：XMLファイルの作成
        // 
        // 機能      ：メモリ上の設定値（起動時は既定値）でXMLファイルを作成します
        // 
        // 返却値       Ture ：成功
        // 　　　　　   False：失敗
        // 
        /// <summary>
        /// Writes the whole settings document: root configuration, then one section per myxmlNode
        /// member in that order, each by its CreateXml_ writer from the values held in memory. An
        /// existing file is overwritten. Element names and value codes are the ones the
        /// ReadElement_ and SaveXml_ methods use, so the file reads back to the same values.
        /// </summary>
        private bool CreateXmlFile(string path)
        {
            string sMsg = "";
            // Stays null until XmlWriter.Create succeeds, which tells the catch block whether
            // there is an open writer to close.
            XmlWriter xmlWr = null;

            try
            {
                // UTF8Encoding(false) writes no byte-order mark. Indenting with a tab puts each
                // element and comment on its own line, so the file stays readable when opened by
                // hand.
                XmlWriterSettings xmlSettings = new XmlWriterSettings();
                xmlSettings.Encoding = new UTF8Encoding(false);
                xmlSettings.Indent = true;
                xmlSettings.IndentChars = "\t";

                // XmlWriter.Create creates the file or truncates an existing one. From here on a
                // failure leaves a partial file on disk, which the catch block removes.
                xmlWr = XmlWriter.Create(path, xmlSettings);
                // The XML declaration must be written before the root element, so this call has to
                // come first.
                xmlWr.WriteStartDocument();

                // <configuration>
                xmlWr.WriteStartElement("configuration");

                // The calls run in order on the one writer, and the sections appear in the file in
                // this order. A section writer that left its element open would nest every later
                // section inside it.
                CreateXml_ApplicationInfo(xmlWr);           // アプリケーション
                CreateXml_RWInterfaceInfo(xmlWr);           // RWインターフェース情報
                CreateXml_WriteOneByteInfo(xmlWr);          // 1バイト書込み情報
                CreateXml_CurUIDInfo(xmlWr);                // 交信中UID
                CreateXml_CtrlLEDInfo(xmlWr);               // LED制御指令
                CreateXml_CtrlBuzzerInfo(xmlWr);            // ﾌﾞｻﾞｰ吹鳴制御指令
                CreateXml_CtrlLEDBuzzerInfo(xmlWr);         // LED／ﾌﾞｻﾞｰ吹鳴制御指令
                CreateXml_RWActionModeInfo(xmlWr);          // R/W動作モード選択情報
                CreateXml_RFTagModeInfo(xmlWr);             // RFﾀｸﾞﾓｰﾄﾞ選択情報
                CreateXml_ReadInputInfo(xmlWr);             // Read入力
                CreateXml_WriteInputInfo(xmlWr);            // Write入力
                CreateXml_WriteInputInfoBinary(xmlWr);      // Write入力（BINARY）
                CreateXml_LockInputInfo(xmlWr);             // Lock入力情報
                CreateXml_WriteMultiBlockInfo(xmlWr);       // ﾏﾙﾁﾌﾞﾛｯｸWrite入力情報
                CreateXml_WriteMultiBlockInfoBinary(xmlWr); // ﾏﾙﾁﾌﾞﾛｯｸWrite入力情報（BINARY）
                CreateXml_SimpleWriteInfo(xmlWr);           // ｻｲﾝﾌﾟﾙWrite入力情報
                CreateXml_SimpleWriteInfoBinary(xmlWr);     // ｻｲﾝﾌﾟﾙWrite入力情報（BINARY）
                CreateXml_RDLoopCmdInfo(xmlWr);             // RDﾙｰﾌﾟｺﾏﾝﾄﾞ情報
                CreateXml_RepeatCmdInfo(xmlWr);             // ﾘﾋﾟｰﾄ指令情報
                CreateXml_DirectInputInfo(xmlWr);           // 直接入力
                CreateXml_EEPROMOneByteInfo(xmlWr);         // EEPROM1Byte指定
                CreateXml_LANConfPswInfo(xmlWr);            // LANCONFIGﾊﾟｽﾜｰﾄﾞ情報
                CreateXml_BuzzerLampLEDRerayInfo(xmlWr);    // ﾌﾞｻﾞｰ／ﾗﾝﾌﾟ／LED／ﾘﾚｰ指令
                CreateXml_SoundLampInfo(xmlWr);             // ﾌﾞｻﾞｰ／ランプ情報

                // </configuration>
                xmlWr.WriteEndElement();
                // WriteEndDocument closes any element still open. Close then flushes the buffered
                // text to disk, so the file is complete only after Close returns.
                xmlWr.WriteEndDocument();
                xmlWr.Close();
                xmlWr = null;

                return true;
            }
            catch (Exception ex)
            {
                // Closing first releases the file handle. Otherwise File.Delete below could fail
                // because the file is still open by this process.
                if (xmlWr != null)
                {
                    xmlWr.Close();
                    xmlWr = null;
                }
                // A half-written file would fail every later read, so it is removed; the next
                // start then creates the file again.
                try
                {
                    // If the delete fails, the failure is ignored, so the message below is still
                    // shown and the method still returns false.
                    File.Delete(path);
                }
                catch (Exception)
                {
                    // 処理なし
                }

                // エラーメッセージを作る
                sMsg = "XMLﾌｧｲﾙの作成中にｴﾗｰが発生しました。"; // "XMLファイルの作成中にエラーが発生しました。"
                // The message shows the path, a blank line, then the full exception text including
                // its stack trace.
                sMsg += "\r\n";
                sMsg += path;
                sMsg += "\r\n";
                sMsg += "\r\n";
                sMsg += "[ｴﾗｰ詳細]";   // "[エラー詳細]"
                sMsg += "\r\n";
                sMsg += ex.ToString();

                // メッセージボックスを表示する
                MessageBox.Show(sMsg, "Error", MessageBoxButtons.OK,
                                MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                // MessageBox.Show blocks until the user presses OK, so false is returned only
                // after the dialog is closed.
                return false;
            }
        }

        /// <summary>
        /// Writes ApplicationInfo: the application choices, then OptionFlag with the five
        /// *_flag children, then UID.
        /// </summary>
        private void CreateXml_ApplicationInfo(XmlWriter xmlWr)
        {
            string sval = "";

            // ｺﾒﾝﾄ
            xmlWr.WriteComment("ｱﾌﾟﾘｹｰｼｮﾝに関する設定");

            // ApplicationInfo
            xmlWr.WriteStartElement(myxmlNode.ApplicationInfo.ToString());

            // These XML comments are written inside ApplicationInfo, just before the element they
            // describe. XmlWriter throws on comment text that contains two hyphens in a row, and
            // that would end in CreateXmlFile's catch block, which deletes the file.
            xmlWr.WriteComment("起動時に表示するﾍﾟｰｼﾞ");
            xmlWr.WriteComment("0:ｸﾞﾘｯﾄﾞ");
            xmlWr.WriteComment("1:ﾛｸﾞ");

            // ActivePage
            sval = m_Application.ActivePage == APL_ActivePage.Grid ? "0" : "1";
            // Two-valued settings use a ternary throughout. The named value gives 0, and every
            // other value gives 1, including any member added to the enum later.
            xmlWr.WriteElementString("ActivePage", sval);

            xmlWr.WriteComment("ﾘｰﾀﾞﾗｲﾀの種類（APL_RWTypeの値）");
            xmlWr.WriteComment("0:固定型／ﾓｼﾞｭｰﾙ型");
            xmlWr.WriteComment("1～3:その他の型");

            // RWType
            sval = "0";
            // An RWType outside the four listed cases keeps the preset 0, the same code as
            // FixationOrModule. For example, TR3G003 gives 2 and CFRW gives 3.
            switch (m_Application.RWType)
            {
                case APL_RWType.FixationOrModule:
                    sval = "0";
                    break;
                case APL_RWType.TR3G001B:
                    sval = "1";
                    break;
                case APL_RWType.TR3G003:
                    sval = "2";
                    break;
                case APL_RWType.CFRW:
                    sval = "3";
                    break;
            }
            xmlWr.WriteElementString("RWType", sval);

            xmlWr.WriteComment("ｺﾏﾝﾄﾞﾀｲﾑｱｳﾄ（ms）");

            // CmdTimeout
            sval = System.Convert.ToString(m_Application.CmdTimeout);
            // CmdTimeout is written as a plain number. The comment above gives its unit as
            // milliseconds.
            xmlWr.WriteElementString("CmdTimeout", sval);

            xmlWr.WriteComment("書込みﾃﾞｰﾀ形式");
            xmlWr.WriteComment("0:ﾃｷｽﾄ");
            xmlWr.WriteComment("1:ﾊﾞｲﾅﾘ");

            // WriteMode
            sval = m_Application.WriteMode == APL_WriteMode.Text ? "0" : "1";
            xmlWr.WriteElementString("WriteMode", sval);

            xmlWr.WriteComment("動作ﾛｸﾞ記録");
            xmlWr.WriteComment("0:無効");
            xmlWr.WriteComment("1:有効");

            // ActiveLog
            sval = m_Application.ActiveLog == APL_ActiveLog.Disable ? "0" : "1";
            xmlWr.WriteElementString("ActiveLog", sval);

            xmlWr.WriteComment("動作ﾛｸﾞﾌｧｲﾙ保存先ﾌｫﾙﾀﾞ");

            // LogFolder
            sval = m_Application.LogFolder;
            // LogFolder is written as the stored text. XmlWriter escapes characters such as < and
            // &, so the path is stored as valid XML.
            xmlWr.WriteElementString("LogFolder", sval);

            xmlWr.WriteComment("ﾘｰﾀﾞﾗｲﾀ番号の送信");
            xmlWr.WriteComment("0:無効");
            xmlWr.WriteComment("1:有効");

            // SendRWID
            sval = m_Application.SendRWID == APL_SendRWID.Disable ? "0" : "1";
            xmlWr.WriteElementString("SendRWID", sval);

            xmlWr.WriteComment("ﾘｰﾀﾞﾗｲﾀ番号（0～255）");

            // RWID
            sval = System.Convert.ToString(m_Application.RWID);
            // RWID is written as a decimal number. The 0-255 range in the comment is not checked
            // here, so whatever value is in memory is written.
            xmlWr.WriteElementString("RWID", sval);

            xmlWr.WriteComment("応答ﾃﾞｰﾀの表示形式");
            xmlWr.WriteComment("0:SJIS");
            xmlWr.WriteComment("1:HEX");

            // DispRespData
            sval = m_Application.DispRespData == APL_DispRespData.SJIS ? "0" : "1";
            xmlWr.WriteElementString("DispRespData", sval);

            xmlWr.WriteComment("ﾌﾞﾛｯｸｻｲｽﾞ");
            xmlWr.WriteComment("4:4ﾊﾞｲﾄ");
            xmlWr.WriteComment("8:8ﾊﾞｲﾄ");

            // BlockSize
            sval = m_Application.BlockSize == TR3_BlockSize.byte8 ? "8" : "4";
            // Here the code is the byte count itself: byte8 gives 8, and any other size gives 4.
            xmlWr.WriteElementString("BlockSize", sval);

            xmlWr.WriteComment("Inventory2の応答順");
            xmlWr.WriteComment("0:UID数→UID");
            xmlWr.WriteComment("1:UID→UID数");

            // Inventory2RespSeq
            sval = m_Application.Inventory2RespSeq == APL_Inventory2RespSeq.Count_UID ? "0" : "1";
            // Count_UID, meaning count before UIDs, gives 0. Any other order gives 1.
            xmlWr.WriteElementString("Inventory2RespSeq", sval);

            xmlWr.WriteComment("ISO15693のｵﾌﾟｼｮﾝﾌﾗｸﾞ");

            // OptionFlag
            xmlWr.WriteStartElement("OptionFlag");

            // The flags below are children of OptionFlag, which stays open until the
            // WriteEndElement after nbslots_flag.
            xmlWr.WriteComment("UID指定");
            xmlWr.WriteComment("00:UID指定なし");
            xmlWr.WriteComment("01:UID指定");
            xmlWr.WriteComment("10:交信中UID");

            // uid_flag
            sval = "00";
            // uid_flag is a two-character code. UnSpecifiedUID gives 00, SpecifiedUID gives 01 and
            // CurrentUID gives 10. A value outside these cases keeps the preset 00.
            switch (m_Application.OptionFlag.UIDOption)
            {
                case RFID_UIDOption.UnSpecifiedUID:
                    sval = "00";
                    break;
                case RFID_UIDOption.SpecifiedUID:
                    sval = "01";
                    break;
                case RFID_UIDOption.CurrentUID:
                    sval = "10";
                    break;
            }
            xmlWr.WriteElementString("uid_flag", sval);

            xmlWr.WriteComment("ﾀｸﾞ指定（Select_flag）");
            xmlWr.WriteComment("0:無効");
            xmlWr.WriteComment("1:有効");

            // select_flag
            sval = m_Application.OptionFlag.SelectTag == RFID_SelectTag.Disable ? "0" : "1";
            xmlWr.WriteElementString("select_flag", sval);

            xmlWr.WriteComment("ｱﾄﾞﾚｽ指定（UIDｻｲｽﾞ固定のため未使用）");

            // address_flag
            sval = "0";
            // address_flag is always written as 0. No field of OptionFlag is consulted for it.
            xmlWr.WriteElementString("address_flag", sval);

            xmlWr.WriteComment("Option_flag");
            xmlWr.WriteComment("0:0");
            xmlWr.WriteComment("1:1");

            // option_flag
            sval = m_Application.OptionFlag.ElseOption == RFID_ElseOption.d0 ? "0" : "1";
            // ElseOption d0 gives 0. Any other value gives 1.
            xmlWr.WriteElementString("option_flag", sval);

            xmlWr.WriteComment("AFI指定");
            xmlWr.WriteComment("0:無効");
            xmlWr.WriteComment("1:有効");

            // afi_flag
            sval = m_Application.OptionFlag.AFIOption == RFID_AFIOption.Disable ? "0" : "1";
            xmlWr.WriteElementString("afi_flag", sval);

            xmlWr.WriteComment("ｽﾛｯﾄ数");
            xmlWr.WriteComment("0:1ｽﾛｯﾄ");
            xmlWr.WriteComment("1:16ｽﾛｯﾄ");

            // nbslots_flag
            sval = m_Application.OptionFlag.NBSlot == RFID_NBSlot.Slot1 ? "0" : "1";
            // Slot1 gives 0. Any other slot count gives 1, which the comments above describe as 16
            // slots.
            xmlWr.WriteElementString("nbslots_flag", sval);

            // </OptionFlag>
            xmlWr.WriteEndElement();

            xmlWr.WriteComment("指定UID");

            // UID
            sval = m_Application.UID;
            // UID is written after OptionFlag is closed, so it is a direct child of
            // ApplicationInfo, not of OptionFlag.
            xmlWr.WriteElementString("UID", sval);

            // </ApplicationInfo>
            xmlWr.WriteEndElement();
        }

        /// <summary>
        /// Writes RWInterfaceInfo with the RWInterface attribute (the only attribute, since the
        /// reader takes the first one), then the Serial and LAN groups.
        /// </summary>
        private void CreateXml_RWInterfaceInfo(XmlWriter xmlWr)
        {
            string sval = "";

            // ｺﾒﾝﾄ
            xmlWr.WriteComment("ﾘｰﾀﾞﾗｲﾀとの通信に関する設定");
            // These comments are written before RWInterfaceInfo opens, so in the file they sit
            // just above the element. That keeps them out of the way of the attribute written
            // next.
            xmlWr.WriteComment("RWInterface 0:ｼﾘｱﾙ(COM) 1:LAN(TCP)");

            // RWInterfaceInfo
            xmlWr.WriteStartElement(myxmlNode.RWInterfaceInfo.ToString());
            sval = m_RWInterface.RWInterface == TR3_RWInterface.Serial ? "0" : "1";
            // The attribute must follow WriteStartElement directly. Once a comment or child has
            // been written, XmlWriter throws on WriteAttributeString, so nothing may be inserted
            // between these lines.
            xmlWr.WriteAttributeString("RWInterface", sval);

            // Serial
            xmlWr.WriteStartElement("Serial");

            xmlWr.WriteComment("COMﾎﾟｰﾄ番号");

            // SerialPort
            sval = System.Convert.ToString(m_RWInterface.SerialPort);
            // SerialPort is written as its number alone, without any COM prefix.
            xmlWr.WriteElementString("SerialPort", sval);

            xmlWr.WriteComment("通信速度（9600/19200/38400）");

            // SerialSpd
            sval = "19200";
            // The code is the baud rate itself: Spd38400 gives 38400. A speed outside the three
            // cases keeps the preset 19200.
            switch (m_RWInterface.SerialSpd)
            {
                case TR3_SerialSpd.Spd9600:
                    sval = "9600";
                    break;
                case TR3_SerialSpd.Spd19200:
                    sval = "19200";
                    break;
                case TR3_SerialSpd.Spd38400:
                    sval = "38400";
                    break;
            }
            xmlWr.WriteElementString("SerialSpd", sval);

            xmlWr.WriteComment("ﾘｰﾀﾞﾗｲﾀ自動検索");
            xmlWr.WriteComment("0:有効");
            xmlWr.WriteComment("1:無効");

            // RWAutoSearch
            sval = m_RWInterface.RWAutoSearch == TR3_RWAutoSearch.Enable ? "0" : "1";
            // The codes here are the reverse of most flags: Enable gives 0 and any other value
            // gives 1, as the comments above state.
            xmlWr.WriteElementString("RWAutoSearch", sval);

            // </Serial>
            xmlWr.WriteEndElement();

            // LAN
            xmlWr.WriteStartElement("LAN");

            xmlWr.WriteComment("LAN時ﾘｰﾀﾞﾗｲﾀとの接続方式");
            xmlWr.WriteComment("0:ｻｰﾊﾞｰ");
            xmlWr.WriteComment("1:ｵｰﾄｸﾗｲｱﾝﾄ");

            // LANRWConnection
            sval = m_RWInterface.LANRWConnection == TR3_LANRWConnection.Server ? "0" : "1";
            // Server gives 0. Any other connection type gives 1, which the comments describe as
            // auto client.
            xmlWr.WriteElementString("LANRWConnection", sval);

            xmlWr.WriteComment("ﾘｰﾀﾞﾗｲﾀｻｰﾊﾞｰのIPｱﾄﾞﾚｽ");

            // ServerIPAddr
            sval = m_RWInterface.ServerIPAddr;
            // ServerIPAddr is held and written as text. Its format is not checked here.
            xmlWr.WriteElementString("ServerIPAddr", sval);

            xmlWr.WriteComment("ﾘｰﾀﾞﾗｲﾀｻｰﾊﾞｰのTCPﾎﾟｰﾄ番号");

            // ServerTCPPort
            sval = System.Convert.ToString(m_RWInterface.ServerTCPPort);
            xmlWr.WriteElementString("ServerTCPPort", sval);

            xmlWr.WriteComment("ｵｰﾄｸﾗｲｱﾝﾄ時の自PCのTCPﾎﾟｰﾄ番号");

            // AutoClientTCPPort
            sval = System.Convert.ToString(m_RWInterface.AutoClientTCPPort);
            // AutoClientTCPPort is written as a number, as ServerTCPPort is, and it is kept
            // separate from ServerTCPPort.
            xmlWr.WriteElementString("AutoClientTCPPort", sval);

            // </LAN>
            xmlWr.WriteEndElement();

            // </RWInterfaceInfo>
            xmlWr.WriteEndElement();
        }

        /// <summary>
        /// Writes WriteOneByteInfo: OneByte and WriteTagType.
        /// </summary>
        private void CreateXml_WriteOneByteInfo(XmlWriter xmlWr)
        {
            string sval = "";

            // ｺﾒﾝﾄ
            xmlWr.WriteComment("1ﾊﾞｲﾄ書込みに関する設定");

            // WriteOneByteInfo
            xmlWr.WriteStartElement(myxmlNode.WriteOneByteInfo.ToString());

            xmlWr.WriteComment("1ﾊﾞｲﾄﾃﾞｰﾀ");

            // OneByte
            sval = System.Convert.ToString(m_WriteOneByte.OneByte);
            xmlWr.WriteElementString("OneByte", sval);

            // WriteTagType comes from the shared helper, so its code matches the one the write and
            // lock sections use.
            CreateXml_WriteTagType(xmlWr, m_WriteOneByte.WriteTagType);

            // </WriteOneByteInfo>
            xmlWr.WriteEndElement();
        }

        /// <summary>
        /// Writes CurUIDInfo: CurUID.
        /// </summary>
        private void CreateXml_CurUIDInfo(XmlWriter xmlWr)
        {
            // ｺﾒﾝﾄ
            xmlWr.WriteComment("交信中UIDに関する設定");

            // CurUIDInfo
            xmlWr.WriteStartElement(myxmlNode.CurUIDInfo.ToString());

            // CurUID is written as the stored string, with no conversion.
            xmlWr.WriteComment("交信中のUID");

            // CurUID
            xmlWr.WriteElementString("CurUID", m_CurUID.CurUID);

            // </CurUIDInfo>
            xmlWr.WriteEndElement();
        }

        /// <summary>
        /// Writes CtrlLEDInfo: LEDColor, LEDMode and LEDTime.
        /// </summary>
        private void CreateXml_CtrlLEDInfo(XmlWriter xmlWr)
        {
            string sval = "";

            // ｺﾒﾝﾄ
            xmlWr.WriteComment("LED制御に関する設定");

            // CtrlLEDInfo
            xmlWr.WriteStartElement(myxmlNode.CtrlLEDInfo.ToString());

            xmlWr.WriteComment("LED点灯色");
            xmlWr.WriteComment("0:緑");
            xmlWr.WriteComment("1:赤");

            // LEDColor
            sval = m_CtrlLED.LEDColor == TR3_LEDColor.Green ? "0" : "1";
            // Green gives 0. Any other colour gives 1.
            xmlWr.WriteElementString("LEDColor", sval);

            // The helper writes its own comments and the LEDMode element at this point, between
            // LEDColor and LEDTime.
            CreateXml_LEDMode(xmlWr, m_CtrlLED.LEDMode);

            xmlWr.WriteComment("点灯時間");

            // LEDTime
            sval = System.Convert.ToString(m_CtrlLED.LEDTime);
            // LEDTime is written as a plain number. The unit is not stated in the file.
            xmlWr.WriteElementString("LEDTime", sval);

            // </CtrlLEDInfo>
            xmlWr.WriteEndElement();
        }

        /// <summary>
        /// Writes CtrlBuzzerInfo: RequestResponse and BuzzerSound.
        /// </summary>
        private void CreateXml_CtrlBuzzerInfo(XmlWriter xmlWr)
        {
            string sval = "";

            // ｺﾒﾝﾄ
            xmlWr.WriteComment("ﾌﾞｻﾞｰ吹鳴制御に関する設定");

            // CtrlBuzzerInfo
            xmlWr.WriteStartElement(myxmlNode.CtrlBuzzerInfo.ToString());

            xmlWr.WriteComment("吹鳴指示の応答");
            xmlWr.WriteComment("0:無効");
            xmlWr.WriteComment("1:有効");

            // RequestResponse
            sval = m_CtrlBuzzer.RequestResponse == TR3_RequestResponse.Disable ? "0" : "1";
            // Disable gives 0. Any other value gives 1.
            xmlWr.WriteElementString("RequestResponse", sval);

            // BuzzerSound goes through the same helper as in CtrlLEDBuzzerInfo, so both sections
            // use the same numeric codes.
            CreateXml_BuzzerSound(xmlWr, m_CtrlBuzzer.BuzzerSound);

            // </CtrlBuzzerInfo>
            xmlWr.WriteEndElement();
        }

        /// <summary>
        /// Writes CtrlLEDBuzzerInfo: CtrlPort, LEDMode, LEDTime, BuzzerSound and BuzzerTime.
        /// </summary>
        private void CreateXml_CtrlLEDBuzzerInfo(XmlWriter xmlWr)
        {
            string sval = "";

            // ｺﾒﾝﾄ
            xmlWr.WriteComment("LED／ﾌﾞｻﾞｰ制御に関する設定");

            // CtrlLEDBuzzerInfo
            xmlWr.WriteStartElement(myxmlNode.CtrlLEDBuzzerInfo.ToString());

            xmlWr.WriteComment("ON/OFF制御ﾎﾟｰﾄ");
            xmlWr.WriteComment("0:なし");
            xmlWr.WriteComment("1:ﾎﾟｰﾄ1");
            xmlWr.WriteComment("4:ﾎﾟｰﾄ3");

            // CtrlPort
            sval = "0";
            // The CtrlPort codes are not consecutive: Port03 gives 4, not 3. A port outside the
            // three cases keeps the preset 0, the same code as PortNone.
            switch (m_CtrlLEDBuzzer.CtrlPort)
            {
                case TR3_CtrlPort.PortNone:
                    sval = "0";
                    break;
                case TR3_CtrlPort.Port01:
                    sval = "1";
                    break;
                case TR3_CtrlPort.Port03:
                    sval = "4";
                    break;
            }
            xmlWr.WriteElementString("CtrlPort", sval);

            // The helpers are called in this order so that the children appear as CtrlPort,
            // LEDMode, LEDTime, BuzzerSound, BuzzerTime. Moving a call moves its element.
            CreateXml_LEDMode(xmlWr, m_CtrlLEDBuzzer.LEDMode);

            xmlWr.WriteComment("動作時間");

            // LEDTime
            sval = System.Convert.ToString(m_CtrlLEDBuzzer.LEDTime);
            xmlWr.WriteElementString("LEDTime", sval);

            CreateXml_BuzzerSound(xmlWr, m_CtrlLEDBuzzer.BuzzerSound);

            xmlWr.WriteComment("吹鳴時間");

            // BuzzerTime
            sval = System.Convert.ToString(m_CtrlLEDBuzzer.BuzzerTime);
            // BuzzerTime is written as a plain number, like LEDTime above.
            xmlWr.WriteElementString("BuzzerTime", sval);

            // </CtrlLEDBuzzerInfo>
            xmlWr.WriteEndElement();
        }

        /// <summary>
        /// Writes RWActionModeInfo. ScanMode is the mode byte as two hex digits (00-03, 24, 50,
        /// 58), which the reader parses as a decimal number.
        /// </summary>
        private void CreateXml_RWActionModeInfo(XmlWriter xmlWr)
        {
            string sval = "";

            // ｺﾒﾝﾄ
            xmlWr.WriteComment("ﾘｰﾀﾞﾗｲﾀ動作ﾓｰﾄﾞに関する設定");

            // RWActionModeInfo
            xmlWr.WriteStartElement(myxmlNode.RWActionModeInfo.ToString());

            xmlWr.WriteComment("ｽｷｬﾝﾓｰﾄﾞ");
            xmlWr.WriteComment("00:ｺﾏﾝﾄﾞﾓｰﾄﾞ");
            xmlWr.WriteComment("01:ｵｰﾄｽｷｬﾝﾓｰﾄﾞ");
            xmlWr.WriteComment("02:ﾄﾘｶﾞｰﾓｰﾄﾞ");
            xmlWr.WriteComment("03:ﾎﾟｰﾘﾝｸﾞﾓｰﾄﾞ");
            xmlWr.WriteComment("24:EASﾓｰﾄﾞ");
            xmlWr.WriteComment("50:連続ｲﾝﾍﾞﾝﾄﾘﾓｰﾄﾞ");
            xmlWr.WriteComment("58:RDLOOPﾓｰﾄﾞ");

            // ScanMode
            sval = "00";
            // Each code has two digits: AutoScanMode gives 01 and RDLOOPMode gives 58. A mode
            // outside the seven cases keeps the preset 00, the command-mode code.
            switch (m_RWActionMode.ScanMode)
            {
                case TR3_ScanMode.CommandScanMode:
                    sval = "00";
                    break;
                case TR3_ScanMode.AutoScanMode:
                    sval = "01";
                    break;
                case TR3_ScanMode.TriggerScanMode:
                    sval = "02";
                    break;
                case TR3_ScanMode.PollingScanMode:
                    sval = "03";
                    break;
                case TR3_ScanMode.EASMode:
                    sval = "24";
                    break;
                case TR3_ScanMode.InventoryContinue:
                    sval = "50";
                    break;
                case TR3_ScanMode.RDLOOPMode:
                    sval = "58";
                    break;
            }
            xmlWr.WriteElementString("ScanMode", sval);

            xmlWr.WriteComment("ｱﾝﾁｺﾘｼﾞｮﾝ");
            xmlWr.WriteComment("0:無効");
            xmlWr.WriteComment("1:有効");

            // AntiColision
            sval = m_RWActionMode.AntiColision == TR3_AntiColision.Disable ? "0" : "1";
            // Disable gives 0. Any other value gives 1.
            xmlWr.WriteElementString("AntiColision", sval);

            xmlWr.WriteComment("読取り動作");
            xmlWr.WriteComment("0:1回読取り");
            xmlWr.WriteComment("1:連続読取り");

            // ReadAction
            sval = m_RWActionMode.ReadAction == TR3_ReadAction.Single ? "0" : "1";
            xmlWr.WriteElementString("ReadAction", sval);

            xmlWr.WriteComment("読取り正常時のﾌﾞｻﾞｰ");
            xmlWr.WriteComment("0:鳴らさない");
            xmlWr.WriteComment("1:鳴らす");

            // UseBuzzer
            sval = m_RWActionMode.UseBuzzer == TR3_UseBuzzer.Disable ? "0" : "1";
            xmlWr.WriteElementString("UseBuzzer", sval);

            xmlWr.WriteComment("送信ﾃﾞｰﾀ");
            xmlWr.WriteComment("0:ﾃﾞｰﾀのみ");
            xmlWr.WriteComment("1:ﾃﾞｰﾀ＋UID");

            // SendData
            sval = m_RWActionMode.SendData == TR3_SendData.DataOnly ? "0" : "1";
            xmlWr.WriteElementString("SendData", sval);

            xmlWr.WriteComment("通信速度（9600/19200/38400）");

            // SerialSpd
            sval = "19200";
            // This SerialSpd belongs to RWActionModeInfo and is separate from the one under
            // RWInterfaceInfo/Serial. Both use the same baud-rate codes and the same preset.
            switch (m_RWActionMode.SerialSpd)
            {
                case TR3_SerialSpd.Spd9600:
                    sval = "9600";
                    break;
                case TR3_SerialSpd.Spd19200:
                    sval = "19200";
                    break;
                case TR3_SerialSpd.Spd38400:
                    sval = "38400";
                    break;
            }
            xmlWr.WriteElementString("SerialSpd", sval);

            xmlWr.WriteComment("重複読取り防止時間");

            // PolTime
            sval = System.Convert.ToString(m_RWActionMode.PolTime);
            // PolTime is written as a plain number.
            xmlWr.WriteElementString("PolTime", sval);

            xmlWr.WriteComment("設定の書込み先");
            xmlWr.WriteComment("0:RAM");
            xmlWr.WriteComment("1:EEPROM");

            // WriteEEPROM
            sval = m_RWActionMode.WriteEEPROM == false ? "0" : "1";
            // WriteEEPROM is a bool here: false gives 0, meaning RAM, and true gives 1, meaning
            // EEPROM.
            xmlWr.WriteElementString("WriteEEPROM", sval);

            // </RWActionModeInfo>
            xmlWr.WriteEndElement();
        }

        /// <summary>
        /// Writes RFTagModeInfo: Protocol, Modulation, Subcarrier and WriteEEPROM.
        /// </summary>
        private void CreateXml_RFTagModeInfo(XmlWriter xmlWr)
        {
            string sval = "";

            // ｺﾒﾝﾄ
            xmlWr.WriteComment("RFﾀｸﾞﾓｰﾄﾞに関する設定");

            // RFTagModeInfo
            xmlWr.WriteStartElement(myxmlNode.RFTagModeInfo.ToString());

            xmlWr.WriteComment("符号化方式");
            xmlWr.WriteComment("2:1/4");
            xmlWr.WriteComment("6:1/256");

            // Protocol
            sval = m_RFTagMode.Protocol == RFID_Protocol.ISO15693_1_4 ? "2" : "6";
            // The Protocol codes are 2 and 6, not 0 and 1: ISO15693_1_4 gives 2, and any other
            // protocol gives 6.
            xmlWr.WriteElementString("Protocol", sval);

            xmlWr.WriteComment("変調度");
            xmlWr.WriteComment("0:10%");
            xmlWr.WriteComment("1:100%");

            // Modulation
            sval = m_RFTagMode.Modulation == RFID_Modulation.Percent10 ? "0" : "1";
            // Percent10 gives 0. Any other modulation gives 1.
            xmlWr.WriteElementString("Modulation", sval);

            xmlWr.WriteComment("ｻﾌﾞｷｬﾘｱ");
            xmlWr.WriteComment("0:ﾃﾞｭｱﾙ");
            xmlWr.WriteComment("1:ｼﾝｸﾞﾙ");

            // Subcarrier
            sval = m_RFTagMode.Subcarrier == RFID_Subcarrier.Dual ? "0" : "1";
            // Dual gives 0. Any other subcarrier gives 1.
            xmlWr.WriteElementString("Subcarrier", sval);

            xmlWr.WriteComment("設定の書込み先");
            xmlWr.WriteComment("0:RAM");
            xmlWr.WriteComment("1:EEPROM");

            // WriteEEPROM
            sval = m_RFTagMode.WriteEEPROM == false ? "0" : "1";
            // This is a separate flag from RWActionModeInfo's WriteEEPROM and is written from
            // m_RFTagMode.
            xmlWr.WriteElementString("WriteEEPROM", sval);

            // </RFTagModeInfo>
            xmlWr.WriteEndElement();
        }

        /// <summary>
        /// Writes ReadInputInfo: StartBlock, BlockLength and LockInfo.
        /// </summary>
        private void CreateXml_ReadInputInfo(XmlWriter xmlWr)
        {
            string sval = "";

            // ｺﾒﾝﾄ
            xmlWr.WriteComment("Read入力に関する設定");

            // ReadInputInfo
            xmlWr.WriteStartElement(myxmlNode.ReadInputInfo.ToString());

            xmlWr.WriteComment("ｽﾀｰﾄﾌﾞﾛｯｸｱﾄﾞﾚｽ");

            // StartBlock
            sval = System.Convert.ToString(m_ReadInput.StartBlock);
            // StartBlock and BlockLength are written as plain numbers. Neither is checked against
            // a tag size here.
            xmlWr.WriteElementString("StartBlock", sval);

            xmlWr.WriteComment("ﾌﾞﾛｯｸ数");

            // BlockLength
            sval = System.Convert.ToString(m_ReadInput.BlockLength);
            xmlWr.WriteElementString("BlockLength", sval);

            xmlWr.WriteComment("ﾛｯｸ情報の要求");
            xmlWr.WriteComment("0:しない");
            xmlWr.WriteComment("1:する");

            // LockInfo
            sval = m_ReadInput.LockInfo == false ? "0" : "1";
            // LockInfo is a bool: true gives 1.
            xmlWr.WriteElementString("LockInfo", sval);

            // </ReadInputInfo>
            xmlWr.WriteEndElement();
        }

        /// <summary>
        /// Writes WriteInputInfo: StartBlock, Data and WriteTagType.
        /// </summary>
        private void CreateXml_WriteInputInfo(XmlWriter xmlWr)
        {
            // ｺﾒﾝﾄ
            xmlWr.WriteComment("Write入力に関する設定");

            // WriteInputInfo
            xmlWr.WriteStartElement(myxmlNode.WriteInputInfo.ToString());
            // One helper writes both the text and binary sections. Only the element name and the
            // source object differ: m_WriteInput here, m_WriteInputBinary in the next writer.
            CreateXml_WriteInput(xmlWr, m_WriteInput);
            // </WriteInputInfo>
            xmlWr.WriteEndElement();
        }

        /// <summary>
        /// Writes WriteInputInfoBinary with the same children as WriteInputInfo.
        /// </summary>
        private void CreateXml_WriteInputInfoBinary(XmlWriter xmlWr)
        {
            // ｺﾒﾝﾄ
            xmlWr.WriteComment("Write入力（ﾊﾞｲﾅﾘ）に関する設定");

            // WriteInputInfoBinary
            xmlWr.WriteStartElement(myxmlNode.WriteInputInfoBinary.ToString());
            // The binary values come from their own object, so text and binary inputs are stored
            // separately in the file.
            CreateXml_WriteInput(xmlWr, m_WriteInputBinary);
            // </WriteInputInfoBinary>
            xmlWr.WriteEndElement();
        }

        /// <summary>
        /// Writes LockInputInfo: StartBlock, BlockLength and WriteTagType.
        /// </summary>
        private void CreateXml_LockInputInfo(XmlWriter xmlWr)
        {
            string sval = "";

            // ｺﾒﾝﾄ
            xmlWr.WriteComment("Lock入力に関する設定");

            // LockInputInfo
            xmlWr.WriteStartElement(myxmlNode.LockInputInfo.ToString());

            xmlWr.WriteComment("ｽﾀｰﾄﾌﾞﾛｯｸｱﾄﾞﾚｽ");

            // StartBlock
            sval = System.Convert.ToString(m_LockInput.StartBlock);
            // StartBlock and BlockLength are written here directly, not through
            // CreateXml_WriteMultiBlock, because the lock section has no Data child.
            xmlWr.WriteElementString("StartBlock", sval);

            xmlWr.WriteComment("ﾛｯｸﾌﾞﾛｯｸ長");

            // BlockLength
            sval = System.Convert.ToString(m_LockInput.BlockLength);
            xmlWr.WriteElementString("BlockLength", sval);

            // WriteTagType is the last child, as in the write sections.
            CreateXml_WriteTagType(xmlWr, m_LockInput.WriteTagType);

            // </LockInputInfo>
            xmlWr.WriteEndElement();
        }

        /// <summary>
        /// Writes WriteMultiBlockInfo: StartBlock, BlockLength, Data and WriteTagType.
        /// </summary>
        private void CreateXml_WriteMultiBlockInfo(XmlWriter xmlWr)
        {
            // ｺﾒﾝﾄ
            xmlWr.WriteComment("ﾏﾙﾁﾌﾞﾛｯｸWrite入力に関する設定");

            // WriteMultiBlockInfo
            xmlWr.WriteStartElement(myxmlNode.WriteMultiBlockInfo.ToString());
            // The same helper writes both multi-block sections. m_WriteMultiBlock supplies the
            // text values here.
            CreateXml_WriteMultiBlock(xmlWr, m_WriteMultiBlock);
            // </WriteMultiBlockInfo>
            xmlWr.WriteEndElement();
        }

        /// <summary>
        /// Writes WriteMultiBlockInfoBinary with the same children as WriteMultiBlockInfo.
        /// </summary>
        private void CreateXml_WriteMultiBlockInfoBinary(XmlWriter xmlWr)
        {
            // ｺﾒﾝﾄ
            xmlWr.WriteComment("ﾏﾙﾁﾌﾞﾛｯｸWrite入力（ﾊﾞｲﾅﾘ）に関する設定");

            // WriteMultiBlockInfoBinary
            xmlWr.WriteStartElement(myxmlNode.WriteMultiBlockInfoBinary.ToString());
            // m_WriteMultiBlockBinary supplies the binary values. Its element name is the only
            // other difference from the previous section.
            CreateXml_WriteMultiBlock(xmlWr, m_WriteMultiBlockBinary);
            // </WriteMultiBlockInfoBinary>
            xmlWr.WriteEndElement();
        }

        /// <summary>
        /// Writes SimpleWriteInfo: Data.
        /// </summary>
        private void CreateXml_SimpleWriteInfo(XmlWriter xmlWr)
        {
            // ｺﾒﾝﾄ
            xmlWr.WriteComment("ｼﾝﾌﾟﾙWrite入力に関する設定");

            // SimpleWriteInfo
            xmlWr.WriteStartElement(myxmlNode.SimpleWriteInfo.ToString());

            // Data is written as the stored string. XmlWriter escapes markup characters in it.
            xmlWr.WriteComment("Writeﾃﾞｰﾀ");

            // Data
            xmlWr.WriteElementString("Data", m_SimpleWrite.Data);

            // </SimpleWriteInfo>
            xmlWr.WriteEndElement();
        }

        /// <summary>
        /// Writes SimpleWriteInfoBinary: Data.
        /// </summary>
        private void CreateXml_SimpleWriteInfoBinary(XmlWriter xmlWr)
        {
            // ｺﾒﾝﾄ
            xmlWr.WriteComment("ｼﾝﾌﾟﾙWrite入力（ﾊﾞｲﾅﾘ）に関する設定");

            // SimpleWriteInfoBinary
            xmlWr.WriteStartElement(myxmlNode.SimpleWriteInfoBinary.ToString());

            // The binary section reads m_SimpleWriteBinary, a separate object from the text
            // section's m_SimpleWrite.
            xmlWr.WriteComment("Writeﾃﾞｰﾀ");

            // Data
            xmlWr.WriteElementString("Data", m_SimpleWriteBinary.Data);

            // </SimpleWriteInfoBinary>
            xmlWr.WriteEndElement();
        }

        /// <summary>
        /// Writes RDLoopCmdInfo: MoveMode, StartBlock, ReadByteLength, AFI (decimal) and
        /// AFIOption.
        /// </summary>
        private void CreateXml_RDLoopCmdInfo(XmlWriter xmlWr)
        {
            string sval = "";

            // ｺﾒﾝﾄ
            xmlWr.WriteComment("RDLOOPｺﾏﾝﾄﾞに関する設定");

            // RDLoopCmdInfo
            xmlWr.WriteStartElement(myxmlNode.RDLoopCmdInfo.ToString());

            xmlWr.WriteComment("移動体ﾓｰﾄﾞ");
            xmlWr.WriteComment("0:RDLOOP");
            xmlWr.WriteComment("1:ｺﾏﾝﾄﾞ");

            // MoveMode
            sval = m_RDLoopCmd.MoveMode == TR3_MoveMode.RDLOOP ? "0" : "1";
            // RDLOOP gives 0. Any other move mode gives 1.
            xmlWr.WriteElementString("MoveMode", sval);

            xmlWr.WriteComment("ｽﾀｰﾄﾌﾞﾛｯｸｱﾄﾞﾚｽ");

            // StartBlock
            sval = System.Convert.ToString(m_RDLoopCmd.StartBlock);
            xmlWr.WriteElementString("StartBlock", sval);

            xmlWr.WriteComment("取込み長（ﾊﾞｲﾄ）");

            // ReadByteLength
            sval = System.Convert.ToString(m_RDLoopCmd.ReadByteLength);
            // ReadByteLength counts bytes, unlike BlockLength in the other sections, which counts
            // blocks.
            xmlWr.WriteElementString("ReadByteLength", sval);

            xmlWr.WriteComment("AFI（10進数）");

            // AFI
            sval = System.Convert.ToString(m_RDLoopCmd.AFI);
            // AFI is written in decimal, as the comment above states, not as hex.
            xmlWr.WriteElementString("AFI", sval);

            xmlWr.WriteComment("AFI指定");
            xmlWr.WriteComment("0:無効");
            xmlWr.WriteComment("1:有効");

            // AFIOption
            sval = m_RDLoopCmd.AFIOption == RFID_AFIOption.Disable ? "0" : "1";
            // This AFIOption belongs to RDLoopCmdInfo and is separate from afi_flag under
            // ApplicationInfo's OptionFlag.
            xmlWr.WriteElementString("AFIOption", sval);

            // </RDLoopCmdInfo>
            xmlWr.WriteEndElement();
        }

        /// <summary>
        /// Writes RepeatCmdInfo. RepeatCmd is the TR3_RepeatCmd value as two decimal digits.
        /// </summary>
        private void CreateXml_RepeatCmdInfo(XmlWriter xmlWr)
        {
            string sval = "";

            // ｺﾒﾝﾄ
            xmlWr.WriteComment("ｺﾏﾝﾄﾞ連続実行に関する設定");

            // RepeatCmdInfo
            xmlWr.WriteStartElement(myxmlNode.RepeatCmdInfo.ToString());

            xmlWr.WriteComment("ﾘﾋﾟｰﾄ指令");
            xmlWr.WriteComment("00:Inventory");
            xmlWr.WriteComment("01:ReadSingleBlock");
            xmlWr.WriteComment("02:WriteSingleBlock");
            xmlWr.WriteComment("03:WriteAFI");
            xmlWr.WriteComment("04:ReadMultiBlock");
            xmlWr.WriteComment("05:WriteMultiBlock");
            xmlWr.WriteComment("06:GetSystemInfo");
            xmlWr.WriteComment("07:GetMBlockSecSt");
            xmlWr.WriteComment("08:Inventory2");
            xmlWr.WriteComment("09:ReadBytes");
            xmlWr.WriteComment("10:WriteBytes");
            xmlWr.WriteComment("11:SimpleRead");
            xmlWr.WriteComment("12:SimpleWrite");
            xmlWr.WriteComment("13～27:Inventory／Inventory2との組合せ、ｺﾏﾝﾄﾞ直接入力");

            // RepeatCmd
            sval = ((int)m_RepeatCmd.RepeatCmd).ToString("00");
            // The enum value is cast to int and formatted with at least two digits: 5 becomes 05
            // and 12 stays 12. A value of 100 or more would give three digits.
            xmlWr.WriteElementString("RepeatCmd", sval);

            xmlWr.WriteComment("ﾘﾋﾟｰﾄ回数");

            // RepeatCount
            sval = System.Convert.ToString(m_RepeatCmd.RepeatCount);
            // RepeatCount is written as a plain number whatever Unlimited holds.
            xmlWr.WriteElementString("RepeatCount", sval);

            xmlWr.WriteComment("無制限");
            xmlWr.WriteComment("0:無効");
            xmlWr.WriteComment("1:有効");

            // Unlimited
            sval = m_RepeatCmd.Unlimited == false ? "0" : "1";
            // Unlimited is a bool: true gives 1.
            xmlWr.WriteElementString("Unlimited", sval);

            // </RepeatCmdInfo>
            xmlWr.WriteEndElement();
        }

        /// <summary>
        /// Writes DirectInputInfo: Data.
        /// </summary>
        private void CreateXml_DirectInputInfo(XmlWriter xmlWr)
        {
            // ｺﾒﾝﾄ
            xmlWr.WriteComment("ｺﾏﾝﾄﾞ直接入力に関する設定");

            // DirectInputInfo
            xmlWr.WriteStartElement(myxmlNode.DirectInputInfo.ToString());

            // The comment says Data holds a frame from STX to CR as hex text. This method writes
            // the string as it is, without checking it.
            xmlWr.WriteComment("直接入力ﾃﾞｰﾀ（STX～CRの16進数）");

            // Data
            xmlWr.WriteElementString("Data", m_DirectInput.Data);

            // </DirectInputInfo>
            xmlWr.WriteEndElement();
        }

        /// <summary>
        /// Writes StartBlock, Data and WriteTagType, the children shared by WriteInputInfo and
        /// WriteInputInfoBinary.
        /// </summary>
        private void CreateXml_WriteInput(XmlWriter xmlWr, WriteInputInfo info)
        {
            // No element is opened here. The caller has already opened the section and closes it
            // after this returns, so these children land inside that section.
            xmlWr.WriteComment("ｽﾀｰﾄﾌﾞﾛｯｸｱﾄﾞﾚｽ");

            // StartBlock
            xmlWr.WriteElementString("StartBlock", System.Convert.ToString(info.StartBlock));

            xmlWr.WriteComment("Writeﾃﾞｰﾀ");

            // Data
            xmlWr.WriteElementString("Data", info.Data);

            // WriteTagType comes last, after StartBlock and Data.
            CreateXml_WriteTagType(xmlWr, info.WriteTagType);
        }

        /// <summary>
        /// Writes StartBlock, BlockLength, Data and WriteTagType, the children shared by
        /// WriteMultiBlockInfo and WriteMultiBlockInfoBinary.
        /// </summary>
        private void CreateXml_WriteMultiBlock(XmlWriter xmlWr, WriteMultiBlockInfo info)
        {
            // As in CreateXml_WriteInput, the caller owns the section element. This helper adds
            // only the children.
            xmlWr.WriteComment("ｽﾀｰﾄﾌﾞﾛｯｸｱﾄﾞﾚｽ");

            // StartBlock
            xmlWr.WriteElementString("StartBlock", System.Convert.ToString(info.StartBlock));

            xmlWr.WriteComment("最大ﾌﾞﾛｯｸ数");

            // BlockLength
            xmlWr.WriteElementString("BlockLength", System.Convert.ToString(info.BlockLength));

            xmlWr.WriteComment("Writeﾃﾞｰﾀ");

            // Data
            xmlWr.WriteElementString("Data", info.Data);

            // The order of children is StartBlock, BlockLength, Data, WriteTagType. Both
            // multi-block sections use this order.
            CreateXml_WriteTagType(xmlWr, info.WriteTagType);
        }

        /// <summary>
        /// Writes the WriteTagType child used by the write and lock sections.
        /// </summary>
        private void CreateXml_WriteTagType(XmlWriter xmlWr, RFID_WriteTagType tagType)
        {
            // The helper writes its comments and element at the writer's current position, so it
            // must be called while the section element is open.
            xmlWr.WriteComment("ﾀｸﾞﾀｲﾌﾟ");
            xmlWr.WriteComment("0:通常");
            // Other gives 0, and any other tag type gives 1, which the comments describe as the
            // lock type.
            xmlWr.WriteComment("1:ﾛｯｸﾀｲﾌﾟ");

            // WriteTagType
            xmlWr.WriteElementString("WriteTagType", tagType == RFID_WriteTagType.Other ? "0" : "1");
        }

        /// <summary>
        /// Writes the LEDMode child used by CtrlLEDInfo and CtrlLEDBuzzerInfo; the codes are
        /// the TR3_LEDMode values.
        /// </summary>
        private void CreateXml_LEDMode(XmlWriter xmlWr, TR3_LEDMode ledMode)
        {
            string sval = "";

            xmlWr.WriteComment("点灯時間制御方式");
            xmlWr.WriteComment("0:時間指定");
            xmlWr.WriteComment("1:点滅");
            xmlWr.WriteComment("2:連続点灯");

            // LEDMode
            sval = "0";
            // Always gives 2. An LEDMode outside the three cases keeps the preset 0, the
            // SpecifiedTime code.
            switch (ledMode)
            {
                case TR3_LEDMode.SpecifiedTime:
                    sval = "0";
                    break;
                case TR3_LEDMode.Blinking:
                    sval = "1";
                    break;
                case TR3_LEDMode.Always:
                    sval = "2";
                    break;
            }
            xmlWr.WriteElementString("LEDMode", sval);
        }

        /// <summary>
        /// Writes the BuzzerSound child used by CtrlBuzzerInfo and CtrlLEDBuzzerInfo; the codes
        /// are the TR3_BuzzerSound values in decimal (0-8, 255).
        /// </summary>
        private void CreateXml_BuzzerSound(XmlWriter xmlWr, TR3_BuzzerSound buzzerSound)
        {
            // The byte cast gives the enum's numeric value, written in decimal. For example, the
            // member whose value is 255 is written as 255.
            xmlWr.WriteComment("吹鳴音");
            xmlWr.WriteComment("0～8:吹鳴音0～8");
            xmlWr.WriteComment("255:吹鳴時間指定");

            // BuzzerSound
            xmlWr.WriteElementString("BuzzerSound", System.Convert.ToString((byte)buzzerSound));
        }

        #region XML保存
        /// <summary>
        ///	ﾌﾞｻﾞｰ／ﾗﾝﾌﾟ／LED／ﾘﾚｰ制御情報の保存を行います。
        ///	@param[in]	xmlDoc	:XMLドキュメント情報
        ///	@return	なし
        /// </summary>
        private void SaveXml_BuzzerLampLEDRerayInfo(XmlDocument xmlDoc)
        {
            // Each of the 14 outputs is saved as 0 for OFF and 1 for ON, into the first element
            // its path matches. A missing element is skipped.
            SaveXml_OFFON(xmlDoc, "INSound", m_BuzzerLampLEDReray.INSound);
            // Each call searches the document on its own, so the order of the calls does not
            // matter, and a missing element does not stop the rest from being saved.
            SaveXml_OFFON(xmlDoc, "OUTSound", m_BuzzerLampLEDReray.OUTSound);
            SaveXml_OFFON(xmlDoc, "ERRSound", m_BuzzerLampLEDReray.ERRSound);
            SaveXml_OFFON(xmlDoc, "MainAntLamp", m_BuzzerLampLEDReray.MainAntLamp);
            SaveXml_OFFON(xmlDoc, "SubAnt1Lamp", m_BuzzerLampLEDReray.SubAnt1Lamp);
            SaveXml_OFFON(xmlDoc, "SubAnt2Lamp", m_BuzzerLampLEDReray.SubAnt2Lamp);
            SaveXml_OFFON(xmlDoc, "SubAnt3Lamp", m_BuzzerLampLEDReray.SubAnt3Lamp);
            SaveXml_OFFON(xmlDoc, "INPanelLED", m_BuzzerLampLEDReray.INPanelLED);
            SaveXml_OFFON(xmlDoc, "OUTPanelLED", m_BuzzerLampLEDReray.OUTPanelLED);
            SaveXml_OFFON(xmlDoc, "ERRPanelLED", m_BuzzerLampLEDReray.ERRPanelLED);
            SaveXml_OFFON(xmlDoc, "ExternalRerayLED", m_BuzzerLampLEDReray.ExternalRerayLED);
            SaveXml_OFFON(xmlDoc, "CarrierLED", m_BuzzerLampLEDReray.CarrierLED);
            SaveXml_OFFON(xmlDoc, "ExternalRerayOUT1", m_BuzzerLampLEDReray.ExternalRerayOUT1);
            SaveXml_OFFON(xmlDoc, "ExternalRerayOUT2", m_BuzzerLampLEDReray.ExternalRerayOUT2);
            SaveXml_OFFON(xmlDoc, "ExternalRerayOUT3", m_BuzzerLampLEDReray.ExternalRerayOUT3);
        }

        /// <summary>
        /// Saves one configuration/BuzzerLampLEDRerayInfo child: OFF is 0 and ON is 1.
        /// </summary>
        private void SaveXml_OFFON(XmlDocument xmlDoc, string name, TR3_OFFON val)
        {
            XmlNode node;
            XmlNodeList list;

            // The path starts below the document node, so it matches only children of the root
            // configuration element. If there are duplicates, only the first one in document order
            // is changed.
            list = xmlDoc.SelectNodes("configuration/BuzzerLampLEDRerayInfo/" + name);
            if (list.Count > 0)
            {
                node = list.Item(0);
                // The node belongs to xmlDoc, so setting InnerText replaces its contents with the
                // single code: 0 for OFF, and 1 for any other value.
                node.InnerText = val == TR3_OFFON.OFF ? "0" : "1";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
        }

        /// <summary>
        ///	音声／ﾗﾝﾌﾟ制御情報の保存を行います。
        ///	@param[in]	xmlDoc	:XMLドキュメント情報
        ///	@return	なし
        /// </summary>
        private void SaveXml_SoundLampInfo(XmlDocument xmlDoc)
        {
            // The choices are saved as their enum values (SelectSoundType 0-2, BuzzerType 0-3,
            // VoiceType 0-15, LampType 0-3), the codes CreateXml_SoundLampInfo writes.
            XmlNode node;
            XmlNodeList list;

            // Each lookup below stands alone: an element missing from xmlDoc is skipped and
            // nothing is added, so a value reaches the file only if the loaded document already
            // has that element.
            list = xmlDoc.SelectNodes("configuration/SoundLampInfo/SelectSoundType");
            if (list.Count > 0)
            {
                node = list.Item(0);
                // The byte cast gives the enum's numeric value, which is saved in decimal. The
                // same form is used for BuzzerType, VoiceType and LampType below.
                node.InnerText = Convert.ToString((byte)m_SoundLamp.SelectSoundType);
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/SoundLampInfo/CtrlVolume");
            if (list.Count > 0)
            {
                node = list.Item(0);
                // Disable gives 0. Any other value gives 1. CtrlAlarmTime below uses the same
                // rule.
                node.InnerText = m_SoundLamp.CtrlVolume == TR3_DisableEnable.Disable ? "0" : "1";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/SoundLampInfo/CtrlAlarmTime");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = m_SoundLamp.CtrlAlarmTime == TR3_DisableEnable.Disable ? "0" : "1";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/SoundLampInfo/BuzzerType");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = Convert.ToString((byte)m_SoundLamp.BuzzerType);
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/SoundLampInfo/VoiceType");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = Convert.ToString((byte)m_SoundLamp.VoiceType);
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/SoundLampInfo/Volume");
            if (list.Count > 0)
            {
                node = list.Item(0);
                // Volume is converted without a cast and saved in Convert's decimal form.
                node.InnerText = Convert.ToString(m_SoundLamp.Volume);
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/SoundLampInfo/LampType");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = Convert.ToString((byte)m_SoundLamp.LampType);
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/SoundLampInfo/SoundLampTime");
            if (list.Count > 0)
            {
                node = list.Item(0);
                // SoundLampTime is saved as a plain number, like Volume.
                node.InnerText = Convert.ToString(m_SoundLamp.SoundLampTime);
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
        }
        #endregion
    }
}
