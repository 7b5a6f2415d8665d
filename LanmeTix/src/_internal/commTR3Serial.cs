/*
 * Sends command bytes over a serial port and rebuilds framed responses from the incoming byte
 * stream. Open sets up and opens a COM port, SendCommand writes bytes and records them, and the
 * port's Received event feeds mobj_SerialPort_Received. That handler runs a byte-by-byte state
 * machine over the fields m_readdata, m_isSTXReading and m_DataLength, which persist between
 * events so a frame may arrive split across chunks. A frame ending in CR, with ETX and a matching
 * checksum, raises RespCmd and is kept as a copy; on any failed check LocalParseReceivedData
 * replays the buffered bytes to resync on a later STX.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanmeTix._internal
{
    internal class commTR3Serial : IDisposable
    {
        #region　変数定義
        private serialmodule.serial mobj_SerialPort;
        
        //送信コマンドの保持用変数
        private byte[] p_BeforeSendCmdBainary;
        
        //受信コマンドの保持用変数
        private byte[] p_BeforeRespCmdBainary;
        #endregion

        #region　イベント定義
        public delegate void RespCmdEventHandler(object sender, RespCmdEventArgs e);
        public event RespCmdEventHandler RespCmd;
        #endregion

        #region　プロパティ定義
        public bool IsOpen
        {
            get { return mobj_SerialPort.IsOpen; }
        }

        public byte[] BeforeSendCmdBainary
        {
            get { return p_BeforeSendCmdBainary; }
        }
        public byte[] BeforeRespCmdBainary
        {
            get { return p_BeforeRespCmdBainary; }
        }

        /// <summary>
        /// Bytes of the frame being assembled; index 0 holds the STX and index 3 the length byte.
        /// </summary>
        private List<byte> m_readdata = new List<byte>();
        /// <summary>
        /// Length byte of the current frame; the whole frame is this value plus
        /// staticValue.TR3CmdMinLength bytes.
        /// </summary>
        private int m_DataLength = 0;
        /// <summary>
        /// True from an STX until the frame ends or is rejected; while false, incoming bytes are
        /// skipped until the next STX.
        /// </summary>
        private bool m_isSTXReading = false;
        /// <summary>
        /// Arrival time of the previous chunk, used for the 2000 ms gap check.
        /// </summary>
        private DateTime m_BeforeRespCmdTime = DateTime.Now;
        #endregion

        #region　コンストラクタ
        public commTR3Serial()
        {
            mobj_SerialPort = new serialmodule.serial();
            mobj_SerialPort.Received += new serialmodule.serial.ReceivedEventHandler(mobj_SerialPort_Received);
            disposed = false;
        }
        #endregion

        #region デストラクタ
        ~commTR3Serial()
        {
            // The finalizer passes false, so only the disposed flag is set and the port is not
            // closed here.
            Dispose(false);
        }
        #endregion

        #region IDisposable メンバ

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        private bool disposed = false;

        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // Only an explicit Dispose closes and releases the port; the field is then set to
                // null.
                if (disposing)
                {
                    if (mobj_SerialPort != null)
                    {
                        mobj_SerialPort.Close();
                        mobj_SerialPort.Dispose();
                        mobj_SerialPort = null;
                    }
                }
                this.disposed = true;
            }
        }
        #endregion

        #region　機能メソッド
        //ポートを開く
        public bool Open(int port, int baudrate)
        {
            try
            {
                // An already open port is closed before its settings are changed.
                if (IsOpen == true) mobj_SerialPort.Close();

                // For example, port 3 gives "COM3"; the line is set to 8 data bits, one stop bit,
                // no parity and 1024-byte buffers.
                mobj_SerialPort.PortName = "COM" + Convert.ToString(port);
                mobj_SerialPort.BaudRate = baudrate;
                mobj_SerialPort.DataBits = 8;
                mobj_SerialPort.StopBits = System.IO.Ports.StopBits.One;
                mobj_SerialPort.Parity = System.IO.Ports.Parity.None;
                mobj_SerialPort.InputBufferSize = 1024;
                mobj_SerialPort.OutputBufferSize = 1024;
                return mobj_SerialPort.Open();
            }
            catch (Exception)
            {
            }
            // Exceptions from configuring or opening are swallowed and reported as false.
            return false;
        }

        //ポートを閉じる
        public bool Close()
        {
            try
            {
                return mobj_SerialPort.Close();
            }
            catch (Exception)
            {
            }
            return false;
        }

        #region 指定ポートにコマンドを送る機能
        /// <summary>
        /// 指定ポートにコマンドを送る機能
        /// </summary>
        /// <param name="cmdBinary">送信コマンドのbyte配列</param>
        public bool SendCommand(byte[] cmdBinary)
        {
            try
            {
                 // Stored before the null and open checks, so BeforeSendCmdBainary holds the last
                 // attempted command even when nothing was written; the caller's array reference
                 // is kept, not copied.
                 p_BeforeSendCmdBainary = cmdBinary;
                if (mobj_SerialPort == null) return false;
                if (IsOpen == false) return false;
                return mobj_SerialPort.Write(cmdBinary);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #endregion

        #region　イベント処理
        private void mobj_SerialPort_Received(object sender, RespCmdEventArgs e)
        {
            // Chunks that arrive after Dispose are ignored.
            if (disposed == true) return;
            DateTime dtNow = DateTime.Now;
            TimeSpan ts = dtNow - m_BeforeRespCmdTime;
            // A gap of more than 2000 ms since the previous chunk discards the bytes gathered so
            // far; m_isSTXReading is left as it was.
            if (ts.TotalMilliseconds > 2000)
            {
                
                m_readdata.Clear();
            }
            m_BeforeRespCmdTime = DateTime.Now;

            byte checksum = 0;
            for (int i = 0; i < e.RespByteArray.Length; i++)
            {
                byte d = e.RespByteArray[i];
                // すでにSTXを受けとっている、か　STXの時
                if (m_isSTXReading == false)
                {
                    if (d == (byte)SoftCommandImitation.DataCONT.STX)
                    {
                        // A new STX starts a fresh buffer and drops leftovers from an earlier
                        // rejected frame.
                        m_readdata.Clear();
                        m_readdata.Add(d);
                        m_isSTXReading = true;
                    }
                    else
                    {
                        // 無視（STXがくるまで読み飛ばし
                    }

                }
                else
                {
                    m_readdata.Add(d);
                    // データ長を取得
                    if (m_readdata.Count == 4)
                    {
                        // The fourth byte is taken as the data length; because this branch comes
                        // first, completion is never tested at a count of 4.
                        m_DataLength = d;
                    }
                    else if (m_readdata.Count == (m_DataLength + staticValue.TR3CmdMinLength))
                    {
                        // With a length byte of n, the frame is complete at n + TR3CmdMinLength
                        // bytes: the last must be CR, the third from the end ETX, and the byte
                        // between them the checksum.
                        if (m_readdata[m_readdata.Count - 1] == (byte)SoftCommandImitation.DataCONT.CR)
                        {
                            if (m_readdata[m_readdata.Count - 3] == (byte)SoftCommandImitation.DataCONT.ETX)
                            {
                                //データ長を取得キャリッジリターンで終わる事を一致するならそれぞれのチェック!

                                checksum = functionGroup.CalcCheckSum(m_readdata.ToArray(), 0, m_readdata.Count - 3);

                                // The checksum is computed with start 0 and Count − 3 and compared
                                // against the byte just before CR.
                                if (m_readdata[m_readdata.Count - 2] == checksum)
                                {
                                    // コマンド受信
                                    RespCmdEventArgs runev = new RespCmdEventArgs();
                                    runev.RespByteArray = m_readdata.ToArray();
                                    // RespCmd runs before BeforeRespCmdBainary is updated, so
                                    // during the handler that property still holds the previous
                                    // frame; each gets its own ToArray copy.
                                    RespCmd(this, runev);
                                    // 受信コマンドを保持
                                    p_BeforeRespCmdBainary = m_readdata.ToArray();
                                    // Returns to skip mode; m_readdata keeps this frame until the
                                    // next STX clears it.
                                    m_isSTXReading = false;
                                }
                                else
                                {
                                    // 固まってしまうので、コマンドのエンコード処理
                                    LocalParseReceivedData();
                                }
                            }
                            else
                            {
                                // 固まってしまうので、コマンドのエンコード処理
                                LocalParseReceivedData();
                            }
                        }
                        else
                        {
                            // Every failed check goes to LocalParseReceivedData; afterwards this
                            // loop continues with the rest of the chunk from whatever state that
                            // call leaves.
                            LocalParseReceivedData();
                        }
                    }
                    else if (m_readdata.Count > (m_DataLength + staticValue.TR3CmdMinLength))
                    {
                        //データ長よりも多く受信してしまったら異常と判定し読み飛ばし開始
                        m_isSTXReading = false;
                    }
                }
            }
        }
        /// <summary>
        /// ニュメリックキー部がCRを認識してしまう問題に対してローカルでコマンド解析して
        /// エスケープ処理を行います
        /// </summary>
        private void LocalParseReceivedData()
        {
            // Copies all buffered bytes except the first (the STX that opened the rejected frame)
            // and replays them through the same state machine, so a later STX inside them can
            // start a new frame. Example: STX a STX b … is replayed as a STX b …, skipping a and
            // restarting at the second STX.
            int i = 0;
            byte d = 0;

            List<byte> original = new List<byte>();
            // 一旦書く
            for (i = 0; i < m_readdata.Count - 1; i++)
            {
                original.Add(m_readdata[i + 1]);
            }
            // The replay begins in skip mode; if the copy contains no STX, the state stays
            // skipping and m_readdata keeps the rejected bytes.
            m_isSTXReading = false;
            for (i = 0; i < original.Count; i++)
            {
                d = original[i];

                // すでにSTXを受けとっている、か　STXの時
                if (m_isSTXReading == false)
                {
                    if (d == (byte)SoftCommandImitation.DataCONT.STX)
                    {
                        // Clearing m_readdata here is possible because the loop reads from the
                        // copy in original.
                        m_readdata.Clear();
                        m_readdata.Add(d);
                        m_isSTXReading = true;
                    }
                    else
                    {
                        // 無視（STXがくるまで読み飛ばし
                    }

                }
                else
                {
                    m_readdata.Add(d);
                    // データ長を取得
                    if (m_readdata.Count == 4)
                    {
                        m_DataLength = d;
                    }
                    else if (m_readdata.Count == (m_DataLength + staticValue.TR3CmdMinLength))
                    {
                        // Same CR, ETX and checksum checks as in mobj_SerialPort_Received.
                        if (m_readdata[m_readdata.Count - 1] == (byte)SoftCommandImitation.DataCONT.CR)
                        {
                            if (m_readdata[m_readdata.Count - 3] == (byte)SoftCommandImitation.DataCONT.ETX)
                            {
                                //データ長を取得キャリッジリターンで終わる事を一致するならそれぞれのチェック!

                                byte checksum = functionGroup.CalcCheckSum(m_readdata.ToArray(), 0, m_readdata.Count - 3);

                                if (m_readdata[m_readdata.Count - 2] == checksum)
                                {
                                    // コマンド受信
                                    RespCmdEventArgs runev = new RespCmdEventArgs();
                                    runev.RespByteArray = m_readdata.ToArray();
                                    RespCmd(this, runev);
                                    // 受信コマンドを保持
                                    p_BeforeRespCmdBainary = m_readdata.ToArray();
                                    m_isSTXReading = false;
                                }
                                else
                                {
                                    // The nested call's buffer begins at a later STX within
                                    // original, so each level replays fewer bytes than the one
                                    // before it.
                                    LocalParseReceivedData();
                                }
                            }
                            else
                            {
                                LocalParseReceivedData();
                            }
                        }
                        else
                        {
                            LocalParseReceivedData();
                        }
                    }
                    else if (m_readdata.Count > (m_DataLength + staticValue.TR3CmdMinLength))
                    {
                        //データ長よりも多く受信してしまったら異常と判定し読み飛ばし開始
                        m_isSTXReading = false;
                    }
                }
            }
        }
        #endregion
    }
}
