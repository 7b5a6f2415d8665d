/*
 * Wraps a serial port handle behind a small class. Open builds the device name, opens it with
 * CreateFile, sizes and purges its buffers, and writes line settings and fixed timeouts before any
 * I/O. The constructor starts a background thread that, while the port is open, reads whatever
 * bytes are queued, raises Received with them and sleeps 1 ms between passes. Write and Read lock
 * the instance so they never run together. Close pauses the polling thread through a flag and an
 * event, so the handle is closed only while that thread holds still, and Dispose stops the thread
 * before closing the port.
 */
using System;
using System.Windows.Forms;              //Messageを使用
using System.Runtime.InteropServices;    //DllImportを使用
using System.Diagnostics;                //Debugを使用
using System.Threading;                  //Threadのスレッドを使用
using System.IO.Ports;                   //パリティビット、ストップビット
using System.IO;                         //入出力エラー

namespace LanmeTix._internal.serialmodule
{
    /// <summary>
    /// Lifecycle is construct (the thread starts at once), set PortName, BaudRate, Parity, DataBits
    /// and StopBits, call Open, then Write or handle Received, and finally Close or Dispose. The
    /// settings are read only inside Open.
    /// </summary>
    class serial : IDisposable
    {
        //***********************************************************
        //シリアル通信制御用Win32APIラッパークラス
        //***********************************************************
        class Win32API
        {
            //---Private構造体---
            //OVERLAPPED(非同期I/O)
            public struct OVERLAPPED
            {
                /// <summary>
                /// Mirrors the Win32 OVERLAPPED layout. Every call in this class passes IntPtr.Zero
                /// as the overlapped argument, so reads and writes block until they finish or time
                /// out.
                /// </summary>
                public uint Internal;
                public uint InternalHigh;
                public uint Offset;
                public uint OffsetHigh;
                public IntPtr hEvent;
            }
            //COMSTAT(通信デバイスステータス)
            [StructLayout(LayoutKind.Sequential)]
            public class COMSTAT
            {
                /// <summary>
                /// ClearCommError fills bitfield, cbInQue and cbOutQue in that order. It is a class
                /// with sequential layout so that the marshaller passes it to the API as a pointer
                /// without a ref keyword.
                /// </summary>
                public uint bitfield;
                public uint cbInQue = 0;
                public uint cbOutQue = 0;
                //ビットフィールド値の定義(のマスク)
                public readonly uint fCtsHoldMask = 0x1;
                /// <summary>
                /// Each Mask/Shift pair pulls one flag out of bitfield. For example, bitfield 0x18
                /// gives (0x18 &amp; fXoffSentMask) &gt;&gt; fXoffSentShift = 1 and (0x18 &amp;
                /// fXoffHoldMask) &gt;&gt; fXoffHoldShift = 1, while fCtsHold gives 0.
                /// </summary>
                public readonly Int32 fCtsHoldShift = 0x0;
                public readonly uint fDsrHoldMask = 0x2;
                public readonly Int32 fDsrHoldShift = 0x1;
                public readonly uint fRlsdHoldMask = 0x4;
                public readonly Int32 fRlsdHoldShift = 0x2;
                public readonly uint fXoffHoldMask = 0x8;
                public readonly Int32 fXoffHoldShift = 0x3;
                public readonly uint fXoffSentMask = 0x10;
                public readonly Int32 fXoffSentShift = 0x4;
                public readonly uint fEofMask = 0x20;
                public readonly Int32 fEofShift = 0x5;
                public readonly uint fTximMask = 0x40;
                public readonly Int32 fTximShift = 0x6;
            }
            //DCB(デバイス制御ブロック)
            public struct DCB
            {
                /// <summary>
                /// GetCommState fills every field of this struct. Open then overwrites only the
                /// baud rate, flag bits, byte size, parity, stop bits and XON/XOFF limits, so the
                /// other fields keep the driver's values.
                /// </summary>
                public uint DCBlength;                     //デバイス制御ブロックのサイズ
                public uint BaudRate;                      //デバイスの現在のボーレート
                /// <summary>
                /// Holds the packed flag bits of the Win32 DCB. Open replaces them with 0x0001,
                /// which leaves only the lowest bit set and clears every other flag.
                /// </summary>
                public uint fBitFields;                      // 以下はビットフィールド値
                public ushort wReserved;                  //今は使われていない構造体のアライメントのための埋め草
                public ushort XonLim;                     //XON/XOFF フロー制御が使われる前の受信バッファ中の割り当てられた最低のバイト数
                public ushort XoffLim;                    //XON/XOFF フロー制御が使われる前の送信バッファ中の割り当てられた残りのバイト数
                public byte ByteSize;                       //送受信に使われているポート中の各バイトのバイト数
                public byte Parity;                         //パリティ方式の指定
                public byte StopBits;                       //ストップ ビットの数
                public char XonChar;                      //送受信時のXON文字
                public char XoffChar;                     //送受信時のXOFF文字
                public char ErrorChar;                    //パリティ エラーが起きたとき置き換えられた文字
                public char EofChar;                      //ファイルの最後を表す文字
                public char EvtChar;                      //イベントを表す文字
                public ushort wReserved1;                 //将来のために予約されている
            }
            //COMMTIMEOUTS(通信タイムアウトパラメータ)
            public struct COMMTIMEOUTS
            {
                /// <summary>
                /// By the Win32 timeout rule, a call's total timeout is the multiplier times the
                /// bytes requested, plus the constant, in milliseconds. Open sets these fields once
                /// after the port opens.
                /// </summary>
                public uint ReadIntervalTimeout;        //読み込みインターバルタイムアウト
                public uint ReadTotalTimeoutMultiplier; //総タイムアウト計算用読み込み係数
                public uint ReadTotalTimeoutConstant;   //総タイムアウト計算用読み込み定数
                public uint WriteTotalTimeoutMultiplier;//総タイムアウト計算用書き込み係数
                public uint WriteTotalTimeoutConstant;  //総タイムアウト計算用書き込み定数
            }

            //ハードウェアフロー設定
            public enum HandShaking
            {
                hsNO,
                hsXONXOFF,
                hsRTSCTS,
                hsDTRDSR
            }

