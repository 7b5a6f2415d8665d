/*
 * Builds a WinForms dialog whose controls stand in for the fields of an RWActionModeInfo. The
 * constructor runs InitializeComponent, which creates the layout, and then InitializeControl,
 * which replaces the list items, labels, range and defaults. Assigning ctrlDATA writes each field
 * into the controls through private typed properties that map enum values to combo-box indexes or
 * radio-button pairs. Reading ctrlDATA runs the same properties in the other direction. The
 * scan-mode selection handler keeps the polling-time box enabled only for the polling entry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using LanmeTix;

namespace LanmeTix
{
	/// <summary>
	/// Modal dialog that edits an RWActionModeInfo: the caller assigns ctrlDATA, shows the dialog,
	/// and reads ctrlDATA back after OK.
	/// </summary>
	public class TR3DlgRWActionMode : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lbl_ScanModeTitle;
		private System.Windows.Forms.ComboBox cmb_ScanMode;
		private System.Windows.Forms.Label lbl_ParameterTitle;
		private System.Windows.Forms.Label lbl_AntiColisionTitle;
		private System.Windows.Forms.Label lbl_ReadActionTitle;
		private System.Windows.Forms.Label lbl_UseBuzzerTitle;
		private System.Windows.Forms.Label lbl_SerialSpdTitle;
		private System.Windows.Forms.Label lbl_PolTimeTitle;
		private System.Windows.Forms.Label lbl_PolTimeSubTitle;
		private System.Windows.Forms.ComboBox cmb_SerialSpd;
		private System.Windows.Forms.NumericUpDown nud_PolTime;
		private System.Windows.Forms.CheckBox ckb_WriteEEPROM;
		private System.Windows.Forms.Button bt_OK;
		private System.Windows.Forms.Button bt_Cancel;
		/// <summary>
		/// Each radio-button pair has its own panel, so WinForms treats each panel as a separate
		/// group and checking one button clears only its partner.
		/// </summary>
		private System.Windows.Forms.Panel panel_AntiColision;
		private System.Windows.Forms.RadioButton rb_AntiColisionEnable;
		private System.Windows.Forms.RadioButton rb_AntiColisionDisable;
		private System.Windows.Forms.Panel panel_ReadAction;
		private System.Windows.Forms.RadioButton rb_ReadActionContinue;
		private System.Windows.Forms.RadioButton rb_ReadActionSingle;
		private System.Windows.Forms.Panel panel_UseBuzzer;
		private System.Windows.Forms.RadioButton rb_UseBuzzerEnable;
		private System.Windows.Forms.RadioButton rb_UseBuzzerDisable;
		private System.Windows.Forms.Label lbl_SendDataTitle;
		private System.Windows.Forms.Panel panel_SendData;
		private System.Windows.Forms.RadioButton rb_SendDataDataWithUID;
		private System.Windows.Forms.RadioButton rb_SendDataDataOnly;

		protected override void Dispose(bool disposing)
		{
			// Only designer components are disposed here. Controls are disposed by the base class.
			if (disposing && (components != null)) 
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// The four designer scan-mode items and some label texts set here are replaced by
		/// InitializeControl right after. The SelectedIndexChanged handler is wired here, so it
		/// also fires while InitializeControl sets the defaults.
		/// </summary>
		private void InitializeComponent()
		{
			this.lbl_ScanModeTitle = new System.Windows.Forms.Label();
			this.cmb_ScanMode = new System.Windows.Forms.ComboBox();
			this.lbl_ParameterTitle = new System.Windows.Forms.Label();
			this.lbl_AntiColisionTitle = new System.Windows.Forms.Label();
			this.lbl_ReadActionTitle = new System.Windows.Forms.Label();
			this.lbl_UseBuzzerTitle = new System.Windows.Forms.Label();
			this.lbl_SerialSpdTitle = new System.Windows.Forms.Label();
			this.lbl_PolTimeTitle = new System.Windows.Forms.Label();
			this.lbl_PolTimeSubTitle = new System.Windows.Forms.Label();
			this.cmb_SerialSpd = new System.Windows.Forms.ComboBox();
			this.nud_PolTime = new System.Windows.Forms.NumericUpDown();
			this.ckb_WriteEEPROM = new System.Windows.Forms.CheckBox();
			this.bt_OK = new System.Windows.Forms.Button();
			this.bt_Cancel = new System.Windows.Forms.Button();
			this.panel_AntiColision = new System.Windows.Forms.Panel();
			this.rb_AntiColisionEnable = new System.Windows.Forms.RadioButton();
			this.rb_AntiColisionDisable = new System.Windows.Forms.RadioButton();
			this.panel_ReadAction = new System.Windows.Forms.Panel();
			this.rb_ReadActionContinue = new System.Windows.Forms.RadioButton();
			this.rb_ReadActionSingle = new System.Windows.Forms.RadioButton();
			this.panel_UseBuzzer = new System.Windows.Forms.Panel();
			this.rb_UseBuzzerEnable = new System.Windows.Forms.RadioButton();
			this.rb_UseBuzzerDisable = new System.Windows.Forms.RadioButton();
			this.lbl_SendDataTitle = new System.Windows.Forms.Label();
			this.panel_SendData = new System.Windows.Forms.Panel();
			this.rb_SendDataDataWithUID = new System.Windows.Forms.RadioButton();
			this.rb_SendDataDataOnly = new System.Windows.Forms.RadioButton();
			this.panel_AntiColision.SuspendLayout();
			this.panel_ReadAction.SuspendLayout();
			this.panel_UseBuzzer.SuspendLayout();
			this.panel_SendData.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbl_ScanModeTitle
			// 
			this.lbl_ScanModeTitle.Location = new System.Drawing.Point(4, 10);
			this.lbl_ScanModeTitle.Name = "lbl_ScanModeTitle";
			this.lbl_ScanModeTitle.Size = new System.Drawing.Size(78, 20);
			this.lbl_ScanModeTitle.Text = "動作ﾓｰﾄﾞ：";
			// 
			// cmb_ScanMode
			// 
			this.cmb_ScanMode.Items.Add("ｺﾏﾝﾄﾞﾓｰﾄﾞ");
			this.cmb_ScanMode.Items.Add("ｲﾝﾍﾞﾝﾄﾘﾓｰﾄﾞ");
			this.cmb_ScanMode.Items.Add("RDLOOPﾓｰﾄﾞ");
			this.cmb_ScanMode.Items.Add("ｵｰﾄｽｷｬﾝﾓｰﾄﾞ");
			this.cmb_ScanMode.Location = new System.Drawing.Point(92, 7);
			this.cmb_ScanMode.Name = "cmb_ScanMode";
			this.cmb_ScanMode.Size = new System.Drawing.Size(142, 22);
			this.cmb_ScanMode.TabIndex = 0;
			this.cmb_ScanMode.SelectedIndexChanged += new System.EventHandler(this.cmb_ScanMode_SelectedIndexChanged);
			// 
			// lbl_ParameterTitle
			// 
			this.lbl_ParameterTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lbl_ParameterTitle.Location = new System.Drawing.Point(4, 30);
			this.lbl_ParameterTitle.Name = "lbl_ParameterTitle";
			this.lbl_ParameterTitle.Size = new System.Drawing.Size(78, 20);
			this.lbl_ParameterTitle.Text = "設定ﾊﾟﾗﾒｰﾀ";
			// 
			// lbl_AntiColisionTitle
			// 
			this.lbl_AntiColisionTitle.Location = new System.Drawing.Point(8, 48);
			this.lbl_AntiColisionTitle.Name = "lbl_AntiColisionTitle";
			this.lbl_AntiColisionTitle.Size = new System.Drawing.Size(84, 20);
			this.lbl_AntiColisionTitle.Text = "ｱﾝﾁｺﾘｼﾞｮﾝ：";
			// 
			// lbl_ReadActionTitle
			// 
			this.lbl_ReadActionTitle.Location = new System.Drawing.Point(8, 76);
			this.lbl_ReadActionTitle.Name = "lbl_ReadActionTitle";
			this.lbl_ReadActionTitle.Size = new System.Drawing.Size(82, 20);
			this.lbl_ReadActionTitle.Text = "読取り動作：";
			// 
			// lbl_UseBuzzerTitle
			// 
			this.lbl_UseBuzzerTitle.Location = new System.Drawing.Point(8, 102);
			this.lbl_UseBuzzerTitle.Name = "lbl_UseBuzzerTitle";
			this.lbl_UseBuzzerTitle.Size = new System.Drawing.Size(78, 20);
			this.lbl_UseBuzzerTitle.Text = "ﾌﾞｻﾞｰ：";
			// 
			// lbl_SerialSpdTitle
			// 
			this.lbl_SerialSpdTitle.Location = new System.Drawing.Point(8, 174);
			this.lbl_SerialSpdTitle.Name = "lbl_SerialSpdTitle";
			this.lbl_SerialSpdTitle.Size = new System.Drawing.Size(76, 20);
			this.lbl_SerialSpdTitle.Text = "通信速度：";
			// 
			// lbl_PolTimeTitle
			// 
			this.lbl_PolTimeTitle.Location = new System.Drawing.Point(8, 200);
			this.lbl_PolTimeTitle.Name = "lbl_PolTimeTitle";
			this.lbl_PolTimeTitle.Size = new System.Drawing.Size(95, 20);
			this.lbl_PolTimeTitle.Text = "ﾎﾟｰﾘﾝｸﾞ時間：";
			// 
			// lbl_PolTimeSubTitle
			// 
			this.lbl_PolTimeSubTitle.Location = new System.Drawing.Point(182, 200);
			this.lbl_PolTimeSubTitle.Name = "lbl_PolTimeSubTitle";
			this.lbl_PolTimeSubTitle.Size = new System.Drawing.Size(52, 20);
			this.lbl_PolTimeSubTitle.Text = "x200ms";
			// 
			// cmb_SerialSpd
			// 
			this.cmb_SerialSpd.Items.Add("9600bps");
			this.cmb_SerialSpd.Items.Add("19200bps");
			this.cmb_SerialSpd.Items.Add("38400bps");
			this.cmb_SerialSpd.Location = new System.Drawing.Point(100, 172);
			this.cmb_SerialSpd.Name = "cmb_SerialSpd";
			this.cmb_SerialSpd.Size = new System.Drawing.Size(100, 22);
			this.cmb_SerialSpd.TabIndex = 9;
			// 
			// nud_PolTime
			// 
			this.nud_PolTime.Location = new System.Drawing.Point(100, 198);
			this.nud_PolTime.Maximum = new decimal(new int[] { 65535, 0, 0, 0});
			this.nud_PolTime.Name = "nud_PolTime";
			this.nud_PolTime.Size = new System.Drawing.Size(80, 22);
			this.nud_PolTime.TabIndex = 10;
			// 
			// ckb_WriteEEPROM
			// 
			this.ckb_WriteEEPROM.Location = new System.Drawing.Point(8, 222);
			this.ckb_WriteEEPROM.Name = "ckb_WriteEEPROM";
			this.ckb_WriteEEPROM.Size = new System.Drawing.Size(151, 20);
			this.ckb_WriteEEPROM.TabIndex = 11;
			this.ckb_WriteEEPROM.Text = "EEPROMへの書込み";
			// 
			// bt_OK
			// 
			this.bt_OK.Location = new System.Drawing.Point(86, 244);
			this.bt_OK.Name = "bt_OK";
			this.bt_OK.Size = new System.Drawing.Size(72, 20);
			this.bt_OK.TabIndex = 11;
			this.bt_OK.Text = "OK";
			// 
			// bt_Cancel
			// 
			this.bt_Cancel.Location = new System.Drawing.Point(164, 244);
			this.bt_Cancel.Name = "bt_Cancel";
			this.bt_Cancel.Size = new System.Drawing.Size(72, 20);
			this.bt_Cancel.TabIndex = 12;
			this.bt_Cancel.Text = "Cancel";
			// 
			// panel_AntiColision
			// 
			this.panel_AntiColision.Controls.Add(this.rb_AntiColisionEnable);
			this.panel_AntiColision.Controls.Add(this.rb_AntiColisionDisable);
			this.panel_AntiColision.Location = new System.Drawing.Point(92, 46);
			this.panel_AntiColision.Name = "panel_AntiColision";
			this.panel_AntiColision.Size = new System.Drawing.Size(142, 25);
			// 
			// rb_AntiColisionEnable
			// 
			this.rb_AntiColisionEnable.Location = new System.Drawing.Point(72, 2);
			this.rb_AntiColisionEnable.Name = "rb_AntiColisionEnable";
			this.rb_AntiColisionEnable.Size = new System.Drawing.Size(58, 20);
			this.rb_AntiColisionEnable.TabIndex = 2;
			this.rb_AntiColisionEnable.Text = "有効";
			// 
			// rb_AntiColisionDisable
			// 
			this.rb_AntiColisionDisable.Location = new System.Drawing.Point(4, 2);
			this.rb_AntiColisionDisable.Name = "rb_AntiColisionDisable";
			this.rb_AntiColisionDisable.Size = new System.Drawing.Size(54, 20);
			this.rb_AntiColisionDisable.TabIndex = 1;
			this.rb_AntiColisionDisable.Text = "無効";
			// 
			// panel_ReadAction
			// 
			this.panel_ReadAction.Controls.Add(this.rb_ReadActionContinue);
			this.panel_ReadAction.Controls.Add(this.rb_ReadActionSingle);
			this.panel_ReadAction.Location = new System.Drawing.Point(92, 72);
			this.panel_ReadAction.Name = "panel_ReadAction";
			this.panel_ReadAction.Size = new System.Drawing.Size(142, 25);
			// 
			// rb_ReadActionContinue
			// 
			this.rb_ReadActionContinue.Location = new System.Drawing.Point(72, 2);
			this.rb_ReadActionContinue.Name = "rb_ReadActionContinue";
			this.rb_ReadActionContinue.Size = new System.Drawing.Size(58, 20);
			this.rb_ReadActionContinue.TabIndex = 4;
			this.rb_ReadActionContinue.Text = "連続";
			// 
			// rb_ReadActionSingle
			// 
			this.rb_ReadActionSingle.Location = new System.Drawing.Point(4, 2);
			this.rb_ReadActionSingle.Name = "rb_ReadActionSingle";
			this.rb_ReadActionSingle.Size = new System.Drawing.Size(65, 20);
			this.rb_ReadActionSingle.TabIndex = 3;
			this.rb_ReadActionSingle.Text = "ｼﾝｸﾞﾙ";
			// 
			// panel_UseBuzzer
			// 
			this.panel_UseBuzzer.Controls.Add(this.rb_UseBuzzerEnable);
			this.panel_UseBuzzer.Controls.Add(this.rb_UseBuzzerDisable);
			this.panel_UseBuzzer.Location = new System.Drawing.Point(92, 98);
			this.panel_UseBuzzer.Name = "panel_UseBuzzer";
			this.panel_UseBuzzer.Size = new System.Drawing.Size(142, 25);
			// 
			// rb_UseBuzzerEnable
			// 
			this.rb_UseBuzzerEnable.Location = new System.Drawing.Point(72, 2);
			this.rb_UseBuzzerEnable.Name = "rb_UseBuzzerEnable";
			this.rb_UseBuzzerEnable.Size = new System.Drawing.Size(52, 20);
			this.rb_UseBuzzerEnable.TabIndex = 6;
			this.rb_UseBuzzerEnable.Text = "ON";
			// 
			// rb_UseBuzzerDisable
			// 
			this.rb_UseBuzzerDisable.Location = new System.Drawing.Point(4, 2);
			this.rb_UseBuzzerDisable.Name = "rb_UseBuzzerDisable";
			this.rb_UseBuzzerDisable.Size = new System.Drawing.Size(52, 20);
			this.rb_UseBuzzerDisable.TabIndex = 5;
			this.rb_UseBuzzerDisable.Text = "OFF";
			// 
			// lbl_SendDataTitle
			// 
			this.lbl_SendDataTitle.Location = new System.Drawing.Point(8, 126);
			this.lbl_SendDataTitle.Name = "lbl_SendDataTitle";
			this.lbl_SendDataTitle.Size = new System.Drawing.Size(78, 20);
			this.lbl_SendDataTitle.Text = "動作ﾓｰﾄﾞ：";
			// 
			// panel_SendData
			// 
			this.panel_SendData.Controls.Add(this.rb_SendDataDataWithUID);
			this.panel_SendData.Controls.Add(this.rb_SendDataDataOnly);
			this.panel_SendData.Location = new System.Drawing.Point(92, 124);
			this.panel_SendData.Name = "panel_SendData";
			this.panel_SendData.Size = new System.Drawing.Size(142, 42);
			// 
			// rb_SendDataDataWithUID
			// 
			this.rb_SendDataDataWithUID.Location = new System.Drawing.Point(4, 21);
			this.rb_SendDataDataWithUID.Name = "rb_SendDataDataWithUID";
			this.rb_SendDataDataWithUID.Size = new System.Drawing.Size(127, 20);
			this.rb_SendDataDataWithUID.TabIndex = 8;
			this.rb_SendDataDataWithUID.Text = "ﾕｰｻﾞﾃﾞｰﾀ+UID";
			// 
			// rb_SendDataDataOnly
			// 
			this.rb_SendDataDataOnly.Location = new System.Drawing.Point(4, 3);
			this.rb_SendDataDataOnly.Name = "rb_SendDataDataOnly";
			this.rb_SendDataDataOnly.Size = new System.Drawing.Size(116, 20);
			this.rb_SendDataDataOnly.TabIndex = 7;
			this.rb_SendDataDataOnly.Text = "ﾕｰｻﾞﾃﾞｰﾀのみ";
			// 
			// TR3DlgRWActionMode
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.panel_SendData);
			this.Controls.Add(this.lbl_SendDataTitle);
			this.Controls.Add(this.bt_Cancel);
			this.Controls.Add(this.bt_OK);
			this.Controls.Add(this.ckb_WriteEEPROM);
			this.Controls.Add(this.nud_PolTime);
			this.Controls.Add(this.cmb_SerialSpd);
			this.Controls.Add(this.lbl_PolTimeSubTitle);
			this.Controls.Add(this.lbl_PolTimeTitle);
			this.Controls.Add(this.lbl_SerialSpdTitle);
			this.Controls.Add(this.lbl_UseBuzzerTitle);
			this.Controls.Add(this.lbl_ReadActionTitle);
			this.Controls.Add(this.lbl_AntiColisionTitle);
			this.Controls.Add(this.lbl_ParameterTitle);
			this.Controls.Add(this.cmb_ScanMode);
			this.Controls.Add(this.lbl_ScanModeTitle);
			this.Controls.Add(this.panel_AntiColision);
			this.Controls.Add(this.panel_UseBuzzer);
			this.Controls.Add(this.panel_ReadAction);
			this.Name = "TR3DlgRWActionMode";
			this.Text = "RWActionMode";
			this.Load += new System.EventHandler(this.TR3DlgRWActionMode_Load);
			this.Closed += new System.EventHandler(this.TR3DlgRWActionMode_Closed);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.TR3DlgRWActionMode_Closing);
			this.panel_AntiColision.ResumeLayout(false);
			this.panel_ReadAction.ResumeLayout(false);
			this.panel_UseBuzzer.ResumeLayout(false);
			this.panel_SendData.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The getter copies the current control values into p_ctrlDATA and returns that same
		/// stored instance. The setter stores the value first and then pushes each field into the
		/// controls.
		/// </summary>
		public RWActionModeInfo ctrlDATA
		{
			// The getter does not check DialogResult, so it returns the control values even after
			// Cancel. The caller decides whether to use them.
			get 
			{
				p_ctrlDATA.ScanMode = this.ScanMode;
				p_ctrlDATA.AntiColision = this.AntiColision;
				p_ctrlDATA.ReadAction = this.ReadAction;
				p_ctrlDATA.UseBuzzer = this.UseBuzzer;
				p_ctrlDATA.SendData = this.SendData;
				p_ctrlDATA.SerialSpd = this.SerialSpd;
				p_ctrlDATA.PolTime = this.PolTime;
				p_ctrlDATA.WriteEEPROM = this.WriteEEPROM;

				return p_ctrlDATA; 
			}
			set 
			{     
				// Setting ScanMode fires cmb_ScanMode_SelectedIndexChanged only when the index
				// actually changes, so the polling box's enabled state follows the loaded mode.
				// Assigning the mode already shown fires no event.
				p_ctrlDATA =value;
				this.ScanMode = p_ctrlDATA.ScanMode;
				this.AntiColision = p_ctrlDATA.AntiColision;
				this.ReadAction = p_ctrlDATA.ReadAction;
				this.UseBuzzer = p_ctrlDATA.UseBuzzer;
				this.SendData = p_ctrlDATA.SendData;
				this.SerialSpd = p_ctrlDATA.SerialSpd;
				this.PolTime = p_ctrlDATA.PolTime;
				this.WriteEEPROM = p_ctrlDATA.WriteEEPROM;
            
			}
		}
		private TR3_ScanMode ScanMode
		{
			get 
			{
				// With no selection (SelectedIndex -1), the getter returns CommandScanMode.
				TR3_ScanMode value = TR3_ScanMode.CommandScanMode;
				// Indexes 0 to 6 follow the seven items added in InitializeControl. For example,
				// index 3, the fourth entry, gives AutoScanMode.
				switch(cmb_ScanMode.SelectedIndex)
				{
					case 0:
						value = TR3_ScanMode.CommandScanMode;
						break;
					case 1:
						value = TR3_ScanMode.InventoryContinue;
						break;
					case 2:
						value = TR3_ScanMode.RDLOOPMode;
						break;
					case 3:
						value = TR3_ScanMode.AutoScanMode;
						break;
					case 4:
						value = TR3_ScanMode.TriggerScanMode;
						break;
					case 5:
						value = TR3_ScanMode.PollingScanMode;
						break;
					case 6:
						value = TR3_ScanMode.EASMode;
						break;
				}

				return value;
			}
			set 
			{     
				// A value with no case here leaves the previous selection as it was.
				switch(value) 
				{
					case TR3_ScanMode.CommandScanMode:
						cmb_ScanMode.SelectedIndex = 0;
						break;
					case TR3_ScanMode.InventoryContinue:
						cmb_ScanMode.SelectedIndex = 1;
						break;
					case TR3_ScanMode.RDLOOPMode:
						cmb_ScanMode.SelectedIndex = 2;
						break;
					case TR3_ScanMode.AutoScanMode:
						cmb_ScanMode.SelectedIndex = 3;
						break;
					case TR3_ScanMode.TriggerScanMode:
						cmb_ScanMode.SelectedIndex = 4;
						break;
					case TR3_ScanMode.PollingScanMode:
						cmb_ScanMode.SelectedIndex = 5;
						break;
					case TR3_ScanMode.EASMode:
						cmb_ScanMode.SelectedIndex = 6;
						break;
				}
            
			}
		}

		private TR3_AntiColision AntiColision
		{
			get 
			{
				// The getter relies on the Disable value being 0 and Enable being 1. The setter
				// treats any value other than Enable as Disable.
				return (TR3_AntiColision)(this.rb_AntiColisionDisable.Checked ? 0 : 1);
			}
			set 
			{     
				// Example: passing Enable checks rb_AntiColisionEnable and clears the other
				// button, so the getter then casts 1. Passing Disable, or any other value, makes
				// it cast 0.
				this.rb_AntiColisionDisable.Checked = ((value == TR3_AntiColision.Enable) ? false : true);
				this.rb_AntiColisionEnable.Checked = ((value == TR3_AntiColision.Enable) ? true : false);
			}
		}

		private TR3_ReadAction ReadAction
		{
			get 
			{
				// Checked Single gives 0. Anything else, including no button checked, gives 1.
				return (TR3_ReadAction)(this.rb_ReadActionSingle.Checked ? 0 : 1);
			}
			set 
			{   
				// A value that is neither Single nor Continue leaves both buttons unchecked, and
				// the getter then returns 1.
				this.rb_ReadActionSingle.Checked = ((value == TR3_ReadAction.Single) ? true : false);
				this.rb_ReadActionContinue.Checked = ((value == TR3_ReadAction.Continue) ? true : false);
			}
		}

		private TR3_UseBuzzer UseBuzzer
		{
			get 
			{
				// The setter checks OFF for every value except Enable, so exactly one button is
				// always checked after a set.
				return (TR3_UseBuzzer)(this.rb_UseBuzzerDisable.Checked ? 0 : 1);
			}
			set 
			{     
				this.rb_UseBuzzerDisable.Checked = ((value == TR3_UseBuzzer.Enable) ? false : true);
				this.rb_UseBuzzerEnable.Checked = ((value == TR3_UseBuzzer.Enable) ? true : false);
			}
		}

		private TR3_SendData SendData
		{
			get 
			{
				// DataOnly checked gives 0, and otherwise the result is 1.
				return (TR3_SendData)(this.rb_SendDataDataOnly.Checked ? 0 : 1);
			}
			set 
			{     
				// A value that is neither member leaves both buttons unchecked. The getter then
				// returns 1.
				this.rb_SendDataDataOnly.Checked = ((value == TR3_SendData.DataOnly) ? true : false);
				this.rb_SendDataDataWithUID.Checked = ((value == TR3_SendData.DataWithUID) ? true : false);
			}
		}

		private TR3_SerialSpd SerialSpd
		{
			get 
			{
				// With no selection, the getter reports Spd19200 rather than failing.
				TR3_SerialSpd value = TR3_SerialSpd.Spd19200;
				// Indexes 0 to 2 match the three speed entries added in InitializeControl, in
				// ascending order.
				switch(cmb_SerialSpd.SelectedIndex)
				{
					case 0:
						value = TR3_SerialSpd.Spd9600;
						break;
					case 1:
						value = TR3_SerialSpd.Spd19200;
						break;
					case 2:
						value = TR3_SerialSpd.Spd38400;
						break;
				}

				return value;
			}
			set 
			{     
				// An unlisted value keeps the current selection, so the getter keeps returning the
				// earlier speed.
				switch(value) 
				{
					case TR3_SerialSpd.Spd9600:
						cmb_SerialSpd.SelectedIndex = 0;
						break;
					case TR3_SerialSpd.Spd19200:
						cmb_SerialSpd.SelectedIndex = 1;
						break;
					case TR3_SerialSpd.Spd38400:
						cmb_SerialSpd.SelectedIndex = 2;
						break;
				}
            
			}
		}

		public int PolTime
		{
			get 
			{
				// The maximum is 65535, so the cast to int cannot overflow. The value counts 200
				// ms units, so 5 means one second.
				return ((int)this.nud_PolTime.Value);
			}
			set 
			{
				// Out-of-range input is not clamped. It falls back to Minimum instead, so 70000
				// becomes 0, not 65535.
				if(	(value < (int)this.nud_PolTime.Minimum) ||
					(value > (int)this.nud_PolTime.Maximum))
				{
					// Minimum and Maximum are set in InitializeControl, and that must happen
					// before this setter is first used.
					this.nud_PolTime.Value = this.nud_PolTime.Minimum;
				}
				else
				{
					// A value of 25 is in range and shows as 25. The x200ms sub-label turns this
					// into a five-second interval.
					this.nud_PolTime.Value = value;
				}

			}
		}
		/// <summary>
		/// Passes the checkbox state through with no conversion.
		/// </summary>
		public bool WriteEEPROM
		{
			get 
			{
				return this.ckb_WriteEEPROM.Checked;
			}
			set 
			{     
				this.ckb_WriteEEPROM.Checked = value;
			}
		}
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Holds the ctrlDATA value. It starts as a new instance, so reading ctrlDATA before any
		/// assignment returns the defaults from InitializeControl.
		/// </summary>
		RWActionModeInfo p_ctrlDATA = new RWActionModeInfo();

		/// <summary>
		/// Interface only decides whether cmb_SerialSpd can be edited.
		/// </summary>
		public TR3DlgRWActionMode(TR3_RWInterface Interface)
		{
			// This must run first, because the DialogResult lines and InitializeControl use the
			// controls it creates.
			InitializeComponent();

			// With these DialogResult values, either button closes a ShowDialog call and returns
			// OK or Cancel without a click handler.
			bt_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			bt_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		
			InitializeControl(Interface);
            
		}

		/// <summary>
		/// Sets texts, ranges, list items, defaults and enabled states. It runs once, from the
		/// constructor.
		/// </summary>
		private void InitializeControl(TR3_RWInterface Interface)
		{
			this.Text =  "RWActionMode";
			this.lbl_ScanModeTitle.Text = "動作ﾓｰﾄﾞ：";
			this.lbl_ParameterTitle.Text = "設定ﾊﾟﾗﾒｰﾀ";
			this.lbl_AntiColisionTitle.Text = "ｱﾝﾁｺﾘｼﾞｮﾝ：";
			this.rb_AntiColisionDisable.Text = "無効";
			this.rb_AntiColisionEnable.Text = "有効";
			this.lbl_ReadActionTitle.Text = "読取り動作：";
			this.rb_ReadActionSingle.Text = "ｼﾝｸﾞﾙ";
			this.rb_ReadActionContinue.Text = "連続";
			this.lbl_UseBuzzerTitle.Text = "ﾌﾞｻﾞｰ：";
			this.rb_UseBuzzerDisable.Text = "OFF";
			this.rb_UseBuzzerEnable.Text = "ON";
			// This replaces the designer text of lbl_SendDataTitle, which repeated the scan-mode
			// title.
			this.lbl_SendDataTitle.Text = "送信ﾃﾞｰﾀ：";
			this.rb_SendDataDataOnly.Text = "ﾕｰｻﾞﾃﾞｰﾀのみ";
			this.rb_SendDataDataWithUID.Text = "ﾕｰｻﾞﾃﾞｰﾀ + UID";
			this.lbl_SerialSpdTitle.Text = "通信速度：";
			this.lbl_PolTimeTitle.Text = "ﾎﾟｰﾘﾝｸﾞ時間：";
			this.lbl_PolTimeSubTitle.Text = "x 200ms";
			this.ckb_WriteEEPROM.Text = "EEPROMへの書込み";
			this.bt_OK.Text = "OK";
			this.bt_Cancel.Text = "Cancel";

			this.nud_PolTime.Minimum = 0;
			this.nud_PolTime.Maximum = 65535;
        
			// The designer list is replaced here with seven entries. Their order must match the
			// index switches in ScanMode, and index 5 must stay the polling entry checked in
			// cmb_ScanMode_SelectedIndexChanged.
			this.cmb_ScanMode.Items.Clear();
			this.cmb_ScanMode.Items.Add("ｺﾏﾝﾄﾞﾓｰﾄﾞ");
			this.cmb_ScanMode.Items.Add("連続ｲﾝﾍﾞﾝﾄﾘﾓｰﾄﾞ");
			this.cmb_ScanMode.Items.Add("RDLOOPﾓｰﾄﾞ");
			this.cmb_ScanMode.Items.Add("ｵｰﾄｽｷｬﾝﾓｰﾄﾞ");
			this.cmb_ScanMode.Items.Add("ﾄﾘｶﾞｰﾓｰﾄﾞ");
			this.cmb_ScanMode.Items.Add("ﾎﾟｰﾘﾝｸﾞﾓｰﾄﾞ");
			this.cmb_ScanMode.Items.Add("EASﾓｰﾄﾞ");

			// The list is cleared and refilled so the SerialSpd switches match exactly these three
			// entries.
			this.cmb_SerialSpd.Items.Clear();
			this.cmb_SerialSpd.Items.Add("9600bps");
			this.cmb_SerialSpd.Items.Add("19200bps");
			this.cmb_SerialSpd.Items.Add("38400bps");

			// These are the defaults shown until ctrlDATA is assigned.
			this.ScanMode = TR3_ScanMode.CommandScanMode;
			this.AntiColision = TR3_AntiColision.Disable;
			this.ReadAction = TR3_ReadAction.Single;
			this.UseBuzzer = TR3_UseBuzzer.Disable;
			this.SendData = TR3_SendData.DataOnly;
			this.SerialSpd = TR3_SerialSpd.Spd19200;
			// Minimum is 0 at this point, so the starting polling time is 0.
			this.PolTime = (int)this.nud_PolTime.Minimum;
			this.WriteEEPROM = false;

			// This runs after the defaults are set. If the default mode changes to polling, the
			// handler's enable would be overridden here.
			this.nud_PolTime.Enabled = false;
			// The speed is only editable over a serial link. The getter still returns the selected
			// value for other interfaces.
			if(Interface == TR3_RWInterface.Serial)
			{
				this.cmb_SerialSpd.Enabled = true;
			}
			else
			{
				this.cmb_SerialSpd.Enabled = false;
			}
		}

		private void TR3DlgRWActionMode_Load(object sender, System.EventArgs e)
		{
		}

		private void TR3DlgRWActionMode_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		private void TR3DlgRWActionMode_Closed(object sender, System.EventArgs e)
		{
		}

		private void cmb_ScanMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index 5 maps to PollingScanMode, so the polling time can be edited only in that
			// mode. This also runs when the ScanMode setter changes the selection, so loading
			// ctrlDATA updates the enabled state.
			if(this.cmb_ScanMode.SelectedIndex == 5)
			{
				this.nud_PolTime.Enabled = true;
			}
			else if(this.nud_PolTime.Enabled)
			{
				this.nud_PolTime.Enabled = false;
			}
		}
	}
}
