/*
 * Holds the fixed data of the reader library and no methods: nested classes under ctrlVal keep
 * ASCII operation identifiers, Japanese display titles, and the texts and index numbers of labels,
 * buttons, radio buttons, check boxes and combo boxes. Public structs and enums describe the
 * settings, results and ISO/IEC 15693 request options passed to and from the reader. menubar and
 * panel mostly share member names, so one name leads to both an identifier and its title. cmb.Text
 * and cmb.Index list the same entries in the same order and must change together. Every struct is
 * a plain set of fields whose default is zero or null.
 */
using System;
using LanmeTix._internal;


//=============================================================================
//                      定数
//=============================================================================
#region 定数

namespace LanmeTix
{
    #region 内部定数

    /// <summary>
    /// Every member below is an internal const, so its value is fixed at compile time and
    /// substituted into the code that reads it. The nested class is the only thing that tells apart
    /// entries with equal values, such as rb.SerialSpd9600 and cmb.Text.SerialSpd_9600.
    /// </summary>
    internal class ctrlVal
    {

        #region 菜单栏

        /// <summary>
        /// 菜单栏
        /// </summary>
        internal class menubar
        {
            //内置参数
            internal const string TR3DlgInterface = "Interface";                            // 接口转换器设定
            /// <summary>
            /// menubar values are short ASCII tokens, and most repeat the member name after its
            /// TR3Dlg and group prefix: TR3DlgWriteOneByteAntNo gives "AntNo" and
            /// TR3DlgReadInputReadBytes gives "ReadBytes". TR3DlgInterface above has no panel title
            /// under the same name.
            /// </summary>
            internal const string TR3DlgWriteOneByteAntNo = "AntNo";                        // 使用天线编号的设定
            internal const string TR3DlgWriteOneByteRWAFI = "RWAFI";                        // AFI指定值的写入
            internal const string TR3DlgWriteOneByteWriteAFI = "WriteAFI";                  // WriteAFI
            internal const string TR3DlgWriteOneByteWriteDSFID = "WriteDSFID";              // WriteDSFID
            internal const string TR3DlgWriteOneByteSaveRWUIDDat = "SaveRWUIDDat";          // 读写器保存UID数据的读取
            internal const string TR3DlgWriteOneByteVoiceVolume = "VoiceVolume";            // 语音扩音器音量的写入
            internal const string TR3DlgCurUID = "CurUID";                                  // 当前UID的设定
            internal const string TR3DlgCtrlLED = "CtrlLED";                                // LED的控制
            internal const string TR3DlgCtrlBuzzer = "CtrlBuzzer";                          // 蜂鸣音的控制
            internal const string TR3DlgCtrlLEDBuzzer = "CtrlLEDBuzzer";                    // LED蜂鸣音的控制
            internal const string TR3DlgWait = "Wait";                                      // 处理中
            internal const string TR3DlgRWActionMode = "RWActionMode";                      // 读写器动作模式的写入
            internal const string TR3DlgRFTagMode = "RFTagMode";                            // RF标签动作模式的写入

            //I/O控制
            internal const string TR3DlgIOPort = "IOPort";                                  // 通用端口值的读取
            /// <summary>
            /// The general port has the single identifier TR3DlgIOPort above but two panel titles,
            /// TR3DlgIOPort_Read and TR3DlgIOPort_Write, so a name-for-name lookup between the two
            /// classes finds no title for it.
            /// </summary>
            internal const string TR3DlgExIOPort = "ExIOPort";                              // 扩展端口值的写入

            //RFID 命令执行
            internal const string TR3DlgReadInputReadSingleBlock = "ReadSingleBlock";       // ReadSingleBlock
            internal const string TR3DlgReadInputReadMultiBlock = "ReadMultiBlock";         // ReadMultiBlock
            internal const string TR3DlgReadInputReadBytes = "ReadBytes";                   // ReadBytes
            internal const string TR3DlgReadInputGetMBlockSecSt = "GetMBlockSecSt";         // GetMultiBlockSecuritySt
            internal const string TR3DlgReadInputMyd_Read = "Myd_Read";                     // Infineon标签公共命令 
            /// <summary>
            /// The one-byte EEPROM pair uses EEPROM identifiers, while the panel titles for the
            /// same names describe reading and writing by address number.
            /// </summary>
            internal const string TR3DlgReadInputGetEEPROMOneByte = "GetEEPROMOneByte";     // EEPROM信息的读取
            internal const string TR3DlgReadInputSetEEPROMOneByte = "SetEEPROMOneByte";     // EEPROM信息的写入
            internal const string TR3DlgWriteInputWriteSingleBlock = "WriteSingleBlock";    // WriteSingleBlock
            internal const string TR3DlgWriteInputWriteBytes = "WriteBytes";                // WriteBytes
            internal const string TR3DlgWriteInputMyd_Write = "Myd_Write";                  // Infineon标签公共命令
            internal const string TR3DlgWriteInputWrite2Blocks = "Write2Blocks";            // Write2Blocks
            internal const string TR3DlgLockInputLockBlock = "LockBlock";                   // LockBlock
            internal const string TR3DlgLockInputLockAFI = "LockAFI";                       // LockAFI
            internal const string TR3DlgLockInputLockDSFID = "LockDSFID";                   // LockDSFID
            internal const string TR3DlgLockInputLockBytes = "LockBytes";                   // LockBytes
            internal const string TR3DlgLockInputLock2Blocks = "Lock2Blocks";               // Lock2Blocks
            internal const string TR3DlgKill = "Kill";                                      // HFP-Kill
            internal const string TR3DlgWriteSingleBlockPwd = "WriteSingleBlockPwd";        // HFP-WriteSingleBlockPwd
            internal const string TR3DlgWriteMultiBlock = "WriteMultiBlock";                // HFP-WriteMultiBlock
            internal const string TR3DlgSimpleWrite = "SimpleWrite";                        // HFP-SimpleWrite
            /// <summary>
            /// The value is "RDLOOPCmd" with LOOP in capitals, unlike the member name, so an
            /// ordinal comparison against "RDLoopCmd" does not match.
            /// </summary>
            internal const string TR3DlgRDLoopCmd = "RDLOOPCmd";                            // RDLOOP
            internal const string TR3DlgTagData = "TagData";                                // HFP-TagData

