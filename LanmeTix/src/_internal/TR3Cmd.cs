
/*
 * Defines byte codes for reader commands in two enums: a command kind and a detail kind used
 * beneath it. Many detail members share a byte value with another member, such as a Get and its
 * matching Set. C# accepts the duplicates, but a detail byte alone then does not identify one
 * member. A switch cannot list two such members as separate case labels, and ToString on a shared
 * value may return either name.
 */
namespace LanmeTix._internal
{
    /// <summary>
    /// ＴＲ３コマンド命令種別
    /// </summary>
    enum TR3CmdKind : byte
    {
        /// <summary>ＡＣＫコマンド</summary>
        ACK = 0x30,
        /// <summary>ＮＡＣＫコマンド</summary>
        NACK = 0x31,

        /// <summary>
        /// ISO15693 has no summary. Its byte 0x78 is also used by GetRFCommunication in
        /// TR3DetailCmdKind, but the two are separate types and cannot be compared without casts.
        /// </summary>
        ISO15693 = 0x78,

        /// <summary>UID送出コマンド</summary>
        SendUID = 0x49,
        /// <summary>簡易ライトコマンド</summary>
        SimpleWrite = 0x4A,

        /// <summary>簡易リードコマンド</summary>
        SimpleRead = 0x44,
        /// <summary>簡易リードコマンド(プログラム送信用)</summary>
        SimpleReadWithUID = 0x64,
        /// <summary>簡易リードコマンド(連続・アンチコξン・プログラム送信用)</summary>
        SimpleReadForSend = 0x52,

        /// <summary>ブザーロックＬＥＤ操作コマンド</summary>
        SetBuzzer = 0x42,

        RDLOOP = 0x4C,

        /// <summary>動作設定コマンド</summary>
        GetParameter = 0x4F,
        /// <summary>パラメータ設定コマンド</summary>
        SetParameter = 0x4E,

        GateParameter = 0x47,
    }


    /// <summary>
    /// ＴＲ３詳細コマンド命令種別
    /// </summary>
    enum TR3DetailCmdKind : byte
    {
        /// <summary>なし</summary>
        NULL = 0xFF,
        /// <summary>ＡＣＫ</summary>
        ACK = 0x30,
        /// <summary>ＮＡＣＫ</summary>
        NACK = 0x31,

        /// <summary>タグコマンド・インベントリ</summary>
        Inventory = 0x01,
        /// <summary>タグコマンド・ステイクワイエト</summary>
        StayQuiet = 0x02,
        /// <summary>タグコマンド・一工程リード</summary>
        ReadSingleBlock = 0x20,
        /// <summary>タグコマンド・一工程書込み</summary>
        WriteSingleBlock = 0x21,
        /// <summary>タグコマンド・ブロックプロテクト</summary>
        LockBlock = 0x22,
        /// <summary>タグコマンド・複数工程リード</summary>
        ReadMultiBlock = 0x23,
        /// <summary>タグコマンド・複数工程書込み</summary>
        WriteMultiBlock = 0x24,
        /// <summary>タグコマンド　セレクト</summary>
        SelectTag = 0x25,
        ResetToReady = 0x26,
        /// <summary>タグコマンド・ＡＦＩ書込み</summary>
        WriteAFI = 0x27,
        /// <summary>タグコマンド・ＡＦＩプロテクト</summary>
        LockAFI = 0x28,
        /// <summary>タグコマンド・ＤＳＦＩＤ書込み</summary>
        WriteDSFID = 0x29,
        /// <summary>タグコマンド・ＤＳＦＩＤプロテクト</summary>
        LockDSFID = 0x2A,
        /// <summary>タグコマンド・システム情報取得</summary>
        GetSystemInfo = 0x2B,
        GetMBlockSecSt = 0x2C,

        /// <summary>
        /// Inventory2 is 0xF0, far above the 0x01 to 0x2C tag-command run, as are ReadBytes at 0xA0
        /// and RDLOOPCmd at 0xF2, so a range check on that run would miss them.
        /// </summary>
        Inventory2 = 0xF0,

        ReadBytes = 0xA0,
        WriteBytes = 0xA1,
        LockBytes = 0xF6,

        /// <summary>
        /// Write2Blocks (0xA2) and Lock2Blocks (0xA3) share values with GetAFIID/SetAFIID and
        /// GetRWID/SetRWID further down.
        /// </summary>
        Write2Blocks = 0xA2,
        Lock2Blocks = 0xA3,

        /// <summary>
        /// Kill (0xA8) and WriteSingleBlockPwd (0xA9) share values with the Get and Set members for
        /// LED blink time and trigger detecting time.
        /// </summary>
        Kill = 0xA8,
        WriteSingleBlockPwd = 0xA9,

        Myd_Read = 0xB0,
        Myd_Write = 0xB1,
        /// <summary>
        /// Same value as ACK, so ACK == Myd_WriteACK is true and the two cannot be told apart once
        /// stored.
        /// </summary>
        Myd_WriteACK = 0x30,

        RDLOOPCmd = 0xF2,


        /// <summary>
        /// Equals SetActionMode (0x00). From here down, Get and Set members often share a byte:
        /// GetCurrentUID and SetCurrentUID are both 0x50, and GetRFPower shares 0x52 with
        /// SetPowerDownMode.
        /// </summary>
        GetActionMode = 0x00,
        GetRFTagMode = 0x09,

