/*
 * A Windows Forms dialog that edits one block write: a start block number, a data string and an RF
 * tag type. Callers load and read these through ctrlDATA, whose getter and setter copy between the
 * stored WriteInputInfo and the controls via three private properties. The constructor builds the
 * controls, makes Cancel return DialogResult.Cancel, and sets defaults. The OK handler sets
 * DialogResult.OK, and a byte count label is refreshed whenever the data text changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanmeTix
{
	public class TR3DlgWriteSingleBlock : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lbl_WriteDataByteCount;
		private System.Windows.Forms.Label lbl_WriteDataByteCountSubTitle;
		private System.Windows.Forms.TextBox txt_WriteData;
		private System.Windows.Forms.Label lbl_WriteDataTitle;
		private System.Windows.Forms.NumericUpDown nud_StartBlock;
		private System.Windows.Forms.Label lbl_StartBlockTitle;
		private System.Windows.Forms.Button bt_Cancel;
		private System.Windows.Forms.Button bt_OK;
		private System.Windows.Forms.Label lbl_TagTypeTitle;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Panel panel_TagType;
		private System.Windows.Forms.RadioButton rb_TagTypeTagit;
		private System.Windows.Forms.RadioButton rb_TagTypeOther;
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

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
			this.nud_StartBlock = new System.Windows.Forms.NumericUpDown();
			this.lbl_StartBlockTitle = new System.Windows.Forms.Label();
			this.bt_Cancel = new System.Windows.Forms.Button();
			this.bt_OK = new System.Windows.Forms.Button();
			this.lbl_TagTypeTitle = new System.Windows.Forms.Label();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.panel_TagType = new System.Windows.Forms.Panel();
			this.rb_TagTypeOther = new System.Windows.Forms.RadioButton();
			this.rb_TagTypeTagit = new System.Windows.Forms.RadioButton();
			this.panel_TagType.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbl_WriteDataByteCount
			// 
			this.lbl_WriteDataByteCount.Location = new System.Drawing.Point(165, 54);
			this.lbl_WriteDataByteCount.Name = "lbl_WriteDataByteCount";
			this.lbl_WriteDataByteCount.Size = new System.Drawing.Size(30, 16);
			this.lbl_WriteDataByteCount.Text = "0";
			this.lbl_WriteDataByteCount.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lbl_WriteDataByteCountSubTitle
			// 
			this.lbl_WriteDataByteCountSubTitle.Location = new System.Drawing.Point(195, 54);
			this.lbl_WriteDataByteCountSubTitle.Name = "lbl_WriteDataByteCountSubTitle";
			this.lbl_WriteDataByteCountSubTitle.Size = new System.Drawing.Size(36, 16);
			this.lbl_WriteDataByteCountSubTitle.Text = "byte";
			// 
			// txt_WriteData
			// 
			this.txt_WriteData.Location = new System.Drawing.Point(4, 70);
			this.txt_WriteData.Name = "txt_WriteData";
			this.txt_WriteData.Size = new System.Drawing.Size(231, 21);
			this.txt_WriteData.TabIndex = 2;
			this.txt_WriteData.TextChanged += new System.EventHandler(this.txt_WriteData_TextChanged);
			// 
			// lbl_WriteDataTitle
			// 
			this.lbl_WriteDataTitle.Location = new System.Drawing.Point(4, 54);
			this.lbl_WriteDataTitle.Name = "lbl_WriteDataTitle";
			this.lbl_WriteDataTitle.Size = new System.Drawing.Size(92, 20);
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
			this.nud_StartBlock.Size = new System.Drawing.Size(80, 22);
			this.nud_StartBlock.TabIndex = 1;
			// 
			// lbl_StartBlockTitle
			// 
			this.lbl_StartBlockTitle.Location = new System.Drawing.Point(4, 30);
			this.lbl_StartBlockTitle.Name = "lbl_StartBlockTitle";
			this.lbl_StartBlockTitle.Size = new System.Drawing.Size(118, 20);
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
			// lbl_TagTypeTitle
			// 
			this.lbl_TagTypeTitle.Location = new System.Drawing.Point(4, 98);
			this.lbl_TagTypeTitle.Name = "lbl_TagTypeTitle";
			this.lbl_TagTypeTitle.Size = new System.Drawing.Size(100, 20);
			this.lbl_TagTypeTitle.Text = "RFタグの種類：";
			// 
			// panel_TagType
			// 
			this.panel_TagType.Controls.Add(this.rb_TagTypeOther);
			this.panel_TagType.Controls.Add(this.rb_TagTypeTagit);
			this.panel_TagType.Location = new System.Drawing.Point(91, 94);
			this.panel_TagType.Name = "panel_TagType";
			this.panel_TagType.Size = new System.Drawing.Size(144, 24);
			// 
			// rb_TagTypeOther
			// 
			this.rb_TagTypeOther.Location = new System.Drawing.Point(80, 3);
			this.rb_TagTypeOther.Name = "rb_TagTypeOther";
			this.rb_TagTypeOther.Size = new System.Drawing.Size(61, 20);
			this.rb_TagTypeOther.TabIndex = 4;
			this.rb_TagTypeOther.Text = "その他";
			// 
			// rb_TagTypeTagit
			// 
			this.rb_TagTypeTagit.Location = new System.Drawing.Point(3, 3);
			this.rb_TagTypeTagit.Name = "rb_TagTypeTagit";
			this.rb_TagTypeTagit.Size = new System.Drawing.Size(80, 20);
			this.rb_TagTypeTagit.TabIndex = 3;
			this.rb_TagTypeTagit.Text = "Tagit-HFI";
			// 
			// TR3DlgWriteSingleBlock
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.panel_TagType);
			this.Controls.Add(this.lbl_TagTypeTitle);
			this.Controls.Add(this.lbl_WriteDataByteCount);
			this.Controls.Add(this.lbl_WriteDataByteCountSubTitle);
			this.Controls.Add(this.txt_WriteData);
			this.Controls.Add(this.lbl_WriteDataTitle);
			this.Controls.Add(this.nud_StartBlock);
			this.Controls.Add(this.lbl_StartBlockTitle);
			this.Controls.Add(this.bt_Cancel);
			this.Controls.Add(this.bt_OK);
			this.Menu = this.mainMenu1;
			this.Name = "TR3DlgWriteSingleBlock";
			this.Text = "WriteSingleBlock";
			this.Load += new System.EventHandler(this.TR3DlgWriteSingleBlock_Load);
			this.Closed += new System.EventHandler(this.TR3DlgWriteSingleBlock_Closed);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.TR3DlgWriteSingleBlock_Closing);
			this.panel_TagType.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region プロパティ

		/// <summary>
		/// CTRLのデータ
		/// </summary>
		public WriteInputInfo ctrlDATA   
		{   
			// Copies the current control values into p_ctrlDATA before returning it, so a read
			// after the dialog closes reflects what the user entered.
			get
			{
				p_ctrlDATA.StartBlock  = StartBlock;
				p_ctrlDATA.Data  = Data;
				p_ctrlDATA.WriteTagType  = WriteTagType;
				return p_ctrlDATA;
			}   
			set 
			{
				// The stored object is kept as well, so the getter later refreshes that same
				// stored value.
				p_ctrlDATA  = value;
				StartBlock = p_ctrlDATA.StartBlock;
				Data = p_ctrlDATA.Data;
				WriteTagType = p_ctrlDATA.WriteTagType;
			}			
		}

		/// <summary>
		/// 開始ブロック
		/// </summary>
		private byte StartBlock
		{
			get
			{
				// The Maximum of 255 set in InitializeDialog keeps this cast within byte range.
				return (byte)nud_StartBlock.Value;
			}
			set
			{
				// With the 0–255 range, every byte passes this check (for example, 7 shows as 7),
				// so the else branch applies only if the range is narrowed.
				if(value >= nud_StartBlock.Minimum && value <= nud_StartBlock.Maximum)
				{
					nud_StartBlock.Value = (decimal)value;
				}
				else
				{
					nud_StartBlock.Value = nud_StartBlock.Minimum;
				}
			}
		}

		/// <summary>
		/// 書き込みデータテキスト
		/// </summary>
		private string Data
		{
			get
			{
				return txt_WriteData.Text;
			}
			set
			{
				txt_WriteData.Text = value;
			}
		}

		/// <summary>
		/// RFタグのタイプ
		/// </summary>
		private RFID_WriteTagType WriteTagType
		{
			get
			{
				// Only the Tag-it button yields 0x01; "その他" checked, or neither button checked,
				// yields 0x00.
				return (RFID_WriteTagType)((rb_TagTypeTagit.Checked == true) ? 0x01 : 0x00);
			}
			set
			{
				// Both buttons are set explicitly, so a value equal to neither 0x00 nor TAG_IT
				// clears both, and the getter then reports 0x00.
				rb_TagTypeOther.Checked = ((value == 0x00) ? true : false);
				rb_TagTypeTagit.Checked = ((value == RFID_WriteTagType.TAG_IT) ? true : false);
			}
		}

		#endregion


		#region コンポーネント デザイナ変数
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Created up front so the ctrlDATA getter has an object to fill even if the setter is
		/// never called.
		/// </summary>
		private WriteInputInfo p_ctrlDATA   = new WriteInputInfo();
		#endregion

		/// <summary>
		/// TR3DlgWriteSingleBlockのコンストラクタ
		/// </summary>
		public TR3DlgWriteSingleBlock()
		{
			// このメンバは、Windows フォーム デザイナで必要です。
			InitializeComponent();
			// ボタンのダイアログ結果を設定します
			bt_Cancel.DialogResult = DialogResult.Cancel;

			// ダイアログ等の初期化
			InitializeDialog();
		}

		/// <summary>
		/// ダイアログ等の初期化
		/// </summary>
		private void InitializeDialog()
		{
			// 各表示文字の初期化
			this.Text = "WriteSingleBlock";
			lbl_StartBlockTitle.Text = "開始ﾌﾞﾛｯｸ(0～)：";
			lbl_WriteDataTitle.Text = "書込みﾃﾞｰﾀ：";
			lbl_WriteDataByteCountSubTitle.Text = "byte";
			lbl_TagTypeTitle.Text = "RFﾀｸﾞの種類：";
			rb_TagTypeTagit.Text = "Tagit-HFI";
			rb_TagTypeOther.Text = "その他";
			bt_OK.Text = "OK";
			bt_Cancel.Text = "Cancel";

			// 各データの初期化
			nud_StartBlock.Minimum = 0;
			nud_StartBlock.Maximum = 255;
			// The range is set first so the StartBlock setter checks against 0–255.
			StartBlock = (byte)nud_StartBlock.Minimum;
			Data = "";
			WriteTagType = RFID_WriteTagType.TAG_IT;
		}

		#region フォームイベント
		private void TR3DlgWriteSingleBlock_Load(object sender, System.EventArgs e)
		{
		}

		private void TR3DlgWriteSingleBlock_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		private void TR3DlgWriteSingleBlock_Closed(object sender, System.EventArgs e)
		{
		}
		#endregion

		#region コントロールイベント
		/// <summary>
		/// 書き込みデータのバイトカウントをセットする
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txt_WriteData_TextChanged(object sender, System.EventArgs e)
		{
			// Shows the length in code page 932 (Shift_JIS) bytes, not characters: "AB" counts 2,
			// a full-width "あ" counts 2, and a half-width "ｱ" counts 1.
			lbl_WriteDataByteCount.Text = Convert.ToString(System.Text.Encoding.GetEncoding(932).GetByteCount(txt_WriteData.Text));
		}
		#endregion

		#region ボタンイベント
		// OK ボタン
		private void bt_OK_Click(object sender, System.EventArgs e)
		{
			// ダイアログの結果
			// このコードが実行されると、フォームは閉じられます
			DialogResult = DialogResult.OK;
		}
		#endregion
	}
}