            //命令执行
            internal const string TR3DlgRepeatCmd = "RepeatCmd";                            // 命令的连续执行
            internal const string TR3DlgLANConfPsw = "LANConfPsw";                          // LAN界面设定

            //读卡器动作模式
            internal const string TR3DlgBuzzerLampLEDReray = "BuzzerLampLEDReray";          // ブザー/ランプ/LED/外部继电器
            internal const string TR3DlgGateActionMode = "GateActionMode";                  // 门动作模式的写入
            internal const string TR3DlgGateReadCount = "GateReadCount";                    // 门动作模式读取
            internal const string TR3DlgGateWriteCount = "GateWriteCount";                  // 门动作模式的计数值的写入
            internal const string TR3DlgSoundLamp = "SoundLamp";                            // 撒鸣音＆指示灯控制
            internal const string TR3DlgDirectInput = "DirectInput";                        // 命令的直接输入
            /// <summary>
            /// This value equals TR3DlgReadInputSetEEPROMOneByte, "SetEEPROMOneByte", and the panel
            /// titles of the two are equal as well, so code that branches on either string cannot
            /// tell these two entries apart.
            /// </summary>
            internal const string TR3DlgEEPROMOneByte = "SetEEPROMOneByte";                 // 指定下一地址写入
        }

        #endregion

        #region Panel

        /// <summary>
        /// Panel
        /// </summary>
        internal class panel
        {
            //内置参数
            internal const string TR3DlgWriteOneByteAntNo = "使用アンテナ番号の設定";
            /// <summary>
            /// panel values are the Japanese titles for the operations named in menubar. Operations
            /// that are already tag command names, such as WriteAFI or ReadSingleBlock, keep that
            /// English name as their title.
            /// </summary>
            internal const string TR3DlgWriteOneByteRWAFI = "AFI指定値の書き込み";
            internal const string TR3DlgWriteOneByteWriteAFI = "WriteAFI";
            internal const string TR3DlgWriteOneByteWriteDSFID = "WriteDSFID";
            internal const string TR3DlgWriteOneByteSaveRWUIDDat = "リーダライタ保存UIDデータの読み取り";
            internal const string TR3DlgWriteOneByteVoiceVolume = "音声スピーカ音量の書き込み[EEPROM]";
            internal const string TR3DlgCurUID = "カレントUIDの設定";
            internal const string TR3DlgCtrlLED = "LEDの制御";
            internal const string TR3DlgCtrlBuzzer = "ブザーの制御";
            internal const string TR3DlgCtrlLEDBuzzer = "LED＆ブザーの制御";
            /// <summary>
            /// The title "処理中..." (processing) names no operation, unlike its neighbours.
            /// </summary>
            internal const string TR3DlgWait = "処理中...";
            internal const string TR3DlgRWActionMode = "リーダライタ動作モードの書き込み";
            internal const string TR3DlgRFTagMode = "RFタグ動作モードの書き込み";

            //I/O
            internal const string TR3DlgIOPort_Read = "汎用ポート値の読み取り";
            internal const string TR3DlgIOPort_Write = "汎用ポート値の書き込み";
            internal const string TR3DlgExIOPort = "拡張ポート値の書き込み";

            //RFID 命令执行
            internal const string TR3DlgReadInputReadSingleBlock = "ReadSingleBlock";
            internal const string TR3DlgReadInputReadMultiBlock = "ReadMultiBlock";
            internal const string TR3DlgReadInputReadBytes = "ReadBytes";
            internal const string TR3DlgReadInputGetMBlockSecSt = "GetMBlockSecSt";
            internal const string TR3DlgReadInputMyd_Read = "Myd_Read";
            internal const string TR3DlgReadInputGetEEPROMOneByte = "アドレス指定読み取り";
            internal const string TR3DlgReadInputSetEEPROMOneByte = "アドレス指定書き込み";
            internal const string TR3DlgWriteInputWriteSingleBlock = "WriteSingleBlock";
            internal const string TR3DlgWriteInputWriteBytes = "WriteBytes";
            internal const string TR3DlgWriteInputMyd_Write = "Myd_Write";
            internal const string TR3DlgWriteInputWrite2Blocks = "Write2Blocks";
            internal const string TR3DlgLockInputLockBlock = "LockBlock";
            internal const string TR3DlgLockInputLockAFI = "LockAFI";
            internal const string TR3DlgLockInputLockDSFID = "LockDSFID";
            internal const string TR3DlgLockInputLockBytes = "LockBytes";
            internal const string TR3DlgLockInputLock2Blocks = "Lock2Blocks";
            internal const string TR3DlgKill = "Kill";
            internal const string TR3DlgWriteSingleBlockPwd = "WriteSingleBlockPwd";
            internal const string TR3DlgWriteMultiBlock = "WriteMultiBlock";
            internal const string TR3DlgSimpleWrite = "SimpleWrite";
            internal const string TR3DlgRDLoopCmd = "RDLOOPCmd";
            internal const string TR3DlgTagData = "TagData";

            //命令执行
            internal const string TR3DlgRepeatCmd = "コマンドの連続実行";
            internal const string TR3DlgDirectInput = "コマンドの直接入力";
            internal const string TR3DlgLANConfPsw = "LANインターフェース設定";

            //读卡器动作模式
            internal const string TR3DlgBuzzerLampLEDReray = "ブザー／ランプ／LED／外部リレー";
            internal const string TR3DlgGateActionMode = "ゲート動作モードの書き込み";
            internal const string TR3DlgGateReadCount = "カウント値の読み取り";
            internal const string TR3DlgGateWriteCount = "カウント値の書き込み";
            internal const string TR3DlgSoundLamp = "音声＆ランプの制御";
            /// <summary>
            /// Same text as TR3DlgReadInputSetEEPROMOneByte above, mirroring the shared value of
            /// the menubar pair.
            /// </summary>
            internal const string TR3DlgEEPROMOneByte = "アドレス指定書き込み";

