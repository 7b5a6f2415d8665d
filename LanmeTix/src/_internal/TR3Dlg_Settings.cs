/*
 * Defines the event kinds for the LAN settings dialogs, a three-state receive result, and numeric
 * codes for LAN setting commands grouped into Get, Set and action ranges. LANDlgEventType starts
 * at 1, so its default value 0 names no member.
 */
using System.Windows.Forms;
using System.Net.Sockets;
using System.Media;


namespace LanmeTix._internal
{
    /// <summary>
    /// ＬＡＮの確認設定に使用するイベント種別
    /// </summary>
    enum LANDlgEventType
    {
        /// <summary>基本設定ダイアログ起動</summary>
        BasicConf = 1,
        /// <summary>詳細設定ダイアログ起動</summary>
        DetailConf,
        /// <summary>初期設定ダイアログ起動</summary>
        InitialConf,
        /// <summary>Ｐｉｎｇテストダイアログ起動</summary>
        PingTest,
        /// <summary>保存動作</summary>
        SaveConfSave,
        /// <summary>リストア動作</summary>
        SaveConfRestore,
        /// <summary>パスワード変更ダイアログ起動</summary>
        UpdatePsw
    }
}

namespace LanmeTix
{
    /// <summary>
    /// None is 0, so a default TelnetRecv is None rather than NG or OK.
    /// </summary>
    public enum TelnetRecv
    {
        None,
        NG,
        OK,
    }

    /// <summary>
    /// Get codes run 0x01 to 0x20 and Set codes 0x21 to 0x40, so most pairs differ by 0x20; for
    /// example, Get_l_ip is 0x01 and Set_l_ip is 0x21.
    /// </summary>
    public enum Telnet_SendCommand
    {
        Get_l_ip=0x01,
        Get_mask=0x02,
        Get_gwip=0x03,
        Get_f_ip=0x04,
        Get_l_pt=0x05,
        Get_f_pt=0x06,
        Get_idle=0x07,
        Get_keep=0x08,
        Get_timr=0x09,
        Get_mode=0x0A,
        Get_bps=0x0B,
        Get_bits=0x0C,
        Get_pari=0x0D,
        Get_stop=0x0E,
        Get_xoff=0x0F,
        Get_timv=0x10,
        Get_mdem=0x11,
        Get_dmask=0x12,
        Get_485=0x13,
        Get_edge=0x14,
        Get_conn=0x15,
        Get_rarp=0x16,
        Get_madr=0x17,
        Get_ip01=0x18,
        Get_ip02=0x19,
        Get_ip03=0x1A,
        Get_ip04=0x1B,
        Get_ip05=0x1C,
        Get_ip06=0x1D,
        Get_ip07=0x1E,
        /// <summary>
        /// Get_psw (0x1F) comes before Get_ip08 (0x20), while Set_ip08 (0x3F) comes before Set_psw
        /// (0x40), so these two pairs differ by 0x21 and 0x1F, not 0x20.
        /// </summary>
        Get_psw=0x1F,
        Get_ip08=0x20,

        Set_l_ip=0x21,
        Set_mask=0x22,
        Set_gwip=0x23,
        Set_f_ip=0x24,
        Set_l_pt=0x25,
        Set_f_pt=0x26,
        Set_idle=0x27,
        Set_keep=0x28,
        Set_timr=0x29,
        Set_mode=0x2A,
        Set_bps=0x2B,
        Set_bits=0x2C,
        Set_pari=0x2D,
        Set_stop=0x2E,
        Set_xoff=0x2F,
        Set_timv=0x30,
        Set_mdem=0x31,
        Set_dmask=0x32,
        Set_485=0x33,
        Set_edge=0x34,
        Set_conn=0x35,
        Set_rarp=0x36,
        Set_madr=0x37,
        Set_ip01=0x38,
        Set_ip02=0x39,
        Set_ip03=0x3A,
        Set_ip04=0x3B,
        Set_ip05=0x3C,
        Set_ip06=0x3D,
        Set_ip07=0x3E,
        Set_ip08=0x3F,
        Set_psw=0x40,
        save=0x41,
        reset=0x42,
        conf=0x43,
        exit=0x44,
        ping=0x45,

        /// <summary>
        /// other is 0x64, outside the 0x01 to 0x45 run used by every other member.
        /// </summary>
        other=0x64,
    }
}
