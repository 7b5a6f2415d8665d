/*
 * Gathers a start block, a string of hex write data and a tag type for a single-block write.
 * Callers pass a WriteInputInfo in through ctrlDATA and read it back the same way; the private
 * StartBlock, Data and WriteTagType properties move each value between that object and its
 * control. The constructor builds the controls, then makes Cancel close the form on its own.
 * InitializeDialog then applies labels, the 0 to 255 block range and defaults. While the user
 * types, a label tracks the byte count, and OK closes with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LanmeTix
{
	/// <summary>
	/// Dialog that collects a start block, hex write data and tag type; callers read the result
	/// through ctrlDATA after OK.
	/// </summary>
	public class TR3DlgWriteSingleBlockBinary : System.Windows.Forms.Form
	{
		/// <summary>
		/// Both tag-type radio buttons sit in this one panel, so they form a single group where
		/// checking one clears the other.
		/// </summary>
		private System.Windows.Forms.Panel panel_TagType;
		private System.Windows.Forms.RadioButton rb_TagTypeOther;
		private System.Windows.Forms.RadioButton rb_TagTypeTagit;
		private System.Windows.Forms.Label lbl_TagTypeTitle;
		private System.Windows.Forms.Label lbl_WriteDataByteCount;
		private System.Windows.Forms.Label lbl_WriteDataByteCountSubTitle;
		private System.Windows.Forms.TextBox txt_WriteData;
		private System.Windows.Forms.Label lbl_WriteDataTitle;
		private System.Windows.Forms.NumericUpDown nud_StartBlock;
		private System.Windows.Forms.Label lbl_StartBlockTitle;
		private System.Windows.Forms.Button bt_Cancel;
		private System.Windows.Forms.Button bt_OK;
		private System.Windows.Forms.Label lblcmt_WriteDataTitle;
		private System.Windows.Forms.MainMenu mainMenu1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Setting pushes the object's values into the controls; getting copies the current control
		/// values back into the same object before returning it.
		/// </summary>
		public WriteInputInfo ctrlDATA
		{
			set
			{
				this.p_ctrlDATA = value;
				this.StartBlock = this.p_ctrlDATA.StartBlock;
				this.Data = this.p_ctrlDATA.Data;
				this.WriteTagType = this.p_ctrlDATA.WriteTagType;
			}
			get
			{
				this.p_ctrlDATA.StartBlock = this.StartBlock;
				this.p_ctrlDATA.Data = this.Data;
				this.p_ctrlDATA.WriteTagType = this.WriteTagType;
				return (this.p_ctrlDATA);
			}
		}
		/// <summary>
		/// Created up front so the ctrlDATA getter has an object to fill even if nothing was ever
		/// set. After a set, it is the caller's own instance, so reading ctrlDATA overwrites that
		/// caller object's fields.
		/// </summary>
		private WriteInputInfo p_ctrlDATA = new WriteInputInfo();

		private Byte StartBlock
		{
			set
			{
				// Values outside the spinner range fall back to Minimum, so the setter never
				// throws for an out-of-range block.
				if((value >= (Byte)this.nud_StartBlock.Minimum) && (value <= (Byte)this.nud_StartBlock.Maximum))
				{
					this.nud_StartBlock.Value = value;
				}
				else
				{
					this.nud_StartBlock.Value = (Byte)this.nud_StartBlock.Minimum;
				}
			}
			get
			{
				// The spinner range of 0 to 255 keeps this decimal-to-Byte cast within range.
				return (Byte)this.nud_StartBlock.Value;
			}
		}

		private String Data
		{
			set
			{
				this.txt_WriteData.Text = value;
			}
			get
			{
				// Spaces are stripped so the data may be typed in spaced groups such as "01 02
				// 03"; callers get "010203".
				return this.txt_WriteData.Text.Replace(" ","");
			}
		}

		private RFID_WriteTagType WriteTagType
		{
			set
			{
				// Any value other than TAG_IT or OTHERS leaves both buttons unchecked, and the
				// getter then reports OTHERS.
				this.rb_TagTypeTagit.Checked = ( (value==RFID_WriteTagType.TAG_IT) ? (true) : (false) );
				this.rb_TagTypeOther.Checked = ( (value==RFID_WriteTagType.Other) ? (true) : (false) );
			}
			get
			{
				return ( (this.rb_TagTypeTagit.Checked) ? (RFID_WriteTagType.TAG_IT) : (RFID_WriteTagType.Other) );
			}
		}

		public TR3DlgWriteSingleBlockBinary()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Cancel closes the dialog by itself; OK sets the result in bt_OK_Click instead.
			this.bt_Cancel.DialogResult= System.Windows.Forms.DialogResult.Cancel;

			// Must follow InitializeComponent because it writes to the controls created there. Its
			// texts replace the designer's, so the window title becomes "WriteSingleBlock".
			InitializeDialog();
		}

		private void InitializeDialog()
		{
			this.Text= "WriteSingleBlock";
			this.lbl_StartBlockTitle.Text= "開始ﾌﾞﾛｯｸ(0～)：";
			this.lbl_WriteDataTitle.Text= "書込みﾃﾞｰﾀ：";
			this.lbl_WriteDataByteCountSubTitle.Text= "byte";
			this.lbl_TagTypeTitle.Text= "RFﾀｸﾞの種類：";
			this.lblcmt_WriteDataTitle.Text= "（ﾊﾞｲﾅﾘﾃﾞｰﾀ）";
			this.rb_TagTypeTagit.Text= "Tagit-HFI";
			this.rb_TagTypeOther.Text= "その他";
			this.bt_OK.Text= "OK";
			this.bt_Cancel.Text= "Cancel";

			// Range is set before StartBlock is assigned, because the StartBlock setter checks
			// against these bounds.
			this.nud_StartBlock.Minimum= 0;
			this.nud_StartBlock.Maximum= 255;

			// Defaults go through the properties so they follow the same checks as values set by
			// callers: block 0, empty data and the Tagit button checked.
			this.StartBlock = (Byte)(this.nud_StartBlock.Minimum);
			this.Data = "";
			this.WriteTagType = RFID_WriteTagType.TAG_IT;
		}

		/// <summary>
		/// Wired to Load in InitializeComponent but has no body; Closing and Closed below are the
		/// same.
		/// </summary>
		private void TR3DlgWriteSingleBlockBinary_Load(object sender, System.EventArgs e)
		{
		}

		#region ControlEvents
		private void TR3DlgWriteSingleBlockBinary_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}
		private void TR3DlgWriteSingleBlockBinary_Closed(object sender, System.EventArgs e)
		{
		}
		private void txt_WriteData_TextChanged(object sender, System.EventArgs e)
		{
			// Counts hex digits, two per byte: "01 02 0" gives 5 characters and shows 2, since the
			// division truncates an odd digit.
			this.lbl_WriteDataByteCount.Text= Convert.ToString(System.Text.Encoding.GetEncoding(932).GetByteCount(this.txt_WriteData.Text.Replace(" ","")) / 2);
		}
		private void bt_OK_Click(object sender, System.EventArgs e)
		{
			// Sets the result here because bt_OK has no DialogResult of its own.
			this.DialogResult= System.Windows.Forms.DialogResult.OK;
		}
		#endregion

		#region Clean up any resources being used.
		/// <summary>
		/// Only the designer container is disposed here, and only when disposing is true. The base
		/// Form cleanup then runs in every case.
		/// </summary>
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
			this.panel_TagType = new System.Windows.Forms.Panel();
			this.rb_TagTypeOther = new System.Windows.Forms.RadioButton();
			this.rb_TagTypeTagit = new System.Windows.Forms.RadioButton();
			this.lbl_TagTypeTitle = new System.Windows.Forms.Label();
			this.lbl_WriteDataByteCount = new System.Windows.Forms.Label();
			this.lbl_WriteDataByteCountSubTitle = new System.Windows.Forms.Label();
			this.txt_WriteData = new System.Windows.Forms.TextBox();
			this.lbl_WriteDataTitle = new System.Windows.Forms.Label();
			this.nud_StartBlock = new System.Windows.Forms.NumericUpDown();
			this.lbl_StartBlockTitle = new System.Windows.Forms.Label();
			this.bt_Cancel = new System.Windows.Forms.Button();
			this.bt_OK = new System.Windows.Forms.Button();
			this.lblcmt_WriteDataTitle = new System.Windows.Forms.Label();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.panel_TagType.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel_TagType
			// 
			this.panel_TagType.Controls.Add(this.rb_TagTypeOther);
			this.panel_TagType.Controls.Add(this.rb_TagTypeTagit);
			this.panel_TagType.Location = new System.Drawing.Point(75, 128);
			this.panel_TagType.Name = "panel_TagType";
			this.panel_TagType.Size = new System.Drawing.Size(159, 25);
			// 
			// rb_TagTypeOther
			// 
			this.rb_TagTypeOther.Location = new System.Drawing.Point(88, 2);
			this.rb_TagTypeOther.Name = "rb_TagTypeOther";
			this.rb_TagTypeOther.Size = new System.Drawing.Size(68, 20);
			this.rb_TagTypeOther.TabIndex = 4;
			this.rb_TagTypeOther.Text = "その他";
			// 
			// rb_TagTypeTagit
			// 
			this.rb_TagTypeTagit.Location = new System.Drawing.Point(4, 2);
			this.rb_TagTypeTagit.Name = "rb_TagTypeTagit";
			this.rb_TagTypeTagit.Size = new System.Drawing.Size(87, 20);
			this.rb_TagTypeTagit.TabIndex = 3;
			this.rb_TagTypeTagit.Text = "Tagit-HFI";
			// 
			// lbl_TagTypeTitle
			// 
			this.lbl_TagTypeTitle.Location = new System.Drawing.Point(4, 110);
			this.lbl_TagTypeTitle.Name = "lbl_TagTypeTitle";
			this.lbl_TagTypeTitle.Size = new System.Drawing.Size(94, 20);
			this.lbl_TagTypeTitle.Text = "RFタグの種類：";
			// 
			// lbl_WriteDataByteCount
			// 
			this.lbl_WriteDataByteCount.Location = new System.Drawing.Point(167, 68);
			this.lbl_WriteDataByteCount.Name = "lbl_WriteDataByteCount";
			this.lbl_WriteDataByteCount.Size = new System.Drawing.Size(30, 16);
			this.lbl_WriteDataByteCount.Text = "0";
			this.lbl_WriteDataByteCount.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lbl_WriteDataByteCountSubTitle
			// 
			this.lbl_WriteDataByteCountSubTitle.Location = new System.Drawing.Point(197, 68);
			this.lbl_WriteDataByteCountSubTitle.Name = "lbl_WriteDataByteCountSubTitle";
			this.lbl_WriteDataByteCountSubTitle.Size = new System.Drawing.Size(37, 16);
			this.lbl_WriteDataByteCountSubTitle.Text = "byte";
			// 
			// txt_WriteData
			// 
			this.txt_WriteData.Location = new System.Drawing.Point(4, 84);
			this.txt_WriteData.Name = "txt_WriteData";
			this.txt_WriteData.Size = new System.Drawing.Size(231, 23);
			this.txt_WriteData.TabIndex = 2;
			this.txt_WriteData.TextChanged += new System.EventHandler(this.txt_WriteData_TextChanged);
			// 
			// lbl_WriteDataTitle
			// 
			this.lbl_WriteDataTitle.Location = new System.Drawing.Point(4, 54);
			this.lbl_WriteDataTitle.Name = "lbl_WriteDataTitle";
			this.lbl_WriteDataTitle.Size = new System.Drawing.Size(94, 20);
			this.lbl_WriteDataTitle.Text = "書込みﾃﾞｰﾀ：";
			// 
			// nud_StartBlock
			// 
			this.nud_StartBlock.Location = new System.Drawing.Point(120, 28);
			this.nud_StartBlock.Maximum = new decimal(new int[] {
				                                                    255,
				                                                    0,
				                                                    0,
				                                                    0});
			this.nud_StartBlock.Name = "nud_StartBlock";
			this.nud_StartBlock.Size = new System.Drawing.Size(80, 24);
			this.nud_StartBlock.TabIndex = 1;
			// 
			// lbl_StartBlockTitle
			// 
			this.lbl_StartBlockTitle.Location = new System.Drawing.Point(4, 30);
			this.lbl_StartBlockTitle.Name = "lbl_StartBlockTitle";
			this.lbl_StartBlockTitle.Size = new System.Drawing.Size(119, 20);
			this.lbl_StartBlockTitle.Text = "開始ブロック(0～)：";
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
			this.bt_OK.Click += new System.EventHandler(this.bt_OK_Click);
			// 
			// lblcmt_WriteDataTitle
			// 
			this.lblcmt_WriteDataTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblcmt_WriteDataTitle.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblcmt_WriteDataTitle.Location = new System.Drawing.Point(4, 68);
			this.lblcmt_WriteDataTitle.Name = "lblcmt_WriteDataTitle";
			this.lblcmt_WriteDataTitle.Size = new System.Drawing.Size(75, 15);
			this.lblcmt_WriteDataTitle.Text = "（ﾊﾞｲﾅﾘﾃﾞｰﾀ）";
			// 
			// TR3DlgWriteSingleBlockBinary
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.lblcmt_WriteDataTitle);
			this.Controls.Add(this.bt_Cancel);
			this.Controls.Add(this.bt_OK);
			this.Controls.Add(this.panel_TagType);
			this.Controls.Add(this.lbl_TagTypeTitle);
			this.Controls.Add(this.lbl_WriteDataByteCount);
			this.Controls.Add(this.lbl_WriteDataByteCountSubTitle);
			this.Controls.Add(this.txt_WriteData);
			this.Controls.Add(this.lbl_WriteDataTitle);
			this.Controls.Add(this.nud_StartBlock);
			this.Controls.Add(this.lbl_StartBlockTitle);
			this.Menu = this.mainMenu1;
			this.Name = "TR3DlgWriteSingleBlockBinary";
			this.Text = "WriteSingleBlockBinary";
			this.Load += new System.EventHandler(this.TR3DlgWriteSingleBlockBinary_Load);
			this.Closed += new System.EventHandler(this.TR3DlgWriteSingleBlockBinary_Closed);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.TR3DlgWriteSingleBlockBinary_Closing);
			this.panel_TagType.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