            //通用ポート
            internal const string IOTitle = "汎用ポート";
            /// <summary>
            /// IO1 to IO8 number the eight general ports, the same eight that IOPortInfo covers
            /// with its IO1 to IO8 fields.
            /// </summary>
            internal const string IO1 = "汎用ポート1";
            internal const string IO2 = "汎用ポート2";
            internal const string IO3 = "汎用ポート3";
            internal const string IO4 = "汎用ポート4";
            internal const string IO5 = "汎用ポート5";
            internal const string IO6 = "汎用ポート6";
            internal const string IO7 = "汎用ポート7";
            internal const string IO8 = "汎用ポート8";

            internal const string IOFunctionTitle = "機能";
            /// <summary>
            /// Fixed function texts exist only for ports 4, 5, 6 and 8, each reading "汎用ポート". These
            /// are exactly the ports with no function field in IOPortInfo, while ports 1, 2, 3 and
            /// 7 have a TR3_IO*Function field there instead.
            /// </summary>
            internal const string IO4Function = "汎用ポート";
            internal const string IO5Function = "汎用ポート";
            internal const string IO6Function = "汎用ポート";
            internal const string IO8Function = "汎用ポート";

            /// <summary>
            /// Column headings for direction, initial value and current value, one for each of the
            /// IO*InOut, IO*Initial and IO*CurVal field groups in IOPortInfo.
            /// </summary>
            internal const string IOInOutTitle = "入出力設定";
            internal const string IOInitialTitle = "初期値";
            internal const string IOCurValTitle = "現状値";

        }

        #endregion

        #region 标签

        /// <summary>
        /// 标签
        /// </summary>
        internal class lbl
        {
            //串口区域
            internal const string SerialPortAreaTitle = "ｼﾘｱﾙﾎﾟｰﾄ番号";

            //通信速度区域
            internal const string SerialSpdAreaTitle = "通信速度";

            //读写器设定
            internal const string OneByteTitleAntNo = "ｱﾝﾃﾅ番号：";
            /// <summary>
            /// Titles marked (HEX) ask for hexadecimal entry. AFI and DSFID are byte fields
            /// elsewhere in this file, so each of them spans 00 to FF.
            /// </summary>
            internal const string OneByteTitleRWAFI = "AFI指定値 (HEX)：";
            internal const string OneByteTitleWriteAFI = "AFI値 (HEX)：";
            internal const string OneByteTitleWriteDSFID = "DSFID値 (HEX)：";
            internal const string OneByteTitleSaveRWUIDDat = "UID保存番号：";
            internal const string OneByteTitleVoiceVolume = "ｽﾋﾟｰｶ音量（HEX）：";
            /// <summary>
            /// TagTypeTitleNone is the empty alternative to TagTypeTitle. The same *None pairing
            /// recurs in ReadBlockLengthTitleNone, lblcmt, rb and ckb, giving a named empty string
            /// for blanking a control.
            /// </summary>
            internal const string TagTypeTitleNone = "";
            internal const string TagTypeTitle = "RFﾀｸﾞの種類：";
            internal const string CurUIDTitle = "ｶﾚﾝﾄUID (HEX)：";
            internal const string LEDModeTitle = "LEDの動作ﾓｰﾄﾞ：";
            internal const string LEDTimeTitle = "LEDの点灯時間：";
            /// <summary>
            /// LEDTimeTitle2 labels the blink interval, as an alternative to the on-time label
            /// above.
            /// </summary>
            internal const string LEDTimeTitle2 = "LEDの点滅間隔：";
            /// <summary>
            /// Unit suffixes follow a count. A count of 4 reads as 4 x 50ms = 200 ms under
            /// LEDTimeSubTitle50 and 4 x 200ms = 800 ms under LEDTimeSubTitle200. A byte count of
            /// 255 under 200 ms comes to 51 s.
            /// </summary>
            internal const string LEDTimeSubTitle50 = "x 50ms";
            internal const string LEDTimeSubTitle200 = "x 200ms";
            internal const string LEDAreaTitle = "LEDの制御";
            internal const string CtrlPortTitle = "制御ﾎﾟｰﾄ：";
            internal const string BuzzerAreaTitle = "ﾌﾞｻﾞｰの制御";
            internal const string BuzzerTimeTitle = "ﾌﾞｻﾞｰ鳴動時間：";
            internal const string BuzzerTimeSubTitle = "x 200ms";

            //读卡器动作模式
            internal const string ScanModeTitle = "動作ﾓｰﾄﾞ：";
            internal const string ParameterTitle = "設定ﾊﾟﾗﾒｰﾀ";
            internal const string AntiColisionTitle = "ｱﾝﾁｺﾘｼﾞｮﾝ：";
            internal const string ReadActionTitle = "読取り動作：";
            internal const string UseBuzzerTitle = "ﾌﾞｻﾞｰ：";
            internal const string SendDataTitle = "送信ﾃﾞｰﾀ：";
            internal const string SerialSpdTitle = "通信速度：";
            internal const string PolTimeTitle = "ﾎﾟｰﾘﾝｸﾞ時間：";
            internal const string PolTimeSubTitle = "x 200ms";
            /// <summary>
            /// The two areas split the air-interface settings by direction. Reader to tag holds
            /// protocol and modulation, matching RFID_Protocol and RFID_Modulation, and tag to
            /// reader holds the subcarrier, matching RFID_Subcarrier.
            /// </summary>
            internal const string RWRFTagAreaTitle = "ﾘｰﾀﾞﾗｲﾀ → RFﾀｸﾞ";
            internal const string ProtocolTitle = "符号化方式：";
            internal const string ModulationTitle = "変調度：";
            internal const string RFTagRWAreaTitle = "RFﾀｸﾞ → ﾘｰﾀﾞﾗｲﾀ";
            internal const string SubcarrierTitle = "ｻﾌﾞｷｬﾘｱ：";
            /// <summary>
            /// Start block is zero-based, so the first block on the tag is 0.
            /// </summary>
            internal const string StartBlockTitle = "開始ﾌﾞﾛｯｸ(0～)：";
            internal const string ReadBlockLengthTitleNone = "";
            /// <summary>
            /// ReadMultiBlock and GetMBlockSecSt share the block-count text, while ReadBytes counts
            /// bytes instead.
            /// </summary>
            internal const string ReadBlockLengthTitleReadMultiBlock = "読取りﾌﾞﾛｯｸ数：";
            internal const string ReadBlockLengthTitleReadBytes = "読取りﾊﾞｲﾄ数：";
            internal const string ReadBlockLengthTitleGetMBlockSecSt = "読取りﾌﾞﾛｯｸ数：";
            internal const string LockBlockLengthTitle = "ﾛｯｸﾌﾞﾛｯｸ数：";
            internal const string WriteDataTitle = "書込みﾃﾞｰﾀ：";
            internal const string WriteDataByteCountSubTitle = "byte";
            internal const string WriteBlockLengthTitle = "書込みブロック数：";
            internal const string SendDataByteCountSubTitle = "byte";
            internal const string UseBuzzerTitleRDLoopCmd = "RFﾀｸﾞ読取り時のﾌﾞｻﾞｰ：";

