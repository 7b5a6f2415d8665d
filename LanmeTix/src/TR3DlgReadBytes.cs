/*
 * Modal WinForms dialog that takes a start block and a byte count and hands them back through
 * ctrlDATA as a ReadInputInfo. The two spin boxes are the only live store for these values: the
 * private StartBlock and BlockLength properties read and write the controls directly. The ctrlDATA
 * getter writes the current control values into p_ctrlDATA before returning it. Callers can set
 * ctrlDATA to preload the controls and read it again once the dialog closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace LanmeTix
{
	public class TR3DlgReadBytes : System.Windows.Forms.Form
	{
		#region RepeatCmdInfo

		/// <summary>
		/// Holds the last assigned ReadInputInfo, so any fields other than StartBlock and
		/// BlockLength come back from the getter as they were set.
		/// </summary>
		ReadInputInfo p_ctrlDATA = default(ReadInputInfo);

		public ReadInputInfo ctrlDATA
		{
			get
			{
				p_ctrlDATA.StartBlock = this.StartBlock;
				p_ctrlDATA.BlockLength = this.BlockLength;

				return p_ctrlDATA;
			}
			set
			{
				p_ctrlDATA = value;

				StartBlock = p_ctrlDATA.StartBlock;
				BlockLength = p_ctrlDATA.BlockLength;
			}
		}
		private byte StartBlock
		{
			get
			{
				return (byte)nud_StartBlock.Value;
			}
			set
			{
				// A value outside Minimum..Maximum is replaced by Minimum rather than clamped to
				// the nearer bound, so assigning Value never throws.
				if ( ( value < (byte)this.nud_StartBlock.Minimum ) || ( value > (byte)this.nud_StartBlock.Maximum ) )
				{
					nud_StartBlock.Value = (byte)this.nud_StartBlock.Minimum;
				}
				else
				{
					nud_StartBlock.Value = value;
				}
			}
		}
		private byte BlockLength
		{
			get
			{
				return (byte)nud_ReadByteLength.Value;
			}
			set
			{
				// With the 1..254 range from InitializeDialog, both 0 and 255 fall back to 1.
				if ( ( value < (byte)this.nud_ReadByteLength.Minimum ) || ( value > (byte)this.nud_ReadByteLength.Maximum ) )
				{
					nud_ReadByteLength.Value = (byte)this.nud_ReadByteLength.Minimum;
				}
				else
				{
					nud_ReadByteLength.Value = value;
				}
			}
		}
		#endregion

		public TR3DlgReadBytes()
		{
			InitializeComponent();
			// With a DialogResult on each button, a click ends a modal ShowDialog with OK or
			// Cancel and needs no click handler.
			bt_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			bt_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;

			// Must follow InitializeComponent, which creates the controls configured here.
			InitializeDialog();

		}
		private void InitializeDialog()
		{
			this.Text = "ReadBytes";

			lbl_StartBlockTitle.Text = "開始ﾌﾞﾛｯｸ(0～)：";
			lbl_ReadByteLengthTitle.Text = "読取りﾊﾞｲﾄ数：";
			bt_OK.Text = "OK";
			bt_Cancel.Text = "Cancel";

			// Ranges are set before the setters below run, because those setters test against
			// Minimum and Maximum.
			this.nud_StartBlock.Minimum = 0;
			this.nud_StartBlock.Maximum = 0xFF;

			this.nud_ReadByteLength.Minimum = 1;
			this.nud_ReadByteLength.Maximum = 0xFE;

			// Resets the start block to 0, replacing the value 20 set in InitializeComponent.
			this.StartBlock = (byte)this.nud_StartBlock.Minimum;
			this.BlockLength = (byte)this.nud_ReadByteLength.Minimum;
		}

		private void TR3DlgReadBytes_Load(object sender, System.EventArgs e)
		{
	
		}

		private void TR3DlgReadBytes_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
	
		}

		private void TR3DlgReadBytes_Closed(object sender, System.EventArgs e)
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
			base.Dispose( disposing );
		}

		#region おまじない

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.nud_StartBlock = new System.Windows.Forms.NumericUpDown();
			this.lbl_StartBlockTitle = new System.Windows.Forms.Label();
			this.nud_ReadByteLength = new System.Windows.Forms.NumericUpDown();
			this.lbl_ReadByteLengthTitle = new System.Windows.Forms.Label();
			this.bt_Cancel = new System.Windows.Forms.Button();
			this.bt_OK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// nud_StartBlock
			this.nud_StartBlock.Location = new System.Drawing.Point(128, 16);
			this.nud_StartBlock.Maximum = new System.Decimal(new int[] {
            255,
            0,
            0,
            0});
			this.nud_StartBlock.Name = "nud_StartBlock";
			this.nud_StartBlock.Size = new System.Drawing.Size(80, 24);
			this.nud_StartBlock.TabIndex = 1;
			this.nud_StartBlock.Value = new System.Decimal(new int[] {
            20,
            0,
            0,
            0});
			// lbl_StartBlockTitle
			this.lbl_StartBlockTitle.Location = new System.Drawing.Point(4, 20);
			this.lbl_StartBlockTitle.Name = "lbl_StartBlockTitle";
			this.lbl_StartBlockTitle.Size = new System.Drawing.Size(121, 20);
			this.lbl_StartBlockTitle.Text = "開始ブロック(0～)：";
			// nud_ReadByteLength
			this.nud_ReadByteLength.Location = new System.Drawing.Point(128, 42);
			this.nud_ReadByteLength.Maximum = new System.Decimal(new int[] {
            254,
            0,
            0,
            0});
			this.nud_ReadByteLength.Minimum = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nud_ReadByteLength.Name = "nud_ReadByteLength";
			this.nud_ReadByteLength.Size = new System.Drawing.Size(80, 24);
			this.nud_ReadByteLength.TabIndex = 2;
			this.nud_ReadByteLength.Value = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
			// lbl_ReadByteLengthTitle
			this.lbl_ReadByteLengthTitle.Location = new System.Drawing.Point(4, 46);
			this.lbl_ReadByteLengthTitle.Name = "lbl_ReadByteLengthTitle";
			this.lbl_ReadByteLengthTitle.Size = new System.Drawing.Size(110, 20);
			this.lbl_ReadByteLengthTitle.Text = "読取りバイト数：";
			// bt_Cancel
			this.bt_Cancel.Location = new System.Drawing.Point(164, 244);
			this.bt_Cancel.Name = "bt_Cancel";
			this.bt_Cancel.Size = new System.Drawing.Size(72, 20);
			this.bt_Cancel.TabIndex = 4;
			this.bt_Cancel.Text = "Cancel";
			// bt_OK
			this.bt_OK.Location = new System.Drawing.Point(86, 244);
			this.bt_OK.Name = "bt_OK";
			this.bt_OK.Size = new System.Drawing.Size(72, 20);
			this.bt_OK.TabIndex = 3;
			this.bt_OK.Text = "OK";
			// TR3DlgReadBytes
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.bt_Cancel);
			this.Controls.Add(this.bt_OK);
			this.Controls.Add(this.nud_ReadByteLength);
			this.Controls.Add(this.lbl_ReadByteLengthTitle);
			this.Controls.Add(this.nud_StartBlock);
			this.Controls.Add(this.lbl_StartBlockTitle);
			this.Name = "TR3DlgReadBytes";
			this.Text = "ReadBytes";
			this.Load += new System.EventHandler(this.TR3DlgReadBytes_Load);
			this.Closed += new System.EventHandler(this.TR3DlgReadBytes_Closed);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.TR3DlgReadBytes_Closing);
			this.ResumeLayout(false);
		}
		#endregion

		// 自動生成属性
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.NumericUpDown nud_StartBlock;
		private System.Windows.Forms.Label lbl_StartBlockTitle;
		private System.Windows.Forms.NumericUpDown nud_ReadByteLength;
		private System.Windows.Forms.Label lbl_ReadByteLengthTitle;
		private System.Windows.Forms.Button bt_Cancel;
		private System.Windows.Forms.Button bt_OK;

	}
}
