/*
 * Edits reader/writer-to-tag and tag-to-reader/writer settings: coding (ISO15693 1/4 or 1/256),
 * modulation depth (10% or 100%), subcarrier (single or dual) and whether to write to EEPROM. Each
 * setting is a private property that maps an enum value onto a pair of radio buttons, or onto the
 * checkbox for the EEPROM flag. Assigning ctrlDATA pushes all four values into the controls.
 * Reading it copies the current control state back into the stored RFTagModeInfo before returning
 * it. The constructor applies the defaults 1/4, 10%, Dual and no EEPROM write.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanmeTix
{
	/// <summary>
	/// TR3DlgRFTagMode の概要の説明です。
	/// </summary>
	public class TR3DlgRFTagMode : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lbl_RWRFTagAreaTitle;
		private System.Windows.Forms.Label lbl_ProtocolTitle;
		private System.Windows.Forms.Label lbl_ModulationTitle;
		private System.Windows.Forms.Label lbl_RFTagRWAreaTitle;
		private System.Windows.Forms.Label lbl_SubcarrierTitle;
		private System.Windows.Forms.CheckBox ckb_WriteEEPROM;
		private System.Windows.Forms.Button bt_Cancel;
		private System.Windows.Forms.Button bt_OK;
		/// <summary>
		/// Radio buttons are mutually exclusive only within one container, so each pair sits in its
		/// own panel, which keeps the three choices independent of one another.
		/// </summary>
		private System.Windows.Forms.Panel panel_Protocol;
		private System.Windows.Forms.RadioButton rb_Protocol1_4;
		private System.Windows.Forms.RadioButton rb_Protocol1_256;
		private System.Windows.Forms.Panel panel_Modulation;
		private System.Windows.Forms.RadioButton rb_Modulation10;
		private System.Windows.Forms.RadioButton rb_Modulation100;
		private System.Windows.Forms.Panel panel_Subcarrier;
		private System.Windows.Forms.RadioButton rb_SubCarrierDual;
		private System.Windows.Forms.RadioButton rb_SubCarrierSingle;
		/// <summary>
		/// This holds the value last assigned through ctrlDATA. Its other members pass through
		/// unchanged, and only the four settings shown here are overwritten on each get.
		/// </summary>
		private RFTagModeInfo p_ctrlDATA;
		public RFTagModeInfo ctrlDATA
		{
			get
			{
				p_ctrlDATA.Protocol = Protocol;
				p_ctrlDATA.Modulation = Modulation;
				p_ctrlDATA.Subcarrier = Subcarrier;
				p_ctrlDATA.WriteEEPROM = WriteEEPROM;
				return( p_ctrlDATA );
			}
			set
			{
				p_ctrlDATA = value;
				Protocol = p_ctrlDATA.Protocol;
				Modulation = p_ctrlDATA.Modulation;
				Subcarrier = p_ctrlDATA.Subcarrier;
				WriteEEPROM = p_ctrlDATA.WriteEEPROM;
			}
		}
		private RFID_Protocol Protocol
		{
			get
			{
				// The result depends only on the 1/4 button. If neither button is checked, the
				// getter reports ISO15693_1_256.
				return( rb_Protocol1_4.Checked ? RFID_Protocol.ISO15693_1_4 : RFID_Protocol.ISO15693_1_256 );
			}
			set
			{
				// Both buttons are set explicitly. A value that matches neither enum member leaves
				// both unchecked, which the getter then reads as 1/256.
				rb_Protocol1_4.Checked = (( value == RFID_Protocol.ISO15693_1_4 ) ? true : false );
				rb_Protocol1_256.Checked = (( value == RFID_Protocol.ISO15693_1_256 ) ? true : false );
				return;
			}
		}
		private RFID_Modulation Modulation
		{
			get
			{
				// The result depends only on the 10% button, so an unchecked pair reads as
				// Percent100.
				return( rb_Modulation10.Checked ? RFID_Modulation.Percent10 : RFID_Modulation.Percent100 );
			}
			set
			{
				rb_Modulation10.Checked = (( value == RFID_Modulation.Percent10 ) ? true : false );
				rb_Modulation100.Checked = (( value == RFID_Modulation.Percent100 ) ? true : false );
				return;
			}
		}
		private RFID_Subcarrier Subcarrier
		{
			get
			{
				// The result depends only on the Single button, so an unchecked pair reads as
				// Dual.
				return( rb_SubCarrierSingle.Checked ? RFID_Subcarrier.Single : RFID_Subcarrier.Dual );
			}
			set
			{
				rb_SubCarrierSingle.Checked = (( value == RFID_Subcarrier.Single ) ? true : false );
				rb_SubCarrierDual.Checked = (( value == RFID_Subcarrier.Dual ) ? true : false );
				return;
			}
		}
		private bool WriteEEPROM
		{
			get
			{
				return( ckb_WriteEEPROM.Checked );
			}
			set
			{
				ckb_WriteEEPROM.Checked = value;
				return;
			}
		}
		

		//
		// 必要なデザイナ変数です。
		//
		private System.ComponentModel.IContainer components = null;

		public TR3DlgRFTagMode()
		{
			//
			// Windows Form デザイナ サポートに必要です。
			//
			InitializeComponent();

			// Both buttons close a modal dialog with their result.
			bt_OK.DialogResult = DialogResult.OK;
			bt_Cancel.DialogResult = DialogResult.Cancel;

			InitializeControl();
		}

		private void InitializeControl()
		{
			this.Text = "RFTagMode";
			lbl_RWRFTagAreaTitle.Text = "ﾘｰﾀﾞﾗｲﾀ → RFﾀｸﾞ";
			lbl_ProtocolTitle.Text = "符号化方式：";
			rb_Protocol1_4.Text = "ISO15693(1/4)";
			rb_Protocol1_256.Text = "ISO15693(1/256)";
			lbl_ModulationTitle.Text = "変調度：";
			rb_Modulation10.Text = "10%";
			rb_Modulation100.Text = "100%";
			lbl_RFTagRWAreaTitle.Text = "RFﾀｸﾞ → ﾘｰﾀﾞﾗｲﾀ";
			lbl_SubcarrierTitle.Text = "ｻﾌﾞｷｬﾘｱ：";
			rb_SubCarrierSingle.Text = "ｼﾝｸﾞﾙ(ASK)";
			rb_SubCarrierDual.Text = "ﾃﾞｭｱﾙ(FSK)";
			ckb_WriteEEPROM.Text = "EEPROMへの書込み";
			bt_OK.Text = "OK";
			bt_Cancel.Text = "Cancel";

			// These defaults apply until ctrlDATA is assigned, so a caller that reads ctrlDATA
			// without setting it first gets these values.
			Protocol = RFID_Protocol.ISO15693_1_4;
			Modulation = RFID_Modulation.Percent10;
			Subcarrier = RFID_Subcarrier.Dual;
			WriteEEPROM = false;
			return;
		}

		private void TR3DlgRFTagMode_Load(object sender, System.EventArgs e)
		{
		}

		private void TR3DlgRFTagMode_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		private void TR3DlgRFTagMode_Closed(object sender, System.EventArgs e)
		{
		}


		//
		// 使用されているリソースに後処理を実行します。
		//
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.lbl_RWRFTagAreaTitle = new System.Windows.Forms.Label();
			this.lbl_ProtocolTitle = new System.Windows.Forms.Label();
			this.lbl_ModulationTitle = new System.Windows.Forms.Label();
			this.lbl_RFTagRWAreaTitle = new System.Windows.Forms.Label();
			this.lbl_SubcarrierTitle = new System.Windows.Forms.Label();
			this.ckb_WriteEEPROM = new System.Windows.Forms.CheckBox();
			this.bt_Cancel = new System.Windows.Forms.Button();
			this.bt_OK = new System.Windows.Forms.Button();
			this.panel_Protocol = new System.Windows.Forms.Panel();
			this.rb_Protocol1_4 = new System.Windows.Forms.RadioButton();
			this.rb_Protocol1_256 = new System.Windows.Forms.RadioButton();
			this.panel_Modulation = new System.Windows.Forms.Panel();
			this.rb_Modulation10 = new System.Windows.Forms.RadioButton();
			this.rb_Modulation100 = new System.Windows.Forms.RadioButton();
			this.panel_Subcarrier = new System.Windows.Forms.Panel();
			this.rb_SubCarrierDual = new System.Windows.Forms.RadioButton();
			this.rb_SubCarrierSingle = new System.Windows.Forms.RadioButton();
			this.panel_Protocol.SuspendLayout();
			this.panel_Modulation.SuspendLayout();
			this.panel_Subcarrier.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbl_RWRFTagAreaTitle
			// 
			this.lbl_RWRFTagAreaTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lbl_RWRFTagAreaTitle.Location = new System.Drawing.Point(4, 10);
			this.lbl_RWRFTagAreaTitle.Name = "lbl_RWRFTagAreaTitle";
			this.lbl_RWRFTagAreaTitle.Size = new System.Drawing.Size(110, 20);
			this.lbl_RWRFTagAreaTitle.Text = "ﾘｰﾀﾞﾗｲﾀ → RFﾀｸﾞ";
			// 
			// lbl_ProtocolTitle
			// 
			this.lbl_ProtocolTitle.Location = new System.Drawing.Point(8, 30);
			this.lbl_ProtocolTitle.Name = "lbl_ProtocolTitle";
			this.lbl_ProtocolTitle.Size = new System.Drawing.Size(92, 20);
			this.lbl_ProtocolTitle.Text = "符号化方式：";
			// 
			// lbl_ModulationTitle
			// 
			this.lbl_ModulationTitle.Location = new System.Drawing.Point(8, 78);
			this.lbl_ModulationTitle.Name = "lbl_ModulationTitle";
			this.lbl_ModulationTitle.Size = new System.Drawing.Size(58, 20);
			this.lbl_ModulationTitle.Text = "変調度：";
			// 
			// lbl_RFTagRWAreaTitle
			// 
			this.lbl_RFTagRWAreaTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lbl_RFTagRWAreaTitle.Location = new System.Drawing.Point(4, 120);
			this.lbl_RFTagRWAreaTitle.Name = "lbl_RFTagRWAreaTitle";
			this.lbl_RFTagRWAreaTitle.Size = new System.Drawing.Size(122, 20);
			this.lbl_RFTagRWAreaTitle.Text = "RFﾀｸﾞ → ﾘｰﾀﾞﾗｲﾀ";
			// 
			// lbl_SubcarrierTitle
			// 
			this.lbl_SubcarrierTitle.Location = new System.Drawing.Point(8, 140);
			this.lbl_SubcarrierTitle.Name = "lbl_SubcarrierTitle";
			this.lbl_SubcarrierTitle.Size = new System.Drawing.Size(80, 20);
			this.lbl_SubcarrierTitle.Text = "ｻﾌﾞｷｬﾘｱ：";
			// 
			// ckb_WriteEEPROM
			// 
			this.ckb_WriteEEPROM.Location = new System.Drawing.Point(80, 186);
			this.ckb_WriteEEPROM.Name = "ckb_WriteEEPROM";
			this.ckb_WriteEEPROM.Size = new System.Drawing.Size(148, 20);
			this.ckb_WriteEEPROM.TabIndex = 7;
			this.ckb_WriteEEPROM.Text = "EEPROMへの書込み";
			// 
			// bt_Cancel
			// 
			this.bt_Cancel.Location = new System.Drawing.Point(164, 244);
			this.bt_Cancel.Name = "bt_Cancel";
			this.bt_Cancel.Size = new System.Drawing.Size(72, 20);
			this.bt_Cancel.TabIndex = 9;
			this.bt_Cancel.Text = "Cancel";
			// 
			// bt_OK
			// 
			this.bt_OK.Location = new System.Drawing.Point(86, 244);
			this.bt_OK.Name = "bt_OK";
			this.bt_OK.Size = new System.Drawing.Size(72, 20);
			this.bt_OK.TabIndex = 8;
			this.bt_OK.Text = "OK";
			// 
			// panel_Protocol
			// 
			this.panel_Protocol.Controls.Add(this.rb_Protocol1_4);
			this.panel_Protocol.Controls.Add(this.rb_Protocol1_256);
			this.panel_Protocol.Location = new System.Drawing.Point(94, 26);
			this.panel_Protocol.Name = "panel_Protocol";
			this.panel_Protocol.Size = new System.Drawing.Size(138, 46);
			// 
			// rb_Protocol1_4
			// 
			this.rb_Protocol1_4.Location = new System.Drawing.Point(4, 2);
			this.rb_Protocol1_4.Name = "rb_Protocol1_4";
			this.rb_Protocol1_4.Size = new System.Drawing.Size(119, 20);
			this.rb_Protocol1_4.TabIndex = 1;
			this.rb_Protocol1_4.Text = "ISO15693(1/4)";
			// 
			// rb_Protocol1_256
			// 
			this.rb_Protocol1_256.Location = new System.Drawing.Point(4, 22);
			this.rb_Protocol1_256.Name = "rb_Protocol1_256";
			this.rb_Protocol1_256.Size = new System.Drawing.Size(133, 20);
			this.rb_Protocol1_256.TabIndex = 2;
			this.rb_Protocol1_256.Text = "ISO15693(1/256)";
			// 
			// panel_Modulation
			// 
			this.panel_Modulation.Controls.Add(this.rb_Modulation10);
			this.panel_Modulation.Controls.Add(this.rb_Modulation100);
			this.panel_Modulation.Location = new System.Drawing.Point(94, 76);
			this.panel_Modulation.Name = "panel_Modulation";
			this.panel_Modulation.Size = new System.Drawing.Size(137, 25);
			// 
			// rb_Modulation10
			// 
			this.rb_Modulation10.Location = new System.Drawing.Point(4, 2);
			this.rb_Modulation10.Name = "rb_Modulation10";
			this.rb_Modulation10.Size = new System.Drawing.Size(53, 20);
			this.rb_Modulation10.TabIndex = 3;
			this.rb_Modulation10.Text = "10%";
			// 
			// rb_Modulation100
			// 
			this.rb_Modulation100.Location = new System.Drawing.Point(62, 2);
			this.rb_Modulation100.Name = "rb_Modulation100";
			this.rb_Modulation100.Size = new System.Drawing.Size(61, 20);
			this.rb_Modulation100.TabIndex = 4;
			this.rb_Modulation100.Text = "100%";
			// 
			// panel_Subcarrier
			// 
			this.panel_Subcarrier.Controls.Add(this.rb_SubCarrierDual);
			this.panel_Subcarrier.Controls.Add(this.rb_SubCarrierSingle);
			this.panel_Subcarrier.Location = new System.Drawing.Point(94, 136);
			this.panel_Subcarrier.Name = "panel_Subcarrier";
			this.panel_Subcarrier.Size = new System.Drawing.Size(137, 46);
			// 
			// rb_SubCarrierDual
			// 
			this.rb_SubCarrierDual.Location = new System.Drawing.Point(4, 22);
			this.rb_SubCarrierDual.Name = "rb_SubCarrierDual";
			this.rb_SubCarrierDual.Size = new System.Drawing.Size(100, 20);
			this.rb_SubCarrierDual.TabIndex = 6;
			this.rb_SubCarrierDual.Text = "ﾃﾞｭｱﾙ(FSK)";
			// 
			// rb_SubCarrierSingle
			// 
			this.rb_SubCarrierSingle.Location = new System.Drawing.Point(4, 2);
			this.rb_SubCarrierSingle.Name = "rb_SubCarrierSingle";
			this.rb_SubCarrierSingle.Size = new System.Drawing.Size(100, 20);
			this.rb_SubCarrierSingle.TabIndex = 5;
			this.rb_SubCarrierSingle.Text = "ｼﾝｸﾞﾙ(ASK)";
			// 
			// TR3DlgRFTagMode
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.panel_Subcarrier);
			this.Controls.Add(this.panel_Protocol);
			this.Controls.Add(this.bt_Cancel);
			this.Controls.Add(this.bt_OK);
			this.Controls.Add(this.ckb_WriteEEPROM);
			this.Controls.Add(this.lbl_SubcarrierTitle);
			this.Controls.Add(this.lbl_RFTagRWAreaTitle);
			this.Controls.Add(this.lbl_ModulationTitle);
			this.Controls.Add(this.lbl_ProtocolTitle);
			this.Controls.Add(this.lbl_RWRFTagAreaTitle);
			this.Controls.Add(this.panel_Modulation);
			this.Name = "TR3DlgRFTagMode";
			this.Text = "RFTagMode";
			this.Load += new System.EventHandler(this.TR3DlgRFTagMode_Load);
			this.Closed += new System.EventHandler(this.TR3DlgRFTagMode_Closed);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.TR3DlgRFTagMode_Closing);
			this.panel_Protocol.ResumeLayout(false);
			this.panel_Modulation.ResumeLayout(false);
			this.panel_Subcarrier.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
