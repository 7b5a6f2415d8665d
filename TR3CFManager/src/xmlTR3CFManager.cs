/*
 * Holds the application's settings as a set of settings objects, fills them with built-in defaults
 * when constructed, and lets callers load a saved XML settings file over those defaults. The
 * constructor fixes the file path beside the running module and then calls InitializeStructure, so
 * every object is populated before any read. ReadXmlFile creates the file if it is absent,
 * validates it against an XSD kept in an xsd folder beside the module, and walks its elements.
 * Each element goes to a ReadElement_ method chosen by the most recent recognised section name. A
 * schema failure leads to one rebuild of the file through CreateXmlFile and a second read; any
 * other failure, or a second schema failure, shows a message box and returns false.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using LanmeTix;

namespace TR3CFManager
{
    //
    // 説明      ：TR3CFManagerのXML定義クラス
    // 
    // 機能      ：XML操作に関する定義やメソッドの集合です
    // 

    #region xmlTR3CFManagerクラス

    partial class xmlTR3CFManager
    {
        /// <summary>
        /// Every settings group is created here, at construction, so each property below returns a
        /// usable object even if ReadXmlFile is never called or fails part way through.
        /// </summary>
        private ApplicationInfo m_Application = new ApplicationInfo();      // アプリケーション
        private RWInterfaceInfo m_RWInterface = new RWInterfaceInfo();      // RWインターフェース情報
        private WriteOneByteInfo m_WriteOneByte = new WriteOneByteInfo();      // 1バイト書込み情報
        private CurUIDInfo m_CurUID = new CurUIDInfo();           // 交信中UID
        private CtrlLEDInfo m_CtrlLED = new CtrlLEDInfo();          // LED制御指令
        private CtrlBuzzerInfo m_CtrlBuzzer = new CtrlBuzzerInfo();      // ﾌﾞｻﾞｰ吹鳴制御指令
        private CtrlLEDBuzzerInfo m_CtrlLEDBuzzer = new CtrlLEDBuzzerInfo();  // LED／ﾌﾞｻﾞｰ吹鳴制御指令
        private RWActionModeInfo m_RWActionMode = new RWActionModeInfo();    // R/W動作モード選択情報
        private RFTagModeInfo m_RFTagMode = new RFTagModeInfo();       // RFﾀｸﾞﾓｰﾄﾞ選択情報
        private ReadInputInfo m_ReadInput = new ReadInputInfo();       // Read入力
        private WriteInputInfo m_WriteInput = new WriteInputInfo();      // Write入力
        /// <summary>
        /// Same type as m_WriteInput but a separate instance, filled from its own
        /// WriteInputInfoBinary element so the text and binary write forms keep independent values.
        /// </summary>
        private WriteInputInfo m_WriteInputBinary = new WriteInputInfo();      // Write入力（BINARY）
        private LockInputInfo m_LockInput = new LockInputInfo();       // Lock入力情報
        private WriteMultiBlockInfo m_WriteMultiBlock = new WriteMultiBlockInfo();   // ﾏﾙﾁﾌﾞﾛｯｸWrite入力情報
        /// <summary>
        /// Separate instance from m_WriteMultiBlock of the same type, filled from the
        /// WriteMultiBlockInfoBinary element.
        /// </summary>
        private WriteMultiBlockInfo m_WriteMultiBlockBinary = new WriteMultiBlockInfo();   // ﾏﾙﾁﾌﾞﾛｯｸWrite入力情報（BINARY）
        private SimpleWriteInfo m_SimpleWrite = new SimpleWriteInfo();    // ｻｲﾝﾌﾟﾙWrite入力情報
        /// <summary>
        /// Separate instance from m_SimpleWrite of the same type, filled from the
        /// SimpleWriteInfoBinary element.
        /// </summary>
        private SimpleWriteInfo m_SimpleWriteBinary = new SimpleWriteInfo();    // ｻｲﾝﾌﾟﾙWrite入力情報（BINARY）
        private RDLoopCmdInfo m_RDLoopCmd = new RDLoopCmdInfo();       // RDﾙｰﾌﾟｺﾏﾝﾄﾞ情報
        private RepeatCmdInfo m_RepeatCmd = new RepeatCmdInfo();       // ﾘﾋﾟｰﾄ指令情報
        /// <summary>
        /// InitializeStructure assigns nothing to this object, so until a read fills it, its values
        /// are whatever its own constructor sets.
        /// </summary>
        private DirectInputInfo m_DirectInput = new DirectInputInfo();     // 直接入力
        /// <summary>
        /// Not given defaults in InitializeStructure; it is read from the EEPROMOneByteInfo
        /// element, which maps to the myxmlNode.EEPROMOneByte value.
        /// </summary>
        private EEPROMOneByteInfo m_EEPROMOneByte = new EEPROMOneByteInfo();  // EEPROM1Byte指定
        private LANConfPswInfo m_LANConfPsw = new LANConfPswInfo();      // LANCONFIGﾊﾟｽﾜｰﾄﾞ情報
        private BuzzerLampLEDRerayInfo m_BuzzerLampLEDReray = new BuzzerLampLEDRerayInfo();// ﾌﾞｻﾞｰ／ﾗﾝﾌﾟ／LED／ﾘﾚｰ指令
        /// <summary>
        /// Like DirectInput, this group gets no values in InitializeStructure and relies on its
        /// constructor and on the XML read.
        /// </summary>
        private SoundLampInfo m_SoundLamp = new SoundLampInfo();       // ﾌﾞｻﾞｰ／ランプ情報

        // ---------------------------------
        // プロパティ
        // ---------------------------------
        public ApplicationInfo Application
        {
            // The setter swaps in a whole new object. Code that kept the old reference keeps
            // working on a detached instance, and a null assigned here is stored as is.
            set { m_Application = value; }
            get { return m_Application; }
        }
        public LanmeTix.RWInterfaceInfo RWInterface
        {
            set { m_RWInterface = value; }
            get { return m_RWInterface; }
        }
        public LanmeTix.WriteOneByteInfo WriteOneByte
        {
            set { m_WriteOneByte = value; }
            get { return m_WriteOneByte; }
        }
        public LanmeTix.CurUIDInfo CurUID
        {
            set { m_CurUID = value; }
            get { return m_CurUID; }
        }
        public LanmeTix.CtrlLEDInfo CtrlLED
        {
            set { m_CtrlLED = value; }
            get { return m_CtrlLED; }
        }
        public LanmeTix.CtrlBuzzerInfo CtrlBuzzer
        {
            set { m_CtrlBuzzer = value; }
            get { return m_CtrlBuzzer; }
        }
        public LanmeTix.CtrlLEDBuzzerInfo CtrlLEDBuzzer
        {
            set { m_CtrlLEDBuzzer = value; }
            get { return m_CtrlLEDBuzzer; }
        }
        public LanmeTix.RWActionModeInfo RWActionMode
        {
            set { m_RWActionMode = value; }
            get { return m_RWActionMode; }
        }
        public LanmeTix.RFTagModeInfo RFTagMode
        {
            set { m_RFTagMode = value; }
            get { return m_RFTagMode; }
        }
        public LanmeTix.ReadInputInfo ReadInput
        {
            set { m_ReadInput = value; }
            get { return m_ReadInput; }
        }
        public LanmeTix.WriteInputInfo WriteInput
        {
            set { m_WriteInput = value; }
            get { return m_WriteInput; }
        }
        public LanmeTix.WriteInputInfo WriteInputBinary
        {
            set { m_WriteInputBinary = value; }
            get { return m_WriteInputBinary; }
        }
        public LanmeTix.LockInputInfo LockInput
        {
            set { m_LockInput = value; }
            get { return m_LockInput; }
        }
        public LanmeTix.WriteMultiBlockInfo WriteMultiBlock
        {
            set { m_WriteMultiBlock = value; }
            get { return m_WriteMultiBlock; }
        }
        public LanmeTix.WriteMultiBlockInfo WriteMultiBlockBinary
        {
            set { m_WriteMultiBlockBinary = value; }
            get { return m_WriteMultiBlockBinary; }
        }
        public LanmeTix.SimpleWriteInfo SimpleWrite
        {
            set { m_SimpleWrite = value; }
            get { return m_SimpleWrite; }
        }
        public LanmeTix.SimpleWriteInfo SimpleWriteBinary
        {
            set { m_SimpleWriteBinary = value; }
            get { return m_SimpleWriteBinary; }
        }
        public LanmeTix.RDLoopCmdInfo RDLoopCmd
        {
            set { m_RDLoopCmd = value; }
            get { return m_RDLoopCmd; }
        }
        public LanmeTix.RepeatCmdInfo RepeatCmd
        {
            set { m_RepeatCmd = value; }
            get { return m_RepeatCmd; }
        }
        public LanmeTix.DirectInputInfo DirectInput
        {
            set { m_DirectInput = value; }
            get { return m_DirectInput; }
        }
        public LanmeTix.EEPROMOneByteInfo EEPROMOneByte
        {
            set { m_EEPROMOneByte = value; }
            get { return m_EEPROMOneByte; }
        }
        public LanmeTix.LANConfPswInfo LANConfPsw
        {
            set { m_LANConfPsw = value; }
            get { return m_LANConfPsw; }
        }
        public LanmeTix.BuzzerLampLEDRerayInfo BuzzerLampLEDReray
        {
            set { m_BuzzerLampLEDReray = value; }
            get { return m_BuzzerLampLEDReray; }
        }
        public LanmeTix.SoundLampInfo SoundLamp
        {
            set { m_SoundLamp = value; }
            get { return m_SoundLamp; }
        }

        /// <summary>
        /// Set once in the constructor to TR3CFManager.xml in the module's directory, and used by
        /// the parameterless ReadXmlFile.
        /// </summary>
        private string m_filePath;
        /// <summary>
        /// Guards the rebuild-and-retry path in ReadXmlFile. It starts false and is set true just
        /// before the first rebuild, so a file that still fails validation after being rebuilt is
        /// reported rather than rebuilt again.
        /// </summary>
        private bool m_ExecReflexive = false;

        // ---------------------------------
        // コンストラクタ
        // ---------------------------------
        public xmlTR3CFManager()
        {
            // クラスのTR3CFMANAGER.XMLファイルのパスを設定
            m_filePath = GetCurrentDirectory() + "\\TR3CFManager.xml";

            // 基底クラスの初期化
            InitializeStructure();
        }

        // -----------------------------------------
        // 基底クラスを初期化
        // -----------------------------------------
        private void InitializeStructure()
        {
            // アプリケーションクラス
            m_Application.ActivePage = APL_ActivePage.Grid;               // 有効ページ
            // These values stay in effect for anything a later successful read does not replace,
            // and they are what the settings hold if no read is made.
            m_Application.WriteMode = APL_WriteMode.Text;                // 書込みデータ形式
            m_Application.ActiveLog = APL_ActiveLog.Disable;               // 動作ログ記録
            // SpecialFolder.Personal is the user's documents folder, so logs default there until a
            // saved LogFolder overrides it.
            m_Application.LogFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);   // 動作ログファイル保存先ＦＯＬＤＥＲ
            // OptionFlag is written through, not replaced, so ApplicationInfo must already hold an
            // OptionFlag object when it is constructed, or these assignments throw.
            m_Application.OptionFlag.UIDOption = RFID_UIDOption.UnSpecifiedUID;
            m_Application.OptionFlag.SelectTag = RFID_SelectTag.Disable;
            m_Application.OptionFlag.AFIOption = RFID_AFIOption.Disable;
            m_Application.OptionFlag.ElseOption = RFID_ElseOption.d0;
            m_Application.OptionFlag.NBSlot = RFID_NBSlot.Slot1;

            // RW INTERFACE構造体
            m_RWInterface.SerialPort = 1;                            // RS-232-Cのｼﾘｱﾙﾎﾟｰﾄ番号
            // Serial links default to 19200 bps, with the reader search on.
            m_RWInterface.SerialSpd = TR3_SerialSpd.Spd19200;           // RS-232-C/RS-485の通信速度
            // Automatic reader search is on for serial links by default, and the LAN link defaults
            // to the server connection mode.
            m_RWInterface.RWAutoSearch = TR3_RWAutoSearch.Enable;      // RS-232-C/RS-485のﾘｰﾀﾞ自動検索機能
            m_RWInterface.LANRWConnection = TR3_LANRWConnection.Server;// LAN時リーダ/ライタ間接続方式
            m_RWInterface.ServerIPAddr = "10.16.77.170";               // ﾘｰﾀﾞ/ﾗｲﾀｻｰﾊﾞｰIPｱﾄﾞﾚｽ
            // Default TCP port for the reader/writer server; AutoClientTCPPort below is a
            // different port, used on the local PC in auto-client mode.
            m_RWInterface.ServerTCPPort = 10777;                       // ﾘｰﾀﾞ/ﾗｲﾀｻｰﾊﾞｰのTCPﾎﾟｰﾄ番号
            m_RWInterface.AutoClientTCPPort = 3335;                    // ｵｰﾄｸﾗｲｱﾝﾄ時の自PCのTCPﾎﾟｰﾄ番号

            // 1ﾊﾞｲﾄWrite情報構造体
            m_WriteOneByte.OneByte = 0;                   // 1バイトデータ
            // WriteOneByte, WriteInput, WriteInputBinary and WriteMultiBlock all start with the
            // same Other tag type.
            m_WriteOneByte.WriteTagType = RFID_WriteTagType.Other;// ﾀｸﾞﾀｲﾌﾟの指定

            // 交信中UID構造体
            m_CurUID.CurUID = "";                      // 交信中のUID

            // LED制御情報構造体
            m_CtrlLED.LEDColor = TR3_LEDColor.Red;              // LED点灯色
            // LED control defaults to the specified-time mode with a time of zero.
            m_CtrlLED.LEDMode = TR3_LEDMode.SpecifiedTime;                 // 点灯時間制御方式（ON/OFF/連続点灯）
            m_CtrlLED.LEDTime = 0;                            // 点灯時間

            // ﾌﾞｻﾞｰ吹鳴制御情報構造体
            m_CtrlBuzzer.RequestResponse = TR3_RequestResponse.Enable;       // 吹鳴指示
            // The buzzer sound defaults to SoundFF both here and in the combined LED/buzzer group
            // at 232.
            m_CtrlBuzzer.BuzzerSound = TR3_BuzzerSound.SoundFF;         // 吹鳴音を指定

            // LED/ﾌﾞｻﾞｰ制御情報構造体
            m_CtrlLEDBuzzer.CtrlPort = TR3_CtrlPort.PortNone;           // ON/OFF制御ポートセレクト
            // The combined LED/buzzer group starts with no control port selected and zero LED and
            // buzzer times.
            m_CtrlLEDBuzzer.LEDMode = TR3_LEDMode.SpecifiedTime;              // 動作モード
            m_CtrlLEDBuzzer.LEDTime = 0;                    // 動作時間
            m_CtrlLEDBuzzer.BuzzerSound = TR3_BuzzerSound.SoundFF;     // 吹鳴音を指定
            m_CtrlLEDBuzzer.BuzzerTime = 0;                   // 吹鳴時間

            // ﾘｰﾄﾞ/ﾗｲﾄ動作ﾓｰﾄﾞ情報構造体
            m_RWActionMode.ScanMode = TR3_ScanMode.CommandScanMode;               // ﾀｸﾞｽｷｬﾝ時間間隔
            m_RWActionMode.ReadAction = TR3_ReadAction.Continue;       // Read処理動作(Cel継続読取み)
            m_RWActionMode.AntiColision = TR3_AntiColision.Enable;            // ｱﾝﾁｺﾘｼﾞｮﾝ設定
            m_RWActionMode.UseBuzzer = TR3_UseBuzzer.Enable;              // 読取り正常時のﾌﾞｻﾞｰ動作設定
            m_RWActionMode.SendData = TR3_SendData.DataWithUID;                 // ﾗｲﾄ時の動作モード
            // Set separately from RWInterface.SerialSpd at 205; both start at 19200 bps, but
            // nothing here keeps them in step once either is changed.
            m_RWActionMode.SerialSpd = TR3_SerialSpd.Spd19200;             // RS-232-C/RS-485の通信速度
            m_RWActionMode.PolTime = 0;                        // 重複読取り防止時間
            // Both this flag and RFTagMode.WriteEEPROM start false.
            m_RWActionMode.WriteEEPROM = false;                  // RW ﾓｰﾄﾞ選択設定の書き込み先(ｼｽﾃﾑEERPOM)

            // RFﾀｸﾞﾓｰﾄﾞ選択情報構造体
            m_RFTagMode.Protocol = RFID_Protocol.ISO15693_1_4;        // ﾌﾟﾛﾄｺﾙ
            // The modulation default is Percent10; the ranges in the trailing comment depend on
            // the protocol and mode selected.
            m_RFTagMode.Modulation = RFID_Modulation.Percent10;         // 変調度（ISO15693はOOKﾓｰﾄﾞで9～26%/ASKﾓｰﾄﾞで9～100%設定可能/I-CODE1は中治10%)
            m_RFTagMode.Subcarrier = RFID_Subcarrier.Single;       //ｻﾌﾞｷｬﾘｱ(ISO15693/ｱﾌﾟﾘｺｰﾄﾞ)
            m_RFTagMode.WriteEEPROM = false;                         // ﾌﾟﾛﾄｺﾙ,ﾓｰﾄﾞ選択設定の書き込み先(ｼｽﾃﾑEERPOM)

            // Read入力情報構造体
            m_ReadInput.StartBlock = 0;                    // ｽﾀｰﾄブロックアドレス
            // A read starts at block 0 for one block, with no lock information requested.
            m_ReadInput.BlockLength = 1;                    // ﾌﾞﾛｯｸ数(4～255byte)
            m_ReadInput.LockInfo = false;                    // ﾛｯｸ情報を要求する場合は"TRUE"を指定

            // Write入力情報構造体
            m_WriteInput.StartBlock = 0;                // ｽﾀｰﾄﾌﾞﾛｯｸｱﾄﾞﾚｽ
            m_WriteInput.Data = "";                   // Write ﾃﾞｰﾀ
            m_WriteInput.WriteTagType = RFID_WriteTagType.Other;   // ﾀｸﾞﾀｲﾌﾟの指定

            // Write入力情報(BINARY)構造体
            m_WriteInputBinary.StartBlock = 0;                // ｽﾀｰﾄﾌﾞﾛｯｸｱﾄﾞﾚｽ
            m_WriteInputBinary.Data = "";                   // Write ﾃﾞｰﾀ
            m_WriteInputBinary.WriteTagType = RFID_WriteTagType.Other;   // ﾀｸﾞﾀｲﾌﾟの指定

            // Lock入力情報構造体
            m_LockInput.StartBlock = 0;                // ｽﾀｰﾄﾌﾞﾛｯｸｱﾄﾞﾚｽ
            // Locking likewise defaults to a single block from block 0.
            m_LockInput.BlockLength = 1;                // ﾛｯｸﾌﾞﾛｯｸ長

            // ﾏﾙﾁﾌﾞﾛｯｸWrite入力情報構造体
            m_WriteMultiBlock.StartBlock = 0;                // ｽﾀｰﾄﾌﾞﾛｯｸｱﾄﾞﾚｽ
            // Multi-block writes default to block 0, a single block and empty data, the same
            // starting point as the single write at 257.
            m_WriteMultiBlock.BlockLength = 1;                // 最大ﾌﾞﾛｯｸ数
            m_WriteMultiBlock.Data = "";             // Write ﾃﾞｰﾀ
            m_WriteMultiBlock.WriteTagType = RFID_WriteTagType.Other;   // ﾀｸﾞﾀｲﾌﾟの指定

            // ｻｲﾝﾌﾟﾙWrite入力情報構造体
            m_SimpleWrite.Data = "";             // Write ﾃﾞｰﾀ

            // ｻｲﾝﾌﾟﾙWrite入力情報(BINARY)構造体
            m_SimpleWriteBinary.Data = "";             // Write ﾃﾞｰﾀ

            // RDﾙｰﾌﾟｺﾏﾝﾄﾞ情報構造体
            m_RDLoopCmd.MoveMode = TR3_MoveMode.RDLOOP;             // 移動体モード
            m_RDLoopCmd.StartBlock = 0;                     // ｽﾀｰﾄﾌﾞﾛｯｸｱﾄﾞﾚｽ
            // RD loop defaults: RDLOOP mode, start block 0, a capture length of 4, AFI code 0x01
            // with the AFI option disabled.
            m_RDLoopCmd.ReadByteLength = 4;                   // 取込み開始から終了までの取込み長
            m_RDLoopCmd.AFI = 0x01;                     // AFIのｺｰﾄﾞ
            m_RDLoopCmd.AFIOption = RFID_AFIOption.Disable;        //AFIｵﾌﾟｼｮﾝ

            // リピート指令情報構造体
            m_RepeatCmd.RepeatCmd = TR3_RepeatCmd.Inventory;           // リピート指令
            // A repeat count of 1 with Unlimited false means the inventory command repeats once by
            // default.
            m_RepeatCmd.RepeatCount = 1;                    // リピート回数
            m_RepeatCmd.Unlimited = false;                    // リピート指令済モード(無制限)

            // LANCONFIGﾊﾟｽﾜｰﾄﾞ情報構造体
            m_LANConfPsw.IPAddr = "10.16.77.170";                        // TR3SDのIPアドレス
            m_LANConfPsw.Psw = "";                        // LAN-CONFIGﾊﾟｽﾜｰﾄﾞ
            // Both the default-password and default-IP-address flags start true.
            m_LANConfPsw.DefaultPsw = true;                   // ﾊﾟｽﾜｰﾄﾞ許可
            m_LANConfPsw.DefaultIPAddr = true;                    // IPｱﾄﾞﾚｽ許可

            // ﾌﾞｻﾞｰ/ﾗﾝﾌﾟ/LED/ﾘﾚｰ制御情報構造体
            m_BuzzerLampLEDReray.INSound = TR3_OFFON.OFF;               // INｾﾝｻ正常時ﾌﾞｻﾞｰON/OFF状態
            m_BuzzerLampLEDReray.OUTSound = TR3_OFFON.OFF;               // OUTｾﾝｻ正常時ﾌﾞｻﾞｰON/OFF状態
            m_BuzzerLampLEDReray.ERRSound = TR3_OFFON.OFF;               // ERRｾﾝｻ正常時ﾌﾞｻﾞｰON/OFF状態
            m_BuzzerLampLEDReray.MainAntLamp = TR3_OFFON.OFF;           // 主ｱﾝﾃﾅ正常時LAMPON/OFF状態
            m_BuzzerLampLEDReray.SubAnt1Lamp = TR3_OFFON.OFF;           // 副1ｱﾝﾃﾅ正常時LAMPON/OFF状態
            m_BuzzerLampLEDReray.SubAnt2Lamp = TR3_OFFON.OFF;           // 副2ｱﾝﾃﾅ正常時LAMPON/OFF状態
            m_BuzzerLampLEDReray.SubAnt3Lamp = TR3_OFFON.OFF;           // 副3ｱﾝﾃﾅ正常時LAMPON/OFF状態
            m_BuzzerLampLEDReray.INPanelLED = TR3_OFFON.OFF;              // INｾﾝｻ正常時ﾊﾟﾈﾙLED ON/OFF状態
            m_BuzzerLampLEDReray.OUTPanelLED = TR3_OFFON.OFF;              // OUTｾﾝｻ正常時ﾊﾟﾈﾙLED ON/OFF状態
            m_BuzzerLampLEDReray.ERRPanelLED = TR3_OFFON.OFF;              // ERRｾﾝｻ正常時ﾊﾟﾈﾙLED ON/OFF状態
            m_BuzzerLampLEDReray.ExternalRerayLED = TR3_OFFON.OFF;              // ｽﾃｰﾀｽLED ON/OFF状態
            m_BuzzerLampLEDReray.CarrierLED = TR3_OFFON.OFF;              // ｷｬﾘｱLED ON/OFF状態
            m_BuzzerLampLEDReray.ExternalRerayOUT1 = TR3_OFFON.OFF;              // 外部ﾘﾚｰOUT1 ON/OFF状態
            m_BuzzerLampLEDReray.ExternalRerayOUT2 = TR3_OFFON.OFF;              // 外部ﾘﾚｰOUT2 ON/OFF状態
            m_BuzzerLampLEDReray.ExternalRerayOUT3 = TR3_OFFON.OFF;              // 外部ﾘﾚｰOUT3 ON/OFF状態
        }

        //
        // 説明      ：カレントディレクトリを取得
        // 
        // 機能      ：実行中のモジュールがあるディレクトリを取得します
        // 
        // 返却値       ディレクトリのパス
        // 
        private static string GetCurrentDirectory()
        {
            // Used by the constructor for the settings file and by ReadXmlFile for the schema, so
            // both files are looked up beside the running module, not in the process's working
            // directory.
            string strPath = "";
            System.Reflection.Assembly MyAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            // FullyQualifiedName is the full file path of the module, for example
            // C:\App\TR3CFManager.exe.
            strPath = MyAssembly.ManifestModule.FullyQualifiedName;

            FileInfo fi = new FileInfo(strPath);
            // DirectoryName drops the file name, so the example above yields C:\App, with no
            // trailing backslash; callers add one before the file name.
            return fi.DirectoryName;
        }

        //
        // 説明      ：アセンブリのディレクトリを取得
        // 
        // 機能      ：実行中のアセンブリのコードベースからディレクトリを取得します
        // 
        // 返却値       ディレクトリのパス
        // 
        private string GetAssmblyDirecrtory()
        {
            /* カレントディレクトリを取得する */
            System.Reflection.Assembly myself = System.Reflection.Assembly.GetExecutingAssembly();
            // CodeBase is a URI string, not a plain file path, so the result keeps the URI scheme
            // prefix and differs in form from what GetCurrentDirectory returns.
            return System.IO.Path.GetDirectoryName(myself.GetName().CodeBase);
        }

        //
        // 説明      ：XMLからの読込みに関する処理
        // 
        // 機能      ：XMLのロードに関する処理です
        // 
        // 返却値       Ture ：成功
        // 　　　　　   False：失敗
        // 
        public bool ReadXmlFile()
        {
            // Reads the fixed file chosen in the constructor; the overload below holds all the
            // logic.
            return (ReadXmlFile(m_filePath));
        }

        //
        // 説明      ：XMLからの読込みに関する処理
        // 
        // 機能      ：XMLのロードに関する処理です
        // 
        // 返却値       Ture ：成功
        // 　　　　　   False：失敗
        // 
        public bool ReadXmlFile(string filepath)
        {
            // Built only on the failure paths, to become the message box text.
            string sMsg = "";

            // Every path inside ends in a boolean. The only path that tries again is a first
            // schema validation failure, which rebuilds the file and reads it again.
            try
            {
                // 変数の初期化
                myxmlNode pst_Node = myxmlNode.None;

                // XML定義ファイルのロード
                if (!File.Exists(filepath))
                {
                    // XMLファイルが存在しない場合には、XMLファイルを作成する
                    CreateXmlFile(filepath);
                }

                // XmlReaderSettingsを使ってXSDスキーマを指定します。
                System.Xml.Schema.XmlSchemaSet sxSchemaSet = new System.Xml.Schema.XmlSchemaSet();
                // A null target namespace makes XmlSchemaSet use the targetNamespace declared in
                // the schema file. If that file cannot be loaded, Add throws and the general catch
                // below reports it.
                sxSchemaSet.Add(null, GetCurrentDirectory() + "\\xsd\\TR3CFManager.xsd");
                XmlReaderSettings sxReaderSettings = new XmlReaderSettings();
                // Validation runs while the reader reads, and with no ValidationEventHandler
                // attached, a schema error is thrown as XmlSchemaValidationException from
                // reader.Read.
                sxReaderSettings.IgnoreWhitespace = true;
                sxReaderSettings.IgnoreComments = true;
                sxReaderSettings.ValidationType = ValidationType.Schema;
                sxReaderSettings.Schemas = sxSchemaSet;

                // XMLファイルの有効性を確認する
                using (XmlReader reader = XmlReader.Create(filepath, sxReaderSettings))
                {
                    // pst_Node carries over from one element to the next. An element whose name is
                    // not in the chain below, such as the root or a field inside a section, leaves
                    // it unchanged. Such an element is therefore handed to the ReadElement_ method
                    // of the last section named, and elements before any section are skipped while
                    // it is still None.
                    while (reader.Read())
                    {
                        // ノイズノード以外のすべてのノード
                        if ((reader.NodeType == XmlNodeType.Whitespace))
                        {
                            // 処理なし
                            continue;
                        }

                        // "Element"要素のみ
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            // 利用者拡張領域情報
                            if ((reader.Name == "ApplicationInfo"))
                            {
                                // Names are compared exactly, case included, so a section element
                                // spelled differently in the file is treated as a child of the
                                // preceding section.
                                pst_Node = myxmlNode.ApplicationInfo;
                            }

                            // RWインタフェース構造体
                            else if ((reader.Name == "RWInterfaceInfo"))
                            {
                                pst_Node = myxmlNode.RWInterfaceInfo;
                            }

                            // Write入力情報構造体
                            else if ((reader.Name == "WriteOneByteInfo"))
                            {
                                pst_Node = myxmlNode.WriteOneByteInfo;
                            }

                            // 交信中UIDﾃﾞｰﾀ構造体
                            else if ((reader.Name == "CurUIDInfo"))
                            {
                                pst_Node = myxmlNode.CurUIDInfo;
                            }

                            // LED制御情報構造体
                            else if ((reader.Name == "CtrlLEDInfo"))
                            {
                                pst_Node = myxmlNode.CtrlLEDInfo;
                            }

                            // ﾌﾞｻﾞｰ吹鳴制御情報構造体
                            else if ((reader.Name == "CtrlBuzzerInfo"))
                            {
                                pst_Node = myxmlNode.CtrlBuzzerInfo;
                            }

                            // LED/ﾌﾞｻﾞｰ制御情報構造体
                            else if ((reader.Name == "CtrlLEDBuzzerInfo"))
                            {
                                pst_Node = myxmlNode.CtrlLEDBuzzerInfo;
                            }

                            // ﾘｰﾄﾞ/ﾗｲﾄ動作ﾓｰﾄﾞ選択情報構造体
                            else if ((reader.Name == "RWActionModeInfo"))
                            {
                                pst_Node = myxmlNode.RWActionModeInfo;
                            }

                            // RFﾀｸﾞﾓｰﾄﾞ選択情報構造体
                            else if ((reader.Name == "RFTagModeInfo"))
                            {
                                pst_Node = myxmlNode.RFTagModeInfo;
                            }

                            // Read入力情報構造体
                            else if ((reader.Name == "ReadInputInfo"))
                            {
                                pst_Node = myxmlNode.ReadInputInfo;
                            }

                            // Write入力情報構造体
                            else if ((reader.Name == "WriteInputInfo"))
                            {
                                pst_Node = myxmlNode.WriteInputInfo;
                            }

                            // Write入力情報構造体（BINARY）
                            else if ((reader.Name == "WriteInputInfoBinary"))
                            {
                                // The text and binary write sections map to different enum values
                                // and so fill different objects.
                                pst_Node = myxmlNode.WriteInputInfoBinary;
                            }

                            // Lock入力情報構造体
                            else if ((reader.Name == "LockInputInfo"))
                            {
                                pst_Node = myxmlNode.LockInputInfo;
                            }

                            // ﾏﾙﾁﾌﾞﾛｯｸWrite入力情報構造体
                            else if ((reader.Name == "WriteMultiBlockInfo"))
                            {
                                pst_Node = myxmlNode.WriteMultiBlockInfo;
                            }

                            // ﾏﾙﾁﾌﾞﾛｯｸWrite入力情報構造体（BINARY）
                            else if ((reader.Name == "WriteMultiBlockInfoBinary"))
                            {
                                pst_Node = myxmlNode.WriteMultiBlockInfoBinary;
                            }
                            // ｻｲﾝﾌﾟﾙWrite入力情報構造体
                            else if ((reader.Name == "SimpleWriteInfo"))
                            {
                                pst_Node = myxmlNode.SimpleWriteInfo;
                            }

                            // ｻｲﾝﾌﾟﾙWrite入力情報構造体（BINARY）
                            else if ((reader.Name == "SimpleWriteInfoBinary"))
                            {
                                pst_Node = myxmlNode.SimpleWriteInfoBinary;
                            }

                            // RDﾙｰﾌﾟｺﾏﾝﾄﾞ情報構造体
                            else if ((reader.Name == "RDLoopCmdInfo"))
                            {
                                pst_Node = myxmlNode.RDLoopCmdInfo;
                            }

                            // リピート指令情報構造体
                            else if ((reader.Name == "RepeatCmdInfo"))
                            {
                                pst_Node = myxmlNode.RepeatCmdInfo;
                            }

                            // 直接入力
                            else if ((reader.Name == "DirectInputInfo"))
                            {
                                pst_Node = myxmlNode.DirectInputInfo;
                            }

                            // EEPROM1Byte指定
                            else if ((reader.Name == "EEPROMOneByteInfo"))
                            {
                                // The element name ends in Info but the enum value does not; both
                                // lead to ReadElement_EEPROMOneByteInfo below.
                                pst_Node = myxmlNode.EEPROMOneByte;
                            }

                            // LAN-CONFIGﾊﾟｽﾜｰﾄﾞ情報構造体
                            else if ((reader.Name == "LANConfPswInfo"))
                            {
                                pst_Node = myxmlNode.LANConfPswInfo;
                            }

                            // ﾌﾞｻﾞｰ/ﾗﾝﾌﾟ/LED/ﾘﾚｰ制御情報構造体
                            else if ((reader.Name == "BuzzerLampLEDRerayInfo"))
                            {
                                pst_Node = myxmlNode.BuzzerLampLEDRerayInfo;
                            }

                            // ﾌﾞｻﾞｰ/ﾗﾝﾌﾟ情報構造体
                            else if ((reader.Name == "SoundLampInfo"))
                            {
                                pst_Node = myxmlNode.SoundLampInfo;
                            }
                            else
                            {
                                // 処理なし
                            }

                            //　設定値を取得する
                            switch (pst_Node)
                            {
                                // 利用者拡張情報構造体
                                case xmlTR3CFManager.myxmlNode.ApplicationInfo:
                                    // This runs for the section element itself and again for each
                                    // nested element after it, and each time the method gets the
                                    // reader on the current element. The loop's next Read
                                    // continues from wherever the method leaves the reader.
                                    ReadElement_ApplicationInfo(reader);
                                    break;

                                // リーダ／ライタ通信情報構造体
                                case xmlTR3CFManager.myxmlNode.RWInterfaceInfo:
                                    ReadElement_RWInterfaceInfo(reader);
                                    break;

                                // Write入力情報構造体
                                case xmlTR3CFManager.myxmlNode.WriteOneByteInfo:
                                    ReadElement_WriteOneByteInfo(reader);
                                    break;

                                // 交信中UIDﾃﾞｰﾀ構造体
                                case xmlTR3CFManager.myxmlNode.CurUIDInfo:
                                    ReadElement_CurUIDInfo(reader);
                                    break;

                                // LED制御情報構造体
                                case xmlTR3CFManager.myxmlNode.CtrlLEDInfo:
                                    ReadElement_CtrlLEDInfo(reader);
                                    break;

                                // ﾌﾞｻﾞｰ吹鳴制御情報構造体
                                case xmlTR3CFManager.myxmlNode.CtrlBuzzerInfo:
                                    ReadElement_CtrlBuzzerInfo(reader);
                                    break;

                                // LED/ﾌﾞｻﾞｰ制御情報構造体
                                case xmlTR3CFManager.myxmlNode.CtrlLEDBuzzerInfo:
                                    ReadElement_CtrlLEDBuzzerInfo(reader);
                                    break;

                                // ﾘｰﾀﾞ/ﾗｲﾀ動作ﾓｰﾄﾞ選択情報構造体
                                case xmlTR3CFManager.myxmlNode.RWActionModeInfo:
                                    ReadElement_RWActionModeInfo(reader);
                                    break;

                                // RFﾀｸﾞﾓｰﾄﾞ選択情報構造体
                                case xmlTR3CFManager.myxmlNode.RFTagModeInfo:
                                    ReadElement_RFTagModeInfo(reader);
                                    break;

                                // Read入力情報構造体
                                case xmlTR3CFManager.myxmlNode.ReadInputInfo:
                                    ReadElement_ReadInputInfo(reader);
                                    break;

                                // Write入力情報構造体
                                case xmlTR3CFManager.myxmlNode.WriteInputInfo:
                                    ReadElement_WriteInputInfo(reader);
                                    break;

                                // Write入力情報構造体（BINARY）
                                case xmlTR3CFManager.myxmlNode.WriteInputInfoBinary:
                                    // Binary sections get their own readers, which fill the Binary
                                    // objects and leave the text ones untouched.
                                    ReadElement_WriteInputInfoBinary(reader);
                                    break;

                                // Lock入力情報構造体
                                case xmlTR3CFManager.myxmlNode.LockInputInfo:
                                    ReadElement_LockInputInfo(reader);
                                    break;

                                // ﾏﾙﾁﾌﾞﾛｯｸWrite入力情報構造体
                                case xmlTR3CFManager.myxmlNode.WriteMultiBlockInfo:
                                    ReadElement_WriteMultiBlockInfo(reader);
                                    break;

                                // ﾏﾙﾁﾌﾞﾛｯｸWrite入力情報構造体（BINARY）
                                case xmlTR3CFManager.myxmlNode.WriteMultiBlockInfoBinary:
                                    ReadElement_WriteMultiBlockInfoBinary(reader);
                                    break;
                                // ｻｲﾝﾌﾟﾙWrite入力情報構造体
                                case xmlTR3CFManager.myxmlNode.SimpleWriteInfo:
                                    ReadElement_SimpleWriteInfo(reader);
                                    break;

                                // ｻｲﾝﾌﾟﾙWrite入力情報構造体
                                case xmlTR3CFManager.myxmlNode.SimpleWriteInfoBinary:
                                    ReadElement_SimpleWriteInfoBinary(reader);
                                    break;

                                // RDﾙｰﾌﾟｺﾏﾝﾄﾞ情報構造体
                                case xmlTR3CFManager.myxmlNode.RDLoopCmdInfo:
                                    ReadElement_RDLoopCmdInfo(reader);
                                    break;

                                // リピート指令情報構造体
                                case xmlTR3CFManager.myxmlNode.RepeatCmdInfo:
                                    ReadElement_RepeatCmdInfo(reader);
                                    break;
                                 // 直接入力
                                case xmlTR3CFManager.myxmlNode.DirectInputInfo:
                                    ReadElement_DirectInputInfo(reader);
                                    break;

                                // EEPROM1Byte指定
                                case xmlTR3CFManager.myxmlNode.EEPROMOneByte:
                                    // Reached for elements named EEPROMOneByteInfo and for any
                                    // unrecognised elements after one.
                                    ReadElement_EEPROMOneByteInfo(reader);
                                    break;

                                // LAN-CONFIGﾊﾟｽﾜｰﾄﾞ情報構造体
                                case xmlTR3CFManager.myxmlNode.LANConfPswInfo:
                                    ReadElement_LANConfPswInfo(reader);
                                    break;

                                // ﾌﾞｻﾞｰ/ﾗﾝﾌﾟ/LED/ﾘﾚｰ制御情報構造体
                                case xmlTR3CFManager.myxmlNode.BuzzerLampLEDRerayInfo:
                                    ReadElement_BuzzerLampLEDRerayInfo(reader);
                                    break;

                                // ﾌﾞｻﾞｰ/ﾗﾝﾌﾟ情報構造体
                                case xmlTR3CFManager.myxmlNode.SoundLampInfo:
                                    ReadElement_SoundLampInfo(reader);
                                    break;
                                // Covers myxmlNode.None, the state before any recognised section
                                // element has been met.
                                default:
                                    break;
                            }
                        }
                    }
                    reader.Close();
                }
                // Validation errors surface during Read, so reaching this line means the whole
                // file passed the schema and every element has been dispatched.
                return true;
            }

            // XMLファイルの有効性のエラーの場合には、リフレクティブにXMLを作成する
            catch (System.Xml.Schema.XmlSchemaValidationException ex)
            {
                // Sections read before the invalid node was reached may already have updated the
                // settings objects; the reread of the rebuilt file runs over them again.
                if (!m_ExecReflexive)
                {
                    // XMLを作成していない場合にはリフレクティブにXMLを作成
                    if (ex != null)
                    {
                        ex = null;
                    }
                    // The flag is set before the recursive call. If the rebuilt file also fails,
                    // that inner call takes the else branch and returns false, and this outer call
                    // passes that false on, so the retry happens only once.
                    m_ExecReflexive = true;
                    // A failure to rebuild the file ends the read with false; CreateXmlFile has shown why.
                    if (!CreateXmlFile(filepath))
                    {
                        // XMLファイルの作成に失敗
                        return false;
                    }
                    else
                    {
                        // 再度XMLファイルの読み込み
                        return ReadXmlFile(filepath);
                    }
                }
                else
                {
                    // The message gives a header, the file path, a blank line, a detail heading
                    // and then the full exception text.
                    sMsg = "XMLﾌｧｲﾙのﾌｫｰﾏｯﾄが不正です。";	// "XMLファイルのフォーマットが不正です。"
                    sMsg += "\r\n";
                    sMsg += filepath;
                    sMsg += "\r\n";
                    sMsg += "\r\n";
                    sMsg += "[ｴﾗｰ詳細]";   // "[エラー詳細]"
                    sMsg += "\r\n";
                    sMsg += ex.ToString();

                    // The message box is modal, so the false is returned only after the user
                    // dismisses it.
                    MessageBox.Show(sMsg, "Error", MessageBoxButtons.OK,
                                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return false;
                }
            }
            // 例外エラーが発生した場合（メッセージ表示のみ）
            catch (Exception ex)
            {
                // エラーメッセージを作る
                sMsg = "XMLﾌｧｲﾙの読込み中にｴﾗｰが発生しました。"; // "XMLファイルの読込み中にエラーが発生しました。"
                // This catch also receives XmlException for a file that is not well-formed XML, as
                // well as missing schema or I/O errors, so such a file is reported but not
                // rebuilt. Unlike the validation message, this one does not include the file path.
                sMsg += "\r\n";
                sMsg += "\r\n";
                sMsg += "[ｴﾗｰ詳細]";   // "[エラー詳細]"
                sMsg += "\r\n";
                sMsg += ex.ToString();

                // メッセージボックスを表示する
                MessageBox.Show(sMsg, "Error", MessageBoxButtons.OK,
                                MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                // The settings objects keep whatever values they held when the exception was
                // thrown, defaults or partly read.
                return false;
            }
        }
    }
    #endregion
}