            //通信デバイスエラーコード
            [FlagsAttribute]
            public enum CommErrorFlags : uint
            {
                /// <summary>
                /// These are the bits ClearCommError reports through its error argument, and
                /// several can arrive together. For example, 0x000A means OVERRUN plus FRAME.
                /// BytesToRead and BytesToWrite receive them into a local and do not look at them.
                /// </summary>
                RXOVER = 0x0001,
                OVERRUN = 0x0002,
                RXPARITY = 0x0004,
                FRAME = 0x0008,
                BREAK = 0x0010,
                TXFULL = 0x0100,
                PTO = 0x0200,
                IOE = 0x0400,
                DNS = 0x0800,
                OOP = 0x1000,
                MODE = 0x8000,
            }

            //通信デバイスモデムステータスコード
            [FlagsAttribute]
            public enum CommModemStatusFlags : uint
            {
                /// <summary>
                /// Bits that GetCommModemStatus ORs into its output value, one for each modem input
                /// line that is currently on.
                /// </summary>
                MS_CTS_ON = 0x0010,
                MS_DSR_ON = 0x0020,
                MS_RING_ON = 0x0040,
                MS_RLSD_ON = 0x0080,
            }

            //通信イベントマスク
            [FlagsAttribute]
            public enum EventFlags : uint
            {
                //受信したバイトをシリアル ドライバの内部バッファに置いた場合
                EV_RXCHAR = 0x0001,
                //CTS信号変化のとき
                EV_CTS = 0x0008,
                //DSR信号が変化のとき
                EV_DSR = 0x0010,
                //特殊文字を受けた場合,
                EV_RXFLAG = 0x0002,
                /// <summary>
                /// Masks for SetCommMask and WaitCommEvent. EV_ALL, 0x3FFF, covers bits 0 through
                /// 13, which are all the values listed here.
                /// </summary>
                EV_NONE = 0x0000,
                EV_TXEMPTY = 0x0004,
                EV_BREAK = 0x0040,
                EV_ERR = 0x0080,
                //パリティ エラーが発生した場合
                EV_PERR = 0x0200,
                //受信バッファが80%になった場合
                EV_RX80FULL = 0x0400,
                EV_POWER = 0x2000,
                //全てのイベントをチェックする
                EV_ALL = 0x3FFF,
                EV_RING = 0x0100,
                EV_EVENT1 = 0x0800,
                EV_EVENT2 = 0x1000,
                //DCDフラグ ( RLSD )
                EV_RLSD = 0x0020
            }

            // EscapeCommFunctionが指定する動作の一覧
            public enum EscapeFunctions : uint
            {
                //入力方向へのエクステンデッド フロー コントロール
                SETXOFF = 1,
                /// <summary>
                /// Single function codes for EscapeCommFunction. Each call takes one code, not an
                /// OR of several.
                /// </summary>
                SETXON = 2,
                SETRTS = 3,
                CLRRTS = 4,
                SETDTR = 5,
                CLRDTR = 6,
                SETBREAK = 8, //ブレーク状態にセットする
                CLRBREAK = 9,//ブレーク状態をクリアする
                SETIR = 10,
                CLRIR = 11
            }

            //送受信設定
            public enum PURGEFunctions : uint
            {
                /// <summary>
                /// The CLEAR values discard buffered data, and the ABORT values cancel pending
                /// reads or writes. Open and the ClearInputBuffer and ClearOutputBuffer methods use
                /// only the CLEAR values.
                /// </summary>
                PURGE_TXABORT = 0x0001,  //送信動作の中止
                PURGE_RXABORT = 0x0002,  //受信動作の中止
                PURGE_TXCLEAR = 0x0004,  //送信バッファのクリア
                PURGE_RXCLEAR = 0x0008   //受信バッファのクリア
            }

            //APIフラグ
            public const int INVALID_HANDLE_VALUE = -1;     //オブジェクトが無効のときの返り値
            /// <summary>
            /// Open ORs GENERIC_READ and GENERIC_WRITE together, so the handle can both read and
            /// write.
            /// </summary>
            public const uint GENERIC_READ = 0x80000000;    //読み込みアクセス
            public const uint GENERIC_WRITE = 0x40000000;   //書き込みアクセス
            /// <summary>
            /// With OPEN_EXISTING, CreateFile fails instead of creating anything when the named
            /// port does not exist, and Open then sees INVALID_HANDLE_VALUE.
            /// </summary>
            public const uint OPEN_EXISTING = 3;            //作成の指示
            /// <summary>
            /// Open passes 0 as the flags argument instead of this value, so the handle is opened
            /// for synchronous I/O.
            /// </summary>
            public const int FILE_FLAG_OVERLAPPED = 0x40000000;//非同期I/O
            public const int pcintDataBits = 8;             //データ ビット
            public const int pcintStopBits = 0;         //ストップ ビット
            /// <summary>
            /// Same bit pattern, 0xFFFFFFFF, that Open writes into ReadIntervalTimeout.
            /// </summary>
            public const uint MAXUINT = 0xffffffff;//プロセスタイムアウト

            //APIエラー
            public enum APIErrors : int
            {
                //ファイル（ポートは ’ファイル’)が見つからない。COM3 ..は存在しない
                ERROR_FILE_NOT_FOUND = 2,
                //ファイル名が無効
                ERROR_INVALID_NAME = 123,
                //ポートは他の応用ソフトで使われている
                ERROR_ACCESS_DENIED = 5,
                //ハンドルが無効
                ERROR_INVALID_HANDLE = 6,
                //要求された操作が非同期に実行されている
                ERROR_IO_PENDING = 997      // 0x3E5L
            }

            //APIパリティ
            public enum APIParity : byte
            {
                /// <summary>
                /// Byte codes that Open writes into DCB.Parity after ConvertToAPIParity maps the
                /// System.IO.Ports value onto them.
                /// </summary>
                None = 0,
                Odd = 1,
                Even = 2,
                Mark = 3,
                Space = 4
            }

            //APIストップビット
            public enum APIStopBits : byte
            {
                /// <summary>
                /// The code 0 means one stop bit, not zero. For example, StopBits.Two becomes 2 and
                /// StopBits.One becomes 0 in DCB.StopBits.
                /// </summary>
                One = 0,
                OnePointFive = 1,
                Two = 2
            }

            //▼ DLL信頼要請を参照してください．
            [DllImport("coredll.dll", EntryPoint = "CreateFileW",CharSet = CharSet.Unicode,SetLastError = true)]
            public static extern System.IntPtr CreateFile(
                 String lpFileName,
                 UInt32 dwDesiredAccess,
                 UInt32 dwShareMode,
                 UInt32 lpSecurityAttributes,
                 UInt32 dwCreationDisposition,
                 UInt32 dwFlagsAndAttributes,
                 IntPtr hTemplateFile
            );

