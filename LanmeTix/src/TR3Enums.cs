/*
 * Defines the named values used for the reader's settings, commands and results. Most enums count
 * from zero in declaration order, some with explicit values or gaps, and those declared ": byte"
 * fit in a single byte. The numbers are what gets stored and compared, so reordering or
 * renumbering a member changes the meaning of any value already held as a number.
 */
using System;

namespace LanmeTix
{
    public enum TR3_AntAutoChange
    {
        Disable = 0,
        Enable = 1,
    }

    public enum TR3_AntAutoChangeCtrlSignal
    {
        NormalPort = 0,
        ExtendedPort = 1,
    }

    public enum TR3_AntCascade
    {
        Disable = 0,
        Enable = 1,
    }

    public enum TR3_AntID
    {
        Disable = 0,
        Enable = 1,
    }

    public enum TR3_AntProductType
    {
        /// <summary>
        /// unKnown is 0, so a default TR3_AntProductType reads as unKnown.
        /// </summary>
        unKnown = 0,
        Short = 1,
        MiddleLong_TRFShort = 2,
        MiddleCascade = 3,
        LongCascade_TRFShortCascade = 4,
    }

    /// <summary>
    /// This enum is byte-backed, like several others here. A received byte casts straight to the
    /// type, and the cast succeeds even for bytes outside 0 to 3, so only Enum.IsDefined tells an
    /// undeclared value apart.
    /// </summary>
    public enum TR3_AntiColMode : byte
    {
        Normal = 0,
        High01 = 1,
        High02 = 2,
        High03 = 3,
    }

    public enum TR3_AntiColision
    {
        Disable = 0,
        Enable = 1,
    }

    public enum TR3_AutoCountModeType : byte
    {
        type0 = 0,
        type1 = 1,
        type2 = 2,
        type3 = 3,
    }

    public enum TR3_AutoModeAFI
    {
        Disable = 0,
        Enable = 1,
    }

    public enum TR3_AutoModeErrorSignal
    {
        Disable = 0,
        Enable = 1,
    }

    public enum TR3_AutoModeTriger
    {
        Disable = 0,
        Enable = 1,
    }

    public enum TR3_BitVal : byte
    {
        val0 = 0,
        val1 = 1,
    }

    /// <summary>
    /// Each value equals the block size in bytes, so casting to int gives 4 or 8 directly. There is
    /// no zero member, so default(TR3_BlockSize) is 0 and matches neither.
    /// </summary>
    public enum TR3_BlockSize
    {
        byte4 = 4,
        byte8 = 8,
    }

    public enum TR3_BuzzerLampReray
    {
        Auto = 0,
        Cmd = 1,
    }

    public enum TR3_BuzzerSound : byte
    {
        Sound00 = 0x00,
        Sound01 = 0x01,
        Sound02 = 0x02,
        Sound03 = 0x03,
        Sound04 = 0x04,
        Sound05 = 0x05,
        Sound06 = 0x06,
        Sound07 = 0x07,
        Sound08 = 0x08,
        /// <summary>
        /// 0xFF sits apart from the consecutive 0x00 to 0x08 run, so a range check on 0 to 8 would
        /// exclude it.
        /// </summary>
        SoundFF = 0xFF,
    }

    public enum TR3_BuzzerType
    {
        Tarei = 0,
        Jirei = 1,
    }

    /// <summary>
    /// Values 0 to 4 rise in declaration order, so comparing members with &lt; or &gt; follows the
    /// listed order. Inserting a member would renumber every one after it.
    /// </summary>
    public enum TR3_CmdSequence
    {
        STX = 0,
        ADDR = 1,
        CMD = 2,
        LEN = 3,
        DATA = 4,
    }

    /// <summary>
    /// Fail is -1 and ACK is 0, so a default or unassigned TR3_CommandResult reads as ACK, not as a
    /// failure.
    /// </summary>
    public enum TR3_CommandResult
    {
        Fail = -1,
        ACK = 0,
        NACK = 1,
        Timeout = 2,
        Exception = 3,
    }

