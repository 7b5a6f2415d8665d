/*
 * A dialog where the user types a string to write, sees its byte count update as they type, and
 * returns it through a SimpleWriteInfo object. A caller sets ctrlDATA before showing the dialog,
 * which fills the text box. Reading ctrlDATA afterwards copies the edited text back into that same
 * stored object. The OK and Cancel buttons set the matching DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LanmeTix
{
	public class TR3DlgSimpleWrite : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lbl_WriteDataByteCount;
		private System.Windows.Forms.Label lbl_WriteDataByteCountSubTitle;
		private System.Windows.Forms.TextBox txt_WriteData;
		private System.Windows.Forms.Label lbl_WriteDataTitle;
		private System.Windows.Forms.Button bt_Cancel;
		private System.Windows.Forms.Button bt_OK;
		private System.Windows.Forms.Label lblcmt_SimpleWrite01;
		private System.Windows.Forms.Label lblcmt_SimpleWrite02;
		private System.Windows.Forms.MainMenu mainMenu1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The setter keeps the object and loads its Data into the text box. The getter first
		/// writes the current text back into the stored object, so reading this property commits
		/// the user's edit.
		/// </summary>
		public SimpleWriteInfo ctrlDATA
		{
			set
			{
				this.p_ctrlDATA = value;
				this.Data = this.p_ctrlDATA.Data;
			}
			get
			{
				this.p_ctrlDATA.Data = this.Data;
				return (this.p_ctrlDATA);
			}
		}
		private SimpleWriteInfo p_ctrlDATA = new SimpleWriteInfo();

		/// <summary>
		/// The text box itself holds the value, with no separate field.
		/// </summary>
		private String Data
		{
			set
			{
				this.txt_WriteData.Text = value;
			}
			get
			{
				return this.txt_WriteData.Text;
			}
		}

		public TR3DlgSimpleWrite()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// These must be set after InitializeComponent, once the buttons exist.
			this.bt_OK.DialogResult= System.Windows.Forms.DialogResult.OK;
			this.bt_Cancel.DialogResult= System.Windows.Forms.DialogResult.Cancel;

			InitializeControl();
		}

		private void InitializeControl()
		{
			this.Text= "SimpleWrite";
			this.lbl_WriteDataTitle.Text= "書込みﾃﾞｰﾀ：";
			this.lbl_WriteDataByteCountSubTitle.Text= "byte";
			this.lblcmt_SimpleWrite01.Text= "TR3ｼﾘｰｽﾞ独自のﾌｫｰﾏｯﾄで可変長ﾃﾞｰﾀの書込みを行います。";
			this.lblcmt_SimpleWrite02.Text= "書込み可能な最大ﾃﾞｰﾀ長は249ﾊﾞｲﾄです。";
			this.bt_OK.Text= "OK";
			this.bt_Cancel.Text= "Cancel";

			this.Data = "";
		}

		private void TR3DlgSimpleWrite_Load(object sender, System.EventArgs e)
		{
		}

		#region ControlEvents
		private void TR3DlgSimpleWrite_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}
		private void TR3DlgSimpleWrite_Closed(object sender, System.EventArgs e)
		{
		}
		private void txt_WriteData_TextChanged(object sender, System.EventArgs e)
		{
			// Counts bytes in code page 932 (Shift JIS), not characters. For example, "ｱA" gives 2
			// and "あ" gives 2. This count is what the 249-byte limit shown in the label refers to.
			this.lbl_WriteDataByteCount.Text= Convert.ToString(System.Text.Encoding.GetEncoding(932).GetByteCount(this.txt_WriteData.Text));
		}
		#endregion

		#region Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lbl_WriteDataByteCount = new System.Windows.Forms.Label();
			this.lbl_WriteDataByteCountSubTitle = new System.Windows.Forms.Label();
			this.txt_WriteData = new System.Windows.Forms.TextBox();
			this.lbl_WriteDataTitle = new System.Windows.Forms.Label();
			this.bt_Cancel = new System.Windows.Forms.Button();
			this.bt_OK = new System.Windows.Forms.Button();
			this.lblcmt_SimpleWrite01 = new System.Windows.Forms.Label();
			this.lblcmt_SimpleWrite02 = new System.Windows.Forms.Label();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.SuspendLayout();
			// 
			// lbl_WriteDataByteCount
			// 
			this.lbl_WriteDataByteCount.Location = new System.Drawing.Point(169, 26);
			this.lbl_WriteDataByteCount.Name = "lbl_WriteDataByteCount";
			this.lbl_WriteDataByteCount.Size = new System.Drawing.Size(30, 16);
			this.lbl_WriteDataByteCount.Text = "0";
			this.lbl_WriteDataByteCount.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lbl_WriteDataByteCountSubTitle
			// 
			this.lbl_WriteDataByteCountSubTitle.Location = new System.Drawing.Point(199, 26);
			this.lbl_WriteDataByteCountSubTitle.Name = "lbl_WriteDataByteCountSubTitle";
			this.lbl_WriteDataByteCountSubTitle.Size = new System.Drawing.Size(35, 16);
			this.lbl_WriteDataByteCountSubTitle.Text = "byte";
			// 
			// txt_WriteData
			// 
			this.txt_WriteData.Location = new System.Drawing.Point(4, 42);
			this.txt_WriteData.Name = "txt_WriteData";
			this.txt_WriteData.Size = new System.Drawing.Size(231, 23);
			this.txt_WriteData.TabIndex = 1;
			this.txt_WriteData.TextChanged += new System.EventHandler(this.txt_WriteData_TextChanged);
			// 
			// lbl_WriteDataTitle
			// 
			this.lbl_WriteDataTitle.Location = new System.Drawing.Point(4, 26);
			this.lbl_WriteDataTitle.Name = "lbl_WriteDataTitle";
			this.lbl_WriteDataTitle.Size = new System.Drawing.Size(89, 20);
			this.lbl_WriteDataTitle.Text = "書込みﾃﾞｰﾀ：";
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
			// lblcmt_SimpleWrite01
			// 
			this.lblcmt_SimpleWrite01.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblcmt_SimpleWrite01.Location = new System.Drawing.Point(4, 66);
			this.lblcmt_SimpleWrite01.Name = "lblcmt_SimpleWrite01";
			this.lblcmt_SimpleWrite01.Size = new System.Drawing.Size(230, 30);
			this.lblcmt_SimpleWrite01.Text = "TR3シリーズ独自のフォーマットで可変長データの書込みを行います。";
			// 
			// lblcmt_SimpleWrite02
			// 
			this.lblcmt_SimpleWrite02.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblcmt_SimpleWrite02.Location = new System.Drawing.Point(4, 96);
			this.lblcmt_SimpleWrite02.Name = "lblcmt_SimpleWrite02";
			this.lblcmt_SimpleWrite02.Size = new System.Drawing.Size(230, 18);
			this.lblcmt_SimpleWrite02.Text = "書込み可能な最大データ長は249バイトです。";
			// 
			// TR3DlgSimpleWrite
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.lblcmt_SimpleWrite02);
			this.Controls.Add(this.lblcmt_SimpleWrite01);
			this.Controls.Add(this.bt_Cancel);
			this.Controls.Add(this.bt_OK);
			this.Controls.Add(this.lbl_WriteDataByteCount);
			this.Controls.Add(this.lbl_WriteDataByteCountSubTitle);
			this.Controls.Add(this.txt_WriteData);
			this.Controls.Add(this.lbl_WriteDataTitle);
			this.Menu = this.mainMenu1;
			this.Name = "TR3DlgSimpleWrite";
			this.Text = "SimpleWrite";
			this.Load += new System.EventHandler(this.TR3DlgSimpleWrite_Load);
			this.Closed += new System.EventHandler(this.TR3DlgSimpleWrite_Closed);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.TR3DlgSimpleWrite_Closing);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
