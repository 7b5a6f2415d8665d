using System;
using System.Threading;
using System.Windows.Forms;

namespace RF_CommonLib
{
    /// <summary>
    /// 応答待ち。送信側が ExitTimer を false にして Wait し、応答処理(受信ｽﾚｯﾄﾞ)が true にすると待ちを抜けます。
    /// </summary>
    public class chkWaiter
    {
        private volatile bool m_ExitTimer = false;

        public bool ExitTimer
        {
            get { return m_ExitTimer; }
            set { m_ExitTimer = value; }
        }

        /// <summary>
        /// ExitTimer が true になれば true、ms 経過で false を返します。
        /// ﾒｯｾｰｼﾞﾙｰﾌﾟのあるｽﾚｯﾄﾞでは待つ間も画面を処理します。
        /// </summary>
        public bool Wait(ushort ms)
        {
            chkWaitTimer timer = new chkWaitTimer();
            timer.ChkWait(chkWaitTimer.TimerType.Start, ms);
            while (!m_ExitTimer)
            {
                if (timer.ChkWait(chkWaitTimer.TimerType.Wait, ms))
                { return m_ExitTimer; }
                if (Application.MessageLoop)
                { Application.DoEvents(); }
                Thread.Sleep(1);
            }
            return true;
        }
    }

    /// <summary>
    /// 経過時間の判定。Start で計測を始め直し、Wait は最後の Start から ms 経過していれば true を返します。
    /// </summary>
    public class chkWaitTimer
    {
        public enum TimerType
        {
            Start,
            Wait,
        }

        private DateTime m_StartTime = DateTime.Now;

        public bool ChkWait(TimerType type, ushort ms)
        {
            if (type == TimerType.Start)
            {
                m_StartTime = DateTime.Now;
                return false;
            }
            return (DateTime.Now - m_StartTime).TotalMilliseconds >= ms;
        }
    }
}
