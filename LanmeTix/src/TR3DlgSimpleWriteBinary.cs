/*
 * Dialog that takes the data for a variable-length write as text and shows, while the user types,
 * how many bytes it stands for at two characters per byte. A caller assigns a SimpleWriteInfo
 * through ctrlDATA, which puts its Data string into the text box. Reading ctrlDATA copies the box
 * text, with spaces removed, back into the stored object and returns it. OK and Cancel close the
 * dialog with the matching DialogResult.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace LanmeTix
{
	/* SimpleWriteBinary Dialog की व्याख्या / SimpleWriteBinary डायलॉग की व्याख्या */
	public class TR3DlgSimpleWriteBinary : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblcmt_SimpleWrite02;
		private System.Windows.Forms.Label lblcmt_SimpleWrite01;
		private System.Windows.Forms.Button bt_Cancel;
		private System.Windows.Forms.Button bt_OK;
		private System.Windows.Forms.Label lbl_WriteDataByteCount;
		private System.Windows.Forms.Label lbl_WriteDataByteCountSubTitle;
		private System.Windows.Forms.TextBox txt_WriteData;
		private System.Windows.Forms.Label lbl_WriteDataTitle;
		private System.Windows.Forms.Label lblcmt_WriteDataTitle;

		private System.Windows.Forms.MainMenu mainMenu1;

		/* p_ctrlDATA को व्याख्या・सेट / p_ctrlDATA की व्याख्या और सेट */
		public SimpleWriteInfo ctrlDATA
		{
			set {
				p_ctrlDATA = value;
				this.Data = p_ctrlDATA.Data;
			}
			get {
				// Each read refreshes the stored object from the text box, so edits made in the
				// dialog replace the string that was passed in.
				p_ctrlDATA.Data = this.Data;
				return p_ctrlDATA;
			}
		}

		/* Data की व्याख्या・सेट / Data की व्याख्या और सेट */
		private string Data
		{
			set { 
				this.txt_WriteData.Text = value; 
			}
			get { 
				// Only plain spaces are stripped, so "0A 1B" comes back as "0A1B"; tabs or other
				// whitespace stay.
				return this.txt_WriteData.Text.Replace(" ", "");
			}
		}

		private SimpleWriteInfo p_ctrlDATA = new SimpleWriteInfo();

		private System.ComponentModel.IContainer components = null;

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
			this.lblcmt_SimpleWrite02 = new System.Windows.Forms.Label();
			this.lblcmt_SimpleWrite01 = new System.Windows.Forms.Label();
			this.bt_Cancel = new System.Windows.Forms.Button();
			this.bt_OK = new System.Windows.Forms.Button();
			this.lbl_WriteDataByteCount = new System.Windows.Forms.Label();
			this.lbl_WriteDataByteCountSubTitle = new System.Windows.Forms.Label();
			this.txt_WriteData = new System.Windows.Forms.TextBox();
			this.lbl_WriteDataTitle = new System.Windows.Forms.Label();
			this.lblcmt_WriteDataTitle = new System.Windows.Forms.Label();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.SuspendLayout();
			// 
			// lblcmt_SimpleWrite02
			// 
			this.lblcmt_SimpleWrite02.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblcmt_SimpleWrite02.Location = new System.Drawing.Point(4, 112);
			this.lblcmt_SimpleWrite02.Name = "lblcmt_SimpleWrite02";
			this.lblcmt_SimpleWrite02.Size = new System.Drawing.Size(230, 18);
			this.lblcmt_SimpleWrite02.Text = "書込み可能な最大データ長は249バイトです。";
			// 
			// lblcmt_SimpleWrite01
			// 
			this.lblcmt_SimpleWrite01.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblcmt_SimpleWrite01.Location = new System.Drawing.Point(4, 82);
			this.lblcmt_SimpleWrite01.Name = "lblcmt_SimpleWrite01";
			this.lblcmt_SimpleWrite01.Size = new System.Drawing.Size(230, 30);
			this.lblcmt_SimpleWrite01.Text = "TR3シリーズ独自のフォーマットで可変長データの書込みを行います。";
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
			// lbl_WriteDataByteCount
			// 
			this.lbl_WriteDataByteCount.Location = new System.Drawing.Point(171, 42);
			this.lbl_WriteDataByteCount.Name = "lbl_WriteDataByteCount";
			this.lbl_WriteDataByteCount.Size = new System.Drawing.Size(33, 16);
			this.lbl_WriteDataByteCount.Text = "0";
			this.lbl_WriteDataByteCount.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lbl_WriteDataByteCountSubTitle
			// 
			this.lbl_WriteDataByteCountSubTitle.Location = new System.Drawing.Point(203, 42);
			this.lbl_WriteDataByteCountSubTitle.Name = "lbl_WriteDataByteCountSubTitle";
			this.lbl_WriteDataByteCountSubTitle.Size = new System.Drawing.Size(31, 16);
			this.lbl_WriteDataByteCountSubTitle.Text = "byte";
			// 
			// txt_WriteData
			// 
			this.txt_WriteData.Location = new System.Drawing.Point(4, 58);
			this.txt_WriteData.Name = "txt_WriteData";
			this.txt_WriteData.Size = new System.Drawing.Size(231, 23);
			this.txt_WriteData.TabIndex = 1;
			this.txt_WriteData.TextChanged += new System.EventHandler(this.txt_WriteData_TextChanged);
			// 
			// lbl_WriteDataTitle
			// 
			this.lbl_WriteDataTitle.Location = new System.Drawing.Point(4, 26);
			this.lbl_WriteDataTitle.Name = "lbl_WriteDataTitle";
			this.lbl_WriteDataTitle.Size = new System.Drawing.Size(88, 20);
			this.lbl_WriteDataTitle.Text = "書込みﾃﾞｰﾀ：";
			// 
			// lblcmt_WriteDataTitle
			// 
			this.lblcmt_WriteDataTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblcmt_WriteDataTitle.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblcmt_WriteDataTitle.Location = new System.Drawing.Point(6, 42);
			this.lblcmt_WriteDataTitle.Name = "lblcmt_WriteDataTitle";
			this.lblcmt_WriteDataTitle.Size = new System.Drawing.Size(75, 15);
			this.lblcmt_WriteDataTitle.Text = "（ﾊﾞｲﾅﾘﾃﾞｰﾀ）";
			// 
			// TR3DlgSimpleWriteBinary / TR3DlgSimpleWriteBinary
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.lblcmt_WriteDataTitle);
			this.Controls.Add(this.lblcmt_SimpleWrite02);
			this.Controls.Add(this.lblcmt_SimpleWrite01);
			this.Controls.Add(this.bt_Cancel);
			this.Controls.Add(this.bt_OK);
			this.Controls.Add(this.lbl_WriteDataByteCount);
			this.Controls.Add(this.lbl_WriteDataByteCountSubTitle);
			this.Controls.Add(this.txt_WriteData);
			this.Controls.Add(this.lbl_WriteDataTitle);
			this.Menu = this.mainMenu1;
			this.Name = "TR3DlgSimpleWriteBinary";
			this.Text = "SimpleWriteBinary";
			this.Load += new System.EventHandler(this.TR3DlgSimpleWriteBinary_Load);
			this.Closed += new System.EventHandler(this.TR3DlgSimpleWriteBinary_Closed);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.TR3DlgSimpleWriteBinary_Closing);
			this.ResumeLayout(false);
		}

		/* TR3DlgSimpleWriteBinary डायलॉग कंस्ट्रक्टर */
		public TR3DlgSimpleWriteBinary()
		{
			// This creates the controls before the DialogResult assignments touch them.
			InitializeComponent();

			/* OK, Cancel बटन की प्रतिक्रियाएं निर्धारित */
			this.bt_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bt_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;

			/* कंट्रोल प्रारंभिक / कंट्रोल प्रारंभिक / कंट्रोल प्रारंभिक */
			InitializeControl();
		}

		/* कंट्रोल प्रारंभिक / कंट्रोल प्रारंभिक / कंट्रोल प्रारंभिक */
		private void InitializeControl()
		{
			this.Text = "SimpleWrite";
			
			this.lbl_WriteDataTitle.Text = "書込みﾃﾞｰﾀ：";         /* "लिखें डेटा" / "लिखें डेटा" / "लिखें डेटा" */
			this.lbl_WriteDataByteCountSubTitle.Text = "byte";
			this.lblcmt_WriteDataTitle.Text = "（ﾊﾞｲﾅﾘﾃﾞｰﾀ）";
			
			this.lblcmt_SimpleWrite01.Text = "TR3ｼﾘｰｽﾞ独自のﾌｫｰﾏｯﾄで可変長ﾃﾞｰﾀの書込みを行います。";
			this.lblcmt_SimpleWrite02.Text = "書込み可能な最大ﾃﾞｰﾀ長は249ﾊﾞｲﾄです。";
			
			this.bt_OK.Text = "OK";
			this.bt_Cancel.Text = "Cancel";

			// Starts the box empty so the byte count label keeps its initial "0".
			this.Data = "";
		}

		private void TR3DlgSimpleWriteBinary_Load(object sender, System.EventArgs e)
		{
		}

		private void TR3DlgSimpleWriteBinary_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		private void TR3DlgSimpleWriteBinary_Closed(object sender, System.EventArgs e)
		{
		}

		private void txt_WriteData_TextChanged(object sender, System.EventArgs e)
		{
			// Takes the byte count of the space-stripped text in code page 932 and halves it with
			// integer division: "0A 1B" becomes "0A1B", which is 4 bytes, shown as 2; an odd "0A1"
			// gives 3, shown as 1. Double-byte characters count as 2 each.
			this.lbl_WriteDataByteCount.Text = Convert.ToString(System.Text.Encoding.GetEncoding(932).GetByteCount(this.txt_WriteData.Text.Replace(" ", "")) / 2);

		}

	}
}
