/*
 * Modal dialog that collects the parameters for a multi-block read: a start block and a block
 * count, each limited to 0 to 255, plus a flag for reading lock state. A caller assigns a
 * ReadInputInfo through ctrlDATA, which pushes its fields into the controls via the private
 * StartBlock, BlockLength and LockInfo properties. After the dialog closes, reading ctrlDATA
 * copies the control values back into that stored object and returns it. OK and Cancel close the
 * dialog with the matching DialogResult.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace LanmeTix
{
	/* ReadMultiBlock Dialog की व्याख्या / ReadMultiBlock डायलॉग की व्याख्या */
	public class TR3DlgReadMultiBlock : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lbl_StartBlockTitle;
		private System.Windows.Forms.Label lbl_ReadBlockLengthTitle;
		private System.Windows.Forms.Label lblcmt_ReadBlockLength01;
		private System.Windows.Forms.Label lblcmt_LockInfo01;
		private System.Windows.Forms.Button bt_Cancel;
		private System.Windows.Forms.Button bt_OK;
		private System.Windows.Forms.NumericUpDown nud_StartBlock;
		private System.Windows.Forms.NumericUpDown nud_ReadBlockLength;
		private System.Windows.Forms.CheckBox ckb_LockInfo;

		/* फॉर्म से ओवरराइड Dispose साफ जगह कोड। */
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

		/* फॉर्म डिजाइनर के डिजाइन समर्थन के लिए आवश्यक। */
		private void InitializeComponent()
		{
			this.lbl_StartBlockTitle = new System.Windows.Forms.Label();
			this.lbl_ReadBlockLengthTitle = new System.Windows.Forms.Label();
			this.lblcmt_ReadBlockLength01 = new System.Windows.Forms.Label();
			this.lblcmt_LockInfo01 = new System.Windows.Forms.Label();
			this.bt_Cancel = new System.Windows.Forms.Button();
			this.bt_OK = new System.Windows.Forms.Button();
			this.nud_StartBlock = new System.Windows.Forms.NumericUpDown();
			this.nud_ReadBlockLength = new System.Windows.Forms.NumericUpDown();
			this.ckb_LockInfo = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// lbl_StartBlockTitle
			// 
			this.lbl_StartBlockTitle.Location = new System.Drawing.Point(4, 20);
			this.lbl_StartBlockTitle.Name = "lbl_StartBlockTitle";
			this.lbl_StartBlockTitle.Size = new System.Drawing.Size(117, 20);
			this.lbl_StartBlockTitle.Text = "開始ブロック(0～)：";
			// 
			// lbl_ReadBlockLengthTitle
			// 
			this.lbl_ReadBlockLengthTitle.Location = new System.Drawing.Point(4, 46);
			this.lbl_ReadBlockLengthTitle.Name = "lbl_ReadBlockLengthTitle";
			this.lbl_ReadBlockLengthTitle.Size = new System.Drawing.Size(110, 20);
			this.lbl_ReadBlockLengthTitle.Text = "読取りブロック数：";
			// 
			// lblcmt_ReadBlockLength01
			// 
			this.lblcmt_ReadBlockLength01.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblcmt_ReadBlockLength01.Location = new System.Drawing.Point(82, 66);
			this.lblcmt_ReadBlockLength01.Name = "lblcmt_ReadBlockLength01";
			this.lblcmt_ReadBlockLength01.Size = new System.Drawing.Size(124, 30);
			this.lblcmt_ReadBlockLength01.Text = "読取るブロック数-1の値を入力します。";
			// 
			// lblcmt_LockInfo01
			// 
			this.lblcmt_LockInfo01.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblcmt_LockInfo01.Location = new System.Drawing.Point(32, 120);
			this.lblcmt_LockInfo01.Name = "lblcmt_LockInfo01";
			this.lblcmt_LockInfo01.Size = new System.Drawing.Size(175, 20);
			this.lblcmt_LockInfo01.Text = "ブロックのロック状態を読取ります。";
			// 
			// bt_Cancel
			// 
			this.bt_Cancel.Location = new System.Drawing.Point(164, 244);
			this.bt_Cancel.Name = "bt_Cancel";
			this.bt_Cancel.Size = new System.Drawing.Size(72, 20);
			this.bt_Cancel.TabIndex = 5;
			this.bt_Cancel.Text = "Cancel";
			// 
			// bt_OK
			// 
			this.bt_OK.Location = new System.Drawing.Point(86, 244);
			this.bt_OK.Name = "bt_OK";
			this.bt_OK.Size = new System.Drawing.Size(72, 20);
			this.bt_OK.TabIndex = 4;
			this.bt_OK.Text = "OK";
			// 
			// nud_StartBlock
			// 
			this.nud_StartBlock.Location = new System.Drawing.Point(124, 16);
			this.nud_StartBlock.Maximum = new decimal(new int[] {255, 0, 0, 0});
			this.nud_StartBlock.Name = "nud_StartBlock";
			this.nud_StartBlock.Size = new System.Drawing.Size(80, 24);
			this.nud_StartBlock.TabIndex = 1;
			// 
			// nud_ReadBlockLength
			// 
			this.nud_ReadBlockLength.Location = new System.Drawing.Point(124, 42);
			this.nud_ReadBlockLength.Maximum = new decimal(new int[] {255, 0, 0, 0});
			this.nud_ReadBlockLength.Name = "nud_ReadBlockLength";
			this.nud_ReadBlockLength.Size = new System.Drawing.Size(80, 24);
			this.nud_ReadBlockLength.TabIndex = 2;
			// 
			// ckb_LockInfo
			// 
			this.ckb_LockInfo.Location = new System.Drawing.Point(4, 100);
			this.ckb_LockInfo.Name = "ckb_LockInfo";
			this.ckb_LockInfo.Size = new System.Drawing.Size(180, 20);
			this.ckb_LockInfo.TabIndex = 3;
			this.ckb_LockInfo.Text = "セキュリティ情報の読取り";
			// 
			// TR3DlgReadMultiBlock / TR3DlgReadMultiBlock
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.ckb_LockInfo);
			this.Controls.Add(this.nud_ReadBlockLength);
			this.Controls.Add(this.nud_StartBlock);
			this.Controls.Add(this.bt_Cancel);
			this.Controls.Add(this.bt_OK);
			this.Controls.Add(this.lblcmt_LockInfo01);
			this.Controls.Add(this.lblcmt_ReadBlockLength01);
			this.Controls.Add(this.lbl_ReadBlockLengthTitle);
			this.Controls.Add(this.lbl_StartBlockTitle);
			this.Name = "TR3DlgReadMultiBlock";
			this.Text = "ReadMultiBlock";
			this.Load += new System.EventHandler(this.TR3DlgReadMultiBlock_Load);
			this.Closed += new System.EventHandler(this.TR3DlgReadMultiBlock_Closed);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.TR3DlgReadMultiBlock_Closing);
			this.ResumeLayout(false);
		}

		/* p_ctrlDATA को व्याख्या・सेट / p_ctrlDATA की व्याख्या और सेट */
		public ReadInputInfo ctrlDATA
		{
			// The object is kept so the getter can return it later, then each field is loaded into
			// its control, where the range checks in StartBlock and BlockLength decide what is
			// shown.
			set {
				p_ctrlDATA = value;
				this.StartBlock = p_ctrlDATA.StartBlock;
				this.BlockLength = p_ctrlDATA.BlockLength;
				this.LockInfo = p_ctrlDATA.LockInfo;
			}
			get {
				// Every read refreshes the stored object from the controls, so reading before the
				// user edits anything returns the values the setter loaded.
				p_ctrlDATA.StartBlock = this.StartBlock;
				p_ctrlDATA.BlockLength = this.BlockLength;
				p_ctrlDATA.LockInfo = this.LockInfo;
				return p_ctrlDATA;
			}
		}

		/* StartBlock की व्याख्या・सेट / StartBlock की व्याख्या और सेट */
		private byte StartBlock
		{
			set { 
				// A value outside the control's Minimum..Maximum falls back to Minimum instead of
				// being assigned to Value; with the 0..255 range set in InitializeDialog, every
				// byte passes.
				if(value >= (byte)this.nud_StartBlock.Minimum && value <= (byte)this.nud_StartBlock.Maximum)
					this.nud_StartBlock.Value = (decimal)value;
				else
					this.nud_StartBlock.Value = (decimal)(byte)this.nud_StartBlock.Minimum;
			}
			get { 
				// The explicit decimal-to-byte cast fits because Maximum is 255.
				return (byte)this.nud_StartBlock.Value;
			}
		}

		/* BlockLength की व्याख्या・सेट / BlockLength की व्याख्या और सेट */
		private byte BlockLength
		{
			set { 
				if(value >= (byte)this.nud_ReadBlockLength.Minimum && value <= (byte)this.nud_ReadBlockLength.Maximum)
					this.nud_ReadBlockLength.Value = (decimal)value;
				else
					this.nud_ReadBlockLength.Value = (decimal)(byte)this.nud_ReadBlockLength.Minimum;
			}
			get { 
				return (byte)this.nud_ReadBlockLength.Value;
			}
		}

		/* LockInfo की व्याख्या・सेट / LockInfo की व्याख्या और सेट */
		private bool LockInfo
		{
			set { 
				this.ckb_LockInfo.Checked = value;
			}
			get { 
				return this.ckb_LockInfo.Checked;
			}
		}

		private System.ComponentModel.IContainer components = null;

		private ReadInputInfo p_ctrlDATA = new ReadInputInfo();
		/*---------------------------------------------------------------------------
		 * TR3DlgReadMultiBlock डायलॉग कंस्ट्रक्टर
		 *---------------------------------------------------------------------------*/
		public TR3DlgReadMultiBlock()
		{
			// This must run first, because it creates the controls that the DialogResult
			// assignments and InitializeDialog use.
			InitializeComponent();

			/* OK, Cancel बटन की प्रतिक्रियाएं निर्धारित */
			this.bt_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bt_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;

			// Overwrites the designer texts and ranges, then resets the inputs, so a dialog shown
			// without ctrlDATA being set starts at block 0, count 0 and lock info off.
			InitializeDialog();
		}

		/*---------------------------------------------------------------------------
		 * InitializeDialog
		 *---------------------------------------------------------------------------*/
		private void InitializeDialog()
		{
			this.Text = "ReadMultiBlock";

			this.lbl_StartBlockTitle.Text = "開始ﾌﾞﾛｯｸ(0～)：";  		/* "प्रारंभ ब्लॉक (0 ~)" / "प्रारंभ ब्लॉक (0 ~)" / "प्रारंभ ब्लॉक (0 ~)" */
			this.lbl_ReadBlockLengthTitle.Text = "読取りﾌﾞﾛｯｸ数：";    /* "पढा ब्लॉक गिनती" / "पढा ब्लॉक गिनती" / "पढा ब्लॉक गिनती" */
			this.ckb_LockInfo.Text = "ｾｷｭﾘﾃｨ情報の読取り";          
			
			this.lblcmt_ReadBlockLength01.Text = "読取るﾌﾞﾛｯｸ数-1の値を入力します。";
			this.lblcmt_LockInfo01.Text = "ﾌﾞﾛｯｸのﾛｯｸ状態を読取ります。";

			this.bt_OK.Text = "OK";
			this.bt_Cancel.Text = "Cancel";

			// Ranges are set before the defaults below, because the StartBlock and BlockLength
			// setters check values against them.
			this.nud_StartBlock.Minimum = 0;
			this.nud_StartBlock.Maximum = 255;
			this.nud_ReadBlockLength.Minimum = 0;
			this.nud_ReadBlockLength.Maximum = 255;

			this.StartBlock = (byte)this.nud_StartBlock.Minimum;
			this.BlockLength = (byte)this.nud_ReadBlockLength.Minimum;
			this.LockInfo = false;
		}

		private void TR3DlgReadMultiBlock_Load(object sender, System.EventArgs e)
		{
		}

		private void TR3DlgReadMultiBlock_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		private void TR3DlgReadMultiBlock_Closed(object sender, System.EventArgs e)
		{
		}

	}
}
