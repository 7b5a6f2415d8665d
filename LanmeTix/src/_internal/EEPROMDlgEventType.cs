using System.Windows.Forms;
using System.Net.Sockets;
using System.Media;


namespace LanmeTix._internal
{
    /// <summary>
    /// EEPROM関連処置ダイアログイベント種別
    /// </summary>
    enum EEPROMDlgEventType
    {
        /// <summary>動作モードＯＮ・ＯＦＦ</summary>
        RWActionMode = 1,
        /// <summary>ＲＦタグモードＯＮ・ＯＦＦ</summary>
        RFTagMode,
        /// <summary>入出力ポート設定</summary>
        IOPort,
        /// <summary>アンテナ用拡張出力ポート確認設定項目</summary>
        Ant,
        /// <summary>確認設定項目（１）</summary>
        Other,
        /// <summary>確認設定項目（２）</summary>
        Other2,
        /// <summary>保存動作</summary>
        SaveConfSave,
        /// <summary>リストア動作</summary>
        SaveConfRestore,
        /// <summary>初期値リストア動作（単・無アンテナ）</summary>
        InitialConfSingleAntRW,
        /// <summary>初期値リストア動作（アンテナ数理器）</summary>
        InitialConfMultiAntRW,
    }

}
