/*
 * Turns traffic with a TR3 reader/writer into log lines, stored settings and list rows on the main
 * window. The constructor subscribes to the controller's send and reply events and starts a
 * background thread that runs UpdateWinForm. The reply handler decodes each reply according to the
 * command it answers, keeps decoded values in the m_local fields or in m_xmlTR3CFManager, and for
 * most query replies marks m_chkWaiter as done. Log and grid output never touches the controls
 * from the event thread: entries are handed to EnqueueLog or EnqueueGrid, and the background
 * thread takes UpdateLogData items from m_Queue and invokes AddLog or AddGrid on the UI thread,
 * one item at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;
using LanmeTix;
using System.Threading;
using System.Diagnostics;
using RF_CommonLib;

namespace TR3CFManager
{    
    public partial class FrmMain : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Settings object shared by several paths: the reply handler reads and writes back its
        /// RWActionMode and RFTagMode, and UpdateMenu reads Application.RWType from it for the
        /// window title.
        /// </summary>
        private xmlTR3CFManager m_xmlTR3CFManager = new xmlTR3CFManager();
        /// <summary>
        /// Controller whose TR3SendCmd and TR3Event events feed this form; the constructor
        /// subscribes to both before the display thread starts.
        /// </summary>
        private TR3RWController m_TR3Ctrl = new TR3RWController();
        /// <summary>
        /// Run flag of the UpdateWinForm loop: the loop sets it true on entry, checks it on every
        /// pass and before handling each dequeued item, and its finally block sets it false;
        /// clearing it from elsewhere makes the loop stop.
        /// </summary>
        private bool UpdateWinFormRunning = false;
        /// <summary>
        /// UpdateWinForm's finally block sets this waiter's ExitTimer when the display thread
        /// leaves its loop, whether it stopped through the run flag or an exception.
        /// </summary>
        private chkWaiter m_UpdateWinFormThreadEndWaiter = new chkWaiter();
        /// <summary>
        /// Held around each Invoke of AddLogDel and AddGridDel in UpdateWinForm.
        /// </summary>
        private Object lockobj = new Object();
        /// <summary>
        /// Holds UpdateLogData items that UpdateWinForm drains; each Dequeue is done under a lock
        /// on the queue itself.
        /// </summary>
        private Queue m_Queue = new Queue();
        private bool m_fLogStop   = false;
        /// <summary>
        /// ROM version as a three-digit number built from the GetROMVersion reply, e.g. the digits
        /// 1, 2 and 3 give 123.
        /// </summary>
        private int     m_RWVersion;
        /// <summary>
        /// Set from the GetROMVersion reply: TRF when the series text is exactly "TRF", S6700 for
        /// any other text.
        /// </summary>
        private TR3_RWSerise m_RWSerise;
        private byte m_localDSFID = 0;
        private int m_localInv2Count = 0;
        /// <summary>
        /// UIDs collected from SendUID replies; only 8-byte UIDs are added, and each add is done
        /// under a lock on this list.
        /// </summary>
        private List<byte[]> m_localInv2UID = new List<byte[]>();
        private byte m_localAFI = 0;
        /// <summary>
        /// Block count and block size (next field) come from GetSystemInfo and are stored one
        /// higher than the raw reply values, the same numbers the log shows.
        /// </summary>
        private byte m_localBlockCount = 0;
        private byte m_localBlockSize = 0;
        private string m_localRWModelName = "";
        private RFTagChipType m_localTagChipType = RFTagChipType.None;
        private byte m_localEEPROMByte = 0;
        /// <summary>
        /// The reply handler sets its ExitTimer once a reply to a command it waits for has been
        /// processed, writing it only while it is still false.
        /// </summary>
        private chkWaiter m_chkWaiter = new chkWaiter();
        private chkWaitTimer m_chkWaitTimer = new chkWaitTimer();
        /// <summary>
        /// This field and the next two are set by the Get replies for anti-collision mode, RF
        /// carrier setting and RF communication; a code the handler does not map leaves each at its
        /// first value.
        /// </summary>
        private TR3_AntiColMode m_localAntiColMode = TR3_AntiColMode.Normal;
        private TR3_RFCarrierSettingType m_localRFCarrierSettingType = TR3_RFCarrierSettingType.type01;
        private TR3_RFCommunication m_localRFCommunication = TR3_RFCommunication.Normal;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FrmMain()
        {
            InitializeComponent();
            // Both handlers are attached before the display thread starts, so replies arriving
            // right after construction are logged.
            m_TR3Ctrl.TR3SendCmd += new TR3RWController.TR3SendCmdHandler(m_TR3Ctrl_TR3SendCmd);
            m_TR3Ctrl.TR3Event += new TR3RWController.TR3EventHandler(m_TR3Ctrl_TR3Event);
            // These delegates are what UpdateWinForm passes to Invoke, so AddLog and AddGrid run
            // on the UI thread rather than on the display thread.
            AddLogDel = AddLog;
            AddGridDel = AddGrid;
            RepeatCmdDel = UpdateFormRepeatCmd;
            //  画面更新処理スレッド開始
            UpdateWinFormThread = new Thread(UpdateWinForm);
            // The display thread runs from construction until UpdateWinFormRunning is cleared or
            // an exception ends it.
            UpdateWinFormThread.Start();
        }

        /// <summary>
        /// Every outgoing command frame is logged as a send entry, its bytes formatted as hex.
        /// </summary>
        private void m_TR3Ctrl_TR3SendCmd(object sender, byte[] e)
        {
            this.EnqueueLog(LogType.send, functionGroup.ByteArrayToHexString(e, true));
        }


        /// <summary>
        /// Dispatches on e.SendCommand, the command the reply belongs to. Most query and read
        /// replies are logged field by field, kept in fields or in m_xmlTR3CFManager, and then set
        /// m_chkWaiter.ExitTimer. NACK, the Set and write replies other than SetTransmitSignal,
        /// SendUID and the continuous reads that fill the grid leave the waiter alone. Any
        /// exception inside, such as a non-digit version character or a reply too short for the
        /// index used, ends handling at that point without setting the waiter.
        /// </summary>
        private void m_TR3Ctrl_TR3Event(object sender, TR3EventArgs e)
        {
            string sTemp = "";
            RWActionModeInfo AMInfo = new RWActionModeInfo();
            RFTagModeInfo TMInfo = new RFTagModeInfo();
            int romVersion = 0;
            string seriesText = "";
            CmdGetSystemInfo getSystemInfo = new CmdGetSystemInfo();

            try
            {
                // A reply without data is neither logged nor processed, and the waiter stays as it
                // is.
                if (e.InputData == null)
                {
                    return;
                }

                // Every reply with data is logged raw as hex before any command-specific handling.
                this.EnqueueLog(LogType.recv, functionGroup.ByteArrayToHexString(e.InputData, true));

                // For a NACK the error code is the single byte at offset 5, shown as two hex
                // digits; no waiter is released.
                if (e.SendCommand == TR3_SendCommand.NACK)
                {
                    //  エラー情報
                    this.EnqueueLog(LogType.cmmt, "ｴﾗｰ情報    : " + BitConverter.ToString(e.InputData, 5, 1).PadLeft(2, Convert.ToChar("0")));
                }
                else if (e.SendCommand == TR3_SendCommand.SetTransmitSignal)
                {
                    // The transmit-signal reply carries nothing to decode; it only releases the
                    // waiter.
                    if (m_chkWaiter.ExitTimer == false)
                    {
                        m_chkWaiter.ExitTimer = true;
                    }
                }
                else if (e.SendCommand == TR3_SendCommand.GetROMVersion)
                {
                    //  ROMﾊﾞｰｼﾞｮﾝ
                    this.EnqueueLog(LogType.cmmt, "ROMﾊﾞｰｼﾞｮﾝ    : " + e.DataString);
                    // The version is three single characters at offsets 5 to 7, each decoded as
                    // Shift-JIS and weighted 100, 10 and 1; for "2", "0", "5" the sum is 200 + 0 +
                    // 5 = 205. A non-digit makes Convert.ToInt32 throw, and the catch below then
                    // leaves m_RWVersion and the series unchanged.
                    romVersion = Convert.ToInt32(functionGroup.ByteArrayToSJISString(e.InputData, 5, 1)) * 100;
                    romVersion += Convert.ToInt32(functionGroup.ByteArrayToSJISString(e.InputData, 6, 1)) * 10;
                    romVersion += Convert.ToInt32(functionGroup.ByteArrayToSJISString(e.InputData, 7, 1));
                    m_RWVersion = romVersion;
                    // The series name is the three characters starting at offset 9.
                    seriesText = functionGroup.ByteArrayToSJISString(e.InputData, 9, 3);

                    if (seriesText == "TRF")
                    {
                        m_RWSerise = TR3_RWSerise.TRF;
                    }
                    else
                    {
                        m_RWSerise = TR3_RWSerise.S6700;
                    }

                    if (m_chkWaiter.ExitTimer == false)
                    {
                        m_chkWaiter.ExitTimer = true;
                    }
                }
                else if (e.SendCommand == TR3_SendCommand.GetRWModelName)
                {
                    //  ﾘｰﾀﾞﾗｲﾀﾓﾃﾞﾙ名
                    this.EnqueueLog(LogType.cmmt, "ﾘｰﾀﾞﾗｲﾀﾓﾃﾞﾙ名        : " + e.DataString);
                    m_localRWModelName = e.DataString;

                    if (m_chkWaiter.ExitTimer == false)
                    {
                        m_chkWaiter.ExitTimer = true;
                    }
                }
                else if (e.SendCommand == TR3_SendCommand.GetActionMode)
                {
                    //  動作ﾓｰﾄﾞ情報
                    AMInfo = functionGroup.ToRWActionModeInfo(e.InputData[5], e.InputData[7]);
                    // The action mode is decoded from bytes 5 and 7, but the polling time and the
                    // EEPROM-write setting are taken from the stored settings, so assigning AMInfo
                    // back keeps those two as they were stored.
                    AMInfo.PolTime = m_xmlTR3CFManager.RWActionMode.PolTime;               //  ﾎﾟｰﾘﾝｸﾞﾓｰﾄﾞ時間
                    AMInfo.WriteEEPROM = m_xmlTR3CFManager.RWActionMode.WriteEEPROM;   //  EEPROMへの書込み設定
                    m_xmlTR3CFManager.RWActionMode = AMInfo;
                    sTemp = "ﾘｰﾀﾞﾗｲﾀ動作ﾓｰﾄﾞ : ";

                    // A scan mode with no case here leaves the log label ending at the colon.
                    switch (m_xmlTR3CFManager.RWActionMode.ScanMode)
                    {
                        case TR3_ScanMode.CommandScanMode:
                            sTemp += "ｺﾏﾝﾄﾞﾓｰﾄﾞ";
                            break;
                        case TR3_ScanMode.AutoScanMode:
                            sTemp += "ｵｰﾄｽｷｬﾝﾓｰﾄﾞ";
                            break;
                        case TR3_ScanMode.TriggerScanMode:
                            sTemp += "ﾄﾘｶﾞｰﾓｰﾄﾞ";
                            break;
                        case TR3_ScanMode.PollingScanMode:
                            sTemp += "ﾎﾟｰﾘﾝｸﾞﾓｰﾄﾞ";
                            break;
                        case TR3_ScanMode.EASMode:
                            sTemp += "EASﾓｰﾄﾞ";
                            break;
                        case TR3_ScanMode.InventoryContinue:
                            sTemp += "連続ｲﾝﾍﾞﾝﾄﾘﾓｰﾄﾞ";
                            break;
                        case TR3_ScanMode.RDLOOPMode:
                            sTemp += "RDLOOPﾓｰﾄﾞ";
                            break;
                    }

                    this.EnqueueLog(LogType.cmmt, sTemp);

                    // Each of the following lines logs a two-way setting: the one named enum value
                    // gives the first text and any other value gives the second.
                    sTemp = "ｱﾝﾁｺﾘｼﾞｮﾝ         : ";
                    sTemp += m_xmlTR3CFManager.RWActionMode.AntiColision == TR3_AntiColision.Enable ? "有効" : "無効";

                    this.EnqueueLog(LogType.cmmt, sTemp);

                    sTemp = "読取り動作         : ";
                    sTemp += m_xmlTR3CFManager.RWActionMode.ReadAction == TR3_ReadAction.Continue ? "連続" : "ｼﾝｸﾞﾙ";

                    this.EnqueueLog(LogType.cmmt, sTemp);

                    sTemp = "ﾌﾞｻﾞｰ                : ";
                    sTemp += m_xmlTR3CFManager.RWActionMode.UseBuzzer == TR3_UseBuzzer.Enable ? "ON" : "OFF";

                    this.EnqueueLog(LogType.cmmt, sTemp);

                    sTemp = "送信ﾃﾞｰﾀ           : ";
                    sTemp += m_xmlTR3CFManager.RWActionMode.SendData == TR3_SendData.DataWithUID ? "ﾕｰｻﾞﾃﾞｰﾀ + UID" : "ﾕｰｻﾞﾃﾞｰﾀのみ";

                    this.EnqueueLog(LogType.cmmt, sTemp);

                    sTemp = "通信速度           : ";

                    // Only 9600, 19200 and 38400 are named; any other speed is logged with an
                    // empty value.
                    switch (m_xmlTR3CFManager.RWActionMode.SerialSpd)
                    {
                        case TR3_SerialSpd.Spd9600:
                            sTemp += "9600bps";
                            break;
                        case TR3_SerialSpd.Spd19200:
                            sTemp += "19200bps";
                            break;
                        case TR3_SerialSpd.Spd38400:
                            sTemp += "38400bps";
                            break;
                    }

                    this.EnqueueLog(LogType.cmmt, sTemp);

                    if (m_chkWaiter.ExitTimer == false)
                    {
                        m_chkWaiter.ExitTimer = true;
                    }
                }
                else if (e.SendCommand == TR3_SendCommand.GetRFTagMode)
                {
                    // The tag mode comes from byte 5 alone; the stored EEPROM-write setting is
                    // carried over the same way as for the action mode.
                    TMInfo = functionGroup.ToRFTagModeInfo(e.InputData[5]);
                    TMInfo.WriteEEPROM = m_xmlTR3CFManager.RFTagMode.WriteEEPROM;   //  EEPROMへの書込み設定
                    m_xmlTR3CFManager.RFTagMode = TMInfo;
                    sTemp = "符号化方式   : ";
                    // Each two-way line shows the first text only for the named value, e.g. any
                    // protocol other than ISO15693_1_4 prints 1/256.
                    sTemp += m_xmlTR3CFManager.RFTagMode.Protocol == RFID_Protocol.ISO15693_1_4 ? "ISO15693 1/4" : "ISO15693 1/256";
                    this.EnqueueLog(LogType.cmmt, sTemp);
                    sTemp = "変調度       : ";
                    sTemp += m_xmlTR3CFManager.RFTagMode.Modulation == RFID_Modulation.Percent10 ? "10%" : "100%";
                    this.EnqueueLog(LogType.cmmt, sTemp);
                    sTemp = "ｻﾌﾞｷｬﾘｱ   : ";
                    sTemp += m_xmlTR3CFManager.RFTagMode.Subcarrier == RFID_Subcarrier.Single ? "ｼﾝｸﾞﾙ(ASK)" : "ﾃﾞｭｱﾙ(FSK)";
                    this.EnqueueLog(LogType.cmmt, sTemp);

                    if (m_chkWaiter.ExitTimer == false)
                    {
                        m_chkWaiter.ExitTimer = true;
                    }
                }
                else if (e.SendCommand == TR3_SendCommand.SetActionMode)
                {
                    //  書込み
                }
                else if (e.SendCommand == TR3_SendCommand.SetRFTagMode)
                {
                    //  書込み
                }

                //  AntiColMode
                else if (e.SendCommand == TR3_SendCommand.GetAntiColMode)
                {
                    // The anti-collision code is the first data byte: 0 to 3 select Normal or
                    // High01 to High03, while 255 and any other value are shown as a custom
                    // setting.
                    sTemp = "ｱﾝﾁｺﾘｼﾞｮﾝﾓｰﾄﾞ : ";
                    // Reset first, so a custom code never keeps the mode left by an earlier reply.
                    m_localAntiColMode = TR3_AntiColMode.Normal;

                    if (e.DataBainary[0] == 0)
                    {
                        m_localAntiColMode = TR3_AntiColMode.Normal;
                        sTemp += "通常処理ﾓｰﾄﾞ";
                    }
                    else if (e.DataBainary[0] == 1)
                    {
                        m_localAntiColMode = TR3_AntiColMode.High01;
                        sTemp += "高速処理ﾓｰﾄﾞ1";
                    }
                    else if (e.DataBainary[0] == 2)
                    {
                        m_localAntiColMode = TR3_AntiColMode.High02;
                        sTemp += "高速処理ﾓｰﾄﾞ2";
                    }
                    else if (e.DataBainary[0] == 3)
                    {
                        m_localAntiColMode = TR3_AntiColMode.High03;
                        sTemp += "高速処理ﾓｰﾄﾞ3（読取りごとにﾚｽﾎﾟﾝｽを送信します）";
                    }
                    else if (e.DataBainary[0] == 255)
                    {
                        sTemp += "ｶｽﾀﾑ設定";
                    }
                    else
                    {
                        sTemp += "ｶｽﾀﾑ設定";
                    }

                    this.EnqueueLog(LogType.cmmt, sTemp);

                    if (m_chkWaiter.ExitTimer == false)
                    {
                        m_chkWaiter.ExitTimer = true;
                    }
                }
                else if (e.SendCommand == TR3_SendCommand.SetAntiColMode)
                {
                    //  書込み
                }

                //  RFCarrierSetting
                else if (e.SendCommand == TR3_SendCommand.GetRFCarrierSetting)
                {
                    // Carrier codes 0 to 2 map to type01 to type03; 255 or any other code is
                    // logged as custom, and the reset just below leaves the field at type01.
                    sTemp = "RF送信信号設定 : ";
                    m_localRFCarrierSettingType = TR3_RFCarrierSettingType.type01;

                    if (e.DataBainary[0] == 0)
                    {
                        m_localRFCarrierSettingType = TR3_RFCarrierSettingType.type01;
                        sTemp += "起動時ON";
                    }
                    else if (e.DataBainary[0] == 1)
                    {
                        m_localRFCarrierSettingType = TR3_RFCarrierSettingType.type02;
                        sTemp += "起動時OFF（ｺﾏﾝﾄﾞ受付以降ON）";
                    }
                    else if (e.DataBainary[0] == 2)
                    {
                        m_localRFCarrierSettingType = TR3_RFCarrierSettingType.type03;
                        sTemp += "起動時含め、ｺﾏﾝﾄﾞ実行時以外は常時OFF";
                    }
                    else if (e.DataBainary[0] == 255)
                    {
                        sTemp += "ｶｽﾀﾑ設定";
                    }
                    else
                    {
                        sTemp += "ｶｽﾀﾑ設定";
                    }

                    this.EnqueueLog(LogType.cmmt, sTemp);

                    if (m_chkWaiter.ExitTimer == false)
                    {
                        m_chkWaiter.ExitTimer = true;
                    }
                }
                else if (e.SendCommand == TR3_SendCommand.SetRFCarrierSetting)
                {
                    //  書込み
                }

                //  RFCommunication
                else if (e.SendCommand == TR3_SendCommand.GetRFCommunication)
                {
                    // Codes 0 and 1 map to Normal and MB89R; 255 or anything else is logged as
                    // custom with the field reset to Normal.
                    sTemp = "RFﾀｸﾞ通信設定 : ";
                    m_localRFCommunication = TR3_RFCommunication.Normal;

                    if (e.DataBainary[0] == 0)
                    {
                        sTemp += "通常設定";
                        m_localRFCommunication = TR3_RFCommunication.Normal;
                    }
                    else if (e.DataBainary[0] == 1)
                    {
                        sTemp += "MB89R116/MB89R118";
                        m_localRFCommunication = TR3_RFCommunication.MB89R;
                    }
                    else if (e.DataBainary[0] == 255)
                    {
                        sTemp += "ｶｽﾀﾑ設定";
                    }
                    else
                    {
                        sTemp += "ｶｽﾀﾑ設定";
                    }

                    this.EnqueueLog(LogType.cmmt, sTemp);

                    if (m_chkWaiter.ExitTimer == false)
                    {
                        m_chkWaiter.ExitTimer = true;
                    }
                }
                else if (e.SendCommand == TR3_SendCommand.SetRFCommunication)
                {
                    //  書込み
                }

                //  InitVicinity
                else if (e.SendCommand == TR3_SendCommand.Inventory)
                {
                    // Inventory reply: the DSFID is the byte at offset 5 and the UID comes from
                    // the parsed reply; the chip type is derived from that UID.
                    this.EnqueueLog(LogType.cmmt, "DSFID : " + BitConverter.ToString(e.InputData, 5, 1).PadLeft(2, Convert.ToChar("0")));
                    this.EnqueueLog(LogType.cmmt, "UID   : " + e.UIDString);
                    m_localUID = e.UIDBainary;
                    m_localDSFID = e.InputData[5];
                    m_localTagChipType = functionGroup.GetRFTagChipType(e.UIDBainary);

                    if (m_chkWaiter.ExitTimer == false)
                    {
                        m_chkWaiter.ExitTimer = true;
                    }
                }

                //  ReadBlockVicinity
                else if (e.SendCommand == TR3_SendCommand.ReadSingleBlock)
                {
                    // Single-block and multi-block reads both replace m_localUserData with the
                    // whole data part of the reply.
                    this.EnqueueLog(LogType.cmmt, "DATA : " + functionGroup.ByteArrayToHexString(e.DataBainary, true));
                    m_localUserData = e.DataBainary;

                    if (m_chkWaiter.ExitTimer == false)
                    {
                        m_chkWaiter.ExitTimer = true;
                    }
                }

                //  WriteBlockVicinity
                else if (e.SendCommand == TR3_SendCommand.WriteSingleBlock)
                {
                }

                //  ReadMultipleBlocksVicinity
                else if (e.SendCommand == TR3_SendCommand.ReadMultiBlock)
                {
                    this.EnqueueLog(LogType.cmmt, "DATA : " + functionGroup.ByteArrayToHexString(e.DataBainary, true));
                    m_localUserData = e.DataBainary;

                    if (m_chkWaiter.ExitTimer == false)
                    {
                        m_chkWaiter.ExitTimer = true;
                    }
                }

                //  WriteMultiBlocksVicinity
                else if (e.SendCommand == TR3_SendCommand.WriteMultiBlock)
                {
                }

                //  GetSystemInfoVicinity
                else if (e.SendCommand == TR3_SendCommand.GetSystemInfo)
                {
                    //  RFタグデータを取得
                    getSystemInfo = functionGroup.ToCmdGetSystemInfo(e.DataBainary);
                    // Hex fields are printed as two upper-case digits, e.g. an AFI of 0x0a shows
                    // as 0A. Block count and size are shown one higher than the raw values, e.g.
                    // raw 27 and 3 give 28 blocks of 4 bytes.
                    this.EnqueueLog(LogType.cmmt, "情報ﾌﾗｸﾞ        : " + Convert.ToString(getSystemInfo.InformationFlag, 16).PadLeft(2, Convert.ToChar("0")).ToUpper());
                    this.EnqueueLog(LogType.cmmt, "UID             : " + e.UIDString);
                    this.EnqueueLog(LogType.cmmt, "DSFID           : " + Convert.ToString(getSystemInfo.DSFID, 16).PadLeft(2, Convert.ToChar("0")).ToUpper());
                    this.EnqueueLog(LogType.cmmt, "AFI             : " + Convert.ToString(getSystemInfo.AFI, 16).PadLeft(2, Convert.ToChar("0")).ToUpper());
                    this.EnqueueLog(LogType.cmmt, "ﾌﾞﾛｯｸ数         : " + Convert.ToString(getSystemInfo.BlockCount + 1));
                    this.EnqueueLog(LogType.cmmt, "ﾌﾞﾛｯｸｻｲｽﾞ(byte) : " + Convert.ToString(getSystemInfo.BlockSize + 1));
                    this.EnqueueLog(LogType.cmmt, "IC基準情報      : " + Convert.ToString(getSystemInfo.ICBaseInfo, 16).PadLeft(2, Convert.ToChar("0")).ToUpper());

                    m_localUID = e.UIDBainary;
                    m_localDSFID = getSystemInfo.DSFID;
                    m_localAFI = getSystemInfo.AFI;
                    // Each plus-one sum is an int narrowed back to byte, so the stored values
                    // match the logged ones for raw values below 255.
                    m_localBlockCount = (byte)(getSystemInfo.BlockCount + 1);
                    m_localBlockSize = (byte)(getSystemInfo.BlockSize + 1);

                    if (m_chkWaiter.ExitTimer == false)
                    {
                        m_chkWaiter.ExitTimer = true;
                    }
                }

                //  CheckTagNum
                else if (e.SendCommand == TR3_SendCommand.Inventory2)
                {
                    // The number of UIDs found is the first data byte of the reply.
                    m_localInv2Count = Convert.ToInt32(e.DataBainary[0]);
                    this.EnqueueLog(LogType.cmmt, "UID数 : " + Convert.ToString(e.DataBainary[0]));

                    if (m_chkWaiter.ExitTimer == false)
                    {
                        m_chkWaiter.ExitTimer = true;
                    }
                }
                //  Inventory2ContinuityVicinity
                else if (e.SendCommand == TR3_SendCommand.SendUID)
                {
                    // SendUID replies arrive one per tag, so this branch never releases the
                    // waiter; a UID that is missing or is not 8 bytes long is dropped without
                    // being logged.
                    if (e.UIDBainary == null)
                    {
                        return;
                    }
                    else if (e.UIDBainary.Length != 8)
                    {
                        return;
                    }

                    // The DSFID sits at offset 4 in this reply, one byte earlier than in the
                    // Inventory reply.
                    this.EnqueueLog(LogType.cmmt, "DSFID : " + BitConverter.ToString(e.InputData, 4, 1).PadLeft(2, Convert.ToChar("0")));
                    this.EnqueueLog(LogType.cmmt, "UID   : " + e.UIDString);

                    lock (m_localInv2UID)
                    {
                        m_localInv2UID.Add(e.UIDBainary);
                    }
                }

                //  ReadMulti2BlocksContinuityVicinity
                else if (e.SendCommand == TR3_SendCommand.ReadBytes)
                {
                    // Byte-range reads store their data in m_localUserData, like the block reads
                    // above.
                    this.EnqueueLog(LogType.cmmt, "DATA : " + functionGroup.ByteArrayToHexString(e.DataBainary, true));
                    m_localUserData = e.DataBainary;

                    if (m_chkWaiter.ExitTimer == false)
                    {
                        m_chkWaiter.ExitTimer = true;
                    }
                }

                //  WriteMulti2BlocksContinuityVicinity
                else if (e.SendCommand == TR3_SendCommand.WriteBytes)
                {
                }

                //  ReadMultipleBlocksContinuityVicinitySingleSendMode
                else if (e.SendCommand == TR3_SendCommand.SimpleRead)
                {
                    // A grid row takes its address from reply byte 1 (e.g. 0x03 there gives
                    // address 3), plus the UID text and the data bytes; these continuous reads
                    // release no waiter.
                    EnqueueGrid(Convert.ToInt32(e.InputData[1]), e.UIDString, e.DataBainary);
                }

                //  Inventory2ContinuityVicinitySingle
                else if (e.SendCommand == TR3_SendCommand.SimpleReadWithUID)
                {
                    EnqueueGrid(Convert.ToInt32(e.InputData[1]), e.UIDString, e.DataBainary);
                }

                //  Inventory2ContinuityVicinity2TimesMode
                else if (e.SendCommand == TR3_SendCommand.SimpleReadForSend)
                {
                }

                //  ReadBlockVicinityContinuityMode
                else if (e.SendCommand == TR3_SendCommand.RDLoopCmd)
                {
                }

                //  Inventory2VicinityReadMultiBlocksContinuityMode
                else if (e.SendCommand == TR3_SendCommand.RDLOOP)
                {
                    // An RDLOOP reply also records RDLOOPMode as the scan mode in the stored
                    // settings before its row is queued.
                    RWActionModeInfo AMInfo_Send = m_xmlTR3CFManager.RWActionMode;
                    AMInfo_Send.ScanMode = TR3_ScanMode.RDLOOPMode;
                    m_xmlTR3CFManager.RWActionMode = AMInfo_Send;
                    EnqueueGrid(Convert.ToInt32(e.InputData[1]), e.UIDString, e.DataBainary);
                }

                //  ReadEEPROMSetting
                else if (e.SendCommand == TR3_SendCommand.EEPROMGetByte)
                {
                    // The byte is kept and logged as hex, then bits 0 to 7 are each logged as 0 or
                    // 1; for 0xA5 the lines read 1, 0, 1, 0, 0, 1, 0, 1.
                    m_localEEPROMByte = e.InputData[5];
                    this.EnqueueLog(LogType.cmmt, "ﾊﾞｲﾄ値(HEX) : " + BitConverter.ToString(e.InputData, 5, 1).PadLeft(2, Convert.ToChar("0")));
                    this.EnqueueLog(LogType.cmmt, "ﾋﾞｯﾄ0 : " + (((e.InputData[5] & 0x01)) == 0 ? "0" : "1"));
                    this.EnqueueLog(LogType.cmmt, "ﾋﾞｯﾄ1 : " + (((e.InputData[5] & 0x02) >> 1) == 0 ? "0" : "1"));
                    this.EnqueueLog(LogType.cmmt, "ﾋﾞｯﾄ2 : " + (((e.InputData[5] & 0x04) >> 2) == 0 ? "0" : "1"));
                    this.EnqueueLog(LogType.cmmt, "ﾋﾞｯﾄ3 : " + (((e.InputData[5] & 0x08) >> 3) == 0 ? "0" : "1"));
                    this.EnqueueLog(LogType.cmmt, "ﾋﾞｯﾄ4 : " + (((e.InputData[5] & 0x10) >> 4) == 0 ? "0" : "1"));
                    this.EnqueueLog(LogType.cmmt, "ﾋﾞｯﾄ5 : " + (((e.InputData[5] & 0x20) >> 5) == 0 ? "0" : "1"));
                    this.EnqueueLog(LogType.cmmt, "ﾋﾞｯﾄ6 : " + (((e.InputData[5] & 0x40) >> 6) == 0 ? "0" : "1"));
                    this.EnqueueLog(LogType.cmmt, "ﾋﾞｯﾄ7 : " + (((e.InputData[5] & 0x80) >> 7) == 0 ? "0" : "1"));

                    if (m_chkWaiter.ExitTimer == false)
                    {
                        m_chkWaiter.ExitTimer = true;
                    }
                }
                //  WriteSectorSNRFTagMemoryEEPROMCommand
                else if (e.SendCommand == TR3_SendCommand.EEPROMGetByteConfidential70Low
                      || e.SendCommand == TR3_SendCommand.EEPROMGetByteConfidential70High
                      || e.SendCommand == TR3_SendCommand.EEPROMGetByteConfidential72Low
                      || e.SendCommand == TR3_SendCommand.EEPROMGetByteConfidential72High)
                {
                    // The byte read from the EEPROM (the library takes it at reply offset 7 for a
                    // low byte, 8 for a high one) is kept as the current EEPROM byte.
                    m_localEEPROMByte = e.DataBainary[0];

                    // These four reads release the waiter but log nothing beyond the raw reply.
                    if (m_chkWaiter.ExitTimer == false)
                    {
                        m_chkWaiter.ExitTimer = true;
                    }
                }
            }
            catch (Exception Exp)
            {
            }
        }

        /// <summary>
        /// Each pass sleeps 1 ms, checks the run flag, and handles only as many items as were
        /// counted at the start of the pass, so items queued meanwhile wait for the next pass. Each
        /// item goes to the UI thread through Invoke, which waits for AddLog or AddGrid to finish
        /// before the next item is taken. An exception shows a message box asking for a restart and
        /// ends the thread; either way the finally block clears the run flag and sets the end
        /// waiter.
        /// </summary>
        private void UpdateWinForm()
        {
            int SrchCnt = 0;
            int iQueueCount = 0;
            UpdateLogData LogData = new UpdateLogData();

            UpdateWinFormRunning = true; //起動中フラグをON

            try
            {
                //  無限ループ
                while (true)
                {
                    Debug.WriteLine("UpdateWinForm01");
                    Thread.Sleep(1);

                    // No DoEvents here: this thread owns no window, and under Mono pumping
                    // here takes the X events the UI thread waits for, which hangs the UI.
                    //  中止指示があった場合は中止
                    if (UpdateWinFormRunning == false)
                    {
                        break;
                    }

                    Debug.WriteLine("UpdateWinForm02");
                    // The count is read once per pass, and the for loop below dequeues exactly
                    // that many items.
                    iQueueCount = m_Queue.Count;
                    Debug.WriteLine("UpdateWinForm03");
                    //  キューにデータがあれば処理を行う。
                    if (iQueueCount > 0)
                    {
                        for (SrchCnt = 0; SrchCnt < iQueueCount; SrchCnt++)
                        {
                            lock (m_Queue)
                            {
                                LogData = (UpdateLogData)m_Queue.Dequeue();
                            }

                            // The stop check comes after the dequeue, so the item just taken is
                            // dropped; the break leaves only the for loop, and the check at the
                            // top of the while loop then ends the thread.
                            if (UpdateWinFormRunning == false)
                            {
                                break;
                            }

                            Debug.WriteLine("UpdateWinForm04");

                            // An item whose target is not Log is treated as a grid row and passed
                            // on as UID, data and address.
                            if (LogData.Target == UpdateTarget.Log)
                            {
                                lock (lockobj)
                                {
                                this.Invoke(AddLogDel, new object[] { LogData.Log });
                                }
                                Debug.WriteLine("UpdateWinForm05_A");
                            }
                            else
                            {
                                lock (lockobj)
                                {
                                this.Invoke(AddGridDel, new object[] { LogData.UID, LogData.UserData, LogData.Addr });
                                }
                                Debug.WriteLine("UpdateWinForm05_B");
                            }

                        }
                    }
                }
            }
            catch (Exception Exp)
            {
                MessageBox.Show("画面更新処理中に例外が発生しました。\r\nｱﾌﾟﾘｹｰｼｮﾝを再起動してください。" , "Exception"
                                , MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                // Cleared here so the flag reads false after any exit, including one by exception.
                if (UpdateWinFormRunning == true)
                {
                    UpdateWinFormRunning = false;
                }

                // Set after the run flag is cleared, so anything checking this waiter sees the
                // loop already stopped.
                if (m_UpdateWinFormThreadEndWaiter.ExitTimer == false)
                {
                    m_UpdateWinFormThreadEndWaiter.ExitTimer = true;
                }
            }
        }


        /// <summary>
        /// Appends one line to the log box on the UI thread. Once the text passes 5000 characters
        /// it is emptied first, so e.g. a 5001-character log is replaced by just the new line. The
        /// caret is then moved to the end and scrolled to, keeping the newest line in view.
        /// </summary>
        private void AddLog(string str)
        {
            try
            {
                Debug.WriteLine("AddLog01");

                if (this.txt_Log.Text.Length > 5000)
                {
                    this.txt_Log.Text = "";
                }
                txt_Log.Text = txt_Log.Text + str + "\r\n";
                txt_Log.SelectionStart = txt_Log.Text.Length;
                txt_Log.ScrollToCaret();

                Debug.WriteLine("AddLog02");
            }
            catch (Exception Exp)
            {
            }
        }

        /// <summary>
        /// Keeps three list boxes as parallel columns, with index i in each forming one row of
        /// count, data and UID. A row matching both data and UID has its count raised by one;
        /// otherwise a new row with count 1 is appended. For example, the same tag and data read
        /// three times show as one row with count 3.
        /// </summary>
        private void AddGrid(string uid , string userdata,int addr)
        {
            bool exist = false;
            int pos = 1;
            int cnt = 1;
            int i = 0;
            
            try
            {
                Debug.WriteLine("AddGrid01");

                // The first row is added directly, and all three boxes select it.
                if (listb_DataCount.Items.Count < 1)
                {
                    listb_DataCount.Items.Add(cnt);
                    listb_Data.Items.Add(userdata);
                    listb_UID.Items.Add(uid);
                    listb_DataCount.SelectedIndex = 0;
                    listb_Data.SelectedIndex = 0;
                    listb_UID.SelectedIndex = 0;
                    return;
                }

                Debug.WriteLine("AddGrid02");

                for (i = 0; i < listb_DataCount.Items.Count; i++)
                {
                    // The search stops at the first row whose data and UID both match; a matching
                    // UID with different data adds a new row.
                    if (((String)listb_Data.Items[i] == userdata) && ((String)listb_UID.Items[i] == uid))
                    {
                        exist = true;
                        pos = i;
                        cnt = Convert.ToInt32(listb_DataCount.Items[i]);
                        break;
                    }
                }

                Debug.WriteLine("AddGrid03");

                if (exist == true)
                {
                    // The count is replaced by removing and reinserting at the same index, which
                    // keeps the three columns aligned; only the count column's selection moves to
                    // that row.
                    listb_DataCount.Items.RemoveAt(pos);
                    listb_DataCount.Items.Insert(pos, ++cnt);
                    listb_DataCount.SelectedIndex = pos;
                }
                else
                {
                    listb_DataCount.Items.Add(cnt);
                    listb_Data.Items.Add(userdata);
                    listb_UID.Items.Add(uid);
                    // A new row is selected in the count column only.
                    listb_DataCount.SelectedIndex = listb_DataCount.Items.Count - 1;
                }

                Debug.WriteLine("AddGrid04");
            }
            catch ( Exception Exp )
            {
            }
        }

        // メニューボタン操作
        private void UpdateMenu()
        {
            // Sets the window title from the reader type in the settings: CFRW adds a suffix
            // naming the CF type, and any other type gives the plain name.
            APL_RWType _RWType = m_xmlTR3CFManager.Application.RWType;
            //  RW型に合わせウインドウ名変更
            switch (_RWType)
            {
                case (APL_RWType.CFRW):
                    this.Text = "TR3CFManager[CF型ﾘｰﾀﾞﾗｲﾀ]";
                    break;
                default:
                    this.Text = "TR3CFManager";
                    break;
            }
        }
    }
}