        GetAntiColMode = 0x76,
        GetRFCarrierSetting = 0x77,
        GetRFCommunication = 0x78,
        GetS6700CompMode = 0x79,

        GetCurrentUID = 0x50,
        GetAFI = 0x51,
        GetRFPower = 0x52,
        GetUIDCount = 0x53,
        GetUID = 0x54,

        GetExtendsIOPortState = 0x56,

        GetEEPROMData70 = 0x70,
        GetEEPROMData72 = 0x72,
        GetError = 0x80,
        GetROMVersion = 0x90,
        GetRWModelName = 0x93,
        GetSelectAnttena = 0x9C,
        GetTrasmitSignal = 0x9E,
        GetGeneralIOPortState = 0x9F,

        GetEEPROMDataB4 = 0xB4,

        SetActionMode = 0x00,
        /// <summary>
        /// The EEPROM variants are the plain codes plus 0x10: SetActionMode 0x00 becomes 0x10, and
        /// SetRFTagMode 0x09 becomes 0x19.
        /// </summary>
        SetActionModeWithEEPROM = 0x10,

        SetRFTagMode = 0x09,
        SetRFTagModeWithEEPROM = 0x19,

        SetAntiColMode = 0x76,
        SetRFCarrierSetting = 0x77,
        SetRFCommunication = 0x78,
        SetS6700CompMode = 0x79,

        SetCurrentUID = 0x50,
        SetAFI = 0x51,
        SetPowerDownMode = 0x52,

        SetLED = 0x55,
        SetExtendsIOPortState = 0x56,
        SetLEDBuzzer = 0x57,

        SetEEPROMData70 = 0x70,
        SetEEPROMData72 = 0x72,
        ClearEEPROM = 0x71,

        SetSelectAnttena = 0x9C,
        SetTransmitSignal = 0x9E,
        SetGeneralIOPortState = 0x9F,
        Restart = 0x9D,

        SetEEPROMDataB4 = 0xB4,


        /// <summary>
        /// GetAFIID through GetBlockLength_Myd run 0xA2 to 0xAD, and SetAFIID onward repeats that
        /// run. The GATE codes at the end, 0x01 and 0x21, repeat Inventory and WriteSingleBlock.
        /// </summary>
        GetAFIID = 0xA2,
        GetRWID = 0xA3,
        /// <summary>動作のオン-オフする/しないを設定します。</summary>
        GetMemorySwitch1 = 0xA4,
        /// <summary>動作のオン-オフする/しないを設定します。</summary>
        GetMemorySwitch2 = 0xA5,
        /// <summary>エラー時のリトライ回数を設定します。</summary>
        GetRetryCount = 0xA6,
        /// <summary>データのチェックバイト数を設定します。</summary>
        GetDataCheckBytesLength = 0xA7,
        /// <summary>アクション開始を示すLEDの点灯時間を設定します。</summary>
        GetLEDBlickTime = 0xA8,
        /// <summary>トリガで読んだときに反応しない時間を設定します。</summary>
        GetTriggerDetectingTime = 0xA9,
        /// <summary>パッシブリクエストで読んだときにもう一度読んでチェックするか設定します。</summary>
        GetAvoidReadTwice = 0xAA,
        /// <summary>GATEにて使用します。</summary>
        GetMemorySwitch3 = 0xAB,
        /// <summary>リード時とライト時のブロック長さを切り替えるときに設定します。</summary>
        GetBlockLength = 0xAC,
        /// <summary>ミフエ用のリード時とライト時のブロック長さを切り替えるときに設定します。</summary>
        GetBlockLength_Myd = 0xAD,


        SetAFIID = 0xA2,
        SetRWID = 0xA3,
        /// <summary>動作のオン-オフする/しないを設定します。</summary>
        SetMemorySwitch1 = 0xA4,
        /// <summary>動作のオン-オフする/しないを設定します。</summary>
        SetMemorySwitch2 = 0xA5,
        /// <summary>エラー時のリトライ回数を設定します。</summary>
        SetRetryCount = 0xA6,
        /// <summary>データのチェックバイト数を設定します。</summary>
        SetDataCheckBytesLength = 0xA7,
        /// <summary>アクション開始を示すLEDの点灯時間を設定します。</summary>
        SetLEDBlickTime = 0xA8,
        /// <summary>トリガで読んだときに反応しない時間を設定します。</summary>
        SetTriggerDetectingTime = 0xA9,
        /// <summary>パッシブリクエストで読んだときにもう一度読んでチェックするか設定します。</summary>
        SetAvoidReadTwice = 0xAA,
        SetMemorySwitch3 = 0xAB,
        /// <summary>リード時とライト時のブロック長さを切り替えるときに設定します。</summary>
        SetBlockLength = 0xAC,
        /// <summary>ミフエ用のリード時とライト時のブロック長さを切り替えるときに設定します。</summary>
        SetBlockLength_Myd = 0xAD,


        /// <summary>GATEパラメータ取得。</summary>
        GetEEPROMGATEData = 0x01,
        /// <summary>GATEパラメータ設定。</summary>
        SetEEPROMGATEData = 0x21
    }
}