            //API エラー ルーチン
            //▼ DLL信頼要請を参照してください．
            [DllImport("coredll.dll", EntryPoint = "GetLastError", SetLastError = true)]
            public static extern UInt32 GetLastError();

            //DLL信頼要請を参照してください．
            [DllImport("coredll.dll", EntryPoint = "GetCommState", SetLastError = true)]
            public static extern bool GetCommState(IntPtr hFile, ref DCB lpDCB);

            //DLL信頼要請を参照してください．
            [DllImport("coredll.dll", EntryPoint = "SetCommState", SetLastError = true)]
            public static extern int SetCommState(IntPtr hFile, ref DCB lpDCB);

            //DLL信頼要請を参照してください．
            [DllImport("coredll.dll", EntryPoint = "GetCommTimeouts", SetLastError = true)]
            public static extern int GetCommTimeouts(IntPtr hFile, ref COMMTIMEOUTS lpCommTimeouts);

            //DLL信頼要請を参照してください．
            [DllImport("coredll.dll", EntryPoint = "SetCommTimeouts", SetLastError = true)]
            public static extern int SetCommTimeouts(IntPtr hFile, ref COMMTIMEOUTS lpCommTimeouts);

            //DLL信頼要請を参照してください．
            [DllImport("coredll.dll", EntryPoint = "EscapeCommFunction", SetLastError = true)]
            public static extern int EscapeCommFunction(IntPtr hFile, uint dwFunc);

            //DLL信頼要請を参照してください．
            [DllImport("coredll.dll", EntryPoint = "CloseHandle", SetLastError = true)]
            public static extern int CloseHandle(IntPtr hObject);

            //DLL信頼要請を参照してください．
            [DllImport("coredll.dll", EntryPoint = "WriteFile", SetLastError = true)]
            public static extern int WriteFile(
                 //デバイス/ポートのハンドル
                 IntPtr hFile,
                 //I/O オペレーションのデータにおけるポインタ
                 ref byte lpBuffer,
                 //書き込むバイト数
                 uint nNumberOfBytesToWrite,
                 ref uint lpNumberOfBytesWritten,
                 //NULLでなければならない
                 IntPtr lpOverlapped);

            //DLL信頼要請を参照してください．
            [DllImport("coredll.dll", EntryPoint = "SetCommMask", SetLastError = true)]
            public static extern int SetCommMask(
                 IntPtr handle,
                 uint dwEvtMask);

            //DLL信頼要請を参照してください．
            [DllImport("coredll.dll", EntryPoint = "WaitCommEvent", SetLastError = true)]
            public static extern int WaitCommEvent(
                 //デバイス/ポートのハンドル･イベント通知を期待する通信デバイスのハンドル
                 IntPtr hFile,
                 //イベントの戻り値のマスク
                 ref uint lpEvtMask,
                 //非同期オペレーションの構造体へのポインタ
                 IntPtr lpOverlapped);

            //DLL信頼要請を参照してください．
            [DllImport("coredll.dll", EntryPoint = "PurgeComm", SetLastError = true)]
            public static extern int PurgeComm(
                 IntPtr hFile,
                 uint dwFlags);

            //DLL信頼要請を参照してください．
            [DllImport("coredll.dll", EntryPoint = "ClearCommError", SetLastError = true)]
            public static extern int ClearCommError(
                 IntPtr hFile,
                 ref uint lpErrors,
                 COMSTAT lpStat);

            //DLL信頼要請を参照してください．
            [DllImport("coredll.dll", EntryPoint = "ReadFile", SetLastError = true)]
            public static extern int ReadFile(
                //デバイス/ポートのハンドル
                IntPtr hFile,
                ref byte lpBuffer,
                //読み込むバイト数
                uint nNumberOfBytesToRead,
                //読み込んだバイト数
                ref uint lpNumberOfBytesRead,
                //非同期読み込みの場合，必要
                IntPtr lpOverlapped);

            //DLL信頼要請を参照してください．
            [DllImport("coredll.dll", EntryPoint = "SetupComm", SetLastError = true)]
            public static extern int SetupComm(
                 IntPtr hFile,
                 uint dwInQueue,
                 uint dwOutQueue);

            //DLL信頼要請を参照してください．
            [DllImport("coredll.dll", EntryPoint = "CreateEvent", SetLastError = true)]
            public static extern IntPtr CreateEvent(
                 IntPtr lpEventAttributes,
                 Int32 bManualReset,
                 Int32 bInitialState,
                 String lpName);

            //DLL信頼要請を参照してください．
            [DllImport("coredll.dll")]
            public static extern int GetCommModemStatus(
                 IntPtr hFile,
                 ref uint lpModemStat);

            //DLL信頼要請を参照してください．
            [DllImport("coredll.dll", SetLastError = true)]
            public static extern int WaitForSingleObject(
                 IntPtr hHandle,
                 uint dwMilliseconds);

            //API定数
            public enum APIConstants : uint
            {
                //オブジェクトの状態がシグナル化された状態
                WAIT_OBJECT_0 = 0,
                /// <summary>
                /// WAIT_ABANDONED and WAIT_ABANDONED_0 have the same value, so a single check
                /// matches either.
                /// </summary>
                WAIT_ABANDONED = 0x00000080,
                WAIT_ABANDONED_0 = 0x00000080,
                /// <summary>
                /// WAIT_FAILED and INFINITE share 0xFFFFFFFF. It means failure when
                /// WaitForSingleObject returns it and "no timeout" when it is passed as the wait
                /// time.
                /// </summary>
                WAIT_FAILED = 0xFFFFFFFF,
                //タイムアウトの最大値
                INFINITE = 0xFFFFFFFF
            }
        }

        //シリアルインスタンスへのハンドル
        private IntPtr pHandle;
        /// <summary>
        /// Started in the constructor and kept for the whole life of the instance. Close compares
        /// the current thread with it so that a Received handler calling Close on this thread does
        /// not wait on itself.
        /// </summary>
        private Thread chkReadBufferThread;

