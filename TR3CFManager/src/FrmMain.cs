/*
 * Declares the main form's controls and builds its layout, menus and event wiring. A top strip
 * holds a read-only mode box and five buttons, and below it a tab control shows a received-data
 * list, a send/receive log and a settings page. The menu bar has four groups: file, tag commands,
 * extended commands and connection settings. Each button and leaf menu item has its Click hooked
 * to a FrmMain handler. Fields hold log writers, UI-update delegates, a worker thread and byte
 * buffers for a UID and write data.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using System.Security;

#pragma warning disable 618

namespace TR3CFManager
{
public partial class FrmMain : System.Windows.Forms.Form
    {


    private StreamWriter sw;
    private TextWriter tw;


    private AddLogDelegate AddLogDel;
    private AddGridDelegate AddGridDel;

    /// <summary>
    /// UpdateWinFormThread is a worker thread field, separate from the UI thread that owns these
    /// controls.
    /// </summary>
    private Thread UpdateWinFormThread;

    private byte[] m_localUID;                       // ﾛｰｶﾙ変数(UID)
    private byte[] m_localUserData;                  // ﾛｰｶﾙ変数(書込みﾃﾞｰﾀ)

    private RepeatCmdDelegate RepeatCmdDel;

    private int   TabPageIndex;
    #region リソース デザイナで作成されたコード
    /// <summary>
    /// Sits right of txt_mode at y 30 with bt_DataClear. It has TabIndex 0, so it takes focus first
    /// in the form's tab order.
    /// </summary>
    private System.Windows.Forms.Button bt_SetActionMode;
    /// <summary>
    /// First of four buttons in the y 56 row (Cmd, InvContinue, RD, Auto), which together span x 3
    /// to 236 of the 238-pixel client width.
    /// </summary>
    private System.Windows.Forms.Button bt_SetActionMode_Cmd;
    /// <summary>
    /// txt_mode is read-only and has TabStop off, so focus never lands on it and the user cannot
    /// edit the mode text.
    /// </summary>
    private System.Windows.Forms.TextBox txt_mode;
    private System.Windows.Forms.Button bt_SetActionMode_InvContinue;
    private System.Windows.Forms.Button bt_SetActionMode_RD;
    private System.Windows.Forms.Button bt_DataClear;
    /// <summary>
    /// The Add order of the four top-level menus sets their left-to-right order on the menu bar.
    /// The menu only shows once it is assigned to the form's Menu at the end of
    /// InitializeComponent.
    /// </summary>
    private System.Windows.Forms.MainMenu mainMenu1;
    private System.Windows.Forms.MenuItem menuFile;
    private System.Windows.Forms.MenuItem menuFile_AppClose;
    /// <summary>
    /// Holds fourteen items in Add order. Only Inventory2 opens a submenu instead of running a
    /// command.
    /// </summary>
    private System.Windows.Forms.MenuItem menuRFTagCmd;
    /// <summary>
    /// The five read items are added before the five write items, and both groups keep the same
    /// setting order.
    /// </summary>
    private System.Windows.Forms.MenuItem menuConnConf;
    private System.Windows.Forms.MenuItem menuRFTagCmd_Inventory;
    private System.Windows.Forms.MenuItem menuRFTagCmd_StayQuiet;
    private System.Windows.Forms.MenuItem menuRFTagCmd_ReadSingleBlock;
    private System.Windows.Forms.MenuItem menuRFTagCmd_WriteSingleBlock;
    private System.Windows.Forms.MenuItem menuExtenCmd;
    /// <summary>
    /// This item has no Click handler of its own. It only opens the OFF, ON and OFF→ON items, each
    /// of which has a handler.
    /// </summary>
    private System.Windows.Forms.MenuItem menuExtenCmd_CtrlRFCarrier;
    private System.Windows.Forms.MenuItem menuExtenCmd_ReStart;
    private System.Windows.Forms.MenuItem menuExtenCmd_ReadROMVersion;
    private System.Windows.Forms.MenuItem menuRFTagCmd_ReadMultiBlock;
    private System.Windows.Forms.MenuItem menuRFTagCmd_ResetToReady;
    private System.Windows.Forms.MenuItem menuRFTagCmd_GetSystemInfo;
    /// <summary>
    /// Like the carrier menu, this item only opens its two sub-items, which get the count only or
    /// the count with UIDs.
    /// </summary>
    private System.Windows.Forms.MenuItem menuRFTagCmd_Inventory2;
    private System.Windows.Forms.MenuItem menuRFTagCmd_ReadBytes;
    private System.Windows.Forms.MenuItem menuRFTagCmd_WriteBytes;
    private System.Windows.Forms.MenuItem menuRFTagCmd_SimpleWrite;
    private System.Windows.Forms.MenuItem menuRFTagCmd_RDLOOPCmd;
    private System.Windows.Forms.MenuItem menuConnConf_WriteRWActionMode;
    private System.Windows.Forms.MenuItem menuConnConf_ReadRWActionMode;
    private System.Windows.Forms.MenuItem menuConnConf_ReadRFTagMode;
    private System.Windows.Forms.MenuItem menuConnConf_WriteRFTagMode;
    private System.Windows.Forms.MenuItem menuConnConf_ReadRFCarrierSetting;
    private System.Windows.Forms.MenuItem menuConnConf_WriteRFCarrierSetting;
    private System.Windows.Forms.MenuItem menuConnConf_ReadRFCommunication;
    private System.Windows.Forms.MenuItem menuConnConf_WriteRFCommunication;
    private System.Windows.Forms.MenuItem menuRFTagCmd_ExecContinue;
    private System.Windows.Forms.MenuItem menuRFTagCmd_DirectInput;
    private System.Windows.Forms.MenuItem menuExtenCmd_CtrlRFCarrier_OFF;
    private System.Windows.Forms.MenuItem menuExtenCmd_CtrlRFCarrier_ON;
    private System.Windows.Forms.MenuItem menuExtenCmd_CtrlRFCarrier_OFFON;
    private System.Windows.Forms.MenuItem menuRFTagCmd_Inventory2_CountOnly;
    private System.Windows.Forms.MenuItem menuRFTagCmd_Inventory2_CountWithUID;
    private System.Windows.Forms.MenuItem menuExtenCmd_EEPROMConf_SimpleConf;
    private System.Windows.Forms.Button bt_SetActionMode_Auto;
    private System.Windows.Forms.TabPage tabpage_Log;
    /// <summary>
    /// Multiline, read-only and vertically scrolled. HideSelection is false, so selected text stays
    /// highlighted after focus moves off the box.
    /// </summary>
    private System.Windows.Forms.TextBox txt_Log;
    /// <summary>
    /// Each page is 230 by 186 at (4, 23) inside the 238 by 213 tab control. That control is docked
    /// to the bottom, leaving an 82-pixel strip above it for the mode row and button row.
    /// </summary>
    private System.Windows.Forms.TabPage tabpage_Grid;
    /// <summary>
    /// listb_UID sits at the same position and size as listb_Data and starts hidden, so only one of
    /// the two shows at a time; changing either control's bounds alone makes them overlap visibly.
    /// </summary>
    private System.Windows.Forms.ListBox listb_Data;
    /// <summary>
    /// A 59-pixel column at x 3, left of the list pair that starts at x 64.
    /// </summary>
    private System.Windows.Forms.ListBox listb_DataCount;
    private System.Windows.Forms.ListBox listb_UID;
    /// <summary>
    /// Grid is added first and SelectedIndex is 0, so the received-data tab shows at startup.
    /// Adding pages in another order changes the start tab.
    /// </summary>
    private System.Windows.Forms.TabControl tabcnt_Display;
    private System.Windows.Forms.TabPage tabpage_Setting;
    private System.Windows.Forms.Button bt_ApplicationSetting;
    private System.Windows.Forms.Label lbl_SerialSpdTitle;
    /// <summary>
    /// The three rate entries are plain display strings, and selecting one raises
    /// SelectedValueChanged. Reordering or renaming them affects whatever that handler reads from
    /// the selection.
    /// </summary>
    private System.Windows.Forms.ComboBox cmb_SerialSpd;
    /// <summary>
    /// Inside the settings page the tab order runs 19, 20, 21: interface button, rate combo,
    /// application button.
    /// </summary>
    private System.Windows.Forms.Button bt_InterfaceSetting;
    /// <summary>
    /// Its Click handler is named menuConnConf_ReadAntiColMode_Click, not after this field. The
    /// same holds for menuConnConf_WriteAn and menuConnConf_WriteAntiColMode_Click.
    /// </summary>
    private System.Windows.Forms.MenuItem menuConnConf_ReadAn;
    private System.Windows.Forms.MenuItem menuConnConf_WriteAn;
    

    /// <summary>
    /// Child components are released only on an explicit dispose, not from the finalizer. The base
    /// class is disposed last so the form's own controls are still valid while components are torn
    /// down.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
            if( disposing )
            {
            if(components != null)
            {
                components.Dispose();
                }
            }
            base.Dispose( disposing );
    }

    /// <summary>
    /// Layout is suspended on the tab pages, the tab control and the form before setup and resumed
    /// in the same order at the end. Any control added here must go between those two points.
    /// </summary>
    private void InitializeComponent()
    {
      this.bt_SetActionMode = new System.Windows.Forms.Button();
      this.bt_SetActionMode_Cmd = new System.Windows.Forms.Button();
      this.txt_mode = new System.Windows.Forms.TextBox();
      this.bt_SetActionMode_InvContinue = new System.Windows.Forms.Button();
      this.bt_SetActionMode_RD = new System.Windows.Forms.Button();
      this.bt_DataClear = new System.Windows.Forms.Button();
      this.mainMenu1 = new System.Windows.Forms.MainMenu();
      this.menuFile = new System.Windows.Forms.MenuItem();
      this.menuFile_AppClose = new System.Windows.Forms.MenuItem();
      this.menuRFTagCmd = new System.Windows.Forms.MenuItem();
      this.menuRFTagCmd_Inventory = new System.Windows.Forms.MenuItem();
      this.menuRFTagCmd_StayQuiet = new System.Windows.Forms.MenuItem();
      this.menuRFTagCmd_ReadSingleBlock = new System.Windows.Forms.MenuItem();
      this.menuRFTagCmd_WriteSingleBlock = new System.Windows.Forms.MenuItem();
      this.menuRFTagCmd_ReadMultiBlock = new System.Windows.Forms.MenuItem();
      this.menuRFTagCmd_ResetToReady = new System.Windows.Forms.MenuItem();
      this.menuRFTagCmd_GetSystemInfo = new System.Windows.Forms.MenuItem();
      this.menuRFTagCmd_Inventory2 = new System.Windows.Forms.MenuItem();
      this.menuRFTagCmd_Inventory2_CountOnly = new System.Windows.Forms.MenuItem();
      this.menuRFTagCmd_Inventory2_CountWithUID = new System.Windows.Forms.MenuItem();
      this.menuRFTagCmd_ReadBytes = new System.Windows.Forms.MenuItem();
      this.menuRFTagCmd_WriteBytes = new System.Windows.Forms.MenuItem();
      this.menuRFTagCmd_SimpleWrite = new System.Windows.Forms.MenuItem();
      this.menuRFTagCmd_RDLOOPCmd = new System.Windows.Forms.MenuItem();
      this.menuRFTagCmd_ExecContinue = new System.Windows.Forms.MenuItem();
      this.menuRFTagCmd_DirectInput = new System.Windows.Forms.MenuItem();
      this.menuExtenCmd = new System.Windows.Forms.MenuItem();
      this.menuExtenCmd_ReStart = new System.Windows.Forms.MenuItem();
      this.menuExtenCmd_ReadROMVersion = new System.Windows.Forms.MenuItem();
      this.menuExtenCmd_CtrlRFCarrier = new System.Windows.Forms.MenuItem();
      this.menuExtenCmd_CtrlRFCarrier_OFF = new System.Windows.Forms.MenuItem();
      this.menuExtenCmd_CtrlRFCarrier_ON = new System.Windows.Forms.MenuItem();
      this.menuExtenCmd_CtrlRFCarrier_OFFON = new System.Windows.Forms.MenuItem();
      this.menuExtenCmd_EEPROMConf_SimpleConf = new System.Windows.Forms.MenuItem();
      this.menuConnConf = new System.Windows.Forms.MenuItem();
      this.menuConnConf_ReadRWActionMode = new System.Windows.Forms.MenuItem();
      this.menuConnConf_ReadRFTagMode = new System.Windows.Forms.MenuItem();
      this.menuConnConf_ReadAn = new System.Windows.Forms.MenuItem();
      this.menuConnConf_ReadRFCarrierSetting = new System.Windows.Forms.MenuItem();
      this.menuConnConf_ReadRFCommunication = new System.Windows.Forms.MenuItem();
      this.menuConnConf_WriteRWActionMode = new System.Windows.Forms.MenuItem();
      this.menuConnConf_WriteRFTagMode = new System.Windows.Forms.MenuItem();
      this.menuConnConf_WriteAn = new System.Windows.Forms.MenuItem();
      this.menuConnConf_WriteRFCarrierSetting = new System.Windows.Forms.MenuItem();
      this.menuConnConf_WriteRFCommunication = new System.Windows.Forms.MenuItem();
      this.bt_SetActionMode_Auto = new System.Windows.Forms.Button();
      this.tabpage_Log = new System.Windows.Forms.TabPage();
      this.txt_Log = new System.Windows.Forms.TextBox();
      this.tabpage_Grid = new System.Windows.Forms.TabPage();
      this.listb_Data = new System.Windows.Forms.ListBox();
      this.listb_DataCount = new System.Windows.Forms.ListBox();
      this.listb_UID = new System.Windows.Forms.ListBox();
      this.tabcnt_Display = new System.Windows.Forms.TabControl();
      this.tabpage_Setting = new System.Windows.Forms.TabPage();
      this.bt_ApplicationSetting = new System.Windows.Forms.Button();
      this.lbl_SerialSpdTitle = new System.Windows.Forms.Label();
      this.cmb_SerialSpd = new System.Windows.Forms.ComboBox();
      this.bt_InterfaceSetting = new System.Windows.Forms.Button();
      this.tabpage_Log.SuspendLayout();
      this.tabpage_Grid.SuspendLayout();
      this.tabcnt_Display.SuspendLayout();
      this.tabpage_Setting.SuspendLayout();
      this.SuspendLayout();
      // 
      // bt_SetActionMode
      // 
      this.bt_SetActionMode.Location = new System.Drawing.Point(134, 30);
      this.bt_SetActionMode.Name = "bt_SetActionMode";
      this.bt_SetActionMode.Size = new System.Drawing.Size(46, 22);
      this.bt_SetActionMode.TabIndex = 0;
      this.bt_SetActionMode.Text = "設定";
      this.bt_SetActionMode.Click += new System.EventHandler(this.bt_SetActionMode_Click);
      // 
      // bt_SetActionMode_Cmd
      // 
      this.bt_SetActionMode_Cmd.Location = new System.Drawing.Point(3, 56);
      this.bt_SetActionMode_Cmd.Name = "bt_SetActionMode_Cmd";
      this.bt_SetActionMode_Cmd.Size = new System.Drawing.Size(52, 22);
      this.bt_SetActionMode_Cmd.TabIndex = 2;
      this.bt_SetActionMode_Cmd.Text = "ｺﾏﾝﾄﾞ";
      this.bt_SetActionMode_Cmd.Click += new System.EventHandler(this.bt_SetActionMode_Cmd_Click);
      // 
      // txt_mode
      // 
      this.txt_mode.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.txt_mode.Location = new System.Drawing.Point(2, 30);
      this.txt_mode.Name = "txt_mode";
      this.txt_mode.ReadOnly = true;
      this.txt_mode.Size = new System.Drawing.Size(126, 23);
      this.txt_mode.TabIndex = 100;
      this.txt_mode.TabStop = false;
      this.txt_mode.Text = "aaa";
      // 
      // bt_SetActionMode_InvContinue
      // 
      this.bt_SetActionMode_InvContinue.Location = new System.Drawing.Point(56, 56);
      this.bt_SetActionMode_InvContinue.Name = "bt_SetActionMode_InvContinue";
      this.bt_SetActionMode_InvContinue.Size = new System.Drawing.Size(64, 22);
      this.bt_SetActionMode_InvContinue.TabIndex = 3;
      this.bt_SetActionMode_InvContinue.Text = "ｲﾝﾍﾞﾝﾄﾘ";
      this.bt_SetActionMode_InvContinue.Click += new System.EventHandler(this.bt_SetActionMode_InvContinue_Click);
      // 
      // bt_SetActionMode_RD
      // 
      this.bt_SetActionMode_RD.Location = new System.Drawing.Point(122, 56);
      this.bt_SetActionMode_RD.Name = "bt_SetActionMode_RD";
      this.bt_SetActionMode_RD.Size = new System.Drawing.Size(60, 22);
      this.bt_SetActionMode_RD.TabIndex = 4;
      this.bt_SetActionMode_RD.Text = "RDLOOP";
      this.bt_SetActionMode_RD.Click += new System.EventHandler(this.bt_SetActionMode_RD_Click);
      // 
      // bt_DataClear
      // 
      this.bt_DataClear.Location = new System.Drawing.Point(184, 30);
      this.bt_DataClear.Name = "bt_DataClear";
      this.bt_DataClear.Size = new System.Drawing.Size(52, 22);
      this.bt_DataClear.TabIndex = 1;
      this.bt_DataClear.Text = "ｸﾘｱ";
      this.bt_DataClear.Click += new System.EventHandler(this.bt_DataClear_Click);
      // 
      // mainMenu1
      // 
      this.mainMenu1.MenuItems.Add(this.menuFile);
      this.mainMenu1.MenuItems.Add(this.menuRFTagCmd);
      this.mainMenu1.MenuItems.Add(this.menuExtenCmd);
      this.mainMenu1.MenuItems.Add(this.menuConnConf);
      // 
      // menuFile
      // 
      this.menuFile.MenuItems.Add(this.menuFile_AppClose);
      this.menuFile.Text = "ﾌｧｲﾙ";
      // 
      // menuFile_AppClose
      // 
      this.menuFile_AppClose.Text = "終了";
      this.menuFile_AppClose.Click += new System.EventHandler(this.menuFile_AppClose_Click);
      // 
      // menuRFTagCmd
      // 
      this.menuRFTagCmd.MenuItems.Add(this.menuRFTagCmd_Inventory);
      this.menuRFTagCmd.MenuItems.Add(this.menuRFTagCmd_StayQuiet);
      this.menuRFTagCmd.MenuItems.Add(this.menuRFTagCmd_ReadSingleBlock);
      this.menuRFTagCmd.MenuItems.Add(this.menuRFTagCmd_WriteSingleBlock);
      this.menuRFTagCmd.MenuItems.Add(this.menuRFTagCmd_ReadMultiBlock);
      this.menuRFTagCmd.MenuItems.Add(this.menuRFTagCmd_ResetToReady);
      this.menuRFTagCmd.MenuItems.Add(this.menuRFTagCmd_GetSystemInfo);
      this.menuRFTagCmd.MenuItems.Add(this.menuRFTagCmd_Inventory2);
      this.menuRFTagCmd.MenuItems.Add(this.menuRFTagCmd_ReadBytes);
      this.menuRFTagCmd.MenuItems.Add(this.menuRFTagCmd_WriteBytes);
      this.menuRFTagCmd.MenuItems.Add(this.menuRFTagCmd_SimpleWrite);
      this.menuRFTagCmd.MenuItems.Add(this.menuRFTagCmd_RDLOOPCmd);
      this.menuRFTagCmd.MenuItems.Add(this.menuRFTagCmd_ExecContinue);
      this.menuRFTagCmd.MenuItems.Add(this.menuRFTagCmd_DirectInput);
      this.menuRFTagCmd.Text = "通信Cmd";
      // 
      // menuRFTagCmd_Inventory
      // 
      this.menuRFTagCmd_Inventory.Text = "Inventory";
      this.menuRFTagCmd_Inventory.Click += new System.EventHandler(this.menuRFTagCmd_Inventory_Click);
      // 
      // menuRFTagCmd_StayQuiet
      // 
      this.menuRFTagCmd_StayQuiet.Text = "StayQuiet";
      this.menuRFTagCmd_StayQuiet.Click += new System.EventHandler(this.menuRFTagCmd_StayQuiet_Click);
      // 
      // menuRFTagCmd_ReadSingleBlock
      // 
      this.menuRFTagCmd_ReadSingleBlock.Text = "ReadSingleBlock";
      this.menuRFTagCmd_ReadSingleBlock.Click += new System.EventHandler(this.menuRFTagCmd_ReadSingleBlock_Click);
      // 
      // menuRFTagCmd_WriteSingleBlock
      // 
      this.menuRFTagCmd_WriteSingleBlock.Text = "WriteSingleBlock";
      this.menuRFTagCmd_WriteSingleBlock.Click += new System.EventHandler(this.menuRFTagCmd_WriteSingleBlock_Click);
      // 
      // menuRFTagCmd_ReadMultiBlock
      // 
      this.menuRFTagCmd_ReadMultiBlock.Text = "ReadMultiBlock";
      this.menuRFTagCmd_ReadMultiBlock.Click += new System.EventHandler(this.menuRFTagCmd_ReadMultiBlock_Click);
      // 
      // menuRFTagCmd_ResetToReady
      // 
      this.menuRFTagCmd_ResetToReady.Text = "ResetToReady";
      this.menuRFTagCmd_ResetToReady.Click += new System.EventHandler(this.menuRFTagCmd_ResetToReady_Click);
      // 
      // menuRFTagCmd_GetSystemInfo
      // 
      this.menuRFTagCmd_GetSystemInfo.Text = "GetSystemInfo";
      this.menuRFTagCmd_GetSystemInfo.Click += new System.EventHandler(this.menuRFTagCmd_GetSystemInfo_Click);
      // 
      // menuRFTagCmd_Inventory2
      // 
      this.menuRFTagCmd_Inventory2.MenuItems.Add(this.menuRFTagCmd_Inventory2_CountOnly);
      this.menuRFTagCmd_Inventory2.MenuItems.Add(this.menuRFTagCmd_Inventory2_CountWithUID);
      this.menuRFTagCmd_Inventory2.Text = "Inventory2";
      // 
      // menuRFTagCmd_Inventory2_CountOnly
      // 
      this.menuRFTagCmd_Inventory2_CountOnly.Text = "RFﾀｸﾞ枚数のみ取得";
      this.menuRFTagCmd_Inventory2_CountOnly.Click += new System.EventHandler(this.menuRFTagCmd_Inventory2_CountOnly_Click);
      // 
      // menuRFTagCmd_Inventory2_CountWithUID
      // 
      this.menuRFTagCmd_Inventory2_CountWithUID.Text = "RFﾀｸﾞ枚数とUIDを取得";
      this.menuRFTagCmd_Inventory2_CountWithUID.Click += new System.EventHandler(this.menuRFTagCmd_Inventory2_CountWithUID_Click);
      // 
      // menuRFTagCmd_ReadBytes
      // 
      this.menuRFTagCmd_ReadBytes.Text = "ReadBytes";
      this.menuRFTagCmd_ReadBytes.Click += new System.EventHandler(this.menuRFTagCmd_ReadBytes_Click);
      // 
      // menuRFTagCmd_WriteBytes
      // 
      this.menuRFTagCmd_WriteBytes.Text = "WriteBytes";
      this.menuRFTagCmd_WriteBytes.Click += new System.EventHandler(this.menuRFTagCmd_WriteBytes_Click);
      // 
      // menuRFTagCmd_SimpleWrite
      // 
      this.menuRFTagCmd_SimpleWrite.Text = "SimpleWrite";
      this.menuRFTagCmd_SimpleWrite.Click += new System.EventHandler(this.menuRFTagCmd_SimpleWrite_Click);
      // 
      // menuRFTagCmd_RDLOOPCmd
      // 
      this.menuRFTagCmd_RDLOOPCmd.Text = "RDLOOPCmd";
      this.menuRFTagCmd_RDLOOPCmd.Click += new System.EventHandler(this.menuRFTagCmd_RDLOOPCmd_Click);
      // 
      // menuRFTagCmd_ExecContinue
      // 
      this.menuRFTagCmd_ExecContinue.Text = "ｺﾏﾝﾄﾞ連続実行";
      this.menuRFTagCmd_ExecContinue.Click += new System.EventHandler(this.menuRFTagCmd_ExecContinue_Click);
      // 
      // menuRFTagCmd_DirectInput
      // 
      this.menuRFTagCmd_DirectInput.Text = "ｺﾏﾝﾄﾞ直接入力";
      this.menuRFTagCmd_DirectInput.Click += new System.EventHandler(this.menuRFTagCmd_DirectInput_Click);
      // 
      // menuExtenCmd
      // 
      this.menuExtenCmd.MenuItems.Add(this.menuExtenCmd_ReStart);
      this.menuExtenCmd.MenuItems.Add(this.menuExtenCmd_ReadROMVersion);
      this.menuExtenCmd.MenuItems.Add(this.menuExtenCmd_CtrlRFCarrier);
      this.menuExtenCmd.MenuItems.Add(this.menuExtenCmd_EEPROMConf_SimpleConf);
      this.menuExtenCmd.Text = "拡張Cmd";
      // 
      // menuExtenCmd_ReStart
      // 
      this.menuExtenCmd_ReStart.Text = "ﾘｽﾀｰﾄ";
      this.menuExtenCmd_ReStart.Click += new System.EventHandler(this.menuExtenCmd_ReStart_Click);
      // 
      // menuExtenCmd_ReadROMVersion
      // 
      this.menuExtenCmd_ReadROMVersion.Text = "ROMﾊﾞｰｼﾞｮﾝの読取り";
      this.menuExtenCmd_ReadROMVersion.Click += new System.EventHandler(this.menuExtenCmd_ReadROMVersion_Click);
      // 
      // menuExtenCmd_CtrlRFCarrier
      // 
      this.menuExtenCmd_CtrlRFCarrier.MenuItems.Add(this.menuExtenCmd_CtrlRFCarrier_OFF);
      this.menuExtenCmd_CtrlRFCarrier.MenuItems.Add(this.menuExtenCmd_CtrlRFCarrier_ON);
      this.menuExtenCmd_CtrlRFCarrier.MenuItems.Add(this.menuExtenCmd_CtrlRFCarrier_OFFON);
      this.menuExtenCmd_CtrlRFCarrier.Text = "RF送信信号の制御";
      // 
      // menuExtenCmd_CtrlRFCarrier_OFF
      // 
      this.menuExtenCmd_CtrlRFCarrier_OFF.Text = "OFF";
      this.menuExtenCmd_CtrlRFCarrier_OFF.Click += new System.EventHandler(this.menuExtenCmd_CtrlRFCarrier_OFF_Click);
      // 
      // menuExtenCmd_CtrlRFCarrier_ON
      // 
      this.menuExtenCmd_CtrlRFCarrier_ON.Text = "ON";
      this.menuExtenCmd_CtrlRFCarrier_ON.Click += new System.EventHandler(this.menuExtenCmd_CtrlRFCarrier_ON_Click);
      // 
      // menuExtenCmd_CtrlRFCarrier_OFFON
      // 
      this.menuExtenCmd_CtrlRFCarrier_OFFON.Text = "OFF→ON";
      this.menuExtenCmd_CtrlRFCarrier_OFFON.Click += new System.EventHandler(this.menuExtenCmd_CtrlRFCarrier_OFFON_Click);
      // 
      // menuExtenCmd_EEPROMConf_SimpleConf
      // 
      this.menuExtenCmd_EEPROMConf_SimpleConf.Text = "EEPROM簡易設定";
      this.menuExtenCmd_EEPROMConf_SimpleConf.Click += new System.EventHandler(this.menuExtenCmd_EEPROMConf_SimpleConf_Click);
      // 
      // menuConnConf
      // 
      this.menuConnConf.MenuItems.Add(this.menuConnConf_ReadRWActionMode);
      this.menuConnConf.MenuItems.Add(this.menuConnConf_ReadRFTagMode);
      this.menuConnConf.MenuItems.Add(this.menuConnConf_ReadAn);
      this.menuConnConf.MenuItems.Add(this.menuConnConf_ReadRFCarrierSetting);
      this.menuConnConf.MenuItems.Add(this.menuConnConf_ReadRFCommunication);
      this.menuConnConf.MenuItems.Add(this.menuConnConf_WriteRWActionMode);
      this.menuConnConf.MenuItems.Add(this.menuConnConf_WriteRFTagMode);
      this.menuConnConf.MenuItems.Add(this.menuConnConf_WriteAn);
      this.menuConnConf.MenuItems.Add(this.menuConnConf_WriteRFCarrierSetting);
      this.menuConnConf.MenuItems.Add(this.menuConnConf_WriteRFCommunication);
      this.menuConnConf.Text = "通信設定";
      // 
      // menuConnConf_ReadRWActionMode
      // 
      this.menuConnConf_ReadRWActionMode.Text = "RW動作ﾓｰﾄﾞの読取り";
      this.menuConnConf_ReadRWActionMode.Click += new System.EventHandler(this.menuConnConf_ReadRWActionMode_Click);
      // 
      // menuConnConf_ReadRFTagMode
      // 
      this.menuConnConf_ReadRFTagMode.Text = "RFﾀｸﾞ動作ﾓｰﾄﾞの読取り";
      this.menuConnConf_ReadRFTagMode.Click += new System.EventHandler(this.menuConnConf_ReadRFTagMode_Click);
      // 
      // menuConnConf_ReadAn
      // 
      this.menuConnConf_ReadAn.Text = "ｱﾝﾁｺﾘｼﾞｮﾝﾓｰﾄﾞの読取り";
      this.menuConnConf_ReadAn.Click += new System.EventHandler(this.menuConnConf_ReadAntiColMode_Click);
      // 
      // menuConnConf_ReadRFCarrierSetting
      // 
      this.menuConnConf_ReadRFCarrierSetting.Text = "RF送信信号設定の読取り";
      this.menuConnConf_ReadRFCarrierSetting.Click += new System.EventHandler(this.menuConnConf_ReadRFCarrierSetting_Click);
      // 
      // menuConnConf_ReadRFCommunication
      // 
      this.menuConnConf_ReadRFCommunication.Text = "RFﾀｸﾞ通信設定の読取り";
      this.menuConnConf_ReadRFCommunication.Click += new System.EventHandler(this.menuConnConf_ReadRFCommunication_Click);
      // 
      // menuConnConf_WriteRWActionMode
      // 
      this.menuConnConf_WriteRWActionMode.Text = "RW動作ﾓｰﾄﾞの書込み";
      this.menuConnConf_WriteRWActionMode.Click += new System.EventHandler(this.menuConnConf_WriteRWActionMode_Click);
      // 
      // menuConnConf_WriteRFTagMode
      // 
      this.menuConnConf_WriteRFTagMode.Text = "RFﾀｸﾞ動作ﾓｰﾄﾞの書込み";
      this.menuConnConf_WriteRFTagMode.Click += new System.EventHandler(this.menuConnConf_WriteRFTagMode_Click);
      // 
      // menuConnConf_WriteAn
      // 
      this.menuConnConf_WriteAn.Text = "ｱﾝﾁｺﾘｼﾞｮﾝﾓｰﾄﾞの書込み";
      this.menuConnConf_WriteAn.Click += new System.EventHandler(this.menuConnConf_WriteAntiColMode_Click);
      // 
      // menuConnConf_WriteRFCarrierSetting
      // 
      this.menuConnConf_WriteRFCarrierSetting.Text = "RF送信信号設定の書込み";
      this.menuConnConf_WriteRFCarrierSetting.Click += new System.EventHandler(this.menuConnConf_WriteRFCarrierSetting_Click);
      // 
      // menuConnConf_WriteRFCommunication
      // 
      this.menuConnConf_WriteRFCommunication.Text = "RFﾀｸﾞ通信設定の書込み";
      this.menuConnConf_WriteRFCommunication.Click += new System.EventHandler(this.menuConnConf_WriteRFCommunication_Click);
      // 
      // bt_SetActionMode_Auto
      // 
      this.bt_SetActionMode_Auto.Location = new System.Drawing.Point(184, 56);
      this.bt_SetActionMode_Auto.Name = "bt_SetActionMode_Auto";
      this.bt_SetActionMode_Auto.Size = new System.Drawing.Size(52, 22);
      this.bt_SetActionMode_Auto.TabIndex = 5;
      this.bt_SetActionMode_Auto.Text = "ｵｰﾄ";
      this.bt_SetActionMode_Auto.Click += new System.EventHandler(this.bt_SetActionMode_Auto_Click);
      // 
      // tabpage_Log
      // 
      this.tabpage_Log.Controls.Add(this.txt_Log);
      this.tabpage_Log.Location = new System.Drawing.Point(4, 23);
      this.tabpage_Log.Name = "tabpage_Log";
      this.tabpage_Log.Size = new System.Drawing.Size(230, 186);
      this.tabpage_Log.Text = "送受信ﾛｸﾞ";
      // 
      // txt_Log
      // 
      this.txt_Log.HideSelection = false;
      this.txt_Log.Location = new System.Drawing.Point(3, 2);
      this.txt_Log.Multiline = true;
      this.txt_Log.Name = "txt_Log";
      this.txt_Log.ReadOnly = true;
      this.txt_Log.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.txt_Log.Size = new System.Drawing.Size(224, 178);
      this.txt_Log.TabIndex = 0;
      // 
      // tabpage_Grid
      // 
      this.tabpage_Grid.Controls.Add(this.listb_Data);
      this.tabpage_Grid.Controls.Add(this.listb_DataCount);
      this.tabpage_Grid.Controls.Add(this.listb_UID);
      this.tabpage_Grid.Location = new System.Drawing.Point(4, 23);
      this.tabpage_Grid.Name = "tabpage_Grid";
      this.tabpage_Grid.Size = new System.Drawing.Size(230, 186);
      this.tabpage_Grid.Text = "受信ﾃﾞｰﾀ一覧";
      // 
      // listb_Data
      // 
      this.listb_Data.Location = new System.Drawing.Point(64, 3);
      this.listb_Data.Name = "listb_Data";
      this.listb_Data.Size = new System.Drawing.Size(164, 178);
      this.listb_Data.TabIndex = 1;
      this.listb_Data.SelectedIndexChanged += new System.EventHandler(this.listb_Data_SelectedIndexChanged);
      // 
      // listb_DataCount
      // 
      this.listb_DataCount.Location = new System.Drawing.Point(3, 3);
      this.listb_DataCount.Name = "listb_DataCount";
      this.listb_DataCount.Size = new System.Drawing.Size(59, 178);
      this.listb_DataCount.TabIndex = 0;
      this.listb_DataCount.SelectedIndexChanged += new System.EventHandler(this.listb_DataCount_SelectedIndexChanged);
      // 
      // listb_UID
      // 
      this.listb_UID.Location = new System.Drawing.Point(64, 3);
      this.listb_UID.Name = "listb_UID";
      this.listb_UID.Size = new System.Drawing.Size(164, 178);
      this.listb_UID.TabIndex = 2;
      this.listb_UID.Visible = false;
      // 
      // tabcnt_Display
      // 
      this.tabcnt_Display.Controls.Add(this.tabpage_Grid);
      this.tabcnt_Display.Controls.Add(this.tabpage_Log);
      this.tabcnt_Display.Controls.Add(this.tabpage_Setting);
      this.tabcnt_Display.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.tabcnt_Display.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
      this.tabcnt_Display.Location = new System.Drawing.Point(0, 82);
      this.tabcnt_Display.Name = "tabcnt_Display";
      this.tabcnt_Display.SelectedIndex = 0;
      this.tabcnt_Display.Size = new System.Drawing.Size(238, 213);
      this.tabcnt_Display.TabIndex = 6;
      // 
      // tabpage_Setting
      // 
      this.tabpage_Setting.Controls.Add(this.bt_ApplicationSetting);
      this.tabpage_Setting.Controls.Add(this.lbl_SerialSpdTitle);
      this.tabpage_Setting.Controls.Add(this.cmb_SerialSpd);
      this.tabpage_Setting.Controls.Add(this.bt_InterfaceSetting);
      this.tabpage_Setting.Location = new System.Drawing.Point(4, 23);
      this.tabpage_Setting.Name = "tabpage_Setting";
      this.tabpage_Setting.Size = new System.Drawing.Size(230, 186);
      this.tabpage_Setting.Text = "各種設定";
      // 
      // bt_ApplicationSetting
      // 
      this.bt_ApplicationSetting.Location = new System.Drawing.Point(3, 55);
      this.bt_ApplicationSetting.Name = "bt_ApplicationSetting";
      this.bt_ApplicationSetting.Size = new System.Drawing.Size(111, 22);
      this.bt_ApplicationSetting.TabIndex = 21;
      this.bt_ApplicationSetting.Text = "ｱﾌﾟﾘｹｰｼｮﾝ設定";
      this.bt_ApplicationSetting.Click += new System.EventHandler(this.bt_ApplicationSetting_Click);
      // 
      // lbl_SerialSpdTitle
      // 
      this.lbl_SerialSpdTitle.Location = new System.Drawing.Point(3, 31);
      this.lbl_SerialSpdTitle.Name = "lbl_SerialSpdTitle";
      this.lbl_SerialSpdTitle.Size = new System.Drawing.Size(97, 20);
      this.lbl_SerialSpdTitle.Text = "通信速度変更";
      // 
      // cmb_SerialSpd
      // 
      this.cmb_SerialSpd.Items.Add("9600bps");
      this.cmb_SerialSpd.Items.Add("19200bps");
      this.cmb_SerialSpd.Items.Add("38400bps");
      this.cmb_SerialSpd.Location = new System.Drawing.Point(114, 28);
      this.cmb_SerialSpd.Name = "cmb_SerialSpd";
      this.cmb_SerialSpd.Size = new System.Drawing.Size(96, 23);
      this.cmb_SerialSpd.TabIndex = 20;
      this.cmb_SerialSpd.SelectedValueChanged += new System.EventHandler(this.cmb_SerialSpd_SelectedValueChanged);
      // 
      // bt_InterfaceSetting
      // 
      this.bt_InterfaceSetting.Location = new System.Drawing.Point(3, 3);
      this.bt_InterfaceSetting.Name = "bt_InterfaceSetting";
      this.bt_InterfaceSetting.Size = new System.Drawing.Size(111, 22);
      this.bt_InterfaceSetting.TabIndex = 19;
      this.bt_InterfaceSetting.Text = "ｲﾝﾀｰﾌｪｰｽ設定";
      this.bt_InterfaceSetting.Click += new System.EventHandler(this.bt_InterfaceSetting_Click);
      // 
      // FrmMain
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.ClientSize = new System.Drawing.Size(238, 295);               // 標準的なCFの解像度
      this.Controls.Add(this.bt_SetActionMode_RD);
      this.Controls.Add(this.tabcnt_Display);
      this.Controls.Add(this.bt_SetActionMode_Auto);
      this.Controls.Add(this.bt_DataClear);
      this.Controls.Add(this.bt_SetActionMode);
      this.Controls.Add(this.bt_SetActionMode_Cmd);
      this.Controls.Add(this.bt_SetActionMode_InvContinue);
      this.Controls.Add(this.txt_mode);
      this.Menu = this.mainMenu1;
      this.Name = "FrmMain";
      this.Text = "TR3CFManager";
      this.Load += new System.EventHandler(this.FrmMain_Load);
      this.Closed += new System.EventHandler(this.FrmMain_Closed);
      this.Closing += new System.ComponentModel.CancelEventHandler(this.FrmMain_Closing);
      this.tabpage_Log.ResumeLayout(false);
      this.tabpage_Grid.ResumeLayout(false);
      this.tabcnt_Display.ResumeLayout(false);
      this.tabpage_Setting.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion        
  }
}
