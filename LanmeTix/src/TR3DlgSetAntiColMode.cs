/*
 * Modal Windows Forms dialog that lets the user pick one of four anti-collision modes from a combo
 * box. The constructor builds the controls, binds OK and Cancel to their dialog results, then
 * fills the list and selects Normal. A caller can set AntiColMode beforehand to preselect a mode
 * and read it back after the dialog returns OK. The property maps list indexes 0 to 3 onto the
 * four enum values in order.
 */
using System;using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace LanmeTix
{
	public class TR3DlgSetAntiColMode : Form
	{
		private System.Windows.Forms.ComboBox cmb_AntiColMode;
		private System.Windows.Forms.Button bt_Cancel;
		private System.Windows.Forms.Button bt_OK;
		private System.Windows.Forms.Label lbl_AntiColModeTitle;

		private System.ComponentModel.IContainer components = null;

		public TR3DlgSetAntiColMode()
		{
			InitializeComponent();

			// With these results set, clicking either button closes a dialog shown with ShowDialog
			// and returns OK or Cancel.
			bt_OK.DialogResult = DialogResult.OK;
			bt_Cancel.DialogResult = DialogResult.Cancel;
	
			// This must come after InitializeComponent because it needs the combo box to exist and
			// adds the items that the selection refers to.
			InitializeDialog();
		}
		
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose (disposing);
		}

		private void InitializeComponent()
		{
			this.cmb_AntiColMode = new System.Windows.Forms.ComboBox();
			this.bt_Cancel = new System.Windows.Forms.Button();
			this.bt_OK = new System.Windows.Forms.Button();
			this.lbl_AntiColModeTitle = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// cmb_AntiColMode
			// 
			this.cmb_AntiColMode.Location = new System.Drawing.Point(12, 40);
			this.cmb_AntiColMode.Name = "cmb_AntiColMode";
			this.cmb_AntiColMode.Size = new System.Drawing.Size(217, 22);
			this.cmb_AntiColMode.TabIndex = 4;
			// 
			// bt_Cancel
			// 
			this.bt_Cancel.Location = new System.Drawing.Point(164, 244);
			this.bt_Cancel.Name = "bt_Cancel";
			this.bt_Cancel.Size = new System.Drawing.Size(72, 20);
			this.bt_Cancel.TabIndex = 6;
			this.bt_Cancel.Text = "Cancel";
			// 
			// bt_OK
			// 
			this.bt_OK.Location = new System.Drawing.Point(86, 244);
			this.bt_OK.Name = "bt_OK";
			this.bt_OK.Size = new System.Drawing.Size(72, 20);
			this.bt_OK.TabIndex = 5;
			this.bt_OK.Text = "OK";
			// 
			// lbl_AntiColModeTitle
			// 
			this.lbl_AntiColModeTitle.Location = new System.Drawing.Point(4, 20);
			this.lbl_AntiColModeTitle.Name = "lbl_AntiColModeTitle";
			this.lbl_AntiColModeTitle.Size = new System.Drawing.Size(109, 20);
			this.lbl_AntiColModeTitle.Text = "ｱﾝﾁｺﾘｼﾞｮﾝﾓｰﾄﾞ";
			// 
			// TR3DlgSetAntiColMode
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Controls.Add(this.lbl_AntiColModeTitle);
			this.Controls.Add(this.cmb_AntiColMode);
			this.Controls.Add(this.bt_Cancel);
			this.Controls.Add(this.bt_OK);
			this.Name = "TR3DlgSetAntiColMode";
			this.Text = "TR3DlgSetAntiColMode";
			this.Load += new System.EventHandler(this.TR3DlgSetAntiColMode_Load);
			this.Closed += new System.EventHandler(this.TR3DlgSetAntiColMode_Closed);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.TR3DlgSetAntiColMode_Closing);
			this.ResumeLayout(false);

		}

		public TR3_AntiColMode AntiColMode
		{
			get
			{
				// With no selection, SelectedIndex is -1 and the getter falls back to Normal.
				TR3_AntiColMode val = TR3_AntiColMode.Normal;

				switch(cmb_AntiColMode.SelectedIndex)
				{
					case 0 : val = TR3_AntiColMode.Normal; break;
					case 1 : val = TR3_AntiColMode.High01; break;
					case 2 : val = TR3_AntiColMode.High02; break;
					case 3 : val = TR3_AntiColMode.High03; break;
				}

				return val;
			}
			set
			{
				// Any value outside these four cases leaves the current selection unchanged.
				switch (value)
				{
					case TR3_AntiColMode.Normal : cmb_AntiColMode.SelectedIndex = 0; break;
					case TR3_AntiColMode.High01 : cmb_AntiColMode.SelectedIndex = 1; break;
					case TR3_AntiColMode.High02 : cmb_AntiColMode.SelectedIndex = 2; break;
					case TR3_AntiColMode.High03 : cmb_AntiColMode.SelectedIndex = 3; break;
				}
			}
		}

		private void InitializeDialog()
		{
			this.Text = "SetAntiColMode";
			lbl_AntiColModeTitle.Text = "ｱﾝﾁｺﾘｼﾞｮﾝﾓｰﾄﾞ：";
			bt_OK.Text = "OK";
			bt_Cancel.Text = "Cancel";
	
			// The item order must match the index mapping in AntiColMode, and the items must be
			// added before selecting, since setting SelectedIndex 0 on an empty list throws.
			cmb_AntiColMode.Items.Clear();
			cmb_AntiColMode.Items.Add("通常処理ﾓｰﾄﾞ");
			cmb_AntiColMode.Items.Add("高速処理ﾓｰﾄﾞ1");
			cmb_AntiColMode.Items.Add("高速処理ﾓｰﾄﾞ2");
			cmb_AntiColMode.Items.Add("高速処理ﾓｰﾄﾞ3");

			AntiColMode = TR3_AntiColMode.Normal;
		}

		private void TR3DlgSetAntiColMode_Load(object sender, EventArgs e)
		{
		}

		private void TR3DlgSetAntiColMode_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		private void TR3DlgSetAntiColMode_Closed(object sender, EventArgs e)
		{
		}
	}
}
