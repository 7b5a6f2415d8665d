/*
 * Modal settings dialog that edits two RDLOOP read-range values, a start block and a byte count,
 * through two NumericUpDown controls. The caller passes an EEPROMSimpleConfInfo in through
 * ctrlDATA, which loads its values into the controls. Reading the same property copies the
 * controls' current values back into that object. The constructor builds the controls, then
 * InitializeControl replaces the designer texts and ranges and resets both values to their
 * minimums. Update asks for confirmation before setting DialogResult to OK, and Close is bound to
 * Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LanmeTix;

namespace LanmeTix
{
	/// <summary>
	/// ﾌｧｲﾙﾊﾟｽ		：s6700/src/csSDNET2008/SubDialog/EEPROMSimpleConf/dlgEEPROMSimpleConf.cs
	/// 機能		：EEPROMSimpleConfｺﾏﾝﾄﾞ設定用ﾀﾞｲｱﾛｸﾞ
	/// </summary>
	public class TR3DlgEEPROMSimpleConf : Form
	{
		# region - 各メンバの定義 -
		private System.Windows.Forms.Label lbl_RDLoopTitle;
		private System.Windows.Forms.Button bt_Close;
		private System.Windows.Forms.Button bt_Update;

		private System.Windows.Forms.NumericUpDown nud_RDLoopByteCount;
		private System.Windows.Forms.Label lbl_RDLoopByteCountTitle;

		private System.Windows.Forms.NumericUpDown nud_RDLoopStartBlock;
		private System.Windows.Forms.Label lbl_RDLoopStartBlockTitle;

		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Holds the object last given to ctrlDATA; its two RDLOOP fields are overwritten each time
		/// ctrlDATA is read.
		/// </summary>
		private EEPROMSimpleConfInfo p_ctrlDATA = new EEPROMSimpleConfInfo();

		/// <summary>
		/// Captured in the Load handler, so they hold whatever ctrlDATA set before the dialog was
		/// first shown.
		/// </summary>
		private byte m_InitialRDLoopStartBlock = 0;
		private byte m_InitialRDLoopByteCount = 0;

		/// <summary>
		/// Reader/writer series given to the constructor.
		/// </summary>
		private TR3_RWSerise m_RWSerise = TR3_RWSerise.S6700;
		# endregion

		# region - 基本動作 -
		/// <summary>
		/// 後始末処理
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// ﾌｫｰﾑの初期化
		/// </summary>
		private void InitializeComponent()
		{
			this.lbl_RDLoopTitle = new System.Windows.Forms.Label();
			this.bt_Close = new System.Windows.Forms.Button();
			this.bt_Update = new System.Windows.Forms.Button();
			this.nud_RDLoopByteCount = new System.Windows.Forms.NumericUpDown();
			this.lbl_RDLoopByteCountTitle = new System.Windows.Forms.Label();
			this.nud_RDLoopStartBlock = new System.Windows.Forms.NumericUpDown();
			this.lbl_RDLoopStartBlockTitle = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lbl_RDLoopTitle
			// 
			this.lbl_RDLoopTitle.Location = new System.Drawing.Point(4, 26);
			this.lbl_RDLoopTitle.Name = "lbl_RDLoopTitle";
			this.lbl_RDLoopTitle.Size = new System.Drawing.Size(230, 20);
			this.lbl_RDLoopTitle.Text = "RDLOOPﾓｰﾄﾞ動作時における読取り範囲";
			// 
			// bt_Close
			// 
			this.bt_Close.Location = new System.Drawing.Point(164, 244);
			this.bt_Close.Name = "bt_Close";
			this.bt_Close.Size = new System.Drawing.Size(72, 20);
			this.bt_Close.TabIndex = 4;
			this.bt_Close.Text = "閉じる";
			// 
			// bt_Update
			// 
			this.bt_Update.Location = new System.Drawing.Point(86, 244);
			this.bt_Update.Name = "bt_Update";
			this.bt_Update.Size = new System.Drawing.Size(72, 20);
			this.bt_Update.TabIndex = 3;
			this.bt_Update.Text = "更新";
			this.bt_Update.Click += new System.EventHandler(this.bt_Update_Click);
			// 
			// nud_RDLoopByteCount
			// 
			this.nud_RDLoopByteCount.Location = new System.Drawing.Point(154, 72);
			this.nud_RDLoopByteCount.Maximum = new decimal( new int[] {
																		  254,
																		  0,
																		  0,
																		  0} );
			this.nud_RDLoopByteCount.Name = "nud_RDLoopByteCount";
			this.nud_RDLoopByteCount.Size = new System.Drawing.Size(80, 24);
			this.nud_RDLoopByteCount.TabIndex = 2;
			// 
			// lbl_RDLoopByteCountTitle
			// 
			this.lbl_RDLoopByteCountTitle.Location = new System.Drawing.Point(4, 74);
			this.lbl_RDLoopByteCountTitle.Name = "lbl_RDLoopByteCountTitle";
			this.lbl_RDLoopByteCountTitle.Size = new System.Drawing.Size(110, 20);
			this.lbl_RDLoopByteCountTitle.Text = "読取りバイト数：";
			// 
			// nud_RDLoopStartBlock
			// 
			this.nud_RDLoopStartBlock.Location = new System.Drawing.Point(154, 44);
			this.nud_RDLoopStartBlock.Maximum = new decimal( new int[] {
																		   255,
																		   0,
																		   0,
																		   0} );
			this.nud_RDLoopStartBlock.Name = "nud_RDLoopStartBlock";
			this.nud_RDLoopStartBlock.Size = new System.Drawing.Size(80, 24);
			this.nud_RDLoopStartBlock.TabIndex = 1;
			// 
			// lbl_RDLoopStartBlockTitle
			// 
			this.lbl_RDLoopStartBlockTitle.Location = new System.Drawing.Point(4, 48);
			this.lbl_RDLoopStartBlockTitle.Name = "lbl_RDLoopStartBlockTitle";
			this.lbl_RDLoopStartBlockTitle.Size = new System.Drawing.Size(162, 20);
			this.lbl_RDLoopStartBlockTitle.Text = "読取り開始ブロック番号：";
			// 
			// TR3DlgEEPROMSimpleConf
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.bt_Close);
			this.Controls.Add(this.bt_Update);
			this.Controls.Add(this.nud_RDLoopByteCount);
			this.Controls.Add(this.lbl_RDLoopByteCountTitle);
			this.Controls.Add(this.nud_RDLoopStartBlock);
			this.Controls.Add(this.lbl_RDLoopStartBlockTitle);
			this.Controls.Add(this.lbl_RDLoopTitle);
			this.Name = "TR3DlgEEPROMSimpleConf";
			this.Text = "EEPROMSimpleConf";
			this.Load += new System.EventHandler(this.TR3DlgEEPROMSimpleConf_Load);
			this.Closed += new System.EventHandler(this.TR3DlgEEPROMSimpleConf_Closed);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.TR3DlgEEPROMSimpleConf_Closing);
			this.ResumeLayout(false);
		}
		#endregion

		#region - public functions/procedures/sub-routines -
		#region - コントロールプロパティ -
		/// <summary>
		/// コントロール情報の取得・設定
		/// </summary>
		public EEPROMSimpleConfInfo ctrlDATA
		{
			// Copies the controls into the stored object before returning it, so the result is the
			// object last set, or the initial one, now carrying the values shown on screen.
			get {
				p_ctrlDATA.RDLoopStartBlock = this.RDLoopStartBlock;
				p_ctrlDATA.RDLoopByteCount = this.RDLoopByteCount;
				return p_ctrlDATA;
			}
			set {
				// Keeps the caller's object so a later read writes back into it, then loads its
				// values through the range-checking setters below.
				this.p_ctrlDATA = value;
				this.RDLoopStartBlock = p_ctrlDATA.RDLoopStartBlock;
				this.RDLoopByteCount = p_ctrlDATA.RDLoopByteCount;
			}
		}
		#endregion

		#region - プロパティアクセッサ -
		private byte RDLoopStartBlock
		{
			get { return (byte)(nud_RDLoopStartBlock.Value); }
			// A value outside Minimum..Maximum is not clamped but replaced by Minimum; with the
			// 0..255 range set in InitializeControl every byte is in range.
			set {
				if(value < (byte)(nud_RDLoopStartBlock.Minimum) || value > (byte)(nud_RDLoopStartBlock.Maximum)){
					nud_RDLoopStartBlock.Value = (decimal)((byte)(nud_RDLoopStartBlock.Minimum));
				}else{
					nud_RDLoopStartBlock.Value = (decimal)value;
				}
			}
		}
		/// <summary>
		/// 読み取りバイト数プロパティ
		/// </summary>
		private byte RDLoopByteCount
		{
			get { return (byte)(nud_RDLoopByteCount.Value); }
			// Out-of-range input falls back to Minimum, not to the nearest bound: with the range
			// 1..247, a stored 0 and a stored 250 both show as 1.
			set {
				if(value < (byte)(nud_RDLoopByteCount.Minimum) || value > (byte)(nud_RDLoopByteCount.Maximum)){
					nud_RDLoopByteCount.Value = (decimal)((byte)(nud_RDLoopByteCount.Minimum));
				}else{
					nud_RDLoopByteCount.Value = (decimal)value;
				}
			}
		}
		#endregion

		#endregion

		#region - コンストラクタ -
		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="RWSerise">ﾘｰﾀﾞｰ/ﾗｲﾀｰのｼﾘｰｽﾞ</param>
		public TR3DlgEEPROMSimpleConf(TR3_RWSerise RWSerise)
		{
			// フォームの初期化
			this.InitializeComponent();

			// ﾀﾞｲｱﾛｸﾞ結果を「ｷｬﾝｾﾙ」とするﾎﾞﾀﾝの割当て
			this.bt_Close.DialogResult = DialogResult.Cancel;

			// 各ｺﾝﾄﾛｰﾙの初期化
			m_RWSerise = RWSerise;
			this.InitializeControl();
		}

		/// <summary>
		/// ｺﾝﾄﾛｰﾙの初期化
		/// </summary>
		private void InitializeControl()
		{
			this.Text = controlText.menubar;
			this.lbl_RDLoopTitle.Text = controlText.panel_RDLoopTitle;
			this.lbl_RDLoopStartBlockTitle.Text = controlText.lbl_RDLoopStartBlockTitle;
			this.lbl_RDLoopByteCountTitle.Text = controlText.lbl_RDLoopByteCountTitle;
			this.bt_Update.Text = controlText.bt_Update;
			this.bt_Close.Text = controlText.bt_Close;

			// NumericUpDownの最大値・最小値
			this.nud_RDLoopStartBlock.Minimum = new decimal(0);
			this.nud_RDLoopStartBlock.Maximum = new decimal(255);
			// These limits replace the designer ones; the byte count maximum becomes 247 instead
			// of 254, and its minimum becomes 1.
			this.nud_RDLoopByteCount.Minimum = new decimal(1);
			this.nud_RDLoopByteCount.Maximum = new decimal(247);

			// The dialog starts at 0 and 1; a ctrlDATA set after construction replaces these.
			this.RDLoopStartBlock = (byte)this.nud_RDLoopStartBlock.Minimum;
			this.RDLoopByteCount = (byte)this.nud_RDLoopByteCount.Minimum;
		}
		#endregion
		#region - ﾌｫｰﾑのｲﾍﾞﾝﾄﾊﾝﾄﾞﾗ -
		/// <summary>
		/// ﾛｰﾄﾞｲﾍﾞﾝﾄ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TR3DlgEEPROMSimpleConf_Load(object sender, System.EventArgs e)
		{
			//初期値を格納
			this.m_InitialRDLoopStartBlock = this.RDLoopStartBlock;
			this.m_InitialRDLoopByteCount = this.RDLoopByteCount;
		}

		/// <summary>
		/// ｸﾛｰｼﾞﾝｸﾞｲﾍﾞﾝﾄ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TR3DlgEEPROMSimpleConf_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		/// <summary>
		/// ｸﾛｰｽﾞｲﾍﾞﾝﾄ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TR3DlgEEPROMSimpleConf_Closed(object sender, System.EventArgs e)
		{
		}
		#endregion

		#region - private functions/procedures/sub-routines -
		#region - コントロールﾊﾝﾄﾞﾗ -
		private void bt_Update_Click(object sender, System.EventArgs e)
		{
			// Cancel in the confirmation box returns without touching DialogResult, so the dialog
			// stays open.
			if( MessageBox.Show( "設定値を更新します。", "確認メッセージ",
				MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk,
				MessageBoxDefaultButton.Button1 )!= DialogResult.OK )
				return;

			// When the dialog was shown with ShowDialog, setting DialogResult closes it and
			// returns OK to the caller.
			this.DialogResult = DialogResult.OK;
		}
		#endregion
		# endregion
		# region - 構造体 -
		/// <summary>
		/// ﾌｫｰﾑ内で使用するﾃｷｽﾄ
		/// </summary>
		private class controlText
		{
			/// <summary>
			/// Runtime texts applied by InitializeControl; they replace the designer's Text values.
			/// </summary>
			public const string menubar = "EEPROMSimpleConf";

			public const string panel_RDLoopTitle = "RDLOOPﾓｰﾄﾞ動作時における読取り範囲";
			public const string lbl_RDLoopStartBlockTitle = "読取り開始ﾌﾞﾛｯｸ番号：";
			public const string lbl_RDLoopByteCountTitle = "読取りﾊﾞｲﾄ数：";
			public const string bt_Update = "更新";
			public const string bt_Close = "閉じる";
		}
		#endregion
	}
}