            //reader取得設定
            internal const string ReadSettingAreaTitle = "読取り設定";
            internal const string ReadByteLengthTitle = "読取りﾊﾞｲﾄ数：";
            internal const string AFITitle = "AFI：";
            internal const string AFITitle2 = "AFI指定値：";
            internal const string UIDTitle = "UID：";
            internal const string DSFIDTitle = "DSFID：";
            internal const string BlockCountTitle = "ﾌﾞﾛｯｸ数：";
            internal const string BlockSizeTitle = "ﾌﾞﾛｯｸｻｲｽﾞ：";
            internal const string BlockSizeSubTitle = "ﾊﾞｲﾄ";

            internal const string RepeatCmdTitle = "ｺﾏﾝﾄﾞ：";
            internal const string RepeatCountTitle = "繰り返し回数：";

            internal const string IPAddrTitle = "IPｱﾄﾞﾚｽ：";
            internal const string PswTitle = "ﾊﾟｽﾜｰﾄﾞ：";

            /// <summary>
            /// Three extended-port labels, matching the three fields of ExIOPortInfo.
            /// </summary>
            internal const string ExIO1Title = "拡張ﾎﾟｰﾄ1：";
            internal const string ExIO2Title = "拡張ﾎﾟｰﾄ2：";
            internal const string ExIO3Title = "拡張ﾎﾟｰﾄ3：";

            //地址数据写入LABEL
            internal const string InputPatternTitle = "入力方法：";
            internal const string AddressNoTitle = "ｱﾄﾞﾚｽ番号：";
            internal const string ByteValTitle = "ﾊﾞｲﾄ値：";
            /// <summary>
            /// Bits 0 to 7 cover one byte with bit 0 lowest. A byte value of 0xA5 has bits 7, 5, 2
            /// and 0 set and the others clear.
            /// </summary>
            internal const string BitVal00Title = "ﾋﾞｯﾄ0：";
            internal const string BitVal01Title = "ﾋﾞｯﾄ1：";
            internal const string BitVal02Title = "ﾋﾞｯﾄ2：";
            internal const string BitVal03Title = "ﾋﾞｯﾄ3：";
            internal const string BitVal04Title = "ﾋﾞｯﾄ4：";
            internal const string BitVal05Title = "ﾋﾞｯﾄ5：";
            internal const string BitVal06Title = "ﾋﾞｯﾄ6：";
            internal const string BitVal07Title = "ﾋﾞｯﾄ7：";

            /// <summary>
            /// Label for the choice held in RDLoopCmdInfo.MoveMode; rb.MoveModeRDLOOP and
            /// rb.MoveModeCMD give its two texts.
            /// </summary>
            internal const string MoveMode = "実行種別：";
        }

        #endregion

        #region 标签注释

        /// <summary>
        /// 标签注释
        /// </summary>
        internal class lblcmt
        {
            //自动检测功能
            internal const string SerialRWAutoSearch01 = "認識されているｼﾘｱﾙﾎﾟｰﾄを順次検査して、ﾘｰﾀﾞﾗｲﾀとの通信ﾎﾟｰﾄを見つけます。";
            internal const string ReadBlockLength01None = "";
            /// <summary>
            /// The hint asks for the block count minus one, so reading 4 blocks means entering 3,
            /// and entering 0 reads a single block.
            /// </summary>
            internal const string ReadBlockLength01 = "読取るﾌﾞﾛｯｸ数-1の値を入力します。";
            internal const string LockInfo01None = "";
            internal const string LockInfo01 = "ﾌﾞﾛｯｸのﾛｯｸ状態を読取ります。";
            internal const string SimpleWrite01 = "TR3ｼﾘｰｽﾞ独自のﾌｫｰﾏｯﾄで可変長ﾃﾞｰﾀの書込みを行います。";
            internal const string SimpleWrite02 = "書込み可能な最大ﾃﾞｰﾀ長は249ﾊﾞｲﾄです。";
            /// <summary>
            /// These three entries share one text, each marking its field as binary data.
            /// </summary>
            internal const string WriteDataTitle = "（ﾊﾞｲﾅﾘﾃﾞｰﾀ）";
            internal const string PasswordTitle = "（ﾊﾞｲﾅﾘﾃﾞｰﾀ）";
            internal const string SendDataTitle = "（ﾊﾞｲﾅﾘﾃﾞｰﾀ）";
            /// <summary>
            /// Direct input is one whole frame typed as hexadecimal text, from STX 02 through ETX
            /// 03, the SUM byte and CR 0D. The example below writes bytes as two-digit pairs
            /// separated by spaces, the same layout functionGroup.ByteArrayToHexString gives with
            /// divSpace true.
            /// </summary>
            internal const string DirectInput01 = "送信ﾃﾞｰﾀは、16進文字列でSTX（02）からETX（03）、SUM、CR（0D）までを入力します。";
            internal const string DirectInput02 = "入力例：02 00 XX XX ... 03 XX 0D";

            //空字符串
            internal const string __ = "";

        }

        #endregion

        #region 按钮

