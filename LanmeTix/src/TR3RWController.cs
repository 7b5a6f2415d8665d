/*
 * Drives a reader/writer device over a serial link by building framed command packets, sending
 * them through a commTR3Serial transport and turning the outcome into a TR3_CommandResult. Each
 * public command comes as a family of overloads; the short ones fill in CMD_ADDR and CmdTimeout
 * and pass everything to the full overload. The full overload checks IsConnect, builds a payload,
 * frames it with constructCmd and passes it to SendCommand. SendCommand raises TR3SendCmd, primes
 * the shared responseWaiter, transmits and blocks until the waiter reports a reply or the timeout
 * expires. Connect must succeed before any command can be sent, and Dispose closes and drops the
 * transport for good.
 */
using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Threading;
using RF_CommonLib;
using LanmeTix._internal;


namespace LanmeTix
{
    public partial class TR3RWController
    {
        /// <summary>
        /// Serial transport created in the constructor and set to null by Dispose(true); every send
        /// and every connection query goes through it.
        /// </summary>
        private commTR3Serial mobj_commTR3Serial;

        #region TR3 Event
        /// <summary>
        /// Handlers receive the exact byte array about to be written to the port, before the write
        /// happens. They run synchronously on the caller's thread, so a slow handler delays the
        /// send.
        /// </summary>
        public delegate void TR3SendCmdHandler(object sender, byte[] data);
        public event TR3SendCmdHandler TR3SendCmd;
        public delegate void TR3EventHandler(object sender, TR3EventArgs e);
        public event TR3EventHandler TR3Event;
        #endregion

        #region "properties"
        /// <summary>
        /// Reads the transport's open state directly, with no null check, so reading it after
        /// Dispose throws NullReferenceException; every full command overload reads it first.
        /// </summary>
        public bool IsConnect
        {
            get { return mobj_commTR3Serial.IsOpen; }
        }
        public TR3_RWInterface RWIF
        {
            get { return m_RWIF; }
        }
        public TR3_ConnState ConnState
        {
            get { return m_ConnState; }
        }
        /// <summary>
        /// Setting this only stores the value; it takes effect at the next Connect() call, and
        /// Connect(port, ...) overwrites it as well.
        /// </summary>
        public int PortNo
        {
            get { return p_PortNo; }
            set { p_PortNo = value; }
        }
        public int BaudRate
        {
            get { return p_BaudRate; }
            set { p_BaudRate = value; }
        }

        /// <summary>
        /// Timeout used by every overload that takes none; it is passed unchanged to the response
        /// waiter.
        /// </summary>
        public ushort CmdTimeout
        {
            get { return p_CmdTimeout; }
            set { p_CmdTimeout = value; }
        }
        /// <summary>
        /// Both interface branches read the same serial transport; the result is null only once
        /// Dispose has cleared the transport field.
        /// </summary>
        public byte[] BeforeSendCmdBainary
        {
            get
            {
                if (m_RWIF == TR3_RWInterface.Serial)
                {
                    if (mobj_commTR3Serial == null)
                    {
                        return null;
                    }
                    else
                    { return mobj_commTR3Serial.BeforeSendCmdBainary; }
                }
                else
                {
                    if (mobj_commTR3Serial == null)
                    {
                        return null;
                    }
                    else
                    { return mobj_commTR3Serial.BeforeSendCmdBainary; }
                }
            }
        }
        /// <summary>
        /// Follows the same rule as BeforeSendCmdBainary: it reads the transport's copy, or null
        /// after Dispose.
        /// </summary>
        public byte[] BeforeRespCmdBainary
        {
            get
            {
                if (m_RWIF == TR3_RWInterface.Serial)
                {
                    if (mobj_commTR3Serial == null)
                    {
                        return null;
                    }
                    else
                    { return mobj_commTR3Serial.BeforeRespCmdBainary; }
                }
                else
                {
                    if (mobj_commTR3Serial == null)
                    {
                        return null;
                    }
                    else
                    { return mobj_commTR3Serial.BeforeRespCmdBainary; }
                }
            }
        }


        #endregion

        #region "RW Class VARIABLES"
        /// <summary>
        /// Makes Dispose idempotent: after the first call, further calls, including the one from
        /// the finalizer, do nothing.
        /// </summary>
        private bool disposed = false;

        private chkWaitTimer m_chkWaitTimerInv2 = new chkWaitTimer();
        private int m_Inventory2GetUIDCount = 0;
        private int m_Inventory2SendUIDCount = 0;

        private chkWaitTimer m_chkWaitTimerSR = new chkWaitTimer();
        private TR3_RWInterface m_RWIF = TR3_RWInterface.Serial;
        private int p_PortNo = 0;
        private int p_BaudRate = 0;
        /// <summary>
        /// Default wait for a reply, applied through CmdTimeout when a caller gives no timeout.
        /// </summary>
        private ushort p_CmdTimeout = 5000;
        private bool m_ActiveEvent = true;