        /// <summary>
        /// Shared by Open: GetCommState fills it, Open edits some fields and SetCommState writes it
        /// back.
        /// </summary>
        private Win32API.DCB pDCB = new Win32API.DCB();                  //デバイス制御ブロック
        /// <summary>
        /// Filled by GetCommTimeouts in Open, changed to the fixed values and written back with
        /// SetCommTimeouts.
        /// </summary>
        private Win32API.COMMTIMEOUTS pCOMMTIMEOUTS = new Win32API.COMMTIMEOUTS();//通信タイムアウトパラメータ
        /// <summary>
        /// One instance reused by BytesToRead and BytesToWrite. Each ClearCommError call overwrites
        /// it, so its counts hold only for the call that just ran.
        /// </summary>
        private Win32API.COMSTAT pCOMSTAT = new Win32API.COMSTAT();      // 通信デバイスステータス

        /// <summary>
        /// The polling thread sets this to true when it starts. Dispose sets it to false to make
        /// the loop exit, and Close checks it to decide whether to wait for the pause handshake.
        /// </summary>
        private bool chkReadBufferRunning = false;//受信監視スレッド起動状態
        /// <summary>
        /// The polling thread signals this after its loop ends, and Dispose blocks on it until the
        /// thread is finished.
        /// </summary>
        private ManualResetEvent chkReadBufferThreadEnd = new ManualResetEvent(false);//受信監視スレッド停止代理イベント
        /// <summary>
        /// Close sets this to true to ask the polling thread to stop touching the handle. The
        /// finally block in Close clears it, whether CloseHandle succeeds or not.
        /// </summary>
        private bool ExecCloseHandle = false;  //CloseHandleが実行されているか
        /// <summary>
        /// The polling thread sets this the first time it sees ExecCloseHandle while the port is
        /// open. Close waits on it and then resets it for the next close.
        /// </summary>
        private ManualResetEvent CloseHandleEnd = new ManualResetEvent(false);//受信監視スレッド内の一時停止代理イベント
        /// <summary>
        /// Once true, further Dispose calls do nothing, including calls from the finalizer.
        /// </summary>
        private bool disposed = false;                  //Disposeが呼ばれているか


        //***********************************************************
        //シリアル通信制御用プロパティ
        //***********************************************************
        #region "プロパティ定義"
        //デリゲートイベント(受信イベント)
        public delegate void ReceivedEventHandler(object sender, RespCmdEventArgs e);
        /// <summary>
        /// Raised on the background polling thread, not on the thread that opened the port. Each
        /// event carries one chunk returned by Read.
        /// </summary>
        public event ReceivedEventHandler Received;

        //ポートが開いているか
        public bool IsOpen
        {
            get
            {
                // Only compares the stored handle with the -1 sentinel and never queries the
                // device. Close and a failed Open put the sentinel back.
                if (this.pHandle == (IntPtr)Win32API.INVALID_HANDLE_VALUE)
                {
                    return false;//無効
                }
                else
                {
                    return true;//有効
                }
            }
        }

        //ポート名
        private String p_PortName = "COM1";
        /// <summary>
        /// The setter accepts any name whose text after the first three characters parses as an
        /// integer. The prefix itself is not checked, so "ABC5" is kept as given.
        /// </summary>
        public String PortName
        {
            get
            {
                return p_PortName;
            }
            set
            {
                try
                {
                    String tPortName = value;
                    //パースで番号を取得する
                    int porttmp = Int32.Parse(tPortName.Substring(3, tPortName.Length - 3));
                    // The name is stored only after the parse succeeds. For example, "COM12" has
                    // the substring "12", which parses, so "COM12" is kept.
                    p_PortName = tPortName;
                }
                catch (Exception ex)
                {
                    if (ex != null)
                    {
                        ex = null;
                    }
                    // Any failure falls back to "COM1". That covers a null value, a name shorter
                    // than three characters, "COM" (empty substring) and "COMX" (not a number).
                    p_PortName = "COM1";
                }
            }
        }

        //ボーレート
        private int p_BaudRate = 19200;//省略時19200bps
        public int BaudRate
        {
            get
            {
                return p_BaudRate;
            }
            set
            {
                int tBaudRate = value;
                // Only 9600, 19200 and 38400 are kept. Any other value, for example 115200 or 0,
                // is stored as 19200, with no error raised.
                switch (tBaudRate)
                {
                    case 9600:
                        break;
                    case 19200:
                        break;
                    case 38400:
                        break;
                    default:
                        tBaudRate = 19200;
                        break;
                }
                p_BaudRate = tBaudRate;
            }
        }
        //バッファサイズ(入力)
        private int p_InputBufferSize = 1024;
        /// <summary>
        /// Read only when Open calls SetupComm, so a change takes effect at the next Open. The
        /// value is cast to uint there.
        /// </summary>
        public int InputBufferSize
        {
            get
            {
                return p_InputBufferSize;
            }
            set
            {
                try
                {
                    p_InputBufferSize = value;
                }
                catch (Exception ex)
                {
                    throw (ex);
                }
            }
        }

        //バッファサイズ(出力)
        private int p_OutputBufferSize = 1024;
        /// <summary>
        /// Same as InputBufferSize: it is passed to SetupComm only during Open.
        /// </summary>
        public int OutputBufferSize
        {
            get
            {
                return p_OutputBufferSize;
            }
            set
            {
                try
                {
                    p_OutputBufferSize = value;
                }
                catch (Exception ex)
                {
                    throw (ex);
                }
            }
        }

        //受信バッファのデータ数を取得
        private int BytesToRead
        {
            get
            {
                // Counts the bytes waiting in the driver's receive queue. It returns 0 when the
                // port is closed and -1 when ClearCommError fails. ClearCommError also resets the
                // device's error state, so each call clears any pending error flags.
                uint dwErrcode = 0;

                //未シリアルオープンのときは文字なしの判断
                if (IsOpen == false)
                {
                    return 0;
                }

                // ClearCommError returns zero on failure. The Win32 error code is stored in
                // LastError before the method returns -1.
                if (Win32API.ClearCommError(this.pHandle, ref dwErrcode, pCOMSTAT) == 0)
                {
                    LastError = Win32API.GetLastError();
                    //メッセージ■ ResourceID=903 ClearCommErrorが失敗
                    return -1;
                }
                // Guards against a queue count that would turn negative when cast to int.
                if ((int)pCOMSTAT.cbInQue < 0)
                {
                    return -1;
                }
                if (pCOMSTAT.cbInQue == 0)
                {
                    return 0;
                }
                return (int)pCOMSTAT.cbInQue;
            }
        }

