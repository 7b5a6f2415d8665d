/*
 * Writes the settings held in the class's m_ fields into an XmlDocument whose root element is
 * "configuration", with one private method per settings section. Every method follows the same
 * steps: select an element by a fixed path, take the first match, overwrite its text from the
 * matching field, and move on to the next setting. A path that finds nothing is skipped, so the
 * document must already contain each element; nothing here creates one. Enum fields become fixed
 * numeric codes, bools become "0" or "1", and numbers and strings become their text. The methods
 * share no state beyond the fields they read and the document they edit, so each touches only its
 * own section and they can be called in any order.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using LanmeTix;

namespace TR3CFManager
{
    partial class xmlTR3CFManager
    {
        #region save
        /// <summary>
        /// Writes the two buzzer settings into the CtrlBuzzerInfo section. Each setting is looked
        /// up on its own, so a document missing RequestResponse still has BuzzerSound written, and
        /// the other way round.
        /// </summary>
        private void SaveXml_CtrlBuzzerInfo(XmlDocument xmlDoc)
        {
            // node and list are reused for every setting. Each block reassigns both before use, so
            // nothing carries over from one setting to the next.
            XmlNode node;
            XmlNodeList list;

            // SelectNodes takes an XPath from the document node, so "configuration" must be the
            // name of the root element. A file with another root matches nothing, and this section
            // is left unchanged without any error.
            list = xmlDoc.SelectNodes("configuration/CtrlBuzzerInfo/RequestResponse");
            // Only the first match is written. If the section held RequestResponse twice, the
            // second element would keep its old text.
            if (list.Count > 0)
            {
                // The selected node is the live element inside xmlDoc, so setting its text changes
                // the caller's document directly. Setting InnerText also replaces any child
                // elements it had with a single text node.
                node = list.Item(0);
                // Disable is saved as 0 and every other value as 1. All the two-way choices in
                // this file have this shape, so a third enum member would be saved as 1.
                node.InnerText = m_CtrlBuzzer.RequestResponse == TR3_RequestResponse.Disable ? "0" : "1";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }

            list = xmlDoc.SelectNodes("configuration/CtrlBuzzerInfo/BuzzerSound");
            if (list.Count > 0)
            {
                node = list.Item(0);
                // This "0" is the fallback. A BuzzerSound value that none of the branches below
                // names leaves the element as "0", the same text as Sound00.
                node.InnerText = "0";
                // Sound00 to Sound08 are saved as 0 to 8 and SoundFF as 255, as in the LED/buzzer
                // section below.
                if (m_CtrlBuzzer.BuzzerSound == TR3_BuzzerSound.Sound00)
                    node.InnerText = "0";
                else if (m_CtrlBuzzer.BuzzerSound == TR3_BuzzerSound.Sound01)
                    node.InnerText = "1";
                else if (m_CtrlBuzzer.BuzzerSound == TR3_BuzzerSound.Sound02)
                    node.InnerText = "2";
                else if (m_CtrlBuzzer.BuzzerSound == TR3_BuzzerSound.Sound03)
                    node.InnerText = "3";
                else if (m_CtrlBuzzer.BuzzerSound == TR3_BuzzerSound.Sound04)
                    node.InnerText = "4";
                else if (m_CtrlBuzzer.BuzzerSound == TR3_BuzzerSound.Sound05)
                    node.InnerText = "5";
                else if (m_CtrlBuzzer.BuzzerSound == TR3_BuzzerSound.Sound06)
                    node.InnerText = "6";
                else if (m_CtrlBuzzer.BuzzerSound == TR3_BuzzerSound.Sound07)
                    node.InnerText = "7";
                else if (m_CtrlBuzzer.BuzzerSound == TR3_BuzzerSound.Sound08)
                    node.InnerText = "8";
                else if (m_CtrlBuzzer.BuzzerSound == TR3_BuzzerSound.SoundFF)
                    node.InnerText = "255";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
        }
        /// <summary>
        /// Writes the LED and buzzer control settings: port, LED mode, LED time, buzzer sound and
        /// buzzer time. The buzzer sound uses the same code table as SaveXml_CtrlBuzzerInfo but
        /// reads m_CtrlLEDBuzzer, so the two sections can hold different sounds.
        /// </summary>
        private void SaveXml_CtrlLEDBuzzerInfo(XmlDocument xmlDoc)
        {
            XmlNode node;
            XmlNodeList list;

            list = xmlDoc.SelectNodes("configuration/CtrlLEDBuzzerInfo/CtrlPort");
            if (list.Count > 0)
            {
                node = list.Item(0);
                // The fallback "0" is also the code for PortNone, so any port other than the three
                // named below writes the same text as PortNone.
                node.InnerText = "0";
                // The codes are fixed strings rather than taken from the enum values: PortNone
                // writes "0", Port01 writes "1" and Port03 writes "4". Changing a code means
                // editing this chain.
                if (m_CtrlLEDBuzzer.CtrlPort == TR3_CtrlPort.PortNone)
                    node.InnerText = "0";
                else if (m_CtrlLEDBuzzer.CtrlPort == TR3_CtrlPort.Port01)
                    node.InnerText = "1";
                else if (m_CtrlLEDBuzzer.CtrlPort == TR3_CtrlPort.Port03)
                    node.InnerText = "4";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/CtrlLEDBuzzerInfo/LEDMode");
            if (list.Count > 0)
            {
                node = list.Item(0);
                // LEDMode codes are SpecifiedTime 0, Blinking 1 and Always 2. An unlisted mode
                // keeps the "0" fallback and so writes the same text as SpecifiedTime.
                node.InnerText = "0";
                if (m_CtrlLEDBuzzer.LEDMode == TR3_LEDMode.SpecifiedTime)
                    node.InnerText = "0";
                else if (m_CtrlLEDBuzzer.LEDMode == TR3_LEDMode.Blinking)
                    node.InnerText = "1";
                else if (m_CtrlLEDBuzzer.LEDMode == TR3_LEDMode.Always)
                    node.InnerText = "2";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/CtrlLEDBuzzerInfo/LEDTime");
            if (list.Count > 0)
            {
                node = list.Item(0);
                // LEDTime is written as plain text through Convert.ToString with no range check,
                // so a value of 10 becomes "10".
                node.InnerText = Convert.ToString(m_CtrlLEDBuzzer.LEDTime);
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/CtrlLEDBuzzerInfo/BuzzerSound");
            if (list.Count > 0)
            {
                node = list.Item(0);
                // As in the CtrlBuzzerInfo section, a sound that no branch names falls back to
                // "0".
                node.InnerText = "0";
                if (m_CtrlLEDBuzzer.BuzzerSound == TR3_BuzzerSound.Sound00)
                    node.InnerText = "0";
                else if (m_CtrlLEDBuzzer.BuzzerSound == TR3_BuzzerSound.Sound01)
                    node.InnerText = "1";
                else if (m_CtrlLEDBuzzer.BuzzerSound == TR3_BuzzerSound.Sound02)
                    node.InnerText = "2";
                else if (m_CtrlLEDBuzzer.BuzzerSound == TR3_BuzzerSound.Sound03)
                    node.InnerText = "3";
                else if (m_CtrlLEDBuzzer.BuzzerSound == TR3_BuzzerSound.Sound04)
                    node.InnerText = "4";
                else if (m_CtrlLEDBuzzer.BuzzerSound == TR3_BuzzerSound.Sound05)
                    node.InnerText = "5";
                else if (m_CtrlLEDBuzzer.BuzzerSound == TR3_BuzzerSound.Sound06)
                    node.InnerText = "6";
                else if (m_CtrlLEDBuzzer.BuzzerSound == TR3_BuzzerSound.Sound07)
                    node.InnerText = "7";
                else if (m_CtrlLEDBuzzer.BuzzerSound == TR3_BuzzerSound.Sound08)
                    node.InnerText = "8";
                else if (m_CtrlLEDBuzzer.BuzzerSound == TR3_BuzzerSound.SoundFF)
                    node.InnerText = "255";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/CtrlLEDBuzzerInfo/BuzzerTime");
            if (list.Count > 0)
            {
                node = list.Item(0);
                // BuzzerTime is written as text in the same way as LEDTime, without a range check.
                node.InnerText = Convert.ToString(m_CtrlLEDBuzzer.BuzzerTime);
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
        }
        /// <summary>
        /// Writes the reader's action mode: scan mode, four two-way enum settings, serial speed,
        /// polling time and the WriteEEPROM flag. Scan mode and serial speed use explicit code
        /// tables; the rest are written as 0 or 1.
        /// </summary>
        private void SaveXml_RWActionModeInfo(XmlDocument xmlDoc)
        {
            XmlNode node;
            XmlNodeList list;

            list = xmlDoc.SelectNodes("configuration/RWActionModeInfo/ScanMode");
            if (list.Count > 0)
            {
                node = list.Item(0);
                // Scan mode codes are two-digit strings that are not consecutive: "00" to "03" for
                // the first four modes, then "24", "50" and "58". A mode outside the chain keeps
                // "00", the code for CommandScanMode.
                node.InnerText = "00";
                if (m_RWActionMode.ScanMode == TR3_ScanMode.CommandScanMode)
                    node.InnerText = "00";
                else if (m_RWActionMode.ScanMode == TR3_ScanMode.AutoScanMode)
                    node.InnerText = "01";
                else if (m_RWActionMode.ScanMode == TR3_ScanMode.TriggerScanMode)
                    node.InnerText = "02";
                else if (m_RWActionMode.ScanMode == TR3_ScanMode.PollingScanMode)
                    node.InnerText = "03";
                else if (m_RWActionMode.ScanMode == TR3_ScanMode.EASMode)
                    node.InnerText = "24";
                else if (m_RWActionMode.ScanMode == TR3_ScanMode.InventoryContinue)
                    node.InnerText = "50";
                else if (m_RWActionMode.ScanMode == TR3_ScanMode.RDLOOPMode)
                    node.InnerText = "58";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/RWActionModeInfo/AntiColision");
            if (list.Count > 0)
            {
                node = list.Item(0);
                // AntiColision must match the element name letter for letter, because XPath names
                // are case- and spelling-sensitive. A document spelling it differently would be
                // skipped.
                node.InnerText = m_RWActionMode.AntiColision == TR3_AntiColision.Disable ? "0" : "1";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/RWActionModeInfo/ReadAction");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = m_RWActionMode.ReadAction == TR3_ReadAction.Single ? "0" : "1";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/RWActionModeInfo/UseBuzzer");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = m_RWActionMode.UseBuzzer == TR3_UseBuzzer.Disable ? "0" : "1";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/RWActionModeInfo/SendData");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = m_RWActionMode.SendData == TR3_SendData.DataOnly ? "0" : "1";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/RWActionModeInfo/SerialSpd");
            if (list.Count > 0)
            {
                node = list.Item(0);
                // Unlike the other chains, the fallback here is "19200", so an unlisted speed is
                // saved as 19200 rather than 0. For example, Spd38400 takes the third branch and
                // writes "38400".
                node.InnerText = "19200";
                if (m_RWActionMode.SerialSpd == TR3_SerialSpd.Spd9600)
                    node.InnerText = "9600";
                else if (m_RWActionMode.SerialSpd == TR3_SerialSpd.Spd19200)
                    node.InnerText = "19200";
                else if (m_RWActionMode.SerialSpd == TR3_SerialSpd.Spd38400)
                    node.InnerText = "38400";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/RWActionModeInfo/PolTime");
            if (list.Count > 0)
            {
                node = list.Item(0);
                // PolTime goes in as the text of its value, with no limits applied.
                node.InnerText = Convert.ToString(m_RWActionMode.PolTime);
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/RWActionModeInfo/WriteEEPROM");
            if (list.Count > 0)
            {
                node = list.Item(0);
                // WriteEEPROM is a bool, so false writes "0" and true writes "1". Every bool in
                // this file is saved with this same pattern.
                node.InnerText = m_RWActionMode.WriteEEPROM == false ? "0" : "1";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
        }
        /// <summary>
        /// Writes the RF tag settings: protocol, modulation, subcarrier and the WriteEEPROM flag
        /// for this section.
        /// </summary>
        private void SaveXml_RFTagModeInfo(XmlDocument xmlDoc)
        {
            XmlNode node;
            XmlNodeList list;

            list = xmlDoc.SelectNodes("configuration/RFTagModeInfo/Protocol");
            if (list.Count > 0)
            {
                node = list.Item(0);
                // Protocol is the one two-way choice not saved as 0 or 1. ISO15693_1_4 writes "2",
                // and every other protocol writes "6", so any further protocol value would also be
                // saved as "6".
                node.InnerText = m_RFTagMode.Protocol == RFID_Protocol.ISO15693_1_4 ? "2" : "6";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/RFTagModeInfo/Modulation");
            if (list.Count > 0)
            {
                node = list.Item(0);
                // Percent10 writes "0" and any other modulation writes "1". Likewise, Dual
                // subcarrier writes "0" and any other subcarrier writes "1".
                node.InnerText = m_RFTagMode.Modulation == RFID_Modulation.Percent10 ? "0" : "1";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/RFTagModeInfo/Subcarrier");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = m_RFTagMode.Subcarrier == RFID_Subcarrier.Dual ? "0" : "1";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/RFTagModeInfo/WriteEEPROM");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = m_RFTagMode.WriteEEPROM == false ? "0" : "1";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
        }
        /// <summary>
        /// Writes the read input: start block, block length and the LockInfo flag.
        /// </summary>
        private void SaveXml_ReadInputInfo(XmlDocument xmlDoc)
        {
            XmlNode node;
            XmlNodeList list;

            list = xmlDoc.SelectNodes("configuration/ReadInputInfo/StartBlock");
            if (list.Count > 0)
            {
                node = list.Item(0);
                // StartBlock and BlockLength are written as text with no check that they fit a
                // tag. For example, start 0 and length 4 give "0" and "4".
                node.InnerText = Convert.ToString(m_ReadInput.StartBlock);
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/ReadInputInfo/BlockLength");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = Convert.ToString(m_ReadInput.BlockLength);
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/ReadInputInfo/LockInfo");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = m_ReadInput.LockInfo == false ? "0" : "1";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
        }
        /// <summary>
        /// Writes the write input in its text form: start block, data and tag type.
        /// SaveXml_WriteInputInfoBinary writes the same three fields from m_WriteInputBinary into
        /// its own section, so the two forms never overwrite each other.
        /// </summary>
        private void SaveXml_WriteInputInfo(XmlDocument xmlDoc)
        {
            XmlNode node;
            XmlNodeList list;

            list = xmlDoc.SelectNodes("configuration/WriteInputInfo/StartBlock");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = Convert.ToString(m_WriteInput.StartBlock);
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/WriteInputInfo/Data");
            if (list.Count > 0)
            {
                node = list.Item(0);
                // Data is written unchanged. Because InnerText stores it as a text node,
                // characters such as < or & are escaped when the document is serialized rather
                // than being read as markup.
                node.InnerText = m_WriteInput.Data;
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/WriteInputInfo/WriteTagType");
            if (list.Count > 0)
            {
                node = list.Item(0);
                // Other writes "0", and any other tag type writes "1".
                node.InnerText = m_WriteInput.WriteTagType == RFID_WriteTagType.Other ? "0" : "1";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
        }
        /// <summary>
        /// Writes the binary-form write input into WriteInputInfoBinary, with the same three fields
        /// and codes as the text form but read from m_WriteInputBinary.
        /// </summary>
        private void SaveXml_WriteInputInfoBinary(XmlDocument xmlDoc)
        {
            XmlNode node;
            XmlNodeList list;

            list = xmlDoc.SelectNodes("configuration/WriteInputInfoBinary/StartBlock");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = Convert.ToString(m_WriteInputBinary.StartBlock);
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/WriteInputInfoBinary/Data");
            if (list.Count > 0)
            {
                node = list.Item(0);
                // Data is a string here as well and goes in unchanged; no encoding or conversion
                // step happens in this method.
                node.InnerText = m_WriteInputBinary.Data;
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/WriteInputInfoBinary/WriteTagType");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = m_WriteInputBinary.WriteTagType == RFID_WriteTagType.Other ? "0" : "1";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
        }
        /// <summary>
        /// Writes the lock input: start block, block length and tag type, using the same codes as
        /// the write sections.
        /// </summary>
        private void SaveXml_LockInputInfo(XmlDocument xmlDoc)
        {
            XmlNode node;
            XmlNodeList list;

            list = xmlDoc.SelectNodes("configuration/LockInputInfo/StartBlock");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = Convert.ToString(m_LockInput.StartBlock);
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/LockInputInfo/BlockLength");
            if (list.Count > 0)
            {
                node = list.Item(0);
                // BlockLength is saved separately from StartBlock, and nothing here checks that
                // the two together stay within a tag's blocks.
                node.InnerText = Convert.ToString(m_LockInput.BlockLength);
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/LockInputInfo/WriteTagType");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = m_LockInput.WriteTagType == RFID_WriteTagType.Other ? "0" : "1";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
        }
        /// <summary>
        /// Writes the multi-block write input: start block, block length, data and tag type.
        /// </summary>
        private void SaveXml_WriteMultiBlockInfo(XmlDocument xmlDoc)
        {
            XmlNode node;
            XmlNodeList list;

            list = xmlDoc.SelectNodes("configuration/WriteMultiBlockInfo/StartBlock");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = Convert.ToString(m_WriteMultiBlock.StartBlock);
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/WriteMultiBlockInfo/BlockLength");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = Convert.ToString(m_WriteMultiBlock.BlockLength);
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/WriteMultiBlockInfo/Data");
            if (list.Count > 0)
            {
                node = list.Item(0);
                // Data and BlockLength are saved independently, and nothing here checks that the
                // length of Data matches BlockLength.
                node.InnerText = m_WriteMultiBlock.Data;
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/WriteMultiBlockInfo/WriteTagType");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = m_WriteMultiBlock.WriteTagType == RFID_WriteTagType.Other ? "0" : "1";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
        }
        /// <summary>
        /// Writes the binary-form multi-block write input from m_WriteMultiBlockBinary. It has the
        /// same four fields and codes as SaveXml_WriteMultiBlockInfo but goes to its own section.
        /// </summary>
        private void SaveXml_WriteMultiBlockInfoBinary(XmlDocument xmlDoc)
        {
            XmlNode node;
            XmlNodeList list;

            list = xmlDoc.SelectNodes("configuration/WriteMultiBlockInfoBinary/StartBlock");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = Convert.ToString(m_WriteMultiBlockBinary.StartBlock);
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/WriteMultiBlockInfoBinary/BlockLength");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = Convert.ToString(m_WriteMultiBlockBinary.BlockLength);
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/WriteMultiBlockInfoBinary/Data");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = m_WriteMultiBlockBinary.Data;
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/WriteMultiBlockInfoBinary/WriteTagType");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = m_WriteMultiBlockBinary.WriteTagType == RFID_WriteTagType.Other ? "0" : "1";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
        }
        /// <summary>
        /// Writes the single Data string of the simple write into SimpleWriteInfo.
        /// </summary>
        private void SaveXml_SimpleWriteInfo(XmlDocument xmlDoc)
        {
            XmlNode node;
            XmlNodeList list;

            list = xmlDoc.SelectNodes("configuration/SimpleWriteInfo/Data");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = m_SimpleWrite.Data;
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
        }
        /// <summary>
        /// Writes the Data string of the binary simple write into SimpleWriteInfoBinary, kept apart
        /// from the text form above.
        /// </summary>
        private void SaveXml_SimpleWriteInfoBinary(XmlDocument xmlDoc)
        {
            XmlNode node;
            XmlNodeList list;

            list = xmlDoc.SelectNodes("configuration/SimpleWriteInfoBinary/Data");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = m_SimpleWriteBinary.Data;
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
        }
        /// <summary>
        /// Writes the RDLoop command settings: move mode, start block, read byte length, AFI and
        /// the AFI option.
        /// </summary>
        private void SaveXml_RDLoopCmdInfo(XmlDocument xmlDoc)
        {
            XmlNode node;
            XmlNodeList list;

            list = xmlDoc.SelectNodes("configuration/RDLoopCmdInfo/MoveMode");
            if (list.Count > 0)
            {
                node = list.Item(0);
                // RDLOOP writes "0", and any other move mode writes "1".
                node.InnerText = m_RDLoopCmd.MoveMode == TR3_MoveMode.RDLOOP ? "0" : "1";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/RDLoopCmdInfo/StartBlock");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = Convert.ToString(m_RDLoopCmd.StartBlock);
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/RDLoopCmdInfo/ReadByteLength");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = Convert.ToString(m_RDLoopCmd.ReadByteLength);
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/RDLoopCmdInfo/AFI");
            if (list.Count > 0)
            {
                node = list.Item(0);
                // AFI goes through Convert.ToString. If it is held as a number, it comes out in
                // decimal, so 16 is written as "16", not as hex.
                node.InnerText = Convert.ToString(m_RDLoopCmd.AFI);
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/RDLoopCmdInfo/AFIOption");
            if (list.Count > 0)
            {
                node = list.Item(0);
                // Disable writes "0", and any other AFI option writes "1". The AFI value is
                // written whether or not the option is enabled.
                node.InnerText = m_RDLoopCmd.AFIOption == RFID_AFIOption.Disable ? "0" : "1";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
        }
        /// <summary>
        /// Writes the repeat settings: which command to repeat, the repeat count and the Unlimited
        /// flag.
        /// </summary>
        private void SaveXml_RepeatCmdInfo(XmlDocument xmlDoc)
        {
            XmlNode node;
            XmlNodeList list;

            list = xmlDoc.SelectNodes("configuration/RepeatCmdInfo/RepeatCmd");
            if (list.Count > 0)
            {
                node = list.Item(0);
                // The codes are the TR3_RepeatCmd values as two digits: Inventory "00" to
                // SimpleWrite "12", then the combined commands and DirectInput "13" to "27".
                node.InnerText = "00";
                // The chain names thirteen commands. Every other value falls to the last else,
                // which formats the enum's integer value with the "00" pattern: a value of 20
                // becomes "20", a value of 7 would become "07", and a value of 100 or more prints
                // all its digits.
                if (m_RepeatCmd.RepeatCmd == TR3_RepeatCmd.Inventory)
                    node.InnerText = "00";
                else if (m_RepeatCmd.RepeatCmd == TR3_RepeatCmd.ReadSingleBlock)
                    node.InnerText = "01";
                else if (m_RepeatCmd.RepeatCmd == TR3_RepeatCmd.WriteSingleBlock)
                    node.InnerText = "02";
                else if (m_RepeatCmd.RepeatCmd == TR3_RepeatCmd.WriteAFI)
                    node.InnerText = "03";
                else if (m_RepeatCmd.RepeatCmd == TR3_RepeatCmd.ReadMultiBlock)
                    node.InnerText = "04";
                else if (m_RepeatCmd.RepeatCmd == TR3_RepeatCmd.WriteMultiBlock)
                    node.InnerText = "05";
                else if (m_RepeatCmd.RepeatCmd == TR3_RepeatCmd.GetSystemInfo)
                    node.InnerText = "06";
                else if (m_RepeatCmd.RepeatCmd == TR3_RepeatCmd.GetMBlockSecSt)
                    node.InnerText = "07";
                else if (m_RepeatCmd.RepeatCmd == TR3_RepeatCmd.Inventory2)
                    node.InnerText = "08";
                else if (m_RepeatCmd.RepeatCmd == TR3_RepeatCmd.ReadBytes)
                    node.InnerText = "09";
                else if (m_RepeatCmd.RepeatCmd == TR3_RepeatCmd.WriteBytes)
                    node.InnerText = "10";
                else if (m_RepeatCmd.RepeatCmd == TR3_RepeatCmd.SimpleRead)
                    node.InnerText = "11";
                else if (m_RepeatCmd.RepeatCmd == TR3_RepeatCmd.SimpleWrite)
                    node.InnerText = "12";
                else
                    node.InnerText = ((int)m_RepeatCmd.RepeatCmd).ToString("00");
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/RepeatCmdInfo/RepeatCount");
            if (list.Count > 0)
            {
                node = list.Item(0);
                // RepeatCount is written as text even when Unlimited is true; the two settings are
                // saved independently of each other.
                node.InnerText = Convert.ToString(m_RepeatCmd.RepeatCount);
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/RepeatCmdInfo/Unlimited");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = m_RepeatCmd.Unlimited == false ? "0" : "1";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
        }
        /// <summary>
        /// Writes the single Data string of the direct input, unchanged, into DirectInputInfo.
        /// </summary>
        private void SaveXml_DirectInputInfo(XmlDocument xmlDoc)
        {
            XmlNode node;
            XmlNodeList list;

            list = xmlDoc.SelectNodes("configuration/DirectInputInfo/Data");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = m_DirectInput.Data;
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
        }
        /// <summary>
        /// Writes the one-byte EEPROM input: the input pattern, the address, the byte value and
        /// eight separate bit values. The byte value and all eight bits are written whatever
        /// InputPattern says, so the section holds both forms at once, and nothing here checks that
        /// they agree.
        /// </summary>
        private void SaveXml_EEPROMOneByteInfo(XmlDocument xmlDoc)
        {
            XmlNode node;
            XmlNodeList list;

            list = xmlDoc.SelectNodes("configuration/EEPROMOneByteInfo/InputPattern");
            if (list.Count > 0)
            {
                node = list.Item(0);
                // Byte writes "0", and any other input pattern writes "1".
                node.InnerText = m_EEPROMOneByte.InputPattern == TR3_InputPattern.Byte ? "0" : "1";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/EEPROMOneByteInfo/AddressNo");
            if (list.Count > 0)
            {
                node = list.Item(0);
                // AddressNo and ByteVal are written as plain text. For example, a byte value of
                // 255 becomes "255".
                node.InnerText = Convert.ToString(m_EEPROMOneByte.AddressNo);
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/EEPROMOneByteInfo/ByteVal");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = Convert.ToString(m_EEPROMOneByte.ByteVal);
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/EEPROMOneByteInfo/BitVal00");
            if (list.Count > 0)
            {
                node = list.Item(0);
                // BitVal00 to BitVal07 each get their own element, where val0 writes "0" and any
                // other value writes "1". For example, bits 1,0,1,0,0,0,0,0 fill BitVal00 to
                // BitVal07 with those same digits in that order.
                node.InnerText = m_EEPROMOneByte.BitVal00 == TR3_BitVal.val0 ? "0" : "1";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/EEPROMOneByteInfo/BitVal01");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = m_EEPROMOneByte.BitVal01 == TR3_BitVal.val0 ? "0" : "1";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/EEPROMOneByteInfo/BitVal02");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = m_EEPROMOneByte.BitVal02 == TR3_BitVal.val0 ? "0" : "1";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/EEPROMOneByteInfo/BitVal03");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = m_EEPROMOneByte.BitVal03 == TR3_BitVal.val0 ? "0" : "1";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/EEPROMOneByteInfo/BitVal04");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = m_EEPROMOneByte.BitVal04 == TR3_BitVal.val0 ? "0" : "1";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/EEPROMOneByteInfo/BitVal05");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = m_EEPROMOneByte.BitVal05 == TR3_BitVal.val0 ? "0" : "1";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/EEPROMOneByteInfo/BitVal06");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = m_EEPROMOneByte.BitVal06 == TR3_BitVal.val0 ? "0" : "1";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/EEPROMOneByteInfo/BitVal07");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = m_EEPROMOneByte.BitVal07 == TR3_BitVal.val0 ? "0" : "1";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
        }
        /// <summary>
        /// Writes the LAN settings: the IP address string and the DefaultPsw and DefaultIPAddr
        /// flags.
        /// </summary>
        private void SaveXml_LANConfPswInfo(XmlDocument xmlDoc)
        {
            XmlNode node;
            XmlNodeList list;

            list = xmlDoc.SelectNodes("configuration/LANConfPswInfo/IPAddr");
            if (list.Count > 0)
            {
                node = list.Item(0);
                // IPAddr is written exactly as the string it is held in, with no format check.
                node.InnerText = m_LANConfPsw.IPAddr;
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/LANConfPswInfo/DefaultPsw");
            if (list.Count > 0)
            {
                node = list.Item(0);
                // The two default flags are saved independently of IPAddr, so the address is
                // written even when DefaultIPAddr is true.
                node.InnerText = m_LANConfPsw.DefaultPsw == false ? "0" : "1";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
            list = xmlDoc.SelectNodes("configuration/LANConfPswInfo/DefaultIPAddr");
            if (list.Count > 0)
            {
                node = list.Item(0);
                node.InnerText = m_LANConfPsw.DefaultIPAddr == false ? "0" : "1";
                list.Item(0).ParentNode.ReplaceChild(node, list.Item(0));
            }
        }
        #endregion
    }
}
