/*
 * Writes four groups of reader settings, taken from the class's fields, as XML through an
 * XmlWriter that the caller supplies. Each CreateXml_ method first writes a section comment and
 * opens one element. For each setting it then writes one or more comments giving the setting's
 * meaning and its allowed codes, followed by a child element that holds the chosen code as text,
 * and at the end it closes the element. Enum settings become decimal code strings through
 * ternaries or switches, numeric ones go through Convert.ToString, and the IP address string is
 * written as it stands. The methods share only the writer and the settings fields, which they read
 * but never change, so one method's output does not depend on whether another has run.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using LanmeTix;

namespace TR3CFManager
{
    /// <summary>
    /// xmlTR3CFManager クラス　XML作成関数群
    /// </summary>
    partial class xmlTR3CFManager
    {

        /// <summary>
        /// Three of the methods pass a member's ToString() to WriteStartElement, so the member
        /// names are the XML element names: renaming LANConfPswInfo, BuzzerLampLEDRerayInfo or
        /// SoundLampInfo changes the element written. The integer values skip 23, 25 and 26, and
        /// nothing in this file reads them.
        /// </summary>
        private enum myxmlNode : int
        {
            /// <summary>
            /// None holds 0, the enum's default value, so a myxmlNode variable that has never been
            /// assigned compares equal to None.
            /// </summary>
            None = 0,
            ApplicationInfo = 1,
            RWInterfaceInfo = 2,
            WriteOneByteInfo = 3,
            CurUIDInfo = 4,
            CtrlLEDInfo = 5,
            CtrlBuzzerInfo = 6,
            CtrlLEDBuzzerInfo = 7,
            RWActionModeInfo = 8,
            RFTagModeInfo = 9,
            ReadInputInfo = 10,
            WriteInputInfo = 11,
            WriteInputInfoBinary = 12,
            LockInputInfo = 13,
            WriteMultiBlockInfo = 14,
            WriteMultiBlockInfoBinary = 15,
            SimpleWriteInfo = 16,
            SimpleWriteInfoBinary = 17,
            RDLoopCmdInfo = 18,
            RepeatCmdInfo = 19,
            DirectInputInfo = 20,
            EEPROMOneByte = 21,
            LANConfPswInfo = 22,
            BuzzerLampLEDRerayInfo = 24,
            SoundLampInfo = 27,
        }

        /// <summary>
        /// Writes EEPROMOneByteInfo from m_EEPROMOneByte. Both the byte value and all eight bit
        /// flags are written whichever InputPattern is selected. The element name here is a literal
        /// string; myxmlNode.EEPROMOneByte.ToString() would give "EEPROMOneByte" instead, so
        /// switching this call to the enum would change the output.
        /// </summary>
        private void CreateXml_EEPROMOneByteInfo(XmlWriter xmlWr)
        {
            // sval holds each element's text and ss holds each comment's text; both are reused for
            // every item and set again just before each use, so their initial empty values are
            // never written.
            string sval = "";
            string ss = "";

            // ｺﾒﾝﾄ
            ss = "EEPROM1byte書込みに関する設定";
            // The section comment is written before WriteStartElement, so it appears just ahead of
            // the element rather than inside it. XmlWriter.WriteComment throws ArgumentException
            // if its text contains "--" or ends with "-", and every comment string in these
            // methods must keep to that rule.
            xmlWr.WriteComment(ss);

            // EEPROMOneByteInfo
            xmlWr.WriteStartElement("EEPROMOneByteInfo");

            // Each setting is preceded by a label comment and, for coded settings, one comment per
            // allowed code in the form "code:meaning", so the file describes its own values to
            // anyone editing it by hand.
            ss = "入力方法";
            xmlWr.WriteComment(ss);

            ss= "0:ﾊﾞｲﾄ単位";
            xmlWr.WriteComment(ss);
            ss = "1:ﾋﾞｯﾄ単位";
            xmlWr.WriteComment(ss);

            // InputPattern
            sval = m_EEPROMOneByte.InputPattern == TR3_InputPattern.Byte ? "0" : "1";
            // Only TR3_InputPattern.Byte gives "0"; every other value, including any pattern added
            // later, is written as "1".
            xmlWr.WriteElementString("InputPattern", sval);

            ss = "ｱﾄﾞﾚｽ番号";
            xmlWr.WriteComment(ss);

            // AddressNo
            sval = System.Convert.ToString(m_EEPROMOneByte.AddressNo);
            // AddressNo and ByteVal are written as Convert.ToString renders them, in decimal
            // digits, and this method applies no range check.
            xmlWr.WriteElementString("AddressNo", sval);

            ss = "ﾊﾞｲﾄ値";
            xmlWr.WriteComment(ss);

            // ByteVal
            sval = System.Convert.ToString(m_EEPROMOneByte.ByteVal);
            xmlWr.WriteElementString("ByteVal", sval);

            ss = "ﾋﾞｯﾄ0";
            xmlWr.WriteComment(ss);

            // BitVal00
            sval = m_EEPROMOneByte.BitVal00 == TR3_BitVal.val0 ? "0" : "1";
            // Each element from BitVal00 to BitVal07 writes "0" for TR3_BitVal.val0 and "1" for
            // anything else, and each has its own label comment.
            xmlWr.WriteElementString("BitVal00", sval);

            ss = "ﾋﾞｯﾄ1";
            xmlWr.WriteComment(ss);

            // BitVal01
            sval = m_EEPROMOneByte.BitVal01 == TR3_BitVal.val0 ? "0" : "1";
            xmlWr.WriteElementString("BitVal01", sval);

            ss = "ﾋﾞｯﾄ2";
            xmlWr.WriteComment(ss);

            // BitVal02
            sval = m_EEPROMOneByte.BitVal02 == TR3_BitVal.val0 ? "0" : "1";
            xmlWr.WriteElementString("BitVal02", sval);

            ss = "ﾋﾞｯﾄ3";
            xmlWr.WriteComment(ss);

            // BitVal03
            sval = m_EEPROMOneByte.BitVal03 == TR3_BitVal.val0 ? "0" : "1";
            xmlWr.WriteElementString("BitVal03", sval);

            ss = "ﾋﾞｯﾄ4";
            xmlWr.WriteComment(ss);

            // BitVal04
            sval = m_EEPROMOneByte.BitVal04 == TR3_BitVal.val0 ? "0" : "1";
            xmlWr.WriteElementString("BitVal04", sval);

            ss = "ﾋﾞｯﾄ5";
            xmlWr.WriteComment(ss);

            // BitVal05
            sval = m_EEPROMOneByte.BitVal05 == TR3_BitVal.val0 ? "0" : "1";
            xmlWr.WriteElementString("BitVal05", sval);

            ss = "ﾋﾞｯﾄ6";
            xmlWr.WriteComment(ss);

            // BitVal06
            sval = m_EEPROMOneByte.BitVal06 == TR3_BitVal.val0 ? "0" : "1";
            xmlWr.WriteElementString("BitVal06", sval);

            ss = "ﾋﾞｯﾄ7";
            xmlWr.WriteComment(ss);

            // BitVal07
            sval = m_EEPROMOneByte.BitVal07 == TR3_BitVal.val0 ? "0" : "1";
            // This is the last child. The WriteEndElement that follows closes EEPROMOneByteInfo,
            // which returns the writer to the nesting depth it had when the method was entered.
            xmlWr.WriteElementString("BitVal07", sval);
            
            // </EEPROMOneByteInfo>
            xmlWr.WriteEndElement();

        }
        /// <summary>
        /// Writes LANConfPswInfo from m_LANConfPsw: the IP address string and two flags for using
        /// the factory-default password and the factory-default IP address. No element carries a
        /// password value; the only trace of the password is a comment whose text is an empty Psw
        /// tag.
        /// </summary>
        private void CreateXml_LANConfPswInfo(XmlWriter xmlWr)
        {
            string sval = "";
            string ss = "";

            // ｺﾒﾝﾄ
            ss = "LANｲﾝﾀｰﾌｪｰｽ設定ﾛｸﾞｲﾝに関する設定";
            xmlWr.WriteComment(ss);

            // LANConfPswInfo
            xmlWr.WriteStartElement(myxmlNode.LANConfPswInfo.ToString());

            ss = "IPｱﾄﾞﾚｽ";
            xmlWr.WriteComment(ss);

            // IPAddr
            sval = m_LANConfPsw.IPAddr;
            // IPAddr is passed through unchanged, with no format check in this method;
            // WriteElementString escapes characters such as & and < in the text itself.
            xmlWr.WriteElementString("IPAddr", sval);

            ss = "ﾊﾟｽﾜｰﾄﾞ";
            xmlWr.WriteComment(ss);
            ss = "<Psw></Psw>";
            // Because this text goes to WriteComment, its angle brackets stay literal inside the
            // XML comment, and a parser reading the file finds no Psw element.
            xmlWr.WriteComment(ss);

            ss = "工場出荷時ﾊﾟｽﾜｰﾄﾞの利用";
            xmlWr.WriteComment(ss);
            ss = "0:無効";
            xmlWr.WriteComment(ss);
            ss = "1:有効";
            xmlWr.WriteComment(ss);

            // DefaultPsw
            sval = m_LANConfPsw.DefaultPsw == false ? "0" : "1";
            // Both bool flags write false as "0" and true as "1", which matches the 0/1 legend
            // written just before each of them.
            xmlWr.WriteElementString("DefaultPsw", sval);

            ss = "工場出荷時IPｱﾄﾞﾚｽの利用";
            xmlWr.WriteComment(ss);
            ss = "0:無効";
            xmlWr.WriteComment(ss);
            ss = "1:有効";
            xmlWr.WriteComment(ss);

            // DefaultIPAddr
            sval = m_LANConfPsw.DefaultIPAddr == false ? "0" : "1";
            xmlWr.WriteElementString("DefaultIPAddr", sval);

            // </LANConfPswInfo>
            xmlWr.WriteEndElement();

        }

        /// <summary>
        /// Writes BuzzerLampLEDRerayInfo with fifteen on/off outputs from m_BuzzerLampLEDReray.
        /// Every output follows the same four calls: a label comment, the "0:OFF" and "1:ON" legend
        /// comments, then the element. The element order is fixed by the order of the statements.
        /// </summary>
        private void CreateXml_BuzzerLampLEDRerayInfo(XmlWriter xmlWr)
        {
            string sval = "";
            string ss = "";

            // ｺﾒﾝﾄ
            ss = "ﾌﾞｻﾞｰ／ﾗﾝﾌﾟ／LED／ﾘﾚｰの制御に関する設定";
            xmlWr.WriteComment(ss);

            // BuzzerLampLEDRerayInfo
            xmlWr.WriteStartElement(myxmlNode.BuzzerLampLEDRerayInfo.ToString());

            ss = "入側のﾌﾞｻﾞｰ（音声）出力";
            xmlWr.WriteComment(ss);
            ss = "0:OFF";
            xmlWr.WriteComment(ss);
            ss = "1:ON";
            xmlWr.WriteComment(ss);

            // INSound
            sval = m_BuzzerLampLEDReray.INSound == TR3_OFFON.OFF ? "0" : "1";
            // TR3_OFFON.OFF gives "0" and any other value gives "1"; every output in this method
            // follows the same rule.
            xmlWr.WriteElementString("INSound", sval);

            ss = "出側のﾌﾞｻﾞｰ（音声）出力";
            xmlWr.WriteComment(ss);
            ss = "0:OFF";
            xmlWr.WriteComment(ss);
            ss = "1:ON";
            xmlWr.WriteComment(ss);

            // OUTSound
            sval = m_BuzzerLampLEDReray.OUTSound == TR3_OFFON.OFF ? "0" : "1";
            xmlWr.WriteElementString("OUTSound", sval);

            ss = "ｴﾗｰ時のﾌﾞｻﾞｰ（音声）出力";
            xmlWr.WriteComment(ss);
            ss = "0:OFF";
            xmlWr.WriteComment(ss);
            ss = "1:ON";
            xmlWr.WriteComment(ss);

            // ERRSound
            sval = m_BuzzerLampLEDReray.ERRSound == TR3_OFFON.OFF ? "0" : "1";
            xmlWr.WriteElementString("ERRSound", sval);

            ss = "ﾒｲﾝｱﾝﾃﾅのﾗﾝﾌﾟ点灯";
            xmlWr.WriteComment(ss);
            ss = "0:OFF";
            xmlWr.WriteComment(ss);
            ss = "1:ON";
            xmlWr.WriteComment(ss);

            // MainAntLamp
            sval = m_BuzzerLampLEDReray.MainAntLamp == TR3_OFFON.OFF ? "0" : "1";
            xmlWr.WriteElementString("MainAntLamp", sval);

            ss = "ｻﾌﾞｱﾝﾃﾅ1のﾗﾝﾌﾟ点灯";
            xmlWr.WriteComment(ss);
            ss = "0:OFF";
            xmlWr.WriteComment(ss);
            ss = "1:ON";
            xmlWr.WriteComment(ss);

            // SubAnt1Lamp
            sval = m_BuzzerLampLEDReray.SubAnt1Lamp == TR3_OFFON.OFF ? "0" : "1";
            xmlWr.WriteElementString("SubAnt1Lamp", sval);

            ss = "ｻﾌﾞｱﾝﾃﾅ2のﾗﾝﾌﾟ点灯";
            xmlWr.WriteComment(ss);
            ss = "0:OFF";
            xmlWr.WriteComment(ss);
            ss = "1:ON";
            xmlWr.WriteComment(ss);

            // SubAnt2Lamp
            sval = m_BuzzerLampLEDReray.SubAnt2Lamp == TR3_OFFON.OFF ? "0" : "1";
            xmlWr.WriteElementString("SubAnt2Lamp", sval);

            ss = "ｻﾌﾞｱﾝﾃﾅ3のﾗﾝﾌﾟ点灯";
            xmlWr.WriteComment(ss);
            ss = "0:OFF";
            xmlWr.WriteComment(ss);
            ss = "1:ON";
            xmlWr.WriteComment(ss);

            // SubAnt3Lamp
            sval = m_BuzzerLampLEDReray.SubAnt3Lamp == TR3_OFFON.OFF ? "0" : "1";
            xmlWr.WriteElementString("SubAnt3Lamp", sval);

            ss = "入側のﾊﾟﾈﾙLED点灯";
            xmlWr.WriteComment(ss);
            ss = "0:OFF";
            xmlWr.WriteComment(ss);
            ss = "1:ON";
            xmlWr.WriteComment(ss);

            // INPanelLED
            sval = m_BuzzerLampLEDReray.INPanelLED == TR3_OFFON.OFF ? "0" : "1";
            xmlWr.WriteElementString("INPanelLED", sval);

            ss = "出側のﾊﾟﾈﾙLED点灯";
            xmlWr.WriteComment(ss);
            ss = "0:OFF";
            xmlWr.WriteComment(ss);
            ss = "1:ON";
            xmlWr.WriteComment(ss);

            // OUTPanelLED
            sval = m_BuzzerLampLEDReray.OUTPanelLED == TR3_OFFON.OFF ? "0" : "1";
            xmlWr.WriteElementString("OUTPanelLED", sval);

            ss = "ｴﾗｰ時のﾊﾟﾈﾙLED点灯";
            xmlWr.WriteComment(ss);
            ss = "0:OFF";
            xmlWr.WriteComment(ss);
            ss = "1:ON";
            xmlWr.WriteComment(ss);

            // ERRPanelLED
            sval = m_BuzzerLampLEDReray.ERRPanelLED == TR3_OFFON.OFF ? "0" : "1";
            xmlWr.WriteElementString("ERRPanelLED", sval);

            ss = "外部ﾘﾚｰ出力LED点灯";
            xmlWr.WriteComment(ss);
            ss = "0:OFF";
            xmlWr.WriteComment(ss);
            ss = "1:ON";
            xmlWr.WriteComment(ss);

            // ExternalRerayLED
            sval = m_BuzzerLampLEDReray.ExternalRerayLED == TR3_OFFON.OFF ? "0" : "1";
            xmlWr.WriteElementString("ExternalRerayLED", sval);

            ss = "ｷｬﾘｱ出力LED点灯";
            xmlWr.WriteComment(ss);
            ss = "0:OFF";
            xmlWr.WriteComment(ss);
            ss = "1:ON";
            xmlWr.WriteComment(ss);

            // CarrierLED
            sval = m_BuzzerLampLEDReray.CarrierLED == TR3_OFFON.OFF ? "0" : "1";
            xmlWr.WriteElementString("CarrierLED", sval);

            ss = "外部ﾘﾚｰ出力1（CN7）";
            xmlWr.WriteComment(ss);
            ss = "0:OFF";
            xmlWr.WriteComment(ss);
            ss = "1:ON";
            xmlWr.WriteComment(ss);

            // ExternalRerayOUT1
            sval = m_BuzzerLampLEDReray.ExternalRerayOUT1 == TR3_OFFON.OFF ? "0" : "1";
            // The connector names in these three labels appear only in the comment text; the
            // element names ExternalRerayOUT1 to ExternalRerayOUT3 carry just the output number.
            xmlWr.WriteElementString("ExternalRerayOUT1", sval);

            ss = "外部ﾘﾚｰ出力2（CN8）";
            xmlWr.WriteComment(ss);
            ss = "0:OFF";
            xmlWr.WriteComment(ss);
            ss = "1:ON";
            xmlWr.WriteComment(ss);

            // ExternalRerayOUT2
            sval = m_BuzzerLampLEDReray.ExternalRerayOUT2 == TR3_OFFON.OFF ? "0" : "1";
            xmlWr.WriteElementString("ExternalRerayOUT2", sval);

            ss = "外部ﾘﾚｰ出力3（CN9）";
            xmlWr.WriteComment(ss);
            ss = "0:OFF";
            xmlWr.WriteComment(ss);
            ss = "1:ON";
            xmlWr.WriteComment(ss);

            // ExternalRerayOUT3
            sval = m_BuzzerLampLEDReray.ExternalRerayOUT3 == TR3_OFFON.OFF ? "0" : "1";
            xmlWr.WriteElementString("ExternalRerayOUT3", sval);

            // </BuzzerLampLEDRerayInfo>
            xmlWr.WriteEndElement();

        }

        /// <summary>
        /// Writes SoundLampInfo from m_SoundLamp: the sound type, two enable flags, the buzzer
        /// pattern, the voice type, the volume, the lamp type and a time value. The enum settings
        /// go through switch statements that spell out each code, so the number written comes from
        /// the case labels and not from the enum's underlying values.
        /// </summary>
        private void CreateXml_SoundLampInfo(XmlWriter xmlWr)
        {
            string sval = "";
            string ss = "";

            // ｺﾒﾝﾄ
            ss = "音声＆ﾗﾝﾌﾟの制御に関する設定";
            xmlWr.WriteComment(ss);

            // SoundLampInfo
            xmlWr.WriteStartElement(myxmlNode.SoundLampInfo.ToString());

            ss = "音の選択に関する設定";
            xmlWr.WriteComment(ss);
            ss = "0:制御しない";
            xmlWr.WriteComment(ss);
            ss = "1:ﾌﾞｻﾞｰ";
            xmlWr.WriteComment(ss);
            ss = "2:音声";
            xmlWr.WriteComment(ss);

            // SelectSoundType
            sval = "0";
            // sval is set to "0" before each switch, so a value that matches no case, such as an
            // integer cast to the enum, is written as "0", the same as None or type0.
            switch (m_SoundLamp.SelectSoundType)
            {
                case TR3_SelectSoundType.None:
                    sval = "0";
                    break;
                case TR3_SelectSoundType.Buzzer:
                    sval = "1";
                    break;
                case TR3_SelectSoundType.Voice:
                    sval = "2";
                    break;
            }
            xmlWr.WriteElementString("SelectSoundType", sval);

            ss = "音量の制御に関する設定";
            xmlWr.WriteComment(ss);
            ss = "0:無効";
            xmlWr.WriteComment(ss);
            ss = "1:有効";
            xmlWr.WriteComment(ss);

            // CtrlVolume
            sval = m_SoundLamp.CtrlVolume == TR3_DisableEnable.Disable ? "0" : "1";
            // Disable writes "0"; any other TR3_DisableEnable value writes "1". CtrlAlarmTime
            // below follows the same rule.
            xmlWr.WriteElementString("CtrlVolume", sval);

            ss = "鳴動／点灯時間制御に関する設定";
            xmlWr.WriteComment(ss);
            ss = "0:無効";
            xmlWr.WriteComment(ss);
            ss = "1:有効";
            xmlWr.WriteComment(ss);

            // CtrlAlarmTime
            sval = m_SoundLamp.CtrlAlarmTime == TR3_DisableEnable.Disable ? "0" : "1";
            xmlWr.WriteElementString("CtrlAlarmTime", sval);

            ss = "鳴動／点灯時間制御に関する設定";
            xmlWr.WriteComment(ss);
            ss = "0:ﾋﾟｰ";
            xmlWr.WriteComment(ss);
            ss = "1:ﾋﾟｯﾋﾟｯﾋﾟｯﾋﾟ";
            xmlWr.WriteComment(ss);
            ss = "2:ﾋﾟﾋﾟﾋﾟﾋﾟﾋﾟﾋﾟﾋﾟ";
            xmlWr.WriteComment(ss);
            ss = "3:ﾋﾟｰﾋﾟﾋﾟﾋﾟｰ";
            xmlWr.WriteComment(ss);

            // BuzzerType
            sval = "0";
            // The types type0 to type3 write "0" to "3", in line with the four pattern entries in
            // the legend just above; any other value keeps the preset "0".
            switch (m_SoundLamp.BuzzerType)
            {
                case TR3_GateBuzzerType.type0:
                    sval = "0";
                    break;
                case TR3_GateBuzzerType.type1:
                    sval = "1";
                    break;
                case TR3_GateBuzzerType.type2:
                    sval = "2";
                    break;
                case TR3_GateBuzzerType.type3:
                    sval = "3";
                    break;
            }
            xmlWr.WriteElementString("BuzzerType", sval);

            ss = "ｹﾞｰﾄの音声種別に関する設定";
            xmlWr.WriteComment(ss);
            ss = "0:おはようございます。";
            xmlWr.WriteComment(ss);
            ss = "1:お疲れ様でした。";
            xmlWr.WriteComment(ss);
            ss = "2:いってらっしゃい。";
            xmlWr.WriteComment(ss);
            ss = "3:おかえりなさい。";
            xmlWr.WriteComment(ss);
            ss = "4:ﾋﾟﾝﾎﾟﾝﾊﾟﾝﾎﾟﾝ（音階：右上がり）";
            xmlWr.WriteComment(ss);
            ss = "5:ﾋﾟﾝﾎﾟﾝﾊﾟﾝﾎﾟﾝ（音階：右下がり）";
            xmlWr.WriteComment(ss);
            ss = "6:ｳｰ";
            xmlWr.WriteComment(ss);
            ss = "7:ﾋﾟﾝﾎﾟﾝﾊﾟﾝﾎﾟﾝ（音階：右上がり後右下がり）";
            xmlWr.WriteComment(ss);
            ss = "8:ｶｳﾝﾀまでお戻り下さい。";
            xmlWr.WriteComment(ss);
            ss = "9:不正持出です。ｶｳﾝﾀまでお戻り下さい。";
            xmlWr.WriteComment(ss);
            ss = "10:ｶｰﾄﾞ読取りエラーです。";
            xmlWr.WriteComment(ss);
            ss = "11:ここから先は立ち入り禁止です。";
            xmlWr.WriteComment(ss);
            ss = "12:ﾋﾟｰ";
            xmlWr.WriteComment(ss);
            ss = "13:ﾋﾟｯﾋﾟｯﾋﾟｯﾋﾟ";
            xmlWr.WriteComment(ss);
            ss = "14:ﾋﾟﾋﾟﾋﾟﾋﾟﾋﾟﾋﾟﾋﾟ";
            xmlWr.WriteComment(ss);
            ss = "15:ﾋﾟｰﾋﾟﾋﾟﾋﾟｰ";
            xmlWr.WriteComment(ss);

            // VoiceType
            sval = "0";
            // Codes are written in decimal, so the letter-suffixed members typeA to typeF become
            // two-digit strings. For example, typeC reaches the case that sets "12" and typeF
            // gives "15", matching legend entries 10 to 15.
            switch (m_SoundLamp.VoiceType)
            {
                case TR3_GateVoiceType.type0:
                    sval = "0";
                    break;
                case TR3_GateVoiceType.type1:
                    sval = "1";
                    break;
                case TR3_GateVoiceType.type2:
                    sval = "2";
                    break;
                case TR3_GateVoiceType.type3:
                    sval = "3";
                    break;
                case TR3_GateVoiceType.type4:
                    sval = "4";
                    break;
                case TR3_GateVoiceType.type5:
                    sval = "5";
                    break;
                case TR3_GateVoiceType.type6:
                    sval = "6";
                    break;
                case TR3_GateVoiceType.type7:
                    sval = "7";
                    break;
                case TR3_GateVoiceType.type8:
                    sval = "8";
                    break;
                case TR3_GateVoiceType.type9:
                    sval = "9";
                    break;
                case TR3_GateVoiceType.typeA:
                    sval = "10";
                    break;
                case TR3_GateVoiceType.typeB:
                    sval = "11";
                    break;
                case TR3_GateVoiceType.typeC:
                    sval = "12";
                    break;
                case TR3_GateVoiceType.typeD:
                    sval = "13";
                    break;
                case TR3_GateVoiceType.typeE:
                    sval = "14";
                    break;
                case TR3_GateVoiceType.typeF:
                    sval = "15";
                    break;
            }
            xmlWr.WriteElementString("VoiceType", sval);

            ss = "音量";
            xmlWr.WriteComment(ss);

            // Volume
            sval = System.Convert.ToString(m_SoundLamp.Volume);
            // Volume and SoundLampTime are written as Convert.ToString renders them, with no range
            // check here, and their comments give no allowed range.
            xmlWr.WriteElementString("Volume", sval);

            ss = "ｹﾞｰﾄのﾗﾝﾌﾟ種別に関する設定";
            xmlWr.WriteComment(ss);
            ss = "0:消灯";
            xmlWr.WriteComment(ss);
            ss = "1:点滅";
            xmlWr.WriteComment(ss);
            ss = "2:点灯";
            xmlWr.WriteComment(ss);
            ss = "3:ﾌﾗｯｼﾝｸﾞ";
            xmlWr.WriteComment(ss);

            // LampType
            sval = "0";
            // The same preset-and-switch rule applies here: type0 to type3 write "0" to "3", and
            // anything else stays "0".
            switch (m_SoundLamp.LampType)
            {
                case TR3_GateLampType.type0:
                    sval = "0";
                    break;
                case TR3_GateLampType.type1:
                    sval = "1";
                    break;
                case TR3_GateLampType.type2:
                    sval = "2";
                    break;
                case TR3_GateLampType.type3:
                    sval = "3";
                    break;
            }
            xmlWr.WriteElementString("LampType", sval);

            ss = "音声／ﾗﾝﾌﾟ制御時間に関する設定";
            xmlWr.WriteComment(ss);

            // SoundLampTime
            sval = System.Convert.ToString(m_SoundLamp.SoundLampTime);
            // SoundLampTime is the last child. The end element that follows closes SoundLampInfo
            // and leaves the writer at the depth it had when the method began.
            xmlWr.WriteElementString("SoundLampTime", sval);

            // </SoundLampInfo>
            xmlWr.WriteEndElement();

        }
    }
}