        private byte m_localEEPROMByte = 0x00;


        /// <summary>
        /// Reader id written into the second byte of every frame whenever a caller does not pass an
        /// explicit rwid.
        /// </summary>
        private byte p_CMD_ADDR = 0x00;
        private TR3_BlockSize p_BlockSize = TR3_BlockSize.byte4;

        /// <summary>
        /// One waiter serves every command that expects a reply, so only one such command may be in
        /// flight at a time. A concurrent second call would overwrite its SendCmd and ExitTimer
        /// while the first is still waiting.
        /// </summary>
        private responseWaiter m_Waiter = new responseWaiter();
        /// <summary>
        /// Stays None until Connect opens the port, and goes back to None at the start of
        /// DisConnect.
        /// </summary>
        private TR3_ConnState m_ConnState = TR3_ConnState.None;

        #endregion

        #region "RW GENERIC METHODS -NORMAL"
        public byte CMD_ADDR
        {
            get { return p_CMD_ADDR; }
            set { p_CMD_ADDR = value; }
        }
        public TR3_BlockSize BlockSize
        {
            get { return p_BlockSize; }
            set { p_BlockSize = value; }
        }

        /// <summary>
        /// Creates the transport and subscribes mobj_commTR3Serial_RespCmd to its RespCmd event.
        /// The port itself is not opened until Connect is called.
        /// </summary>
        public TR3RWController()
        {
            mobj_commTR3Serial = new commTR3Serial();
            mobj_commTR3Serial.RespCmd += new commTR3Serial.RespCmdEventHandler(mobj_commTR3Serial_RespCmd);
        }

        /// <summary>
        /// Runs only when Dispose was never called; with disposing false it just sets the flag and
        /// leaves the transport untouched.
        /// </summary>
        ~TR3RWController()
        {
            Dispose(false);
        }

        /// <summary> Manually dispose-out of class </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only an explicit Dispose(true) closes and disposes the transport and clears the field.
        /// Afterwards IsConnect, Connect and the commands cannot be used.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // Free other state (managed objects).
                    if (mobj_commTR3Serial != null)
                    {
                        mobj_commTR3Serial.Close();
                        mobj_commTR3Serial.Dispose();
                        mobj_commTR3Serial = null;
                    }
                }

