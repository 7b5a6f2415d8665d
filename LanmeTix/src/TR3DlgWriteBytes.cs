/*
 * Collects a start block number (0–255) and the data to write, exposed through ctrlDATA as a
 * WriteInputInfo. Assigning ctrlDATA keeps the given value and loads its StartBlock and Data into
 * the spin box and text box. Reading ctrlDATA copies the current control values back into the
 * stored value. OK closes the dialog through its click handler, and Cancel through its
 * DialogResult property.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanmeTix
{
	/// <summary>
	/// TR3DlgWriteBytes の概要の説明です。
	/// </summary>
	public class TR3DlgWriteBytes : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button bt_Cancel;
		private System.Windows.Forms.Button bt_OK;
		private System.Windows.Forms.NumericUpDown nud_StartBlock;
		private System.Windows.Forms.Label lbl_StartBlockTitle;
		private System.Windows.Forms.Label lbl_WriteDataTitle;
		private System.Windows.Forms.TextBox txt_WriteData;
		private System.Windows.Forms.Label lbl_WriteDataByteCountSubTitle;
		private System.Windows.Forms.Label lbl_WriteDataByteCount;
		private System.Windows.Forms.MainMenu mainMenu1;
		private WriteInputInfo p_ctrlDATA;
		public WriteInputInfo ctrlDATA
		{
			get
			{
				p_ctrlDATA.StartBlock = StartBlock;
				p_ctrlDATA.Data = Data;
				return( p_ctrlDATA );
			}
			set
			{
				p_ctrlDATA = value;
				StartBlock = p_ctrlDATA.StartBlock;
				Data = p_ctrlDATA.Data;
			}
		}
		private byte StartBlock
		{
			get
			{
				// This cast cannot overflow because InitializeDialog limits the spin box to 0–255,
				// and NumericUpDown values are whole numbers by default.
				return( (byte)nud_StartBlock.Value );
			}
			set
			{
				// An out-of-range value is not clamped to the nearer limit but falls back to
				// Minimum. With the limits 0–255 every byte passes, so this branch matters only if
				// the limits are narrowed.
				if(( value < (byte)nud_StartBlock.Minimum )||( value > (byte)nud_StartBlock.Maximum ))
					nud_StartBlock.Value = (decimal)((byte)nud_StartBlock.Minimum);
				else
					nud_StartBlock.Value = (decimal)value;
				return;
			}
		}
		private string Data
		{
			get
			{
				// The text is returned exactly as typed, spaces included.
				return( txt_WriteData.Text );
			}
			set
			{
				txt_WriteData.Text = value;
				return;
			}
		}


		//
		// 必要なデザイナ変数です。
		//
		private System.ComponentModel.IContainer components = null;

		public TR3DlgWriteBytes()
		{
			//
			// Windows Form デザイナ サポートに必要です。
			//
			InitializeComponent();

			// Only Cancel gets a DialogResult here; OK sets the result in bt_OK_Click instead.
			bt_Cancel.DialogResult = DialogResult.Cancel;

			InitializeDialog();
		}

		private void InitializeDialog()
		{
			this.Text = "WriteBytes";
			lbl_StartBlockTitle.Text = "開始ﾌﾞﾛｯｸ(0～)：";
			lbl_WriteDataTitle.Text = "書込みﾃﾞｰﾀ：";
			lbl_WriteDataByteCountSubTitle.Text = "byte";
			bt_OK.Text = "OK";
			bt_Cancel.Text = "Cancel";
			nud_StartBlock.Minimum = 0;
			nud_StartBlock.Maximum = 255;
			// This runs after the limits are set so that the range check in the StartBlock setter
			// uses 0–255.
			StartBlock = (byte)(nud_StartBlock.Minimum);
			Data = "";
			return;
		}

		private void TR3DlgWriteBytes_Load(object sender, System.EventArgs e)
		{
		}

		private void TR3DlgWriteBytes_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		private void TR3DlgWriteBytes_Closed(object sender, System.EventArgs e)
		{
		}

		private void txt_WriteData_TextChanged(object sender, System.EventArgs e)
		{
			// The count is the number of code page 932 bytes in the raw text, with no halving and
			// no space removal. For example, "AB C" gives 4.
			lbl_WriteDataByteCount.Text = System.Text.Encoding.GetEncoding(932).GetByteCount( txt_WriteData.Text ).ToString();
		}

		private void bt_OK_Click(object sender, System.EventArgs e)
		{
			// Setting the form's DialogResult closes a dialog shown with ShowDialog and returns OK
			// to the caller.
			DialogResult = DialogResult.OK;
		}

		private void nud_StartBlock_ValueChanged(object sender, System.EventArgs e)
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
			this.bt_Cancel = new System.Windows.Forms.Button();
			this.bt_OK = new System.Windows.Forms.Button();
			this.nud_StartBlock = new System.Windows.Forms.NumericUpDown();
			this.lbl_StartBlockTitle = new System.Windows.Forms.Label();
			this.lbl_WriteDataTitle = new System.Windows.Forms.Label();
			this.txt_WriteData = new System.Windows.Forms.TextBox();
			this.lbl_WriteDataByteCountSubTitle = new System.Windows.Forms.Label();
			this.lbl_WriteDataByteCount = new System.Windows.Forms.Label();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.SuspendLayout();
			// 
			// bt_Cancel
			// 
			this.bt_Cancel.Location = new System.Drawing.Point(164, 244);
			this.bt_Cancel.Name = "bt_Cancel";
			this.bt_Cancel.Size = new System.Drawing.Size(72, 20);
			this.bt_Cancel.TabIndex = 4;
			this.bt_Cancel.Text = "Cancel";
			// 
			// bt_OK
			// 
			this.bt_OK.Location = new System.Drawing.Point(86, 244);
			this.bt_OK.Name = "bt_OK";
			this.bt_OK.Size = new System.Drawing.Size(72, 20);
			this.bt_OK.TabIndex = 3;
			this.bt_OK.Text = "OK";
			this.bt_OK.Click += new System.EventHandler(this.bt_OK_Click);
			// 
			// nud_StartBlock
			// 
			this.nud_StartBlock.Location = new System.Drawing.Point(122, 28);
			this.nud_StartBlock.Maximum = new System.Decimal(new int[] {
																		   255,
																		   0,
																		   0,
																		   0});
			this.nud_StartBlock.Name = "nud_StartBlock";
			this.nud_StartBlock.Size = new System.Drawing.Size(80, 24);
			this.nud_StartBlock.TabIndex = 1;
			this.nud_StartBlock.ValueChanged += new System.EventHandler(this.nud_StartBlock_ValueChanged);
			// 
			// lbl_StartBlockTitle
			// 
			this.lbl_StartBlockTitle.Location = new System.Drawing.Point(4, 30);
			this.lbl_StartBlockTitle.Name = "lbl_StartBlockTitle";
			this.lbl_StartBlockTitle.Size = new System.Drawing.Size(119, 20);
			this.lbl_StartBlockTitle.Text = "開始ブロック(0～)：";
			// 
			// lbl_WriteDataTitle
			// 
			this.lbl_WriteDataTitle.Location = new System.Drawing.Point(4, 56);
			this.lbl_WriteDataTitle.Name = "lbl_WriteDataTitle";
			this.lbl_WriteDataTitle.Size = new System.Drawing.Size(88, 20);
			this.lbl_WriteDataTitle.Text = "書込みﾃﾞｰﾀ：";
			// 
			// txt_WriteData
			// 
			this.txt_WriteData.Location = new System.Drawing.Point(4, 72);
			this.txt_WriteData.Name = "txt_WriteData";
			this.txt_WriteData.Size = new System.Drawing.Size(231, 23);
			this.txt_WriteData.TabIndex = 2;
			this.txt_WriteData.TextChanged += new System.EventHandler(this.txt_WriteData_TextChanged);
			// 
			// lbl_WriteDataByteCountSubTitle
			// 
			this.lbl_WriteDataByteCountSubTitle.Location = new System.Drawing.Point(196, 56);
			this.lbl_WriteDataByteCountSubTitle.Name = "lbl_WriteDataByteCountSubTitle";
			this.lbl_WriteDataByteCountSubTitle.Size = new System.Drawing.Size(32, 16);
			this.lbl_WriteDataByteCountSubTitle.Text = "byte";
			// 
			// lbl_WriteDataByteCount
			// 
			this.lbl_WriteDataByteCount.Location = new System.Drawing.Point(166, 56);
			this.lbl_WriteDataByteCount.Name = "lbl_WriteDataByteCount";
			this.lbl_WriteDataByteCount.Size = new System.Drawing.Size(30, 16);
			this.lbl_WriteDataByteCount.Text = "0";
			this.lbl_WriteDataByteCount.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// TR3DlgWriteBytes
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.lbl_WriteDataByteCount);
			this.Controls.Add(this.lbl_WriteDataByteCountSubTitle);
			this.Controls.Add(this.txt_WriteData);
			this.Controls.Add(this.lbl_WriteDataTitle);
			this.Controls.Add(this.nud_StartBlock);
			this.Controls.Add(this.lbl_StartBlockTitle);
			this.Controls.Add(this.bt_Cancel);
			this.Controls.Add(this.bt_OK);
			this.Menu = this.mainMenu1;
			this.Name = "TR3DlgWriteBytes";
			this.Text = "WriteBytes";
			this.Load += new System.EventHandler(this.TR3DlgWriteBytes_Load);
			this.Closed += new System.EventHandler(this.TR3DlgWriteBytes_Closed);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.TR3DlgWriteBytes_Closing);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
