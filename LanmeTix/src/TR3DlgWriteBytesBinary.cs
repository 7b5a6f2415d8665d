/*
 * A modal form collects a start block (0 to 255) and a write-data string, and passes both in and
 * out through ctrlDATA as a WriteInputInfo. The constructor builds the controls, then
 * InitializeDialog sets the labels, range and empty defaults. Setting ctrlDATA stores the object
 * and copies its fields into the controls. Reading ctrlDATA copies the current control values back
 * into that same stored object. While the user types, the label beside the text box shows half the
 * Shift-JIS byte count of the text without spaces. OK and Cancel close the dialog with the
 * matching DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
namespace LanmeTix
{
	/// <summary>
	/// ﾊﾞｲﾅﾘｰﾃﾞｰﾀ書込みﾀﾞｲｱﾛｸﾞﾎﾞｯｸｽｸﾗｽです。
	/// </summary>
	#region TR3DlgWriteBytesBinaryｸﾗｽ継承確認
	public class TR3DlgWriteBytesBinary : System.Windows.Forms.Form
	#endregion
	{
		#region TR3DlgWriteBytesBinaryｸﾗｽﾌﾟﾛﾊﾟﾃｨ定義
        /// <summary>
        /// ﾃﾞｰﾀ書込みｺﾝﾄﾛｰﾙ状態を取得/設定します。
        /// </summary>
        public WriteInputInfo ctrlDATA
        {
            // The getter writes the current control values into the stored instance and returns
            // that instance. An object passed to the setter earlier is therefore changed by this
            // getter.
            get
            {
                // 開始ﾌﾞﾛｯｸを設定する
                p_ctrlDATA.StartBlock = StartBlock;
                // ﾃﾞｰﾀを設定する
                p_ctrlDATA.Data = Data;
                return (p_ctrlDATA);
            }
            set
            {
                p_ctrlDATA = value;
                // This goes through the StartBlock setter, which replaces an out-of-range value
                // with the minimum.
                StartBlock = p_ctrlDATA.StartBlock;
                Data = p_ctrlDATA.Data;
            }
        }
        /// <summary>
        /// 開始ﾌﾞﾛｯｸを取得/設定します。
        /// </summary>
        private byte StartBlock
        {
            get
            {
                // The up-down range is 0 to 255, so the decimal value always fits in a byte.
                return ((byte)nud_StartBlock.Value);
            }
            set
            {
                // An out-of-range value is reset to Minimum instead of being clamped to the nearer
                // bound. With the range 0 to 255, no byte value reaches this branch; it matters
                // only if the limits are narrowed.
                if (value < (byte)nud_StartBlock.Minimum ||
                    value > (byte)nud_StartBlock.Maximum)
                {
                    nud_StartBlock.Value = (decimal)((byte)nud_StartBlock.Minimum);
                }
                else
                {
                    nud_StartBlock.Value = (decimal)value;
                }
            }
        }
        /// <summary>
        /// 書込みﾃﾞｰﾀを取得/設定します。
        /// </summary>
        private string Data
        {
            get
            {
                // Only space characters are removed, so "0A 1B" is returned as "0A1B". Tabs and
                // line breaks are kept.
                return (txt_WriteData.Text.Replace(" ", ""));
            }
            set
            {
                txt_WriteData.Text = value;
            }
        }
		#endregion

		#region TR3DlgWriteBytesBinaryｸﾗｽﾌｨｰﾙﾄﾞ定義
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
        /// 必要なﾃﾞｻﾞｲﾅ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// ﾃﾞｰﾀ書込みｺﾝﾄﾛｰﾙ情報構造体
        /// </summary>
        private WriteInputInfo p_ctrlDATA = new WriteInputInfo();
		#endregion

		#region TR3DlgWriteBytesBinaryｺﾝｽﾄﾗｸﾀ
		/// <summary>
		/// TR3DlgWriteBytesBinaryｸﾗｽのｲﾝｽﾀﾝｽを初期化します。
		/// </summary>
		public TR3DlgWriteBytesBinary()
		{
			//
			// Windows Form ﾃﾞｻﾞｲﾅ ｻﾎﾟｰﾄに必要です。
			//
			InitializeComponent();

            #region 画面ｺﾝﾄﾛｰﾙの設定
            // When the form is shown with ShowDialog, clicking this button closes it with a Cancel
            // result, and no handler is needed.
            bt_Cancel.DialogResult = DialogResult.Cancel;
            #endregion
            // This must run after InitializeComponent, because the controls it configures are
            // created there. It replaces the designer's texts and range.
            InitializeDialog();
		}
		#endregion

		#region TR3DlgWriteBytesBinaryｸﾗｽｸﾘｰﾝｱｯﾌﾟ
		/// <summary>
		/// 使用されているﾘｿｰｽに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// In the shown code, components is never assigned a container, so normally only the
			// base disposal runs.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region TR3DlgWriteBytesBinaryｸﾗｽ Windows ﾌｫｰﾑ ﾃﾞｻﾞｲﾅ 生成されたｺｰﾄﾞ
		/// <summary>
		/// ﾃﾞｻﾞｲﾅ ｻﾎﾟｰﾄに必要なﾒｿｯﾄﾞです。このﾒｿｯﾄﾞの内容を
		/// ｺｰﾄﾞ ｴﾃﾞｨﾀで変更しないでください。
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
            this.lblcmt_WriteDataTitle = new System.Windows.Forms.Label();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.SuspendLayout();
            // 
            // lbl_WriteDataByteCount
            // 
            this.lbl_WriteDataByteCount.Location = new System.Drawing.Point(170, 68);
            this.lbl_WriteDataByteCount.Name = "lbl_WriteDataByteCount";
            this.lbl_WriteDataByteCount.Size = new System.Drawing.Size(30, 16);
            this.lbl_WriteDataByteCount.Text = "0";
            this.lbl_WriteDataByteCount.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lbl_WriteDataByteCount.ParentChanged += new System.EventHandler(this.lbl_WriteDataByteCount_ParentChanged);
            // 
            // lbl_WriteDataByteCountSubTitle
            // 
            this.lbl_WriteDataByteCountSubTitle.Location = new System.Drawing.Point(200, 68);
            this.lbl_WriteDataByteCountSubTitle.Name = "lbl_WriteDataByteCountSubTitle";
            this.lbl_WriteDataByteCountSubTitle.Size = new System.Drawing.Size(35, 16);
            this.lbl_WriteDataByteCountSubTitle.Text = "byte";
            this.lbl_WriteDataByteCountSubTitle.ParentChanged += new System.EventHandler(this.lbl_WriteDataByteCountSubTitle_ParentChanged);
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
            this.lbl_WriteDataTitle.Size = new System.Drawing.Size(89, 20);
            this.lbl_WriteDataTitle.Text = "書込みﾃﾞｰﾀ：";
            this.lbl_WriteDataTitle.ParentChanged += new System.EventHandler(this.lbl_WriteDataTitle_ParentChanged);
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
            this.nud_StartBlock.ValueChanged += new System.EventHandler(this.nud_StartBlock_ValueChanged);
            // 
            // lbl_StartBlockTitle
            // 
            this.lbl_StartBlockTitle.Location = new System.Drawing.Point(4, 30);
            this.lbl_StartBlockTitle.Name = "lbl_StartBlockTitle";
            this.lbl_StartBlockTitle.Size = new System.Drawing.Size(118, 20);
            this.lbl_StartBlockTitle.Text = "開始ブロック(0～)：";
            this.lbl_StartBlockTitle.ParentChanged += new System.EventHandler(this.lbl_StartBlockTitle_ParentChanged);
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
            // lblcmt_WriteDataTitle
            // 
            this.lblcmt_WriteDataTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblcmt_WriteDataTitle.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblcmt_WriteDataTitle.Location = new System.Drawing.Point(4, 68);
            this.lblcmt_WriteDataTitle.Name = "lblcmt_WriteDataTitle";
            this.lblcmt_WriteDataTitle.Size = new System.Drawing.Size(75, 15);
            this.lblcmt_WriteDataTitle.Text = "（ﾊﾞｲﾅﾘﾃﾞｰﾀ）";
            this.lblcmt_WriteDataTitle.ParentChanged += new System.EventHandler(this.lblcmt_WriteDataTitle_ParentChanged);
            // 
            // TR3DlgWriteBytesBinary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.lblcmt_WriteDataTitle);
            this.Controls.Add(this.lbl_WriteDataByteCount);
            this.Controls.Add(this.lbl_WriteDataByteCountSubTitle);
            this.Controls.Add(this.txt_WriteData);
            this.Controls.Add(this.lbl_WriteDataTitle);
            this.Controls.Add(this.nud_StartBlock);
            this.Controls.Add(this.lbl_StartBlockTitle);
            this.Controls.Add(this.bt_Cancel);
            this.Controls.Add(this.bt_OK);
            this.Menu = this.mainMenu1;
            this.Name = "TR3DlgWriteBytesBinary";
            this.Text = "WriteBytesBinary";
            this.Load += new System.EventHandler(this.TR3DlgWriteBytesBinary_Load);
            this.Closed += new System.EventHandler(this.TR3DlgWriteBytesBinary_Closed);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.TR3DlgWriteBytesBinary_Closing);
            this.ResumeLayout(false);
        }
		#endregion
		#region TR3DlgWriteBytesBinaryｸﾗｽ 画面初期化
		/// <summary>
		/// 画面を初期化します。
		/// </summary>
		private void InitializeDialog()
		{
			#region ﾀｲﾄﾙを設定する
			// This replaces the designer title "WriteBytesBinary".
			this.Text = "WriteBytes";
			#endregion
			#region 開始ﾌﾞﾛｯｸを設定する
			lbl_StartBlockTitle.Text = "開始ﾌﾞﾛｯｸ(0～)：";
			#endregion
			#region 書込みﾃﾞｰﾀを設定する
			lbl_WriteDataTitle.Text = "書込みﾃﾞｰﾀ：";
			lbl_WriteDataByteCountSubTitle.Text = "byte";
			lblcmt_WriteDataTitle.Text = "（ﾊﾞｲﾅﾘﾃﾞｰﾀ）";
			#endregion
			#region ﾎﾞﾀﾝを設定する
			bt_OK.Text = "OK";
			bt_Cancel.Text = "Cancel";
			#endregion
			#region 開始ﾌﾞﾛｯｸの範囲を設定する
			// 最小値を設定する
			nud_StartBlock.Minimum = new decimal(0);
			// 最大値を設定する
			nud_StartBlock.Maximum = new decimal(0xFF);
			// 初期値を設定する
			StartBlock = (byte)nud_StartBlock.Minimum;
			#endregion
			#region 書込みﾃﾞｰﾀを設定する
			// This goes through the Data setter and clears the input text.
			Data = "";
			#endregion
		}
		#endregion
	
		#region TR3DlgWriteBytesBinaryｸﾗｽｲﾍﾞﾝﾄﾝﾄﾞﾗ定義
		/// <summary>
		/// 画面読込み完了
		/// </summary>
		private void TR3DlgWriteBytesBinary_Load(object sender, System.EventArgs e)
		{			
		}
		/// <summary>
		/// 画面終了開始
		/// </summary>
		private void TR3DlgWriteBytesBinary_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}
		/// <summary>
		/// 画面終了完了
		/// </summary>
		private void TR3DlgWriteBytesBinary_Closed(object sender, System.EventArgs e)
		{
		}
        /// <summary>
        /// ﾃﾞｰﾀ変更操作発生
        /// </summary>
        private void txt_WriteData_TextChanged(object sender, System.EventArgs e)
        {
            // The text is counted as code page 932 bytes with spaces removed, then halved by
            // integer division. For example, "0A 1B" becomes "0A1B", which is 4 bytes and is shown
            // as 2. "0A1" is 3 bytes and is shown as 1. A full-width character counts as 2 bytes.
            this.lbl_WriteDataByteCount.Text = Convert.ToString(Encoding.GetEncoding(932).GetByteCount(txt_WriteData.Text.Replace(" ","")) / 2);
        }
        /// <summary>
        /// OKﾎﾞﾀﾝ押下
        /// </summary>
        private void bt_OK_Click(object sender, System.EventArgs e)
        {
            // Setting DialogResult closes a modal form. The caller then reads ctrlDATA, and the
            // entered data is not checked here.
            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// This handler and the empty ones below are subscribed in InitializeComponent. If any of
        /// them is deleted, its subscription there must be removed as well.
        /// </summary>
        private void lbl_StartBlockTitle_ParentChanged(object sender, System.EventArgs e)
        {

        }

        private void nud_StartBlock_ValueChanged(object sender, System.EventArgs e)
        {

        }

        private void lblcmt_WriteDataTitle_ParentChanged(object sender, System.EventArgs e)
        {

        }

        private void lbl_WriteDataTitle_ParentChanged(object sender, System.EventArgs e)
        {

        }

        private void lbl_WriteDataByteCount_ParentChanged(object sender, System.EventArgs e)
        {

        }

        private void lbl_WriteDataByteCountSubTitle_ParentChanged(object sender, System.EventArgs e)
        {

        }
		#endregion
	}
}
