/*
 * Event argument types that carry either raw response bytes or an EEPROM or LAN dialog event kind;
 * their constructors do nothing.
 */
using System;

namespace LanmeTix._internal
{
    class RespCmdEventArgs : EventArgs
    {
        public byte[] RespByteArray;

        public RespCmdEventArgs()
        {
        }
    }

    class EEPROMDlgEventArgs : EventArgs
    {
        internal EEPROMDlgEventType EventType;

        public EEPROMDlgEventArgs()
        { 
        }
    }

    class LANDlgEventArgs : EventArgs
    {
        internal LANDlgEventType EventType;

        public LANDlgEventArgs()
        { 
        }
    }
}
