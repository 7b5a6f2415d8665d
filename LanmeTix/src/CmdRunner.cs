/*
 * Declares plain data structs that group the inputs and results of tag reads and writes, repeated
 * commands, sound and lamp settings, and tag information. They have no methods or checks, so a
 * default instance holds zero numbers, false flags, and null strings and arrays until the caller
 * fills them.
 */
using System;

namespace LanmeTix
{
    public struct ReadInputInfo
    {
        public byte StartBlock;
        public byte BlockLength;
        public bool LockInfo;
    };

    public struct RepeatCmdInfo
    {
        public TR3_RepeatCmd RepeatCmd;
        public int RepeatCount;
        public bool Unlimited;
        public ISO15693ReadOption optionRead;
        public ISO15693WriteOption optionWrite;
    };

    public struct SimpleWriteInfo
    {
        public string Data;
    };

    public struct SoundLampInfo
    {
        public TR3_SelectSoundType SelectSoundType;

        public TR3_DisableEnable CtrlVolume;
        public TR3_DisableEnable CtrlAlarmTime;

        public TR3_GateBuzzerType BuzzerType;
        public TR3_GateVoiceType VoiceType;
        public byte Volume;

        public TR3_GateLampType LampType;
        /// <summary>
        /// UInt16, so the time can range from 0 to 65535; a larger value only fits through an
        /// explicit, truncating cast.
        /// </summary>
        public UInt16 SoundLampTime;
    };

    /// <summary>
    /// Because this is a struct, assigning it copies the array references rather than the arrays,
    /// so two copies share the same UID, UserData and SecurityStatus contents.
    /// </summary>
    public struct TagDataInfo
    {
        public byte[] UID;
        public byte DSFID;
        public byte AFI;
        public int BlockCount;
        public byte BlockSize;
        public RFTagChipType TagChipType;
        public byte[] UserData;
        public byte[] SecurityStatus;
    };

    public struct WriteInputInfo
    {
        public byte StartBlock;
        public string Data;
        public RFID_WriteTagType WriteTagType;
    };


    public struct WriteOneByteInfo
    {
        public byte OneByte;
        public RFID_WriteTagType WriteTagType;
    };

    public struct WriteMultiBlockInfo
    {
        public byte StartBlock;
        public byte BlockLength;
        public string Data;
        public RFID_WriteTagType WriteTagType;
    }

    public struct WriteSingleBlockPwdInfo
    {
        /// <summary>
        /// The password is held as four separate byte fields rather than an array, so its length is
        /// fixed at four bytes.
        /// </summary>
        public byte PSW01;
        public byte PSW02;
        public byte PSW03;
        public byte PSW04;
        public byte StartBlock;
        public string Data;
    }
}