        /// <summary>
        /// 按钮
        /// </summary>
        internal class bt
        {
            /// <summary>
            /// OK and Cancel are English captions, while OpenLANConf and Close are Japanese.
            /// </summary>
            internal const string OK = "OK";
            internal const string Cancel = "Cancel";
            internal const string OpenLANConf = "設定";
            internal const string Close = "閉じる";
        }

        #endregion

        #region 单选按钮

        /// <summary>
        /// 单选按钮
        /// </summary>
        internal class rb
        {
            /// <summary>
            /// Same three speeds as cmb.Text.SerialSpd_*, whose positions 0, 1 and 2 are given by
            /// cmb.Index.SerialSpd_*.
            /// </summary>
            internal const string SerialSpd9600 = "9600bps";
            internal const string SerialSpd19200 = "19200bps";
            internal const string SerialSpd38400 = "38400bps";
            internal const string TagTypeTagitNone = "";
            /// <summary>
            /// TagTypeTagit is listed before TagTypeOther, although RFID_WriteTagType gives it the
            /// higher value, 1, and Other the value 0.
            /// </summary>
            internal const string TagTypeTagit = "Tagit-HFI";
            internal const string TagTypeOtherNone = "";
            internal const string TagTypeOther = "その他";
            internal const string Disable = "無効";
            internal const string Enable = "有効";
            internal const string ReadActionSingle = "ｼﾝｸﾞﾙ";
            internal const string ReadActionContinue = "連続";
            internal const string UseBuzzerDisable = "OFF";
            internal const string UseBuzzerEnable = "ON";

            //数据
            internal const string SendDataDataOnly = "ﾕｰｻﾞﾃﾞｰﾀのみ";
            /// <summary>
            /// The two send-data texts differ only in whether the UID follows the user data.
            /// </summary>
            internal const string SendDataDataWithUID = "ﾕｰｻﾞﾃﾞｰﾀ + UID";

            //符号化方式
            internal const string Protocol1_4 = "ISO15693(1/4)";
            /// <summary>
            /// RFID_Protocol gives these two choices the values 2 and 6, not 0 and 1, so a radio
            /// position cannot be cast to the enum and each member must be named explicitly.
            /// </summary>
            internal const string Protocol1_256 = "ISO15693(1/256)";

            //调制度
            internal const string Modulation10 = "10%";
            /// <summary>
            /// Modulation texts follow the order of RFID_Modulation: Percent10 = 0, then Percent100
            /// = 1.
            /// </summary>
            internal const string Modulation100 = "100%";

            //子载波
            internal const string SubCarrierSingle = "ｼﾝｸﾞﾙ(ASK)";
            /// <summary>
            /// Single comes first here, yet RFID_Subcarrier gives Single the value 1 and Dual the
            /// value 0, so a subcarrier text's position is not its enum value.
            /// </summary>
            internal const string SubCarrierDual = "ﾃﾞｭｱﾙ(FSK)";

            internal const string MoveModeRDLOOP = "RDLOOPﾓｰﾄﾞ";
            internal const string MoveModeCMD = "ｺﾏﾝﾄﾞﾓｰﾄﾞへ戻る";
        }

        #endregion

        #region 复选框

        /// <summary>
        /// 复选框
        /// </summary>
        internal class ckb
        {
            internal const string SerialRWAutoSearch = "ﾘｰﾀﾞﾗｲﾀ自動検出";
            internal const string WriteEEPROM = "EEPROMへの書込み";
            internal const string LockInfoNone = "";
            internal const string LockInfo = "ｾｷｭﾘﾃｨ情報の読取り";
            /// <summary>
            /// Caption for the AFI choice that RDLoopCmdInfo stores as AFIOption, with the AFI byte
            /// beside it.
            /// </summary>
            internal const string AFIOption = "AFI値を指定する";
            internal const string Unlimited = "65535回";

            //空字符串
            internal const string __ = "";
        }

        #endregion

        #region 组合框

        /// <summary>
        /// 组合框
        /// </summary>
        internal class cmb
        {
            #region 项目

            /// <summary>
            /// 项目
            /// </summary>
            internal class Text
            {
                // 动作模式
                internal const string ScanMode_Cmd = "ｺﾏﾝﾄﾞﾓｰﾄﾞ";
                /// <summary>
                /// Text holds the item captions and Index the position of each, declared in the
                /// same order under the same member names, so ScanMode_Cmd is index 0 and
                /// ScanMode_EAS index 6. Inserting or moving a caption means renumbering Index so
                /// that each name still points at its caption.
                /// </summary>
                internal const string ScanMode_InvContinue = "連続ｲﾝﾍﾞﾝﾄﾘﾓｰﾄﾞ";
                internal const string ScanMode_RD = "RDLOOPﾓｰﾄﾞ";
                internal const string ScanMode_Auto = "ｵｰﾄｽｷｬﾝﾓｰﾄﾞ";
                internal const string ScanMode_Trigger = "ﾄﾘｶﾞｰﾓｰﾄﾞ";
                internal const string ScanMode_Polling = "ﾎﾟｰﾘﾝｸﾞﾓｰﾄﾞ";
                internal const string ScanMode_EAS = "EASﾓｰﾄﾞ";

                //通信速度
                internal const string SerialSpd_9600 = "9600bps";
                internal const string SerialSpd_19200 = "19200bps";
                internal const string SerialSpd_38400 = "38400bps";

