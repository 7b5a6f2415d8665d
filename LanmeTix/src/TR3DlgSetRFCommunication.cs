/*
 * Modal WinForms dialog that offers a choice between two RF tag communication settings and exposes
 * it as a TR3_RFCommunication through RFCommunication. The property converts between the combo
 * box's selected index and the enum, so the combo itself holds the only state. InitializeDialog
 * rebuilds the two-item list and selects Normal as the starting value.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace LanmeTix
{
	public class TR3DlgSetRFCommunication : System.Windows.Forms.Form
	{
		#region TR3_RFCommunication

		public TR3_RFCommunication RFCommunication
		{
			get
			{
				// Normal is returned for any index without a case, such as -1 when nothing is
				// selected.
				TR3_RFCommunication prop = TR3_RFCommunication.Normal;

				switch ( cmb_OneByte.SelectedIndex )
				{
					case 0:
						prop = TR3_RFCommunication.Normal;
						break;
					case 1:
						prop = TR3_RFCommunication.MB89R;
						break;
				}

				return prop;
			}
			set
			{
				// Values other than the two listed leave the selection as it is.
				switch ( value )
				{
					case TR3_RFCommunication.Normal:
						cmb_OneByte.SelectedIndex = 0;
						break;
					case TR3_RFCommunication.MB89R:
						cmb_OneByte.SelectedIndex = 1;
						break;
				}
			}
		}

		#endregion

		public TR3DlgSetRFCommunication()
		{
			InitializeComponent();
			bt_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			bt_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;

			// Runs after InitializeComponent. That method has already added both items, so
			// InitializeDialog clears the list before adding them again, which avoids four
			// entries.
			InitializeDialog();
		}
		private void InitializeDialog()
		{
			this.Text = "SetRFCommunication";

			lbl_OneByteTitle.Text = "RFﾀｸﾞ通信設定：";
			bt_OK.Text = "OK";
			bt_Cancel.Text = "Cancel";

			// ComboBoxへの項目の追加をここに
			cmb_OneByte.Items.Clear();
			// Positions 0 and 1 here must match the cases in RFCommunication.
			cmb_OneByte.Items.Add("通常設定");
			cmb_OneByte.Items.Add("MB89R116/MB89R118");

			// Selects index 0 as the starting choice.
			RFCommunication = TR3_RFCommunication.Normal;
		}

		private void TR3DlgSetRFCommunication_Load(object sender, System.EventArgs e)
		{
	
		}

		private void TR3DlgSetRFCommunication_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
	
		}

		private void TR3DlgSetRFCommunication_Closed(object sender, System.EventArgs e)
		{
	
		}
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Disposes the designer container when disposing is true, then lets the base form
			// release its own resources.
			base.Dispose( disposing );
		}

		#region おまじない

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.bt_Cancel = new System.Windows.Forms.Button();
			this.bt_OK = new System.Windows.Forms.Button();
			this.lbl_OneByteTitle = new System.Windows.Forms.Label();
			this.cmb_OneByte = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// bt_Cancel
			this.bt_Cancel.Location = new System.Drawing.Point(164, 244);
			this.bt_Cancel.Name = "bt_Cancel";
			this.bt_Cancel.Size = new System.Drawing.Size(72, 20);
			this.bt_Cancel.TabIndex = 3;
			this.bt_Cancel.Text = "Cancel";
			// bt_OK
			this.bt_OK.Location = new System.Drawing.Point(86, 244);
			this.bt_OK.Name = "bt_OK";
			this.bt_OK.Size = new System.Drawing.Size(72, 20);
			this.bt_OK.TabIndex = 2;
			this.bt_OK.Text = "OK";
			// lbl_OneByteTitle
			this.lbl_OneByteTitle.Location = new System.Drawing.Point(4, 20);
			this.lbl_OneByteTitle.Name = "lbl_OneByteTitle";
			this.lbl_OneByteTitle.Size = new System.Drawing.Size(110, 20);
			this.lbl_OneByteTitle.Text = "RFﾀｸﾞ通信設定：";
			// cmb_OneByte
			this.cmb_OneByte.Items.Add("通常設定");
			this.cmb_OneByte.Items.Add("MB89R116/MB89R118");
			this.cmb_OneByte.Location = new System.Drawing.Point(12, 38);
			this.cmb_OneByte.Name = "cmb_OneByte";
			this.cmb_OneByte.Size = new System.Drawing.Size(210, 23);
			this.cmb_OneByte.TabIndex = 1;
			// TR3DlgSetRFCommunication
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.cmb_OneByte);
			this.Controls.Add(this.lbl_OneByteTitle);
			this.Controls.Add(this.bt_Cancel);
			this.Controls.Add(this.bt_OK);
			this.Name = "TR3DlgSetRFCommunication";
			this.Text = "SetRFCommunication";
			this.Load += new System.EventHandler(this.TR3DlgSetRFCommunication_Load);
			this.Closed += new System.EventHandler(this.TR3DlgSetRFCommunication_Closed);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.TR3DlgSetRFCommunication_Closing);
			this.ResumeLayout(false);
		}
		#endregion

		// 自動生成属性
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button bt_Cancel;
		private System.Windows.Forms.Button bt_OK;
		private System.Windows.Forms.Label lbl_OneByteTitle;
		private System.Windows.Forms.ComboBox cmb_OneByte;

	}
}
