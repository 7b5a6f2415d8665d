/*
 * Holds the Application section's settings: small enums that give each choice a fixed integer, and
 * ApplicationInfo with one public field per setting. Its constructor sets every field's default,
 * including a fresh ISO15693Option and an empty UID.
 */
using System;
using LanmeTix;

namespace TR3CFManager
{
    /// <summary>
    /// Applicationのセクション情報です。
    /// </summary>
    public enum APL_ActivePage : int
    {
        /// <summary>
        /// The explicit numbers keep each member's integer fixed even if members are reordered; the
        /// other enums here do the same.
        /// </summary>
        Grid = 0,
        Log = 1,
    }
    /// <summary>
    /// Applicationのセクション情報です。
    /// </summary>
    public enum APL_RWType : int
    {
        FixationOrModule = 0,
        TR3G001B = 1,
        TR3G003 = 2,
        CFRW = 3,
    }
    /// <summary>
    /// Applicationのセクション情報です。
    /// </summary>
    public enum APL_WriteMode : int
    {
        Text = 0,
        Binary = 1,
    }
    /// <summary>
    /// Applicationのセクション情報です。
    /// </summary>
    public enum APL_ActiveLog : int
    {
        Disable = 0,
        Enable = 1,
    }
    /// <summary>
    /// Applicationのセクション情報です。
    /// </summary>
    public enum APL_SendRWID : int
    {
        Disable = 0,
        Enable = 1,
    }
    /// <summary>
    /// Applicationのセクション情報です。
    /// </summary>
    public enum APL_DispRespData : int
    {
        SJIS = 0,
        HEX = 1,
    }
    /// <summary>
    /// Applicationのセクション情報です。
    /// </summary>
    public enum APL_Inventory2RespSeq : int
    {
        Count_UID = 0,
        UID_Count = 1,
    }

    /// <summary>
    /// Applicationのセクション情報です。
    /// </summary>
    public class ApplicationInfo
    {
        public APL_ActivePage ActivePage;                  //起動時に表示するタブのページです。
        public APL_RWType RWType;                          //リーダーライター種類です。
        /// <summary>
        /// Being a ushort, CmdTimeout cannot exceed 65535.
        /// </summary>
        public ushort CmdTimeout;                          //コマンドタイムアウトです。
        public APL_WriteMode WriteMode;                    //書き込み時のモードを設定します。
        public APL_ActiveLog ActiveLog;                    //ログの表示状態を切り替えます。
        public string LogFolder;                           //ログ出力先フォルダを指定
        public APL_SendRWID SendRWID;                      //リーダライタ番号を送信するかを切り替えます。
        public byte RWID;                                  //リーダライタ番号を指定します。
        public APL_DispRespData DispRespData;              //'Grid'. /'Log' 表示先の変換する際の切り替えを行います。
        public APL_Inventory2RespSeq Inventory2RespSeq;    //ラウンド終了時のレスポンスの流れを指定します。
        public TR3_BlockSize BlockSize;                    //ISO15693では、固定で指定。

        public ISO15693Option OptionFlag;                  //Quickでの指定フラグです。保存されません。
        public string UID;                                 //Quickでの指定UIDです。保存されません。

        /// <summary>
        /// Every field gets a value here, so a new ApplicationInfo is usable before any settings
        /// are read into it.
        /// </summary>
        public ApplicationInfo()
        {
            this.ActivePage = APL_ActivePage.Log;
            this.RWType = APL_RWType.FixationOrModule;
            this.CmdTimeout = 5000;
            this.WriteMode = APL_WriteMode.Text;
            this.ActiveLog = APL_ActiveLog.Disable;
            // Environment.SpecialFolder.Personal is the user's personal documents folder on the
            // platform in use.
            this.LogFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            this.SendRWID = APL_SendRWID.Disable;
            this.RWID = 0;
            this.DispRespData = APL_DispRespData.SJIS;
            this.Inventory2RespSeq = APL_Inventory2RespSeq.Count_UID;
            // The default block size is byte4, the first value given to BlockSize.
            this.BlockSize = TR3_BlockSize.byte4;

            this.OptionFlag = new ISO15693Option(); //Quickでの指定フラグです。保存されません。
            this.UID = "";

        }

    }


}