                //指令连续执行
                internal const string RepeatCmd_Inventory = "Inventory";
                /// <summary>
                /// The twenty repeat commands are the single commands, then the Inventory and
                /// Inventory2 combinations, then direct input. RepeatCmd_Inventory has index 0 and
                /// RepeatCmd_DirectInput index 19.
                /// </summary>
                internal const string RepeatCmd_ReadSingleBlock = "ReadSingleBlock";
                internal const string RepeatCmd_WriteSingleBlock = "WriteSingleBlock";
                internal const string RepeatCmd_ReadMultiBlock = "ReadMultiBlock";
                internal const string RepeatCmd_GetSystemInfo = "GetSystemInfo";
                internal const string RepeatCmd_Inventory2 = "Inventory2";
                internal const string RepeatCmd_ReadBytes = "ReadBytes";
                internal const string RepeatCmd_WriteBytes = "WriteBytes";
                internal const string RepeatCmd_SimpleWrite = "SimpleWrite";
                internal const string RepeatCmd_InventoryReadSingleBlock = "Inventory + ReadSingleBlock";
                internal const string RepeatCmd_InventoryWriteSingleBlock = "Inventory + WriteSingleBlock";
                internal const string RepeatCmd_InventoryReadMultiBlock = "Inventory + ReadMultiBlock";
                internal const string RepeatCmd_InventoryReadBytes = "Inventory + ReadBytes";
                internal const string RepeatCmd_InventoryWriteBytes = "Inventory + WriteBytes";
                internal const string RepeatCmd_Inventory2ReadSingleBlock = "Inventory2 + ReadSingleBlock";
                internal const string RepeatCmd_Inventory2WriteSingleBlock = "Inventory2 + WriteSingleBlock";
                internal const string RepeatCmd_Inventory2ReadMultiBlock = "Inventory2 + ReadMultiBlock";
                internal const string RepeatCmd_Inventory2ReadBytes = "Inventory2 + ReadBytes";
                internal const string RepeatCmd_Inventory2WriteBytes = "Inventory2 + WriteBytes";
                /// <summary>
                /// Same text as panel.TR3DlgDirectInput.
                /// </summary>
                internal const string RepeatCmd_DirectInput = "コマンドの直接入力";
            }

            #endregion

            #region 指定索引

            /// <summary>
            /// 指定索引
            /// </summary>
            internal class Index
            {
                // 动作模式
                internal const int ScanMode_Cmd = 0;
                /// <summary>
                /// Each group counts up from 0 without gaps, following the order of the Text
                /// captions.
                /// </summary>
                internal const int ScanMode_InvContinue = 1;
                internal const int ScanMode_RD = 2;
                internal const int ScanMode_Auto = 3;
                internal const int ScanMode_Trigger = 4;
                internal const int ScanMode_Polling = 5;
                internal const int ScanMode_EAS = 6;

                //通信速度
                internal const int SerialSpd_9600 = 0;
                internal const int SerialSpd_19200 = 1;
                internal const int SerialSpd_38400 = 2;

                //指令连续执行
                internal const int RepeatCmd_Inventory = 0;
                internal const int RepeatCmd_ReadSingleBlock = 1;
                internal const int RepeatCmd_WriteSingleBlock = 2;
                internal const int RepeatCmd_ReadMultiBlock = 3;
                internal const int RepeatCmd_GetSystemInfo = 4;
                internal const int RepeatCmd_Inventory2 = 5;
                internal const int RepeatCmd_ReadBytes = 6;
                internal const int RepeatCmd_WriteBytes = 7;
                internal const int RepeatCmd_SimpleWrite = 8;
                internal const int RepeatCmd_InventoryReadSingleBlock = 9;
                internal const int RepeatCmd_InventoryWriteSingleBlock = 10;
                internal const int RepeatCmd_InventoryReadMultiBlock = 11;
                internal const int RepeatCmd_InventoryReadBytes = 12;
                internal const int RepeatCmd_InventoryWriteBytes = 13;
                internal const int RepeatCmd_Inventory2ReadSingleBlock = 14;
                internal const int RepeatCmd_Inventory2WriteSingleBlock = 15;
                internal const int RepeatCmd_Inventory2ReadMultiBlock = 16;
                internal const int RepeatCmd_Inventory2ReadBytes = 17;
                internal const int RepeatCmd_Inventory2WriteBytes = 18;
                /// <summary>
                /// This is the last index, so with twenty repeat captions the valid range is 0 to
                /// 19.
                /// </summary>
                internal const int RepeatCmd_DirectInput = 19;
            }

            #endregion

        }

        #endregion
    }

    #endregion


    /// <summary>
    /// 蜂鸣灯／ランプ按钮／LED設定情報
    /// </summary>
    public struct BuzzerLampLEDRerayInfo
    {
        /// <summary>
        /// All fifteen switches are TR3_OFFON values, and a default-constructed struct leaves each
        /// one at the TR3_OFFON member whose value is 0.
        /// </summary>
        public TR3_OFFON INSound;               // 読取り完了(IN)蜂鸣音
        public TR3_OFFON OUTSound;              // 読取り完了(OUT)蜂鸣音
        public TR3_OFFON ERRSound;              // 読取り失敗蜂鸣音
        public TR3_OFFON MainAntLamp;           // MainAnt读取指示灯
        public TR3_OFFON SubAnt1Lamp;           // SubAnt1读取指示灯
        public TR3_OFFON SubAnt2Lamp;           // SubAnt2读取指示灯
        public TR3_OFFON SubAnt3Lamp;           // SubAnt3读取指示灯
        /// <summary>
        /// The three panel LEDs follow the same IN, OUT and error split as the three sounds above.
        /// </summary>
        public TR3_OFFON INPanelLED;            // 面板IN侧灯
        public TR3_OFFON OUTPanelLED;           // 面板OUT侧灯
        public TR3_OFFON ERRPanelLED;           // 面板错误灯
        public TR3_OFFON ExternalRerayLED;      // 外部继电器設定灯
        public TR3_OFFON CarrierLED;            // 载波灯
        public TR3_OFFON ExternalRerayOUT1;     // 外部继电器设定接点１
        public TR3_OFFON ExternalRerayOUT2;     // 外部继电器设定接点２
        public TR3_OFFON ExternalRerayOUT3;     // 外部继电设定接点３
    }

    /// <summary>
    /// 命令执行結果(GetSystemInfo)
    /// </summary>
    public struct CmdGetSystemInfo
    {
        public Byte InformationFlag;            // Information fLag
        /// <summary>
        /// UID is an array, so copying the struct copies only the reference and both copies share
        /// the same bytes. In a default struct it is null.
        /// </summary>
        public Byte[] UID;                      // UID[8]
        public Byte DSFID;                      // DSFID
        public byte AFI;                        // AFI
        public Byte BlockCount;                 // Block数
        public Byte BlockSize;                  // Block大小
        public Byte ICBaseInfo;                 // icbase information
    }