                disposed = true;
            }
        }


        #region Connection Method
        /// <summary>
        /// Reconnects using the stored PortNo and BaudRate, both 0 until they are set or an earlier
        /// Connect stores them.
        /// </summary>
        public Boolean Connect()
        {
            return Connect(p_PortNo, p_BaudRate);
        }

        public Boolean Connect(int port)
        {
            return Connect(port, p_BaudRate);
        }

        /// <summary>
        /// Maps the speed enum to a numeric baud rate and delegates to Connect(port, baudrate). For
        /// example, Spd38400 gives 38400.
        /// </summary>
        public Boolean Connect(int port, TR3_SerialSpd spd)
        {
            int baudrate = 0;

            switch (spd)
            {
                case TR3_SerialSpd.Spd9600:
                    baudrate = 9600;
                    break;
                case TR3_SerialSpd.Spd19200:
                    baudrate = 19200;
                    break;
                case TR3_SerialSpd.Spd38400:
                    baudrate = 38400; 
                    break;
                // Any value outside the three listed speeds falls back to 19200 rather than
                // failing.
                default:
                    baudrate = 19200;
                    break;
            }
            return Connect(port, baudrate);
        }

        /// <summary>
        /// Returns true only when the transport opened the port. Any exception is swallowed and
        /// reported as false, so callers cannot tell a thrown error from a refused open.
        /// </summary>
        public Boolean Connect(int port, int baudrate)
        {
            try
            {
                // Port and baud are stored before the open attempt, so a later Connect() retries
                // these values even if this attempt fails.
                PortNo = port;
                BaudRate = baudrate;

                // An already open port is closed first, so reconnecting to a different port or
                // speed does not leave the old one open.
                if (IsConnect)
                {
                    DisConnect();
                }
                m_RWIF = TR3_RWInterface.Serial;

                // If the open fails, the method returns false here before the next line, so
                // ConnState stays None (DisConnect above has already reset it).
                if (!mobj_commTR3Serial.Open(port, baudrate))
                {
                    return false;
                }
                m_ConnState = TR3_ConnState.Serial;

                return true;
            }
            catch (Exception Ex)
            {
            }
            return false;
        }
        /// <summary>
        /// Returns the transport's Close result; false also covers a swallowed exception.
        /// </summary>
        public Boolean DisConnect()
        {
            try
            {
                // The state is cleared before Close is attempted, so it reads None even when
                // closing fails or throws.
                m_ConnState = TR3_ConnState.None;
                return mobj_commTR3Serial.Close(); 
            }
            catch (Exception Ex)
            {

            }
            return false;
        }

        #endregion

        #region Execute Command

        /// <summary>
        /// Builds the wire frame STX, rwid, command kind, payload length, payload, ETX, checksum,
        /// CR. For example, a 3-byte payload gives 4 header bytes, 3 data bytes, ETX, checksum and
        /// CR: 10 bytes in all.
        /// </summary>
        private byte[] constructCmd(byte rwid, TR3CmdKind cmdkind, byte[] data)
        {
            List<byte> lstbuf = new List<byte>();
            int idx = 0;

            lstbuf.Add(staticValue.STX);
            lstbuf.Add(rwid);
            lstbuf.Add((byte)cmdkind);

            if (data != null)
            { 
                // The length must fit in one byte: a payload longer than 255 bytes makes
                // Convert.ToByte throw OverflowException, which the calling command turns into
                // TR3_CommandResult.Exception.
                lstbuf.Add(Convert.ToByte(data.Length));
                for (idx = 0; idx < data.Length; idx++)
                {
                    lstbuf.Add(data[idx]);
                }
            }
            else
            {
                // A null payload is sent as a zero length with no data bytes.
                lstbuf.Add(0x00);
            }
            lstbuf.Add(staticValue.ETX);
            // The checksum covers every byte from STX through ETX inclusive, because Count - 1 at
            // this point is the index of the ETX just added; CR is appended after it and is not
            // summed.
            lstbuf.Add(CalcCheckSum(lstbuf.ToArray(), 0, lstbuf.Count - 1));
            lstbuf.Add(staticValue.CR);

            return lstbuf.ToArray();
        }

        /// <summary>
        /// Sums the bytes from startindex to endindex inclusive, modulo 256. If startindex is
        /// greater than endindex the loop does not run and the result is 0.
        /// </summary>
        private byte CalcCheckSum(byte[] sourcedata, int startindex, int endindex)
        {
            byte chksum = 0;
            int idx = 0;

            for (idx = startindex; idx <= endindex; idx++)
            {
                // If endindex reaches past the end of the array, the method returns 0x00 instead
                // of throwing; constructCmd always passes an index that is in range.
                if (idx > sourcedata.Length - 1)
                    return 0x00;

                // The sum is kept within a byte at every step; for example, 0xF0 plus 0x20 gives
                // 0x110, and 0x110 % 256 is 0x10.
                chksum = (byte)((chksum + sourcedata[idx]) % 256);
            }
            return chksum;
        }

        /// <summary>
        /// Sends one framed command and blocks for its reply. The result is Fail if the transport
        /// refused the bytes, Timeout if no reply came in time, NACK if the reply kind was NACK,
        /// otherwise ACK, and Exception for anything thrown, including by a TR3SendCmd handler.
        /// </summary>
        private TR3_CommandResult SendCommand(TR3_SendCommand cmdtype, byte[] cmd, ushort timeout)
        {
            try
            {
                // Observers see the frame before it is written, even when the write then fails.
                if (TR3SendCmd != null)
                {
                    TR3SendCmd(this, cmd);
                }

                // The waiter is given the expected command and its exit flag is cleared before the
                // bytes go out, so it is already set up for this command when the reply arrives.
                m_Waiter.SendCmd = cmdtype;
                m_Waiter.ExitTimer = false;
                if (mobj_commTR3Serial.SendCommand(cmd))
                {
                    // If the wait runs out before a reply, the result is Timeout and the reply
                    // kind is not inspected.
                    if (m_Waiter.Wait(timeout) == false)
                    { return TR3_CommandResult.Timeout; }

                }
                else
                {
                    return TR3_CommandResult.Fail;
                }

                // Any reply kind other than NACK counts as success.
                if (m_Waiter.RecvCmd == TR3CmdKind.NACK)
                {
                    return TR3_CommandResult.NACK;
                }

                return TR3_CommandResult.ACK;
            }
            catch (Exception e)
            {
                return TR3_CommandResult.Exception;
            }
        }

        /// <summary>
        /// Writes caller-supplied bytes as they are: no framing, no IsConnect check, no waiter and
        /// no wait for a reply. True means only that the transport accepted the write, and
        /// exceptions propagate to the caller.
        /// </summary>
        public Boolean DirectInput(byte[] cmd)
        {
            try
            {
                if (TR3SendCmd != null)
                {
                    TR3SendCmd(this, cmd);
                }

                if (mobj_commTR3Serial.SendCommand(cmd))
                {

                }
                else
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        public TR3_CommandResult GetError()
        {
            return GetError(CMD_ADDR, CmdTimeout);
        }
        public TR3_CommandResult GetError(byte rwid)
        {
            return GetError(rwid, CmdTimeout);
        }
        public TR3_CommandResult GetError(ushort timeout)
        {
            return GetError(CMD_ADDR, timeout);
        }
        /// <summary>
        /// Pattern shared by the full command overloads: return Fail without sending when the port
        /// is closed, put the detail command byte first in the payload, frame it as a GetParameter
        /// command and wait for the reply. Only the ACK/NACK status is returned here.
        /// </summary>
        public TR3_CommandResult GetError(byte rwid, ushort timeout)
        {
            if (IsConnect == false)
            {
                return TR3_CommandResult.Fail;
            }

            try
            {
                List<byte> lstbuf = new List<byte>();
                lstbuf.Add((byte)TR3DetailCmdKind.GetError);

                // The one-byte payload gives a frame of 8 bytes: 4 header bytes, the detail byte,
                // ETX, checksum and CR.
                byte[] cmd = constructCmd(rwid, TR3CmdKind.GetParameter, lstbuf.ToArray());

                return SendCommand(TR3_SendCommand.GetError, cmd, timeout);
            }
            catch (Exception e)
            {
                return TR3_CommandResult.Exception;
            }
        }
        public TR3_CommandResult GetRFPower()
        {
            return GetRFPower(CMD_ADDR, CmdTimeout);
        }
        public TR3_CommandResult GetRFPower(byte rwid)
        {
            return GetRFPower(rwid, CmdTimeout);
        }
        public TR3_CommandResult GetRFPower(ushort timeout)
        {
            return GetRFPower(CMD_ADDR, timeout);
        }
        /// <summary>
        /// Same flow as GetError, with the GetRFPower detail byte as the only payload byte.
        /// </summary>
        public TR3_CommandResult GetRFPower(byte rwid, ushort timeout)
        {
            if (IsConnect == false)
            {
                return TR3_CommandResult.Fail;
            }

            try
            {
                List<byte> lstbuf = new List<byte>();
                lstbuf.Add((byte)TR3DetailCmdKind.GetRFPower);

                byte[] cmd = constructCmd(rwid, TR3CmdKind.GetParameter, lstbuf.ToArray());

                return SendCommand(TR3_SendCommand.GetRFPower, cmd, timeout);
            }
            catch (Exception e)
            {
                return TR3_CommandResult.Exception;
            }
        }
        public TR3_CommandResult GetSelectAnttena()
        {
            return GetSelectAnttena(CMD_ADDR, CmdTimeout);
        }
        public TR3_CommandResult GetSelectAnttena(byte rwid)
        {
            return GetSelectAnttena(rwid, CmdTimeout);
        }
        public TR3_CommandResult GetSelectAnttena(ushort timeout)
        {
            return GetSelectAnttena(CMD_ADDR, timeout);
        }
        /// <summary>
        /// Same flow as GetError, with the GetSelectAnttena detail byte as the only payload byte.
        /// </summary>
        public TR3_CommandResult GetSelectAnttena(byte rwid, ushort timeout)
        {
            if (IsConnect == false)
            {
                return TR3_CommandResult.Fail;
            }

            try
            {
                List<byte> lstbuf = new List<byte>();
                lstbuf.Add((byte)TR3DetailCmdKind.GetSelectAnttena);

                byte[] cmd = constructCmd(rwid, TR3CmdKind.GetParameter, lstbuf.ToArray());

                return SendCommand(TR3_SendCommand.GetSelectAnttena, cmd, timeout);
            }
            catch (Exception e)
            {
                return TR3_CommandResult.Exception;
            }
        }
        public TR3_CommandResult GetCurrentUID()
        {
            return GetCurrentUID(CMD_ADDR, CmdTimeout);
        }
        public TR3_CommandResult GetCurrentUID(byte rwid)
        {
            return GetCurrentUID(rwid, CmdTimeout);
        }
        public TR3_CommandResult GetCurrentUID(ushort timeout)
        {
            return GetCurrentUID(CMD_ADDR, timeout);
        }
        /// <summary>
        /// Same flow as GetError, with the GetCurrentUID detail byte as the only payload byte.
        /// </summary>
        public TR3_CommandResult GetCurrentUID(byte rwid, ushort timeout)
        {
            if (IsConnect == false)
            {
                return TR3_CommandResult.Fail;
            }

            try
            {
                List<byte> lstbuf = new List<byte>();
                lstbuf.Add((byte)TR3DetailCmdKind.GetCurrentUID);

                byte[] cmd = constructCmd(rwid, TR3CmdKind.GetParameter, lstbuf.ToArray());

                return SendCommand(TR3_SendCommand.GetCurrentUID, cmd, timeout);
            }
            catch (Exception e)
            {
                return TR3_CommandResult.Exception;
            }
        }
        public TR3_CommandResult GetUIDCount()
        {
            return GetUIDCount(CMD_ADDR, CmdTimeout);
        }
        public TR3_CommandResult GetUIDCount(byte rwid)
        {
            return GetUIDCount(rwid, CmdTimeout);
        }
        public TR3_CommandResult GetUIDCount(ushort timeout)
        {
            return GetUIDCount(CMD_ADDR, timeout);
        }
        /// <summary>
        /// Same flow as GetError, with the GetUIDCount detail byte as the only payload byte.
        /// </summary>
        public TR3_CommandResult GetUIDCount(byte rwid, ushort timeout)
        {
            if (IsConnect == false)
            {
                return TR3_CommandResult.Fail;
            }

            try
            {
                List<byte> lstbuf = new List<byte>();
                lstbuf.Add((byte)TR3DetailCmdKind.GetUIDCount);

                byte[] cmd = constructCmd(rwid, TR3CmdKind.GetParameter, lstbuf.ToArray());

                return SendCommand(TR3_SendCommand.GetUIDCount, cmd, timeout);
            }
            catch (Exception e)
            {
                return TR3_CommandResult.Exception;
            }
        }
        public TR3_CommandResult GetUID(Byte index)
        {
            return GetUID(index, CMD_ADDR, CmdTimeout);
        }
        public TR3_CommandResult GetUID(Byte index, byte rwid)
        {
            return GetUID(index, rwid, CmdTimeout);
        }
        public TR3_CommandResult GetUID(Byte index, ushort timeout)
        {
            return GetUID(index, CMD_ADDR, timeout);
        }
        /// <summary>
        /// The payload is the detail byte followed by the index, so the reader's entry is chosen by
        /// a single byte in the range 0–255.
        /// </summary>
        public TR3_CommandResult GetUID(Byte index, byte rwid, ushort timeout)
        {
            if (IsConnect == false)
            {
                return TR3_CommandResult.Fail;
            }

            try
            {
                List<byte> lstbuf = new List<byte>();
                lstbuf.Add((byte)TR3DetailCmdKind.GetUID);
                lstbuf.Add(index);

                byte[] cmd = constructCmd(rwid, TR3CmdKind.GetParameter, lstbuf.ToArray());

                return SendCommand(TR3_SendCommand.GetUID, cmd, timeout);
            }
            catch (Exception e)
            {
                return TR3_CommandResult.Exception;
            }
        }

        public TR3_CommandResult SetTransmitSignal(TR3_RFSignalType type)
        {
            return SetTransmitSignal(type, CMD_ADDR, CmdTimeout);
        }
        public TR3_CommandResult SetTransmitSignal(TR3_RFSignalType type, byte rwid)
        {
            return SetTransmitSignal(type, rwid, CmdTimeout);
        }
        public TR3_CommandResult SetTransmitSignal(TR3_RFSignalType type, ushort timeout)
        {
            return SetTransmitSignal(type, CMD_ADDR, timeout);
        }
        /// <summary>
        /// Write commands use the SetParameter kind; the payload is the detail byte followed by the
        /// signal type cast to one byte.
        /// </summary>
        public TR3_CommandResult SetTransmitSignal(TR3_RFSignalType type, byte rwid, ushort timeout)
        {
            if (IsConnect == false)
            {
                return TR3_CommandResult.Fail;
            }

            try
            {
                List<byte> lstbuf = new List<byte>();
                lstbuf.Add((byte)TR3DetailCmdKind.SetTransmitSignal);
                lstbuf.Add((byte)type);

                byte[] cmd = constructCmd(rwid, TR3CmdKind.SetParameter, lstbuf.ToArray());

                return SendCommand(TR3_SendCommand.SetTransmitSignal, cmd, timeout);
            }
            catch (Exception e)
            {
                return TR3_CommandResult.Exception;
            }
        }
        public TR3_CommandResult SetPowerDownMode()
        {
            return SetPowerDownMode(CMD_ADDR);
        }
        /// <summary>
        /// Has no timeout overload because it never waits: it frames and transmits, then reports
        /// ACK as soon as the transport accepts the bytes. ACK here does not mean the reader
        /// confirmed anything.
        /// </summary>
        public TR3_CommandResult SetPowerDownMode(byte rwid)
        {
            if (IsConnect == false)
            {
                return TR3_CommandResult.Fail;
            }

            try
            {
                List<byte> lstbuf = new List<byte>();
                lstbuf.Add((byte)TR3DetailCmdKind.SetPowerDownMode);

                byte[] cmd = constructCmd(rwid, TR3CmdKind.SetParameter, lstbuf.ToArray());

                if (TR3SendCmd != null)
                {
                    TR3SendCmd(this, cmd);
                }
                // Bypasses SendCommand, so the shared waiter is left untouched by this command.
                if (mobj_commTR3Serial.SendCommand(cmd))
                {

                }
                else
                {
                    return TR3_CommandResult.Fail;
                }

                return TR3_CommandResult.ACK;
            }
            catch (Exception e)
            {
                return TR3_CommandResult.Exception;
            }
        }
        public TR3_CommandResult SetSelectAnttena(byte antno)
        {
            return SetSelectAnttena(antno, CMD_ADDR, CmdTimeout);
        }
        public TR3_CommandResult SetSelectAnttena(byte antno, byte rwid)
        {
            return SetSelectAnttena(antno, rwid, CmdTimeout);
        }
        public TR3_CommandResult SetSelectAnttena(byte antno, ushort timeout)
        {
            return SetSelectAnttena(antno, CMD_ADDR, timeout);
        }
        /// <summary>
        /// The payload is the detail byte followed by the antenna number; antno is sent as given,
        /// with no range check.
        /// </summary>
        public TR3_CommandResult SetSelectAnttena(byte antno, byte rwid, ushort timeout)
        {
            if (IsConnect == false)
            {
                return TR3_CommandResult.Fail;
            }

            try
            {
                List<byte> lstbuf = new List<byte>();
                lstbuf.Add((byte)TR3DetailCmdKind.SetSelectAnttena);
                lstbuf.Add(antno);

                byte[] cmd = constructCmd(rwid, TR3CmdKind.SetParameter, lstbuf.ToArray());

                return SendCommand(TR3_SendCommand.SetSelectAnttena, cmd, timeout);
            }
            catch (Exception e)
            {
                return TR3_CommandResult.Exception;
            }
        }
        public TR3_CommandResult SetCurrentUID(byte[] uid)
        {
            return SetCurrentUID(uid, CMD_ADDR, CmdTimeout);
        }

        public TR3_CommandResult SetCurrentUID(byte[] uid, byte rwid)
        {
            return SetCurrentUID(uid, rwid, CmdTimeout);
        }

        public TR3_CommandResult SetCurrentUID(byte[] uid, ushort timeout)
        {
            return SetCurrentUID(uid, CMD_ADDR, timeout);
        }

        /// <summary>
        /// The payload is the detail byte followed by exactly staticValue.UidLength bytes taken
        /// from uid.
        /// </summary>
        public TR3_CommandResult SetCurrentUID(byte[] uid, byte rwid, ushort timeout)
        {
            if (IsConnect == false)
            {
                return TR3_CommandResult.Fail;
            }

            try
            {
                List<byte> lstbuf = new List<byte>();
                int idx = 0;

                lstbuf.Add((byte)TR3DetailCmdKind.SetCurrentUID);

                // Only the first UidLength bytes are copied and any extra bytes are ignored. A uid
                // that is shorter or null throws inside the try and yields
                // TR3_CommandResult.Exception.
                for (idx = 0; idx < staticValue.UidLength; idx++)
                {
                    lstbuf.Add(uid[idx]);
                }
                byte[] cmd = constructCmd(rwid, TR3CmdKind.SetParameter, lstbuf.ToArray());

                return SendCommand(TR3_SendCommand.SetCurrentUID, cmd, timeout);
            }
            catch (Exception e)
            {
                return TR3_CommandResult.Exception;
            }
        }
        /// <summary>
        /// The CtrlLEDInfo overloads unpack color, mode and time and call the full overload.
        /// </summary>
        public TR3_CommandResult SetLED(CtrlLEDInfo param)
        {
            return SetLED(param.LEDColor, param.LEDMode, param.LEDTime, CMD_ADDR, CmdTimeout);
        }
        public TR3_CommandResult SetLED(CtrlLEDInfo param, byte rwid)
        {
            return SetLED(param.LEDColor, param.LEDMode, param.LEDTime, rwid, CmdTimeout);
        }
        public TR3_CommandResult SetLED(CtrlLEDInfo param, ushort timeout)
        {
            return SetLED(param.LEDColor, param.LEDMode, param.LEDTime, CMD_ADDR, timeout);
        }
        public TR3_CommandResult SetLED(CtrlLEDInfo param, byte rwid, ushort timeout)
        {
            return SetLED(param.LEDColor, param.LEDMode, param.LEDTime, rwid, timeout);
        }
        public TR3_CommandResult SetLED(TR3_LEDColor LEDColor, TR3_LEDMode LEDMode, byte LEDTime)
        {
            return SetLED(LEDColor, LEDMode, LEDTime, CMD_ADDR, CmdTimeout);
        }
        public TR3_CommandResult SetLED(TR3_LEDColor LEDColor, TR3_LEDMode LEDMode, byte LEDTime, byte rwid)
        {
            return SetLED(LEDColor, LEDMode, LEDTime, rwid, CmdTimeout);
        }
        public TR3_CommandResult SetLED(TR3_LEDColor LEDColor, TR3_LEDMode LEDMode, byte LEDTime, ushort timeout)
        {
            return SetLED(LEDColor, LEDMode, LEDTime, CMD_ADDR, timeout);
        }
        /// <summary>
        /// Four-byte payload: detail byte, color, mode and time, with each enum cast to a single
        /// byte and then framed as SetParameter.
        /// </summary>
        public TR3_CommandResult SetLED(TR3_LEDColor LEDColor, TR3_LEDMode LEDMode, byte LEDTime, byte rwid, ushort timeout)
        {
            if (IsConnect == false)
            {
                return TR3_CommandResult.Fail;
            }

            try
            {
                List<byte> lstbuf = new List<byte>();
                lstbuf.Add((byte)TR3DetailCmdKind.SetLED);
                lstbuf.Add((byte)LEDColor);
                lstbuf.Add((byte)LEDMode);
                lstbuf.Add(LEDTime);

                byte[] cmd = constructCmd(rwid, TR3CmdKind.SetParameter, lstbuf.ToArray());

                return SendCommand(TR3_SendCommand.SetLED, cmd, timeout);
            }
            catch (Exception e)
            {
                return TR3_CommandResult.Exception;
            }
        }
        /// <summary>
        /// The CtrlBuzzerInfo overloads unpack RequestResponse and BuzzerSound and call the full
        /// overload.
        /// </summary>
        public TR3_CommandResult SetBuzzer(CtrlBuzzerInfo param)
        {
            return SetBuzzer(param.RequestResponse, param.BuzzerSound, CMD_ADDR, CmdTimeout);
        }
        public TR3_CommandResult SetBuzzer(CtrlBuzzerInfo param, byte rwid)
        {
            return SetBuzzer(param.RequestResponse, param.BuzzerSound, rwid, CmdTimeout);
        }
        public TR3_CommandResult SetBuzzer(CtrlBuzzerInfo param, ushort timeout)
        {
            return SetBuzzer(param.RequestResponse, param.BuzzerSound, CMD_ADDR, timeout);
        }
        public TR3_CommandResult SetBuzzer(CtrlBuzzerInfo param, byte rwid, ushort timeout)
        {
            return SetBuzzer(param.RequestResponse, param.BuzzerSound, rwid, timeout);
        }

        public TR3_CommandResult SetBuzzer(TR3_RequestResponse RequestResponse, TR3_BuzzerSound BuzzerSound)
        {
            return SetBuzzer(RequestResponse, BuzzerSound, CMD_ADDR, CmdTimeout);
        }
        public TR3_CommandResult SetBuzzer(TR3_RequestResponse RequestResponse, TR3_BuzzerSound BuzzerSound, byte rwid)
        {

            return SetBuzzer(RequestResponse, BuzzerSound, rwid, CmdTimeout);
        }
        public TR3_CommandResult SetBuzzer(TR3_RequestResponse RequestResponse, TR3_BuzzerSound BuzzerSound, ushort timeout)
        {
            return SetBuzzer(RequestResponse, BuzzerSound, CMD_ADDR, timeout);
        }
        /// <summary>
        /// Unlike the other setters, the command kind is SetBuzzer itself. Whether the call waits
        /// depends on RequestResponse.
        /// </summary>
        public TR3_CommandResult SetBuzzer(TR3_RequestResponse RequestResponse, TR3_BuzzerSound BuzzerSound, byte rwid, ushort timeout)
        {
            if (IsConnect == false)
            {
                return TR3_CommandResult.Fail;
            }

            try
            {
                List<byte> lstbuf = new List<byte>();
                // No detail byte is added; the two-byte payload is the response flag followed by
                // the sound.
                lstbuf.Add((byte)RequestResponse);
                lstbuf.Add((byte)BuzzerSound);

                byte[] cmd = constructCmd(rwid, TR3CmdKind.SetBuzzer, lstbuf.ToArray());

                // With responses disabled, the frame is sent without waiting and ACK is returned
                // once the transport accepts it. Any other value goes through SendCommand and
                // waits for the reply with the given timeout.
                if (RequestResponse == TR3_RequestResponse.Disable)
                {
                    if (TR3SendCmd != null)
                    {
                        TR3SendCmd(this, cmd);
                    }
                    if (mobj_commTR3Serial.SendCommand(cmd))
                    {

                    }
                    else
                    {
                        return TR3_CommandResult.Fail;
                    }
                    return TR3_CommandResult.ACK;
                }
                else
                {
                    return SendCommand(TR3_SendCommand.SetBuzzer, cmd, timeout);
                }



            }
            catch (Exception e)
            {
                return TR3_CommandResult.Exception;
            }
        }

        /// <summary>
        /// The CtrlLEDBuzzerInfo overloads unpack all five fields and call the full overload.
        /// </summary>
        public TR3_CommandResult SetLEDBuzzer(CtrlLEDBuzzerInfo param)
        {
            return SetLEDBuzzer(param.CtrlPort, param.LEDMode, param.LEDTime, param.BuzzerSound, param.BuzzerTime, CMD_ADDR, CmdTimeout);
        }
        public TR3_CommandResult SetLEDBuzzer(CtrlLEDBuzzerInfo param, byte rwid)
        {
            return SetLEDBuzzer(param.CtrlPort, param.LEDMode, param.LEDTime, param.BuzzerSound, param.BuzzerTime, rwid, CmdTimeout);
        }
        public TR3_CommandResult SetLEDBuzzer(CtrlLEDBuzzerInfo param, ushort timeout)
        {
            return SetLEDBuzzer(param.CtrlPort, param.LEDMode, param.LEDTime, param.BuzzerSound, param.BuzzerTime, CMD_ADDR, timeout);
        }
        public TR3_CommandResult SetLEDBuzzer(CtrlLEDBuzzerInfo param, byte rwid, ushort timeout)
        {
            return SetLEDBuzzer(param.CtrlPort, param.LEDMode, param.LEDTime, param.BuzzerSound, param.BuzzerTime, rwid, timeout);
        }
        public TR3_CommandResult SetLEDBuzzer(TR3_CtrlPort CtrlPort, TR3_LEDMode LEDMode, byte LEDTime, TR3_BuzzerSound BuzzerSound, byte BuzzerTime)
        {
            return SetLEDBuzzer(CtrlPort, LEDMode, LEDTime, BuzzerSound, BuzzerTime, CMD_ADDR, CmdTimeout);
        }
        public TR3_CommandResult SetLEDBuzzer(TR3_CtrlPort CtrlPort, TR3_LEDMode LEDMode, byte LEDTime, TR3_BuzzerSound BuzzerSound, byte BuzzerTime, byte rwid)
        {
            return SetLEDBuzzer(CtrlPort, LEDMode, LEDTime, BuzzerSound, BuzzerTime, rwid, CmdTimeout);
        }
        public TR3_CommandResult SetLEDBuzzer(TR3_CtrlPort CtrlPort, TR3_LEDMode LEDMode, byte LEDTime, TR3_BuzzerSound BuzzerSound, byte BuzzerTime, ushort timeout)
        {
            return SetLEDBuzzer(CtrlPort, LEDMode, LEDTime, BuzzerSound, BuzzerTime, CMD_ADDR, timeout);
        }
        /// <summary>
        /// Six-byte payload: detail byte, control port, LED mode, LED time, buzzer sound and buzzer
        /// time, framed as SetParameter and waited on like the other setters.
        /// </summary>
        public TR3_CommandResult SetLEDBuzzer(TR3_CtrlPort CtrlPort, TR3_LEDMode LEDMode, byte LEDTime, TR3_BuzzerSound BuzzerSound, byte BuzzerTime, byte rwid, ushort timeout)
        {
            if (IsConnect == false)
            {
                return TR3_CommandResult.Fail;
            }

            try
            {
                List<byte> lstbuf = new List<byte>();
                lstbuf.Add((byte)TR3DetailCmdKind.SetLEDBuzzer);
                lstbuf.Add((byte)CtrlPort);
                lstbuf.Add((byte)LEDMode);
                lstbuf.Add(LEDTime);
                lstbuf.Add((byte)BuzzerSound);
                lstbuf.Add(BuzzerTime);

                byte[] cmd = constructCmd(rwid, TR3CmdKind.SetParameter, lstbuf.ToArray());

                return SendCommand(TR3_SendCommand.SetLEDBuzzer, cmd, timeout);
            }
            catch (Exception e)
            {
                return TR3_CommandResult.Exception;
            }
        }

        /// <summary>
        /// ROM
        /// </summary>
        public TR3_CommandResult GetROMVersion()
        {
            // Like the other families, the short overloads fill in CMD_ADDR and CmdTimeout.
            return GetROMVersion(CMD_ADDR, CmdTimeout);
        }
        public TR3_CommandResult GetROMVersion(byte rwid)
        {
            return GetROMVersion(rwid, CmdTimeout);
        }
        public TR3_CommandResult GetROMVersion(ushort timeout)
        {
            return GetROMVersion(CMD_ADDR, timeout);
        }
         #endregion 

        #endregion

    }
}
