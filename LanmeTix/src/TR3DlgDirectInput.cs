/*
 * Lets the user type a frame to send as a hex string and hands it back through ctrlDATA. Assigning
 * ctrlDATA keeps the given DirectInputInfo and shows its Data in the text box. Reading ctrlDATA
 * writes the text, with spaces removed, into that stored value and returns it. Each edit of the
 * text refreshes a byte-count label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanmeTix
{
	/// <summary>
	/// TR3DlgDirectInput の概要の説明です。
	/// </summary>
	public class TR3DlgDirectInput : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lbl_SendDataByteCount;
		private System.Windows.Forms.Label lbl_SendDataByteCountSubTitle;
		private System.Windows.Forms.TextBox txt_SendData;
		private System.Windows.Forms.Label lbl_SendDataTitle;
		private System.Windows.Forms.Label lblcmt_DirectInput01;
		private System.Windows.Forms.Label lblcmt_DirectInput02;
		private System.Windows.Forms.Button bt_Cancel;
		private System.Windows.Forms.Button bt_OK;
		private System.Windows.Forms.Label lblcmt_SendDataTitle;
		private System.Windows.Forms.MainMenu mainMenu1;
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
			this.lbl_SendDataByteCount = new System.Windows.Forms.Label();
			this.lbl_SendDataByteCountSubTitle = new System.Windows.Forms.Label();
			this.txt_SendData = new System.Windows.Forms.TextBox();
			this.lbl_SendDataTitle = new System.Windows.Forms.Label();
			this.lblcmt_DirectInput01 = new System.Windows.Forms.Label();
			this.lblcmt_DirectInput02 = new System.Windows.Forms.Label();
			this.bt_Cancel = new System.Windows.Forms.Button();
			this.bt_OK = new System.Windows.Forms.Button();
			this.lblcmt_SendDataTitle = new System.Windows.Forms.Label();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.SuspendLayout();
			// 
			// lbl_SendDataByteCount
			// 
			this.lbl_SendDataByteCount.Location = new System.Drawing.Point(163, 42);
			this.lbl_SendDataByteCount.Name = "lbl_SendDataByteCount";
			this.lbl_SendDataByteCount.Size = new System.Drawing.Size(30, 16);
			this.lbl_SendDataByteCount.Text = "0";
			this.lbl_SendDataByteCount.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lbl_SendDataByteCountSubTitle
			// 
			this.lbl_SendDataByteCountSubTitle.Location = new System.Drawing.Point(193, 42);
			this.lbl_SendDataByteCountSubTitle.Name = "lbl_SendDataByteCountSubTitle";
			this.lbl_SendDataByteCountSubTitle.Size = new System.Drawing.Size(32, 16);
			this.lbl_SendDataByteCountSubTitle.Text = "byte";
			// 
			// txt_SendData
			// 
			this.txt_SendData.Location = new System.Drawing.Point(4, 58);
			this.txt_SendData.Name = "txt_SendData";
			this.txt_SendData.Size = new System.Drawing.Size(230, 23);
			this.txt_SendData.TabIndex = 1;
			this.txt_SendData.TextChanged += new System.EventHandler(this.txt_SendData_TextChanged);
			// 
			// lbl_SendDataTitle
			// 
			this.lbl_SendDataTitle.Location = new System.Drawing.Point(4, 26);
			this.lbl_SendDataTitle.Name = "lbl_SendDataTitle";
			this.lbl_SendDataTitle.Size = new System.Drawing.Size(80, 20);
			this.lbl_SendDataTitle.Text = "送信ﾃﾞｰﾀ：";
			// 
			// lblcmt_DirectInput01
			// 
			this.lblcmt_DirectInput01.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblcmt_DirectInput01.Location = new System.Drawing.Point(4, 82);
			this.lblcmt_DirectInput01.Name = "lblcmt_DirectInput01";
			this.lblcmt_DirectInput01.Size = new System.Drawing.Size(230, 30);
			this.lblcmt_DirectInput01.Text = "送信データは、16進文字列でSTX（02）からETX（03）、SUM、CR（0D）までを入力します。";
			// 
			// lblcmt_DirectInput02
			// 
			this.lblcmt_DirectInput02.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblcmt_DirectInput02.Location = new System.Drawing.Point(4, 112);
			this.lblcmt_DirectInput02.Name = "lblcmt_DirectInput02";
			this.lblcmt_DirectInput02.Size = new System.Drawing.Size(230, 20);
			this.lblcmt_DirectInput02.Text = "入力例：02 00 XX XX ... 03 XX 0D";
			// 
			// bt_Cancel
			// 
			this.bt_Cancel.Location = new System.Drawing.Point(164, 244);
			this.bt_Cancel.Name = "bt_Cancel";
			this.bt_Cancel.Size = new System.Drawing.Size(72, 20);
			this.bt_Cancel.TabIndex = 3;
			this.bt_Cancel.Text = "Cancel";
			// 
			// bt_OK
			// 
			this.bt_OK.Location = new System.Drawing.Point(86, 244);
			this.bt_OK.Name = "bt_OK";
			this.bt_OK.Size = new System.Drawing.Size(72, 20);
			this.bt_OK.TabIndex = 2;
			this.bt_OK.Text = "OK";
			// 
			// lblcmt_SendDataTitle
			// 
			this.lblcmt_SendDataTitle.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblcmt_SendDataTitle.Location = new System.Drawing.Point(4, 42);
			this.lblcmt_SendDataTitle.Name = "lblcmt_SendDataTitle";
			this.lblcmt_SendDataTitle.Size = new System.Drawing.Size(80, 16);
			this.lblcmt_SendDataTitle.Text = "（バイナリデータ）";
			// 
			// TR3DlgDirectInput
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.lblcmt_SendDataTitle);
			this.Controls.Add(this.bt_Cancel);
			this.Controls.Add(this.bt_OK);
			this.Controls.Add(this.lblcmt_DirectInput02);
			this.Controls.Add(this.lblcmt_DirectInput01);
			this.Controls.Add(this.lbl_SendDataByteCount);
			this.Controls.Add(this.lbl_SendDataByteCountSubTitle);
			this.Controls.Add(this.txt_SendData);
			this.Controls.Add(this.lbl_SendDataTitle);
			this.Menu = this.mainMenu1;
			this.Name = "TR3DlgDirectInput";
			this.Text = "DirectInput";
			this.Load += new System.EventHandler(this.TR3DlgDirectInput_Load);
			this.Closed += new System.EventHandler(this.TR3DlgDirectInput_Closed);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.TR3DlgDirectInput_Closing);
			this.ResumeLayout(false);
		}
		#endregion

		public DirectInputInfo ctrlDATA
		{
			get
			{
				// Data is read from the text box on every get, so the result reflects the latest
				// edit and not the value last assigned.
				p_ctrlDATA.Data = Data;
				return( p_ctrlDATA );
			}
			set
			{
				p_ctrlDATA = value;
				Data = p_ctrlDATA.Data;
			}
		}
		private string Data
		{
			get
			{
				// Only space characters are removed. For example, "02 00 03" becomes "020003",
				// while tabs and other whitespace stay in.
				return( txt_SendData.Text.Replace(" ","") );
			}
			set
			{
				txt_SendData.Text = value;
				return;
			}
		}
		//
		// 必要なデザイナ変数です。
		//
		private System.ComponentModel.IContainer components = null;
		private DirectInputInfo p_ctrlDATA;

		public TR3DlgDirectInput()
		{
			//
			// Windows Form デザイナ サポートに必要です。
			//
			InitializeComponent();

			// With Button.DialogResult set, clicking either button closes the dialog when it is
			// shown with ShowDialog, and the form's DialogResult takes that value.
			bt_OK.DialogResult = DialogResult.OK;
			bt_Cancel.DialogResult = DialogResult.Cancel;

			// This must run after InitializeComponent because it writes to the controls that
			// method creates.
			InitializeControl();
		}

		private void InitializeControl()
		{
			this.Text = "DirectInput";
			lbl_SendDataTitle.Text = "送信ﾃﾞｰﾀ：";
			lbl_SendDataByteCountSubTitle.Text = "byte";
			lblcmt_SendDataTitle.Text = "（ﾊﾞｲﾅﾘﾃﾞｰﾀ）";
			lblcmt_DirectInput01.Text = "送信ﾃﾞｰﾀは、16進文字列でSTX（02）からETX（03）、SUM、CR（0D）までを入力します。";
			lblcmt_DirectInput02.Text = "入力例：02 00 XX XX ... 03 XX 0D";
			bt_OK.Text = "OK";
			bt_Cancel.Text = "Cancel";
			Data = "";
			return;
		}

		private void TR3DlgDirectInput_Load(object sender, System.EventArgs e)
		{
		}

		private void TR3DlgDirectInput_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		private void TR3DlgDirectInput_Closed(object sender, System.EventArgs e)
		{
		}

		private void txt_SendData_TextChanged(object sender, System.EventArgs e)
		{
			// The count is the number of code page 932 bytes in the text without spaces, halved
			// because two hex digits make one byte. For example, "02 00 03" gives 6 / 2 = 3, and
			// an odd length rounds down, so "020" gives 1.
			lbl_SendDataByteCount.Text = ( System.Text.Encoding.GetEncoding(932).GetByteCount( txt_SendData.Text.Replace(" ","") ) / 2 ).ToString() ;
		}
	}
}