    /// <summary>
    /// 蜂鸣音制御情報
    /// </summary>
    public struct CtrlBuzzerInfo
    {
        /// <summary>
        /// Unlike CtrlLEDBuzzerInfo there is no duration here, only the TR3_RequestResponse value
        /// and the sound.
        /// </summary>
        public TR3_RequestResponse RequestResponse; 	    // 输出
        public TR3_BuzzerSound BuzzerSound;    	            // 输出蜂鸣音种类
    }

    /// <summary>
    /// 蜂鸣音／LED制御情報
    /// </summary>
    public struct CtrlLEDBuzzerInfo
    {
        /// <summary>
        /// Combines a control port, the LED mode and time, and a buzzer sound and time in one
        /// request. Both times are bytes, so each ranges from 0 to 255.
        /// </summary>
        public TR3_CtrlPort CtrlPort;           // 制御端口
        public TR3_LEDMode LEDMode;             // LED动作模式
        public byte LEDTime;     	            // LED点灯时间
        public TR3_BuzzerSound BuzzerSound;     // 输出蜂鸣音种类
        public byte BuzzerTime;     	        // 蜂鸣音输出时间
    }

    /// <summary>
    /// LED制御情報
    /// </summary>
    public struct CtrlLEDInfo
    {
        public TR3_LEDColor LEDColor;           // LED色
        public TR3_LEDMode LEDMode;             // LED动作模式
        public byte LEDTime;     	            // LED点灯时间
    }

    /// <summary>
    /// 当前UID情報
    /// </summary>
    public struct CurUIDInfo
    {
        /// <summary>
        /// The UID is kept as a string, entered as hex according to lbl.CurUIDTitle. A default
        /// struct holds null here, not an empty string.
        /// </summary>
        public String CurUID;     	            // 当前UID
    }

    /// <summary>
    /// 直接输入情報
    /// </summary>
    public struct DirectInputInfo
    {
        /// <summary>
        /// Data is the hex frame text described by lblcmt.DirectInput01, and it is null in a
        /// default struct.
        /// </summary>
        public String Data;                     // 直接输入数据
    }

    /// <summary>
    /// 简单设定信息
    /// </summary>
    public struct EEPROMSimpleConfInfo
    {
        /// <summary>
        /// Both RDLOOP settings are bytes, so the start block and the byte count each range from 0
        /// to 255.
        /// </summary>
        public byte RDLoopStartBlock;	        // RDLOOP开始区块
        public byte RDLoopByteCount;	        // RDLOOP读取子节数
    }

    /// <summary>
    /// 扩展端口值情報
    /// </summary>
    public struct ExIOPortInfo
    {
        public TR3_IOCurVal ExIO1CurVal;        // 扩展端口1现状值
        public TR3_IOCurVal ExIO2CurVal;        // 扩展端口2现状值
        public TR3_IOCurVal ExIO3CurVal;        // 扩展端口3现状值
    }

    /// <summary>
    /// Holds four groups of per-port fields for the eight general ports: current value, function,
    /// direction and initial value. Only the function group covers fewer than all eight ports.
    /// </summary>
    public struct IOPortInfo
    {
        public TR3_IOCurVal IO1CurVal;          // 通用端口1现状值
        public TR3_IOCurVal IO2CurVal;          // 通用端口2现状值
        public TR3_IOCurVal IO3CurVal;          // 通用端口3现状值
        public TR3_IOCurVal IO4CurVal;          // 通用端口4现状值
        public TR3_IOCurVal IO5CurVal;          // 通用端口5现状值
        public TR3_IOCurVal IO6CurVal;          // 通用端口6现状值
        public TR3_IOCurVal IO7CurVal;          // 通用端口7现状值
        public TR3_IOCurVal IO8CurVal;          // 通用端口8现状值

        /// <summary>
        /// Function fields exist only for ports 1, 2, 3 and 7, each with its own enum type, so a
        /// value cannot move between ports without a cast.
        /// </summary>
        public TR3_IO1Function IO1Function;     // 通用端口1功能
        public TR3_IO2Function IO2Function;     // 通用端口2功能
        public TR3_IO3Function IO3Function;     // 通用端口3功能
        public TR3_IO7Function IO7Function;     // 通用端口7功能

        public TR3_IOInOut IO1InOut;            // 通用端口1输入输出方向
        public TR3_IOInOut IO2InOut;            // 通用端口2输入输出方向
        public TR3_IOInOut IO3InOut;            // 通用端口3输入输出方向
        public TR3_IOInOut IO4InOut;            // 通用端口4输入输出方向
        public TR3_IOInOut IO5InOut;            // 通用端口5输入输出方向
        public TR3_IOInOut IO6InOut;            // 通用端口6输入输出方向
        public TR3_IOInOut IO7InOut;            // 通用端口7输入输出方向
        public TR3_IOInOut IO8InOut;            // 通用端口8输入输出方向

        public TR3_IOInitial IO1Initial;        // 通用端口1初始值
        public TR3_IOInitial IO2Initial;        // 通用端口2初始值
        public TR3_IOInitial IO3Initial;        // 通用端口3初始值
        public TR3_IOInitial IO4Initial;        // 通用端口4初始值
        public TR3_IOInitial IO5Initial;        // 通用端口5初始值
        public TR3_IOInitial IO6Initial;        // 通用端口6初始值
        public TR3_IOInitial IO7Initial;        // 通用端口7初始值
        public TR3_IOInitial IO8Initial;        // 通用端口8初始值

    }

    /// <summary>
    /// 块Lock情報
    /// </summary>
    public struct LockInputInfo
    {
        /// <summary>
        /// The lock range is a start block plus a length, both bytes. WriteTagType picks TAG_IT or
        /// Other from RFID_WriteTagType.
        /// </summary>
        public byte StartBlock;     	                    // 开始区块
        public byte BlockLength;     	                    // 区块长度

        public RFID_WriteTagType WriteTagType;	            // RF标签种类
    }