    public enum TR3_ConnState
    {
        None = 0,
        Serial = 1,
        ActiveOpen = 2,
        PassiveOpen = 3,
    }

    public enum TR3_CountIntervalUnit : byte
    {
        Min = 0,
        Hour = 1,
    }

    public enum TR3_CtrlPort : byte
    {
        PortNone = 0,
        Port01 = 1,
        /// <summary>
        /// Port03 is 4, not 3, so casting the port number 3 to this type gives an undeclared value
        /// instead of Port03.
        /// </summary>
        Port03 = 4,
    }

    public enum TR3_DisableEnable : byte
    {
        Disable = 0,
        Enable = 1,
    }

    public enum TR3_GateBuzzerType : byte
    {
        type0 = 0,
        type1 = 1,
        type2 = 2,
        type3 = 3,
    }

    public enum TR3_GateErrVoiceType : byte
    {
        type0 = 0x00,
        type1 = 0x01,
        type2 = 0x02,
        type3 = 0x03,
        type4 = 0x04,
        type5 = 0x05,
        type6 = 0x06,
        type7 = 0x07,
        type8 = 0x08,
        type9 = 0x09,
        typeA = 0x0A,
        typeB = 0x0B,
        typeC = 0x0C,
        typeD = 0x0D,
        typeE = 0x0E,
        typeF = 0x0F,
    }

    public enum TR3_GateLampType : byte
    {
        type0 = 0,
        type1 = 1,
        type2 = 2,
        type3 = 3,
    }

    /// <summary>
    /// Declares the same sixteen values, 0x00 to 0x0F, as TR3_GateErrVoiceType above, but the two
    /// are distinct types, so converting between them needs an explicit cast.
    /// </summary>
    public enum TR3_GateVoiceType : byte
    {
        type0 = 0x00,
        type1 = 0x01,
        type2 = 0x02,
        type3 = 0x03,
        type4 = 0x04,
        type5 = 0x05,
        type6 = 0x06,
        type7 = 0x07,
        type8 = 0x08,
        type9 = 0x09,
        typeA = 0x0A,
        typeB = 0x0B,
        typeC = 0x0C,
        typeD = 0x0D,
        typeE = 0x0E,
        typeF = 0x0F,
    }

    public enum TR3_IO1Function
    {
        LED = 0,
        GeneralIO = 1,
    }

    public enum TR3_IO2Function
    {
        Triger = 0,
        GeneralIO = 1,
    }

    public enum TR3_IO3DetailFunction
    {
        RS485 = 0,
        Error = 1,
    }

    public enum TR3_IO3Function
    {
        RS485 = 0,
        GeneralIO = 1,
    }

    public enum TR3_IO7Function
    {
        Buzzer = 0,
        GeneralIO = 1,
    }

    public enum TR3_IOCurVal
    {
        OFF = 0,
        ON = 1,
    }

    public enum TR3_IOInOut
    {
        IN = 0,
        OUT = 1,
    }

    public enum TR3_IOInitial
    {
        OFF = 0,
        ON = 1,
    }

    public enum TR3_InputPattern
    {
        Byte = 0,
        Bit = 1,
    }

    public enum TR3_InsideCmd : byte
    {
        ReadSingleBlock = 0,
        ReadMultiBlock = 1,
    }

    public enum TR3_Inventory2RespSeq : byte
    {
        Count_UID = 0,
        UID_Count = 1,
    }

    public enum TR3_Inventory2Type : byte
    {
        CountOnly = 0,
        CountWithUID = 1,
    }

    public enum TR3_LANRWConnection
    {
        Server = 0,
        AutoClient = 1,
    }

    public enum TR3_LEDColor : byte
    {
        Green = 0,
        Red = 1,
    }

    public enum TR3_LEDMode : byte
    {
        SpecifiedTime = 0,
        Blinking = 1,
        Always = 2,
    }

    public enum TR3_MoveMode
    {
        RDLOOP = 0,
        CMD = 1,
    }