        //送信バッファのデータ数を取得
        private int BytesToWrite
        {
            get
            {
                // Same approach as BytesToRead, but it returns the count of bytes still waiting in
                // the transmit queue (cbOutQue).
                uint dwErrcode = 0;

                //未シリアルオープンのときは文字なしの判断
                if (IsOpen == false)
                {
                    return 0;
                }

                if (Win32API.ClearCommError(this.pHandle, ref dwErrcode, pCOMSTAT) == 0)
                {
                    LastError = Win32API.GetLastError();
                    //メッセージ■ ResourceID=903 ClearCommErrorが失敗
                    return -1;
                }
                if ((int)pCOMSTAT.cbOutQue < 0)
                {
                    return -1;
                }

                if (pCOMSTAT.cbOutQue == 0)
                {
                    return 0;
                }
                return (int)pCOMSTAT.cbOutQue;
            }
        }

        ////////////////
        //パリティビット
        private Parity p_Parity = Parity.None;
        public Parity Parity
        {
            get
            {
                return p_Parity;
            }
            set
            {
                // The value is stored before the open check. When the port is open, the
                // IOException is thrown after the new value is already kept, and it takes effect
                // only at the next Open.
                p_Parity = value;
                //ポートが開いているときは更新できない
                if (this.IsOpen)
                {                                                       //メッセージ■
                    // ResourceID=902 コンフィグレーションのパラメータが変更されました（ポートを開いた後は変更できません）
                    throw new System.IO.IOException("ポートが開いているときに値が変更されました。");
                }
            }
        }

        //.NET言語版からWin32API固有のパリティ定数への変換
        private Win32API.APIParity ConvertToAPIParity(Parity pari)
        {

            // Maps each System.IO.Ports.Parity value to the byte code with the same meaning. Any
            // value not listed becomes None.
            switch (pari)
            {
                case Parity.Odd:
                    return (Win32API.APIParity.Odd);
                case Parity.Space:
                    return (Win32API.APIParity.Space);
                case Parity.Mark:
                    return (Win32API.APIParity.Mark);
                case Parity.Even:
                    return (Win32API.APIParity.Even);
                case Parity.None:
                    return (Win32API.APIParity.None);
                default:
                    return (Win32API.APIParity.None);

            }
        }


        //データビット
        private int p_DataBits = 8;
        public int DataBits
        {
            get
            {
                return p_DataBits;
            }
            set
            {
                // Stored before the open check, like Parity. Open casts the value to byte for
                // DCB.ByteSize, for example 7 for seven data bits, and does not validate the
                // range.
                p_DataBits = value;
                //ポートが開いているときは更新できない
                if (this.IsOpen)
                {                                                       //メッセージ■
                    // ResourceID=902 コンフィグレーションのパラメータが変更されました（ポートを開いた後は変更できません）
                    throw new System.IO.IOException("ポートが開いているときに値が変更されました。");
                }
            }
        }


        //ストップビット
        private StopBits p_StopBits = StopBits.One;
        public StopBits StopBits
        {
            get
            {
                return p_StopBits;
            }
            set
            {
                // Stored before the open check, like Parity, so a rejected change is still kept
                // for the next Open.
                p_StopBits = value;
                //ポートが開いているときは更新できない
                if (this.IsOpen)
                {                                                       //メッセージ■
                    // ResourceID=902 コンフィグレーションのパラメータが変更されました（ポートを開いた後は変更できません）
                    throw new System.IO.IOException("ポートが開いているときに値が変更されました。");
                }
            }
        }

        //.NET言語版からWin32API固有のストップビット定数への変換
        private Win32API.APIStopBits ConvertToAPIStopBits(StopBits bits)
        {

            // StopBits.None has no Win32 code, so it falls back to one stop bit, the same as any
            // value not listed.
            switch (bits)
            {
                case StopBits.OnePointFive:
                    return (Win32API.APIStopBits.OnePointFive);
                case StopBits.Two:
                    return (Win32API.APIStopBits.Two);
                case StopBits.None:
                    return (Win32API.APIStopBits.One);
                case StopBits.One:
                    return (Win32API.APIStopBits.One);
                default:
                    return (Win32API.APIStopBits.One);
            }
        }

        //前回のエラー番号
        private uint p_LastError = 0;
        /// <summary>
        /// Holds the Win32 error code from the most recent failed API call. A later successful call
        /// leaves it unchanged, so a stale value can outlive the failure that set it.
        /// </summary>
        public uint LastError
        {
            get
            {
                return p_LastError;
            }
            private set
            {
                p_LastError = value;
            }
        }

        #endregion
        //***********************************************************
        //シリアル通信制御用メソッド
        //***********************************************************
        #region "メソッド定義"
        ////シリアルポートクラスコンストラクタ
        public serial()
        {
            //シリアルポートハンドルの初期化
            pHandle = (IntPtr)Win32API.INVALID_HANDLE_VALUE;
            //受信監視スレッドの初期化
            chkReadBufferThread = new Thread(new ThreadStart(chkReadBufferMethoad));
            // As a background thread, it does not keep the process alive after the foreground
            // threads end.
            chkReadBufferThread.IsBackground = true;
            // The thread starts while the port is still closed. Until Open succeeds, it only
            // sleeps in 100 ms steps.
            chkReadBufferThread.Start();
        }

        ////シリアルポートクラスデストラクタ
        ~serial()
        {
            //Dispose(bool disposing)を実行
            Dispose(false);
        }

        ////シリアルポートクラスインターフェースIDisposableのDispose
        public void Dispose()
        {
            //Dispose(bool disposing)を実行
            Dispose(true);

            //アンマネージ処理とマネージ処理の実行後の掃除終了宣言
            System.GC.SuppressFinalize(this);
        }