    /// <summary>
    /// RDLOOP命令情報
    /// </summary>
    public struct RDLoopCmdInfo
    {
        /// <summary>
        /// MoveMode selects between the two modes named by the rb.MoveMode texts. AFI goes with
        /// AFIOption, and a default struct has AFIOption Disable and AFI 0.
        /// </summary>
        public TR3_MoveMode MoveMode;           // 执行动作种类
        public byte StartBlock;     	        // 开始区块
        public byte ReadByteLength;     	    // 读取字节数
        public byte AFI;                        // AFI
        public RFID_AFIOption AFIOption;	    // AFI指定flag
    }

    /// <summary>
    /// AFI指定flag  	// ISO/IEC15693
    /// </summary>
    public enum RFID_AFIOption
    {
        /// <summary>
        /// A default field of this type is Disable, because Disable has the value 0.
        /// </summary>
        Disable = 0,                            // 无效
        Enable = 1                              // 有效
    }

    /// <summary>
    /// Data Rate flag
    /// </summary>
    enum RFID_DataRate
    {
        /// <summary>
        /// Declared without an access modifier, so it is internal and only code in this assembly
        /// can use it, unlike the public RFID enums around it.
        /// </summary>
        LOW = 0,                                // LOW Data Rate
        HIGH = 1                                // HIGH Data Rate
    }

    /// <summary>
    /// Else Option 设定flag
    /// </summary>
    public enum RFID_ElseOption
    {
        /// <summary>
        /// The two members carry only the digits 0 and 1.
        /// </summary>
        d0 = 0,                                 // 0
        d1 = 1                                  // 1
    }

    /// <summary>
    /// Modulation 设定Option
    /// </summary>
    public enum RFID_Modulation
    {
        Percent10 = 0,                          // 10% 
        Percent100 = 1                          // 100% 
    }

    /// <summary>
    /// Inventory 応答Slot Option
    /// </summary>
    /// <remarks>"NBS"：Number of Slot</remarks>
    public enum RFID_NBSlot
    {
        /// <summary>
        /// Slot16 has the value 0, so a default field asks for sixteen slots, not one.
        /// </summary>
        Slot16 = 0,                 // 在Slot中响应0～15
        Slot1 = 1                   // 在Slot中响应0
    }

    /// <summary>
    /// Protocol Format 设定Option
    /// </summary>
    public enum RFID_Protocol
    {
        /// <summary>
        /// No member has the value 0, so default(RFID_Protocol), and this field in any default
        /// struct, matches neither named value, and Enum.IsDefined returns false for it.
        /// </summary>
        ISO15693_1_4 = 2,
        ISO15693_1_256 = 6
    }

    /// <summary>
    /// Read Option
    /// </summary>
    public enum RFID_ReadOption
    {
        /// <summary>
        /// DataOnly = 0 is the default, and WithBlockSecurity adds block security status to the
        /// data read.
        /// </summary>
        DataOnly = 0,                       // 读取数据
        WithBlockSecurity = 1               // 读取数据 + 区块安全性信息
    }

    /// <summary>
    /// 标签选项 设定Option
    /// </summary>
    public enum RFID_SelectTag
    {
        Disable = 0,                        // フラグSelectFlag=0
        Enable = 1                          // フラグSelectFlag=1
    }

    /// <summary>
    /// Subcarrier 设定Option
    /// </summary>
    public enum RFID_Subcarrier
    {
        Dual = 0,                           // 双工(FSK)
        Single = 1                          // 单(ASK)
    }

    /// <summary>
    /// 写入标签动作模式flag
    /// </summary>
    public enum RFID_TagMode
    {
        /// <summary>
        /// NormalMode is the only member, so every named value is 0.
        /// </summary>
        NormalMode = 0                      // 一般模式
    }

    /// <summary>
    /// UID Option
    /// </summary>
    public enum RFID_UIDOption
    {
        /// <summary>
        /// There are three exclusive choices rather than flags, so CurrentUID = 2 is a separate
        /// option and not SpecifiedUID combined with something.
        /// </summary>
        UnSpecifiedUID = 0,                 // 不指定UID
        SpecifiedUID = 1,                   // 指定UID
        CurrentUID = 2                      // cureent UID
    }

    /// <summary>
    /// Write标签种类Option
    /// </summary>
    public enum RFID_WriteTagType
    {
        /// <summary>
        /// Other = 0 is the default, so a LockInputInfo left unset selects the other-tag case.
        /// </summary>
        Other = 0,                          // 其他
        TAG_IT = 1                          // Tag-It HFI
    }

    /// <summary>
    /// RF标签 芯形
    /// </summary>
    public enum RFTagChipType
    {
        /// <summary>
        /// Values run from 0 to 12 without gaps, and None = 0 is what an unset field holds. C#
        /// allows the trailing comma after the last member.
        /// </summary>
        None = 0,                           // 不指定
        NXP_SLI = 1,                        // SLI
        TI_Plus = 2,                        // Tag-It HFI Plus
        TI_Standard = 3,                    // Tag-It HFI Standard
        TI_Pro = 4,                         // Tag-It HFI Pro
        Infineon_MydOldV02P = 5,            // Infineon Old Ver.0.2 P
        Infineon_MydOldV10P = 6,            // Infineon Old Ver.1.0 P
        Infineon_MydNewV02P = 7,            // Infineon New Ver.0.2 P
        Infineon_MydNewV10P = 8,            // Infineon New Ver.1.0 P
        Infineon_MydLight = 9,              // Infineon LRI2K
        Fujitsu_MB89R116 = 10,              // Fujitsu MB89R116
        Fujitsu_MB89R118 = 11,              // Fujitsu MB89R118
        Fujitsu_MB89R119 = 12,              // Fujitsu MB89R119
    }

    /// <summary>
    /// RF标签 制造商
    /// </summary>
    public enum RFTagManufacturer2
    {
        /// <summary>
        /// With no explicit values, members are numbered by declaration order: the first is 0 and
        /// the fourth is 3. Inserting or reordering a member renumbers every member after it.
        /// </summary>
        NXP,                                // NXP社製
        TI,                                 // TI社製
        Infineon,                           // Infineon社製
        Fujitsu                             // 富士通社製
    }

} // 命名空间结束


#endregion // 定数