    public enum TR3_MydAccessType : byte
    {
        MydCustom = 0,
        ISO15693 = 1,
    }

    public enum TR3_NoReadCmd
    {
        Disable = 0,
        Enable = 1,
    }

    public enum TR3_OFFON
    {
        OFF = 0,
        ON = 1,
    }

    /// <summary>
    /// No member has the value 0, so default(TR3_PowerState) names neither Off (1) nor
    /// S6700PowerDown (3).
    /// </summary>
    public enum TR3_PowerState
    {
        Off = 1,
        S6700PowerDown = 3,
    }

    /// <summary>
    /// The numeral in each name is one above its value: type01 is 0 and type03 is 2.
    /// </summary>
    public enum TR3_RFCarrierSettingType : byte
    {
        type01 = 0,
        type02 = 1,
        type03 = 2,
    }

    public enum TR3_RFCommunication : byte
    {
        Normal = 0,
        MB89R = 1,
    }

    public enum TR3_RFSignalType : byte
    {
        OFF = 0,
        ON = 1,
        OFF_ON = 2,
    }

    public enum TR3_RS485Connect
    {
        Disable = 0,
        Enable = 1,
    }

    public enum TR3_RWAutoSearch
    {
        Disable = 0,
        Enable = 1,
    }

    public enum TR3_RWInterface
    {
        Serial = 0,
        LAN = 1,
    }

    public enum TR3_RWSerise
    {
        S6700 = 0,
        TRF = 1,
    }

    public enum TR3_ReadAction
    {
        Single = 0,
        Continue = 1,
    }

    /// <summary>
    /// Only Inventory has an explicit value and the rest count up from it, so DirectInput is 27.
    /// Inserting or moving a member shifts the number of every member after it.
    /// </summary>
    public enum TR3_RepeatCmd
    {
        Inventory = 0,
        ReadSingleBlock,
        WriteSingleBlock,
        WriteAFI,
        ReadMultiBlock,
        WriteMultiBlock,
        GetSystemInfo,
        GetMBlockSecSt,
        Inventory2,
        ReadBytes,
        WriteBytes,
        SimpleRead,
        SimpleWrite,
        InventoryReadSingleBlock,
        InventoryWriteSingleBlock,
        InventoryWriteAFI,
        InventoryReadMultiBlock,
        InventoryWriteMultiBlock,
        InventoryReadBytes,
        InventoryWriteBytes,
        Inventory2ReadSingleBlock,
        Inventory2WriteSingleBlock,
        Inventory2WriteAFI,
        Inventory2ReadMultiBlock,
        Inventory2WriteMultiBlock,
        Inventory2ReadBytes,
        Inventory2WriteBytes,
        DirectInput,
    }

    public enum TR3_RequestResponse : byte
    {
        Disable = 0,
        Enable = 1,
    }

    public enum TR3_S6700CompMode : byte
    {
        Normal = 0,
        Compatible = 1,
    }

    /// <summary>
    /// Values are not consecutive: 0x00 to 0x03, then 0x24, 0x50 and 0x58, so the members cannot be
    /// walked by incrementing a counter.
    /// </summary>
    public enum TR3_ScanMode : byte
    {
        CommandScanMode = 0x00,
        AutoScanMode = 0x01,
        TriggerScanMode = 0x02,
        PollingScanMode = 0x03,
        EASMode = 0x24,
        InventoryContinue = 0x50,
        RDLOOPMode = 0x58,
    }

    public enum TR3_SelectSoundType : byte
    {
        None = 0,
        Buzzer = 1,
        Voice = 2,
    }