        //IDisposable.Dispose()の実体
        //シリアルポートクラスデストラクタで呼び出される
        private void Dispose(bool disposing)
        {
            //既にアンマネージ処理とマネージ処理が完了していなければ
            if (disposed == false)
            {
                //デストラクタから呼ばれていなければ（システム主導ではなく通常の呼び出しなら）
                if (disposing == true)
                {
                    //受信監視スレッドが実行状態であれば
                    if (chkReadBufferRunning == true)
                    {
                        //受信監視スレッド起動状態解除
                        chkReadBufferRunning = false;
                        //受信監視スレッド停止代理イベント待
                        chkReadBufferThreadEnd.WaitOne();
                        // By this point the polling thread has left its loop, so nothing else will
                        // touch this event. The reference is then dropped.
                        chkReadBufferThreadEnd.Reset();
                        // After this, Close no longer waits for the handshake, because
                        // chkReadBufferRunning is false. Stopping the thread before Close is what
                        // lets Dispose close the handle without a partner to answer the pause
                        // request.
                        chkReadBufferThreadEnd = null;
                    }
                }

                //シリアルポートハンドルをクローズ
                Close();

                //アンマネージ処理とマネージ処理完了
                disposed = true;
            }
        }

        /////シリアルポートオープン （引数無し、シリアルポート共通初期設定により動作）
        public bool Open()
        {
            //▼ Open(Port,BaudRate)を実行
            return Open(PortName, BaudRate);
        }

        ////シリアルポートオープン（引数あり、シリアルポート個別指定により動作）
        public bool Open(String portname, int baudrate)
        {
            //アクセスモード
            uint flgval;
            //ポート番号
            int portnum;

            //ポートがすでに開けられている
            if (IsOpen == true)
            {
                //メッセージ■ ResourceID=901 すでに通信ポートは開いています
                return false;
            }

            //アクセスモードの設定（読み書き）
            flgval = Win32API.GENERIC_READ | Win32API.GENERIC_WRITE;

            //引数から枝番を取得
            try
            {
                // Takes the digits after the first three characters, for example "COM12" gives 12.
                // The prefix is not checked.
                portnum = Int32.Parse(portname.Substring(3, portname.Length - 3));
            }
            catch (Exception ex)
            {
                if (ex != null)
                {
                    ex = null;
                }
                //万が一指定が誤っていたらCOM1で開く
                PortName = "COM1";
                // On a parse failure, both the stored name and the number fall back to port 1.
                portnum = 1;
            }

            //枝番から文字列を編成して呼ぶ
            if (portnum <= 9)
            {
                // Ports 1 through 9 use the short form, for example 3 becomes "COM3:".
                portname = "COM" + Convert.ToString(portnum) + ":";
            }
            else
            {
                // Ports 10 and above need the device namespace form, for example 12 becomes
                // "\\.\COM12" (the string literal doubles each backslash).
                portname = "\\\\.\\COM" + Convert.ToString(portnum);
            }

            //▼ ポートを初期化する
            pHandle = Win32API.CreateFile(              // シリアルI/Oを開く
                                        portname,                // ポート名（portnname）
                                         flgval,                  // アクセスモード（読み書き）
                                         0,                       // 共有モード
                                         0,                       // セキュリティ属性
                                         Win32API.OPEN_EXISTING,  // 作成の指示
                                         0,     //非同期のときはフラグを渡す，完了した書き込みオペレーションで得られる
                                         (IntPtr)0               // テンプレートなし
                                     );

            //戻り値を判定
            if (this.pHandle == (IntPtr)Win32API.INVALID_HANDLE_VALUE)
            {
                // The Win32 error from CreateFile goes into LastError. The handle is still the
                // sentinel, so IsOpen stays false.
                LastError = Win32API.GetLastError();
                //メッセージ■ ResourceID=200 ポートが開けませんでした
                return false; //errorメッセージ　ポートが開けませんでした
            }

            //I/Oバッファのサイズを設定
            Win32API.SetupComm(this.pHandle, (uint)InputBufferSize, (uint)OutputBufferSize);

            //入力バッファをクリア
            Win32API.PurgeComm(this.pHandle, ((uint)(Win32API.PURGEFunctions.PURGE_RXCLEAR)));
            //出力バッファをクリア
            Win32API.PurgeComm(this.pHandle, ((uint)(Win32API.PURGEFunctions.PURGE_TXCLEAR)));

            //現在のシリアルポートコンフィグレーションを得る
            if (Win32API.GetCommState(this.pHandle, ref pDCB) == false)
            {
                // From this point on a real handle exists, so every failure calls Close before
                // returning. Otherwise the port would stay claimed while Open reports failure.
                LastError = Win32API.GetLastError();
                //メッセージ■ ResourceID=700 通信ポートのコンフィグレーションの取得に失敗しました
                Close();
                // The port is closed at this point, so IsOpen is false again.
                return false;
            }

            ////シリアルポートコンフィグレーションを設定
            //ポート引数を吸い出して構造体に代入する↓
            BaudRate = baudrate;
            // Assigning through the BaudRate property applies its whitelist, so an unsupported
            // rate passed to Open, for example 57600, is written to the DCB as 19200. The stored
            // property changes as well.
            pDCB.BaudRate = (uint)BaudRate;                       // ボーレート指定
            // Replaces all flag bits at once: only bit 0 stays set, and every other flag in this
            // field is cleared.
            pDCB.fBitFields = 0x0001;                               // 以下はビットフィールド値

            // The property values are read here, so changes made after Open take effect only at
            // the next Open.
            pDCB.ByteSize = (byte)DataBits;                  // データビット

            // The System.IO.Ports values are translated into the byte codes the DCB expects.
            pDCB.Parity = (byte)ConvertToAPIParity(Parity);        // パリティビット
            // The same translation is done for stop bits, with StopBits.None becoming one stop
            // bit.
            pDCB.StopBits = (byte)ConvertToAPIStopBits(StopBits);    // ストップビット

            //XONLimit,XOFFLimitはAPIによっては初期値が不正なため明示
            pDCB.XoffLim = 256;
            // Both flow-control thresholds are fixed at 256 bytes, whatever the buffer sizes are.
            pDCB.XonLim = 256;
            //引数から値を吸い出して構造体設定↑

            //デバイス制御ブロック書き込み
            if (Win32API.SetCommState(this.pHandle, ref pDCB) == 0)
            {
                // Error handling matches the GetCommState failure: record the error, release the
                // handle, return false.
                LastError = Win32API.GetLastError();
                //メッセージ■ ResourceID=901 通信ポートのコンフィグレーションの設定に失敗しました
                Close();
                //万が一シリアルポートを確保したら手放す
                return false;
            }

            //現在のタイムアウト設定を得る
            if (Win32API.GetCommTimeouts(this.pHandle, ref pCOMMTIMEOUTS) == 0)
            {
                // Error handling matches the previous steps: record the error, release the handle,
                // return false.
                LastError = Win32API.GetLastError();
                //メッセージ■ ResourceID=701 通信ポートのタイムアウトパラメータの取得に失敗しました
                Close();
                //万が一シリアルポートを確保したら手放す
                return false;
            }

            // Written last and applied by SetCommTimeouts, so it overrides whatever interval value
            // the driver reported.
            pCOMMTIMEOUTS.ReadIntervalTimeout = 0xFFFFFFFF;         // 受信バッファ中の最終文字から タイムアウトまでの最大時間
            // Read total timeout = 10 ms × bytes requested + 1000 ms. For example, Read asking for
            // 5 queued bytes may wait up to 1050 ms, although bytes already queued come back
            // without waiting.
            pCOMMTIMEOUTS.ReadTotalTimeoutMultiplier = 10;          // 総タイムアウト計算用読み込み係数(読み込み要求されるバイト総数）
            pCOMMTIMEOUTS.ReadTotalTimeoutConstant = 1000;          // 総タイムアウト計算用読み込(総タイムアウト計算用読み込み定数を加算する）
            // Write total timeout = 10 ms × bytes to send + 1000 ms. For example, a 100-byte Write
            // gives up after 2000 ms, and WriteFile then reports fewer bytes written than
            // requested.
            pCOMMTIMEOUTS.WriteTotalTimeoutMultiplier = 10;         // 総タイムアウト計算用書き込み(書き込みされるバイト総数）
            pCOMMTIMEOUTS.WriteTotalTimeoutConstant = 1000;         // 総タイムアウト計算用書き込み(総タイムアウト計算用書き込み定数を加算する)

            //現在のタイムアウト設定を設定
            if (Win32API.SetCommTimeouts(this.pHandle, ref pCOMMTIMEOUTS) == 0)
            {
                // Error handling matches the previous steps, so Open never returns false with the
                // handle left open.
                LastError = Win32API.GetLastError();
                //メッセージ■ ResourceID=900 タイムアウトパラメータの設定に失敗しました
                Close();
                //万が一シリアルポートを確保したら手放す
                return false;
            }

            // Every step succeeded, so this returns true.
            return this.IsOpen;
        }

