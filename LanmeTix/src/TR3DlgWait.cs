/*
 * Modeless progress dialog for long operations. The caller shows it with Show, then updates the
 * messages and the progress bar through write-only properties and polls IsAborting. It ends the
 * dialog with Close. Through bShowing, any other close request while the dialog is shown is turned
 * into an abort and cancelled. Cancelling, by button or close box, only sets bAborting and makes
 * DialogResult Abort. Passing false to the constructor hides both the button and the close box.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace LanmeTix
{
	/// <summary>
	/// ﾌｧｲﾙﾊﾟｽ	：s6700/src/csSDNET2008/SubDialog/WaitDialog/dlgWaitTopLayer.cs
	/// 機能    	：待ち状態専用に動作するダイアログを実装する
	/// </summary>
	public class TR3DlgWait : Form
	{
		# region - 各メンバの定義 -
		private System.Windows.Forms.ProgressBar pgb_BarMeter;
		private System.Windows.Forms.Button btn_Cancel;
		private System.Windows.Forms.Label lbl_MainMsg;
		private System.Windows.Forms.Label lbl_ProgressMsg;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Set by Abort and cleared only by Show; the caller reads it through IsAborting.
		/// </summary>
		private bool bAborting = false;
		/// <summary>
		/// True from the end of Show until Close; the Closing handler uses it to tell Close apart
		/// from other close requests.
		/// </summary>
		private bool bShowing = false;
		# endregion

		# region - 基本動作 -
		/// <summary>
		/// 後始末処理
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// ﾌｫｰﾑの初期化
		/// </summary>
		private void InitializeComponent()
		{
			this.pgb_BarMeter = new System.Windows.Forms.ProgressBar();
			this.btn_Cancel = new System.Windows.Forms.Button();
			this.lbl_MainMsg = new System.Windows.Forms.Label();
			this.lbl_ProgressMsg = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pgb_BarMeter
			// 
			this.pgb_BarMeter.Location = new System.Drawing.Point(6, 70);
			this.pgb_BarMeter.Maximum = 65535;
			this.pgb_BarMeter.Name = "pgb_BarMeter";
			this.pgb_BarMeter.Size = new System.Drawing.Size(222, 20);
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.Location = new System.Drawing.Point(78, 96);
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.Size = new System.Drawing.Size(72, 20);
			this.btn_Cancel.TabIndex = 1;
			this.btn_Cancel.Text = "ｷｬﾝｾﾙ";
			this.btn_Cancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lbl_MainMsg
			// 
			this.lbl_MainMsg.Location = new System.Drawing.Point(6, 28);
			this.lbl_MainMsg.Name = "lbl_MainMsg";
			this.lbl_MainMsg.Size = new System.Drawing.Size(222, 20);
			this.lbl_MainMsg.Text = "ﾒｲﾝﾒｯｾｰｼﾞ";
			this.lbl_MainMsg.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lbl_ProgressMsg
			// 
			this.lbl_ProgressMsg.Location = new System.Drawing.Point(6, 48);
			this.lbl_ProgressMsg.Name = "lbl_ProgressMsg";
			this.lbl_ProgressMsg.Size = new System.Drawing.Size(222, 20);
			this.lbl_ProgressMsg.Text = "進捗ﾒｯｾｰｼﾞ";
			this.lbl_ProgressMsg.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// TR3DlgWait
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Controls.Add(this.lbl_ProgressMsg);
			this.Controls.Add(this.lbl_MainMsg);
			this.Controls.Add(this.btn_Cancel);
			this.Controls.Add(this.pgb_BarMeter);
			this.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.Name = "TR3DlgWait";
			this.Text = "TR3DlgWait";
			this.Load += new System.EventHandler(this.TR3DlgWait_Load);
			this.Closed += new System.EventHandler(this.TR3DlgWait_Closed);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.TR3DlgWait_Closing);
			this.ResumeLayout(false);
		}
		#endregion

		#region - public ﾌﾟﾛﾊﾟﾃｨ -
		/// <summary>
		/// 中断ﾌﾗｸﾞｱｸﾅｾｯｻ
		/// </summary>
		public bool IsAborting
		{
			get {
				return bAborting;
			}
		}
		/// <summary>
		/// メインメッセージプロパティアクセッサ
		/// </summary>
		public string MainMsg
		{
			set {
				this.lbl_MainMsg.Text = value;
			}
		}
		/// <summary>
		/// 進捗メッセージプロパティアクセッサ
		/// </summary>
		public string ProgressMsg
		{
			set {
				this.lbl_ProgressMsg.Text = value;
			}
		}
		/// <summary>
		/// ﾌﾟﾛｸﾞﾚｽﾊﾞｰの値アクセッサ
		/// </summary>
		public int ProgressValue
		{
			set {
				// ProgressBar throws ArgumentOutOfRangeException for a value outside
				// Minimum..Maximum, so set the range before the value; the designer maximum is
				// 65535.
				this.pgb_BarMeter.Value = value;
			}
		}
		/// <summary>
		/// ﾌﾟﾛｸﾞﾚｽﾊﾞｰの値最大値ｱｸｾｯｻ
		/// </summary>
		public int ProgressMax
		{
			set {
				this.pgb_BarMeter.Maximum = value;
			}
		}
		/// <summary>
		/// ﾌﾟﾛｸﾞﾚｽﾊﾞｰの値最小値ｱｸｾｯｻ
		/// </summary>
		public int ProgressMin
		{
			set {
				this.pgb_BarMeter.Minimum = value;
			}
		}
		#endregion

		#region - コンストラクタ -
		/// <summary>
		///constructor
		/// </summary>
		/// <param name="Enable">キャンセルの許可/不許可</param>
		public TR3DlgWait(bool Enable)
		{
			// ﾌｫｰﾑの初期化を行います
			this.InitializeComponent();
			// ｷｬﾝｾﾙﾎﾞﾀﾝ、ﾎﾞｯｸｽの操作を行う
			if( Enable == false ){
				this.btn_Cancel.Visible = false;
				this.ControlBox = false;
			}
			// プログレスバーの初期化
			this.ProgressMin = 0;
			this.ProgressValue = 0;
		}
		#endregion

		#region - ｲﾍﾞﾝﾄﾊﾝﾄﾞﾗ -
		/// <summary>
		/// ﾛｰﾄﾞｲﾍﾞﾝﾄ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TR3DlgWait_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// ｸﾛｰｼﾞﾝｸﾞｲﾍﾞﾝﾄ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TR3DlgWait_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// While shown, a request such as the close box is refused and turned into an abort;
			// Close clears bShowing first, so its own request passes through.
			if ( bShowing == true ) {
				// 中止
				Abort();
				e.Cancel = true;
			} else {
				// ｸﾛｰｼﾞﾝｸﾞを押下されたとき
				e.Cancel = false;
			}
		}

		/// <summary>
		/// ｸﾛｰｽﾞｲﾍﾞﾝﾄ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TR3DlgWait_Closed(object sender, System.EventArgs e)
		{
		}
		#endregion

		#region - 表示系メソッド -
		/// <summary>
		/// 表示
		/// </summary>
		/// <returns>処理の結果</returns>
		public DialogResult ShowDialog()
		{
			// Hides Form.ShowDialog without overriding it, so this applies only through a
			// TR3DlgWait reference; it shows nothing and returns Abort.
			Debug.Assert( false, "WaitDialogクラスはShowDialogメソッドを利用できません。\n" +
				"Showメソッドを使ってモードレス・ダイアログを構築してください。" );
			return DialogResult.Abort;
		}

		/// <summary>
		/// ﾓｰﾄﾞﾚｽで表示
		/// </summary>
		public new void Show()
		{
			// DialogResult starts as OK and becomes Abort only if Abort runs.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			bAborting = false;
			base.Show();
			// Set after base.Show, so the Closing handler treats only later close requests as
			// aborts.
			bShowing = true;
		}

		/// <summary>
		///　閉じる
		/// </summary>
		public new void Close()
		{
			this.bShowing = false;
			base.Close();
		}
		#endregion

		#region - 制御系メソッド -
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Abort();
		}
		/// <summary>
		/// 中止
		/// </summary>
		private void Abort()
		{
			// Records the request for the caller to read through IsAborting and DialogResult.
			this.bAborting = true;
			this.DialogResult = System.Windows.Forms.DialogResult.Abort;
		}
		#endregion
	}
}
