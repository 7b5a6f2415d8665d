/*
 * Holds the command that was sent and the kind of reply that came back, on top of chkWaiter's
 * wait-until-flag-or-timeout loop. DataCONT names the STX, ETX and CR frame bytes, with their
 * values taken from staticValue.
 */
using LanmeTix;

namespace LanmeTix._internal
{
    /// <summary>
    /// 送信したｺﾏﾝﾄﾞの応答待ち。待ち中のｺﾏﾝﾄﾞ(SendCmd)と受信した応答の種別(RecvCmd)を持ちます。
    /// </summary>
    internal class responseWaiter : RF_CommonLib.chkWaiter
    {
        private TR3_SendCommand m_SendCmd;
        private TR3CmdKind m_RecvCmd;

        public TR3_SendCommand SendCmd
        {
            get { return m_SendCmd; }
            set { m_SendCmd = value; }
        }
        public TR3CmdKind RecvCmd
        {
            get { return m_RecvCmd; }
            set { m_RecvCmd = value; }
        }
    }

    /// <summary>
    /// ｺﾏﾝﾄﾞﾌﾚｰﾑの制御ｺｰﾄﾞ
    /// </summary>
    internal class SoftCommandImitation
    {
        /// <summary>
        /// Each member is the staticValue constant of the same name, so casting a member to byte
        /// gives exactly that constant.
        /// </summary>
        internal enum DataCONT : byte
        {
            STX = staticValue.STX,
            ETX = staticValue.ETX,
            CR = staticValue.CR,
        }
    }
}