        ////シリアルポートクローズ
        public bool Close()
        {
            //シリアルポートが開いている
            if (IsOpen == true)
            {
                //CloseHandle実行中フラグ
                try
                {
                    //受信監視スレッドが実行済みでないと
                    if (ExecCloseHandle == false && chkReadBufferRunning == true && Thread.CurrentThread != chkReadBufferThread)
                    {
                        // The wait happens only if the polling thread is running, no close is
                        // already in progress, and the caller is not the polling thread itself.
                        // Without the last check, a Received handler calling Close would wait for
                        // a signal it has to send.
                        Debug.WriteLine("CloseHandle実行前：Readスレッドの停止待機");
                        //実行中
                        ExecCloseHandle = true;
                        // The wait blocks until the polling thread finishes any Read it is in and
                        // sets CloseHandleEnd. That way CloseHandle never runs while the thread is
                        // using the handle.
                        CloseHandleEnd.WaitOne();
                        // Reset so the next Close waits for a fresh signal, not this old one.
                        CloseHandleEnd.Reset();
                    }


                    //▼ 起動したポートを終了させる
                    Debug.WriteLine("CloseHandle実行");
                    // CloseHandle returns zero on failure. In that case the handle is kept, so
                    // IsOpen stays true, and once the finally block clears the flag the polling
                    // thread goes back to reading.
                    if (Win32API.CloseHandle(this.pHandle) == 0)//▼ DLL信頼要請を参照してください．
                    {
                        // The error is recorded, and the finally block below still clears
                        // ExecCloseHandle before false is returned.
                        LastError = Win32API.GetLastError();
                        //メッセージ■ ResourceID=801 通信ポートのクローズに失敗しました
                        return false;
                    }

                    //シリアルポートのハンドル解放
                    pHandle = (IntPtr)Win32API.INVALID_HANDLE_VALUE;

                }
                finally
                {
                    // The flag is cleared only if this call set it, so a Close made from the
                    // polling thread does not touch it.
                    if (ExecCloseHandle == true)
                    {
                        //CloseHandle実行中フラグ
                        ExecCloseHandle = false;
                    }
                }
            }
            else
            {
                //▼ 既にシリアルポートのハンドル解放済みの場合は無視
            }

            // Returns true both after a successful close and when the port was already closed.
            return true;
        }

        ////ポートに書き込む
        public bool Write(byte[] writedata)
        {
            //APIの書き込みバッファ数に必要
            uint cc;
            //APIの書き込み結果数の受け取り
            uint nout;

            //ポートが開いていない
            if (IsOpen == false)
            {
                // Returns false without touching writedata when the port is closed. A null array
                // with the port open throws when its Length is read, before the lock is taken.
                return false;
            }

            // The whole array is sent in a single synchronous WriteFile call.
            cc = (uint)writedata.Length;
            // Starts at 0 so that a failure before WriteFile runs still leaves a defined count for
            // the comparison below.
            nout = 0;

            //送信操作を実行
            lock (this)
            {
                // The lock on this instance keeps a Write from running at the same time as Read on
                // the polling thread.
                try
                {
                    byte[] wb = writedata;
                    // Passing ref wb[0] gives the API the address of the array's first element. An
                    // empty array makes wb[0] throw, and the empty catch below swallows it. cc and
                    // nout are then both 0, so true is returned with nothing written.
                    if (Win32API.WriteFile(this.pHandle, ref wb[0], cc, ref nout, IntPtr.Zero) == 0)//▼ DLL信頼要請を参照してください．
                    {
                        // The Win32 error from WriteFile is recorded before false is returned.
                        LastError = Win32API.GetLastError();
                        // Returning inside the lock still releases it.
                        return false;
                    }
                }
                catch
                {
                }
            }
            //書き込み数の不一致
            if (cc != nout)
            {
                // A short write, for example 60 of 100 bytes before the write timeout, is reported
                // as failure even though part of the data was sent.
                return false;
            }

            // Every byte in writedata was accepted by the driver.
            return true;
        }