    /// <summary>
    /// There are three numbering blocks: Other through SetGateActionMode run 0 to 90,
    /// GetAntiColMode through LockBytes run 100 to 108, and NACK stands alone at 2000.
    /// </summary>
    public enum TR3_SendCommand
    {
        Other = 0,
        GetError,
        GetRFPower,
        GetSelectAnttena,
        GetCurrentUID,
        GetUIDCount,
        GetUID,
        SetTransmitSignal,
        SetSelectAnttena,
        SetCurrentUID,
        SetLED,
        SetBuzzer,
        SetLEDBuzzer,
        GetROMVersion,
        GetRWModelName,
        GetG003ModelName,
        GetActionMode,
        GetRFTagMode,
        GetAFI,
        GetGeneralIOPortState,
        GetExtendsIOPortState,
        SetActionMode,
        SetRFTagMode,
        SetAFI,
        SetGeneralIOPortState,
        SetExtendsIOPortState,
        Inventory,
        StayQuiet,
        ReadSingleBlock,
        WriteSingleBlock,
        LockBlock,
        ReadMultiBlock,
        WriteMultiBlock,
        SelectTag,
        ResetToReady,
        WriteAFI,
        LockAFI,
        WriteDSFID,
        LockDSFID,
        GetSystemInfo,
        GetMBlockSecSt,
        Inventory2,
        ReadAFI,
        Write2Blocks,
        Lock2Blocks,
        Myd_Write,
        Myd_Read,
        SimpleRead,
        SimpleWrite,
        SimpleReadForSend,
        ReadBytes,
        WriteBytes,
        Kill,
        WriteSingleBlockPwd,
        SendUID,
        SimpleReadWithUID,
        RDLoopCmd,
        RDLOOP,
        EEPROMGetByte,
        EEPROMGetByteConfidential70Low,
        EEPROMGetByteConfidential70High,
        EEPROMGetByteConfidential72Low,
        EEPROMGetByteConfidential72High,
        EEPROMGetWordConfidential,
        EEPROMGetWordConfidential70,
        EEPROMGetWordConfidential72,
        EEPROMGATEGetByteLow,
        EEPROMGATEGetByteHigh,
        EEPROMSetByte,
        EEPROMSetByteConfidential,
        EEPROMGATESetByte,
        GetBuzzerLampLEDReray,
        GetBuzzerLampLEDRerayG003,
        SetBuzzerLampLEDReray,
        SetBuzzerLampLEDRerayG003,
        GetDIPSWStatus,
        GetInfraredStatus,
        GetXSensorStatus,
        ResetSendTimr,
        GetVoiceVolume,
        SetVoiceVolume,
        GetG003IOBoardROMVersion,
        GetGateCount,
        GetGateCountG003,
        SetGateCount,
        SetGateCountG003,
        RecvGateCount,
        RecvGateCountG003,
        SetSoundLamp,
        GetGateActionMode,
        SetGateActionMode,

        /// <summary>
        /// Pinned at 100 so this block keeps its numbers when members are added above it. Adding
        /// more than nine members after SetGateActionMode (90) would reach 100 and silently
        /// duplicate values, since C# allows repeated enum values.
        /// </summary>
        GetAntiColMode = 100,
        GetRFCarrierSetting,
        GetRFCommunication,
        GetS6700CompMode,
        SetAntiColMode,
        SetRFCarrierSetting,
        SetRFCommunication,
        SetS6700CompMode,
        LockBytes,

        NACK = 2000,
    }

    public enum TR3_SendData
    {
        DataOnly = 0,
        DataWithUID = 1,
    }

    /// <summary>
    /// Value order does not follow speed: 19200 is 0, 9600 is 1 and 38400 is 2, so comparing
    /// members does not compare rates.
    /// </summary>
    public enum TR3_SerialSpd
    {
        Spd19200 = 0,
        Spd9600 = 1,
        Spd38400 = 2,
    }

    public enum TR3_SimpleWriteUID
    {
        Disable = 0,
        Enable = 1,
    }

    public enum TR3_SoundType
    {
        Speaker = 0,
        Buzzer = 1,
    }

    /// <summary>
    /// Exist is 0, so a default TR3_TagDetectionMode means Exist.
    /// </summary>
    public enum TR3_TagDetectionMode
    {
        Exist = 0,
        None = 1,
    }

    public enum TR3_UseBuzzer
    {
        Disable = 0,
        Enable = 1,
    }
}
