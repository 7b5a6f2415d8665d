/*
 * Modal WinForms dialog for choosing a command to repeat, a repeat count and an unlimited flag,
 * exchanged with callers as a RepeatCmdInfo through ctrlDATA. The combo box, spin box and check
 * box hold the live values. RepeatCmd translates between the combo's selected index and
 * TR3_RepeatCmd, while RepeatCount and Unlimited read and write their controls directly.
 * InitializeControl fills the combo list and sets the count range once, and the order of that list
 * must stay in step with both switches in RepeatCmd. Checking the unlimited box disables the count
 * spin box through its CheckStateChanged handler.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace LanmeTix
{
	public class TR3DlgRepeatCmd : System.Windows.Forms.Form
	{
		#region RepeatCmdInfo

		/// <summary>
		/// Keeps the last assigned RepeatCmdInfo, so any fields the getter does not overwrite are
		/// returned as they were set.
		/// </summary>
		RepeatCmdInfo p_ctrlDATA = default(RepeatCmdInfo);

		public RepeatCmdInfo ctrlDATA
		{
			get
			{
				p_ctrlDATA.RepeatCmd = this.RepeatCmd;
				p_ctrlDATA.RepeatCount = this.RepeatCount;
				p_ctrlDATA.Unlimited = this.Unlimited;

				return p_ctrlDATA;
			}
			set
			{
				p_ctrlDATA = value;

				RepeatCmd = p_ctrlDATA.RepeatCmd;
				RepeatCount = p_ctrlDATA.RepeatCount;
				// Unlimited is applied last; if this changes the check state, CheckStateChanged
				// enables or disables the count box to match.
				Unlimited = p_ctrlDATA.Unlimited;
			}
		}
		private TR3_RepeatCmd RepeatCmd
		{
			get
			{
				// Inventory is the fallback when the index matches no case, for example -1 when
				// nothing is selected.
				TR3_RepeatCmd prop = TR3_RepeatCmd.Inventory;

				// Each case number is the position of an item added in InitializeControl; for
				// example, index 9 is "Inventory + ReadSingleBlock" and maps to
				// InventoryReadSingleBlock.
				switch ( cmb_RepeatCmd.SelectedIndex )
				{
					case 0:
						prop = TR3_RepeatCmd.Inventory;
						break;
					case 1:
						prop = TR3_RepeatCmd.ReadSingleBlock;
						break;
					case 2:
						prop = TR3_RepeatCmd.WriteSingleBlock;
						break;
					case 3:
						prop = TR3_RepeatCmd.ReadMultiBlock;
						break;
					case 4:
						prop = TR3_RepeatCmd.GetSystemInfo;
						break;
					case 5:
						prop = TR3_RepeatCmd.Inventory2;
						break;
					case 6:
						prop = TR3_RepeatCmd.ReadBytes;
						break;
					case 7:
						prop = TR3_RepeatCmd.WriteBytes;
						break;
					case 8:
						prop = TR3_RepeatCmd.SimpleWrite;
						break;
					case 9:
						prop = TR3_RepeatCmd.InventoryReadSingleBlock;
						break;
					case 10:
						prop = TR3_RepeatCmd.InventoryWriteSingleBlock;
						break;
					case 11:
						prop = TR3_RepeatCmd.InventoryReadMultiBlock;
						break;
					case 12:
						prop = TR3_RepeatCmd.InventoryReadBytes;
						break;
					case 13:
						prop = TR3_RepeatCmd.InventoryWriteBytes;
						break;
					case 14:
						prop = TR3_RepeatCmd.Inventory2ReadSingleBlock;
						break;
					case 15:
						prop = TR3_RepeatCmd.Inventory2WriteSingleBlock;
						break;
					case 16:
						prop = TR3_RepeatCmd.Inventory2ReadMultiBlock;
						break;
					case 17:
						prop = TR3_RepeatCmd.Inventory2ReadBytes;
						break;
					case 18:
						prop = TR3_RepeatCmd.Inventory2WriteBytes;
						break;
					case 19:
						prop = TR3_RepeatCmd.DirectInput;
						break;
				}

				return prop;
			}
			set
			{
				// A value with no case here leaves the current selection unchanged.
				switch ( value )
				{
					case TR3_RepeatCmd.Inventory:
						cmb_RepeatCmd.SelectedIndex = 0;
						break;
					case TR3_RepeatCmd.ReadSingleBlock:
						cmb_RepeatCmd.SelectedIndex = 1;
						break;
					case TR3_RepeatCmd.WriteSingleBlock:
						cmb_RepeatCmd.SelectedIndex = 2;
						break;
					case TR3_RepeatCmd.ReadMultiBlock:
						cmb_RepeatCmd.SelectedIndex = 3;
						break;
					case TR3_RepeatCmd.GetSystemInfo:
						cmb_RepeatCmd.SelectedIndex = 4;
						break;
					case TR3_RepeatCmd.Inventory2:
						cmb_RepeatCmd.SelectedIndex = 5;
						break;
					case TR3_RepeatCmd.ReadBytes:
						cmb_RepeatCmd.SelectedIndex = 6;
						break;
					case TR3_RepeatCmd.WriteBytes:
						cmb_RepeatCmd.SelectedIndex = 7;
						break;
					case TR3_RepeatCmd.SimpleWrite:
						cmb_RepeatCmd.SelectedIndex = 8;
						break;
					case TR3_RepeatCmd.InventoryReadSingleBlock:
						cmb_RepeatCmd.SelectedIndex = 9;
						break;
					case TR3_RepeatCmd.InventoryWriteSingleBlock:
						cmb_RepeatCmd.SelectedIndex = 10;
						break;
					case TR3_RepeatCmd.InventoryReadMultiBlock:
						cmb_RepeatCmd.SelectedIndex = 11;
						break;
					case TR3_RepeatCmd.InventoryReadBytes:
						cmb_RepeatCmd.SelectedIndex = 12;
						break;
					case TR3_RepeatCmd.InventoryWriteBytes:
						cmb_RepeatCmd.SelectedIndex = 13;
						break;
					case TR3_RepeatCmd.Inventory2ReadSingleBlock:
						cmb_RepeatCmd.SelectedIndex = 14;
						break;
					case TR3_RepeatCmd.Inventory2WriteSingleBlock:
						cmb_RepeatCmd.SelectedIndex = 15;
						break;
					case TR3_RepeatCmd.Inventory2ReadMultiBlock:
						cmb_RepeatCmd.SelectedIndex = 16;
						break;
					case TR3_RepeatCmd.Inventory2ReadBytes:
						cmb_RepeatCmd.SelectedIndex = 17;
						break;
					case TR3_RepeatCmd.Inventory2WriteBytes:
						cmb_RepeatCmd.SelectedIndex = 18;
						break;
					case TR3_RepeatCmd.DirectInput:
						cmb_RepeatCmd.SelectedIndex = 19;
						break;
				}
			}
		}
		public int RepeatCount
		{
			get
			{
				return (int)nud_RepeatCount.Value;
			}
			set
			{
				// Outside Minimum..Maximum the control falls back to its minimum instead of
				// throwing: with the range 1..65535, both 0 and 70000 become 1.
				if ( ( value < (int)this.nud_RepeatCount.Minimum ) || ( value > (int)this.nud_RepeatCount.Maximum ) )
				{
					nud_RepeatCount.Value = (int)this.nud_RepeatCount.Minimum;
				}
				else
				{
					nud_RepeatCount.Value = value;
				}
			}
		}
		public bool Unlimited
		{
			get
			{
				// Reports only the check box; RepeatCount keeps its own value either way, and
				// ctrlDATA returns both.
				return ckb_Unlimited.Checked;
			}
			set
			{
				ckb_Unlimited.Checked = value;
			}
		}
		#endregion

		public TR3DlgRepeatCmd()
		{
			InitializeComponent();
			// A click on either button ends a modal ShowDialog with this result.
			bt_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			bt_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;

			// Runs after InitializeComponent because it fills controls created there.
			InitializeControl();
		}

		private void InitializeControl()
		{
			this.Text = "RepeatCmd";

			lbl_RepeatCmdTitle.Text = "ｺﾏﾝﾄﾞ：";
			lbl_RepeatCountTitle.Text = "繰り返し回数：";
			// Replaces the check box label set in InitializeComponent.
			ckb_Unlimited.Text = "65535回";
			bt_OK.Text = "OK";
			bt_Cancel.Text = "Cancel";

			// ComboBoxへの項目の追加をここに
			this.nud_RepeatCount.Minimum = 1;
			// The range must be set before the RepeatCount assignment below. The NumericUpDown
			// default Maximum is 100, so without this line a preset count of 500 would fall back
			// to 1.
			this.nud_RepeatCount.Maximum = 0xFFFF;

			// Clearing first keeps the list at exactly the 20 entries below, so indexes 0..19 line
			// up with the RepeatCmd switches. Adding, removing or reordering an item means
			// changing both switches too.
			cmb_RepeatCmd.Items.Clear();
			cmb_RepeatCmd.Items.Add("Inventory");
			cmb_RepeatCmd.Items.Add("ReadSingleBlock");
			cmb_RepeatCmd.Items.Add("WriteSingleBlock");
			cmb_RepeatCmd.Items.Add("ReadMultiBlock");
			cmb_RepeatCmd.Items.Add("GetSystemInfo");
			cmb_RepeatCmd.Items.Add("Inventory2");
			cmb_RepeatCmd.Items.Add("ReadBytes");
			cmb_RepeatCmd.Items.Add("WriteBytes");
			cmb_RepeatCmd.Items.Add("SimpleWrite");
			cmb_RepeatCmd.Items.Add("Inventory + ReadSingleBlock");
			cmb_RepeatCmd.Items.Add("Inventory + WriteSingleBlock");
			cmb_RepeatCmd.Items.Add("Inventory + ReadMultiBlock");
			cmb_RepeatCmd.Items.Add("Inventory + ReadBytes");
			cmb_RepeatCmd.Items.Add("Inventory + WriteBytes");
			cmb_RepeatCmd.Items.Add("Inventory2 + ReadSingleBlock");
			cmb_RepeatCmd.Items.Add("Inventory2 + WriteSingleBlock");
			cmb_RepeatCmd.Items.Add("Inventory2 + ReadMultiBlock");
			cmb_RepeatCmd.Items.Add("Inventory2 + ReadBytes");
			cmb_RepeatCmd.Items.Add("Inventory2 + WriteBytes");
			cmb_RepeatCmd.Items.Add("DirectInput");

			// Selects index 0. Unlimited=false leaves the box unchecked, so the count box stays
			// enabled.
			this.RepeatCmd = TR3_RepeatCmd.Inventory;
			this.RepeatCount = (int)this.nud_RepeatCount.Minimum;
			this.Unlimited = false;
		}

		private void TR3DlgRepeatCmd_Load(object sender, System.EventArgs e)
		{
	
		}

		private void TR3DlgRepeatCmd_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
	
		}

		private void TR3DlgRepeatCmd_Closed(object sender, System.EventArgs e)
		{
	
		}

		private void ckb_Unlimited_CheckedChanged(object sender, System.EventArgs e)
		{
			// Runs on CheckStateChanged. The spin box is disabled while the box is checked and
			// enabled again when it is cleared; its value is kept in both cases.
			nud_RepeatCount.Enabled = !this.Unlimited;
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
			this.lbl_RepeatCmdTitle = new System.Windows.Forms.Label();
			this.lbl_RepeatCountTitle = new System.Windows.Forms.Label();
			this.cmb_RepeatCmd = new System.Windows.Forms.ComboBox();
			this.nud_RepeatCount = new System.Windows.Forms.NumericUpDown();
			this.ckb_Unlimited = new System.Windows.Forms.CheckBox();
			this.bt_Cancel = new System.Windows.Forms.Button();
			this.bt_OK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// lbl_RepeatCmdTitle
			this.lbl_RepeatCmdTitle.Location = new System.Drawing.Point(4, 20);
			this.lbl_RepeatCmdTitle.Name = "lbl_RepeatCmdTitle";
			this.lbl_RepeatCmdTitle.Size = new System.Drawing.Size(94, 20);
			this.lbl_RepeatCmdTitle.Text = "ｺﾏﾝﾄﾞ：";
			// lbl_RepeatCountTitle
			this.lbl_RepeatCountTitle.Location = new System.Drawing.Point(4, 46);
			this.lbl_RepeatCountTitle.Name = "lbl_RepeatCountTitle";
			this.lbl_RepeatCountTitle.Size = new System.Drawing.Size(103, 20);
			this.lbl_RepeatCountTitle.Text = "連続実行回数：";
			// cmb_RepeatCmd
			this.cmb_RepeatCmd.Location = new System.Drawing.Point(48, 17);
			this.cmb_RepeatCmd.Name = "cmb_RepeatCmd";
			this.cmb_RepeatCmd.Size = new System.Drawing.Size(184, 22);
			this.cmb_RepeatCmd.TabIndex = 1;
			// nud_RepeatCount
			this.nud_RepeatCount.Location = new System.Drawing.Point(104, 42);
			this.nud_RepeatCount.Name = "nud_RepeatCount";
			this.nud_RepeatCount.Size = new System.Drawing.Size(128, 22);
			this.nud_RepeatCount.TabIndex = 2;
			// ckb_Unlimited
			this.ckb_Unlimited.Location = new System.Drawing.Point(104, 69);
			this.ckb_Unlimited.Name = "ckb_Unlimited";
			this.ckb_Unlimited.Size = new System.Drawing.Size(100, 20);
			this.ckb_Unlimited.TabIndex = 3;
			this.ckb_Unlimited.Text = "無制限";
			this.ckb_Unlimited.CheckStateChanged += new System.EventHandler(this.ckb_Unlimited_CheckedChanged);
			// bt_Cancel
			this.bt_Cancel.Location = new System.Drawing.Point(164, 244);
			this.bt_Cancel.Name = "bt_Cancel";
			this.bt_Cancel.Size = new System.Drawing.Size(72, 20);
			this.bt_Cancel.TabIndex = 5;
			this.bt_Cancel.Text = "Cancel";
			// bt_OK
			this.bt_OK.Location = new System.Drawing.Point(86, 244);
			this.bt_OK.Name = "bt_OK";
			this.bt_OK.Size = new System.Drawing.Size(72, 20);
			this.bt_OK.TabIndex = 4;
			this.bt_OK.Text = "OK";
			// TR3DlgRepeatCmd
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Controls.Add(this.bt_Cancel);
			this.Controls.Add(this.bt_OK);
			this.Controls.Add(this.ckb_Unlimited);
			this.Controls.Add(this.nud_RepeatCount);
			this.Controls.Add(this.cmb_RepeatCmd);
			this.Controls.Add(this.lbl_RepeatCountTitle);
			this.Controls.Add(this.lbl_RepeatCmdTitle);
			this.Name = "TR3DlgRepeatCmd";
			this.Text = "RepeatCmd";
			this.Load += new System.EventHandler(this.TR3DlgRepeatCmd_Load);
			this.Closed += new System.EventHandler(this.TR3DlgRepeatCmd_Closed);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.TR3DlgRepeatCmd_Closing);
			this.ResumeLayout(false);
		}
		#endregion

		// 自動生成属性
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lbl_RepeatCmdTitle;
		private System.Windows.Forms.Label lbl_RepeatCountTitle;
		private System.Windows.Forms.ComboBox cmb_RepeatCmd;
		private System.Windows.Forms.NumericUpDown nud_RepeatCount;
		private System.Windows.Forms.CheckBox ckb_Unlimited;
		private System.Windows.Forms.Button bt_Cancel;
		private System.Windows.Forms.Button bt_OK;

	}
}