        ////ポートからデータを読み出す，byte配列を返す
        public byte[] Read()
        {
            //APIポートからの読み込み結果数の受け取り
            uint dwread = 0;
            //ポートからの読み込みバッファ数に必要
            uint num;

            //ポートから読み込む可能な読み込み対象文字数の取得
            lock (this)
            {
                // Takes the same lock as Write, so a read and a write never touch the handle at
                // the same time.
                try
                {
                    dwread = 0;
                    num = 0;
                    // Asks the driver how many bytes are queued, then reads exactly that many, so
                    // ReadFile normally returns at once instead of waiting for its timeout.
                    num = (uint)BytesToRead;
                    //読み込みデータの確保が失敗した
                    if (num < 0)
                    {
                        // On this path the handle is replaced by the sentinel without calling
                        // CloseHandle, so IsOpen turns false.
                        pHandle = (IntPtr)Win32API.INVALID_HANDLE_VALUE;
                        return null;
                    }
                    //読み込みデータがない
                    if (num == 0)
                    {
                        // Returns null, not an empty array, when nothing is queued. The polling
                        // loop treats null as "no event".
                        return null;
                    }
                    //APIの読み込みバッファ
                    byte[] rb = new byte[(int)num];

                    //ポートのStreamからサイズ分仮バッファに入力
                    if (Win32API.ReadFile(this.pHandle, ref rb[0], num, ref dwread, IntPtr.Zero) == 0)
                    {
                        // Returns null when ReadFile fails. LastError is not updated on this path.
                        return null;
                    }

                    //IN/OUTのバッファ数不一致
                    if (dwread != num)
                    {
                        // Returns null when fewer bytes arrive than were counted, and the bytes
                        // that were read are dropped.
                        return null;
                    }

                    // The returned array holds exactly the bytes that were queued, for example 5
                    // bytes when cbInQue was 5.
                    return rb;
                }
                catch
                {
                }
            }
            // Reached only after an exception inside the lock, which the empty catch swallows.
            return null;
        }


        ////ポートのInputバッファのデータを消去する
        public bool ClearInputBuffer()
        {
            //ポートが開いていない
            if (IsOpen == false)
            {
                return false;
            }
            // Discards the bytes already received but not yet read. Returns false when the port is
            // closed or PurgeComm fails.
            if (Win32API.PurgeComm(this.pHandle, (uint)Win32API.PURGEFunctions.PURGE_RXCLEAR) == 0)//▼ DLL信頼要請を参照してください．
            {
                return false;
            }
            return true;

        }

        ////ポートのOutputバッファのデータを消去する
        public bool ClearOutputBuffer()
        {
            //ポートが開いていない
            if (IsOpen == false)
            {
                return false;
            }
            // Discards bytes still waiting to be sent. Returns false when the port is closed or
            // PurgeComm fails.
            if (Win32API.PurgeComm(this.pHandle, (uint)Win32API.PURGEFunctions.PURGE_TXCLEAR) == 0)//▼ DLL信頼要請を参照してください．
            {
                return false;
            }
            return true;
        }

        ////受信データを監視して受信イベントに渡すthreadメソッド
        private void chkReadBufferMethoad()
        {
            // Marks the thread as running before the loop starts. Dispose and Close read this flag
            // to decide whether to wait for the thread.
            chkReadBufferRunning = true;

            // Starts both handshake events unsignalled and the close request cleared, so an
            // earlier signal cannot release a later wait.
            chkReadBufferThreadEnd.Reset();
            ExecCloseHandle = false;
            CloseHandleEnd.Reset();

            //CloseHandle待ちで一時停止中か
            bool asyncstop = false;

            // Each pass either stops, pauses for a close, reads and dispatches, or sleeps while
            // the port is closed.
            while (true)
            {
                //停止要求
                if (chkReadBufferRunning == false)
                {
                    // Leaves the loop only when Dispose clears chkReadBufferRunning. Closing the
                    // port alone keeps the thread alive for a later Open.
                    break;
                }

                // The pause handshake is needed only while a handle exists. Once Close swaps in
                // the sentinel, the else branch takes over.
                if (this.IsOpen == true)
                {
                    //CloseHandle実行中は一時停止
                    if (ExecCloseHandle == true)
                    {
                        //一時停止を通知
                        if (asyncstop == false)
                        {
                            // Signals only once for each close request. asyncstop keeps the event
                            // from being set again on every 1 ms pass while Close is still
                            // working.
                            Debug.WriteLine("CloseHandle実行前：Readスレッドの停止");
                            // Releases the WaitOne in Close. From now until the flag clears, this
                            // thread does not call Read.
                            CloseHandleEnd.Set();
                            asyncstop = true;
                        }
                        // Spins in 1 ms steps until Close clears ExecCloseHandle in its finally
                        // block.
                        Thread.Sleep(1);
                    }
                    else
                    {
                        //一時停止解除
                        if (asyncstop == true)
                        {
                            // Re-arms the one-time signal, in case CloseHandle failed and the port
                            // stayed open, so a later Close gets a fresh handshake.
                            asyncstop = false;
                        }

                        //▼シリアルポートの受信バッファの内容を読み込む
                        byte[] rb = Read();
                        // Read returns null both for "no data" and for errors, and neither raises
                        // an event.
                        if (rb != null)
                        {
                            //受信イベントに引き渡す
                            RespCmdEventArgs buf = new RespCmdEventArgs();
                            // The byte array from Read is handed over as it is, so the handler
                            // receives the same array instance.
                            buf.RespByteArray = rb;
                            // Copying the delegate to a local first means a subscriber removed
                            // between the null check and the call cannot cause a null call.
                            ReceivedEventHandler handler = Received;
                            if (handler != null)
                            {
                                // The handler runs on this background thread. Until it returns, no
                                // further reads happen, and Close called from inside it skips the
                                // handshake wait.
                                handler(this, buf);
                            }
                        }
                        else
                        {
                            //行わない
                        }
                        // The 1 ms pause between reads keeps the loop from spinning at full speed
                        // on an idle port.
                        System.Threading.Thread.Sleep(1);

                    }
                }
                else
                {
                    //受信待機
                    asyncstop = false;
                    // Clears the pause state so a later Open and Close start the handshake
                    // cleanly. The 100 ms sleep slows polling while no port is open.
                    System.Threading.Thread.Sleep(100);
                }
            }

            if (chkReadBufferRunning == true)
            {
                // The flag is already false when Dispose ended the loop, so this assignment
                // changes nothing on that path.
                chkReadBufferRunning = false;
            }
            // Releases Dispose, which waits on this event before it closes the port.
            chkReadBufferThreadEnd.Set();
        }
        #endregion
    }
}
