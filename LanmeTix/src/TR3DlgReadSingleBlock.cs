/*
 * A Windows Forms dialog for choosing a start block (0 to 255) and whether to read lock status,
 * exchanged through a ReadInputInfo value in ctrlDATA. The constructor builds the controls and
 * binds OK and Cancel to dialog results. It then calls InitializeDialog to set labels, range and
 * defaults. A caller sets ctrlDATA to load the controls, shows the dialog, and reads ctrlDATA back
 * to collect the user's choices.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace LanmeTix {
	/// <summary>
	/// <H1>単一ブロック読取りダイアログ</H1>
	/// <p>単一ブロック読取りダイアログ</p>
	/// </summary>
	public class TR3DlgReadSingleBlock : System.Windows.Forms.Form {
		/// <summary>データの入出力用プロパティ</summary>
		public ReadInputInfo ctrlDATA {
			get {
				// Control values are copied into the held data on every get, so the result
				// reflects the user's edits.
				p_ctrlDATA.StartBlock = StartBlock;
				p_ctrlDATA.LockInfo   = LockInfo;
				return(p_ctrlDATA);
			}
			set {
				// The assigned data is kept, so anything besides StartBlock and LockInfo passes
				// through to the getter unchanged.
				p_ctrlDATA = value;
				StartBlock = p_ctrlDATA.StartBlock;
				LockInfo   = p_ctrlDATA.LockInfo;
			}
		}
		/// <summary>開始ブロック</summary>
		private byte StartBlock {
			get {
				// The byte cast relies on Maximum being 255.
				return((byte)nud_StartBlock.Value);
			}
			set {
				// An out-of-range value resets to Minimum rather than being clamped; with the 0 to
				// 255 range every byte fits, so 10 shows as 10.
				if((value < (byte)nud_StartBlock.Minimum) || (value > (byte)nud_StartBlock.Maximum))
					nud_StartBlock.Value = (decimal)(byte)nud_StartBlock.Minimum;
				else
					nud_StartBlock.Value = (decimal)value;
			}
		}

		/// <summary>
		///   セキュリティ情報を読取るかどうか
		/// </summary>
		private bool LockInfo {
			get {
				return(ckb_LockInfo.Checked);
			}
			set {
				ckb_LockInfo.Checked = value;
			}
		}
		/// <summary>データを保持する構造体</summary>
		private ReadInputInfo p_ctrlDATA = new ReadInputInfo();
		private System.Windows.Forms.Button bt_Cancel;
		private System.Windows.Forms.Button bt_OK;
		private System.Windows.Forms.NumericUpDown nud_StartBlock;
		private System.Windows.Forms.Label lbl_StartBlockTitle;
		private System.Windows.Forms.CheckBox ckb_LockInfo;
		private System.Windows.Forms.Label lblcmt_LockInfo01;
		private System.ComponentModel.IContainer components = null;

		/// <summary>コンストラクタ</summary>
		public TR3DlgReadSingleBlock() {
			// Windows フォーム デザイナ サポートに必要
			InitializeComponent();

			// In a modal ShowDialog, clicking either button closes the dialog with its result.
			bt_OK.DialogResult     = DialogResult.OK;
			bt_Cancel.DialogResult = DialogResult.Cancel;

			InitializeDialog();

		}
		/// <summary>ダイアログを初期処理</summary>
		private void InitializeDialog() {
			Text                 = "ReadSingleBlock";
			lbl_StartBlockTitle.Text = "開始ﾌﾞﾛｯｸ(0～)：";
			ckb_LockInfo.Text        = "ｾｷｭﾘﾃｨ情報の読取り";
			lblcmt_LockInfo01.Text   = "ﾌﾞﾛｯｸのﾛｯｸ状態を読取ります。";
			bt_OK.Text          = "OK";
			bt_Cancel.Text      = "Cancel";
			// These values replace the designer's because InitializeDialog runs after
			// InitializeComponent.
			nud_StartBlock.Minimum    = new decimal(0);
			nud_StartBlock.Maximum    = new decimal(255);
			// The defaults are start block 0 and lock info unchecked.
			StartBlock = (byte)nud_StartBlock.Minimum;
			LockInfo = false;

		}

		private void TR3DlgReadSingleBlock_Load(object sender, System.EventArgs e) {
		}
		/// <summary>ダイアログが画面から消える直前</summary>
		private void TR3DlgReadSingleBlock_Closing(object sender, System.ComponentModel.CancelEventArgs e) {

		}
		/// <summary>ダイアログクローズ後</summary>
		private void TR3DlgReadSingleBlock_Closed(object sender, System.EventArgs e) {
			// なにもしない
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Owned components are released only on an explicit Dispose, not on the finalizer
			// path.
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容をコード エディタで
		/// 変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.bt_Cancel = new System.Windows.Forms.Button();
			this.bt_OK = new System.Windows.Forms.Button();
			this.nud_StartBlock = new System.Windows.Forms.NumericUpDown();
			this.lbl_StartBlockTitle = new System.Windows.Forms.Label();
			this.ckb_LockInfo = new System.Windows.Forms.CheckBox();
			this.lblcmt_LockInfo01 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// bt_Cancel
			// 
			this.bt_Cancel.Location = new System.Drawing.Point(164, 244);
			this.bt_Cancel.Name = "bt_Cancel";
			this.bt_Cancel.Size = new System.Drawing.Size(72, 20);
			this.bt_Cancel.TabIndex = 10;
			this.bt_Cancel.Text = "Cancel";
			// 
			// bt_OK
			// 
			this.bt_OK.Location = new System.Drawing.Point(86, 244);
			this.bt_OK.Name = "bt_OK";
			this.bt_OK.Size = new System.Drawing.Size(72, 20);
			this.bt_OK.TabIndex = 9;
			this.bt_OK.Text = "OK";
			// 
			// nud_StartBlock
			// 
			this.nud_StartBlock.Location = new System.Drawing.Point(130, 16);
			this.nud_StartBlock.Maximum = new System.Decimal(new int[] {
																		   255,
																		   0,
																		   0,
																		   0});
			this.nud_StartBlock.Name = "nud_StartBlock";
			this.nud_StartBlock.Size = new System.Drawing.Size(89, 24);
			this.nud_StartBlock.TabIndex = 1;
			// 
			// lbl_StartBlockTitle
			// 
			this.lbl_StartBlockTitle.Location = new System.Drawing.Point(4, 20);
			this.lbl_StartBlockTitle.Name = "lbl_StartBlockTitle";
			this.lbl_StartBlockTitle.Size = new System.Drawing.Size(119, 20);
			this.lbl_StartBlockTitle.Text = "開始ブロック(0～)：";
			// 
			// ckb_LockInfo
			// 
			this.ckb_LockInfo.Location = new System.Drawing.Point(4, 42);
			this.ckb_LockInfo.Name = "ckb_LockInfo";
			this.ckb_LockInfo.Size = new System.Drawing.Size(175, 20);
			this.ckb_LockInfo.TabIndex = 2;
			this.ckb_LockInfo.Text = "ｾｷｭﾘﾃｨ情報の読取り";
			// 
			// lblcmt_LockInfo01
			// 
			this.lblcmt_LockInfo01.Font = new System.Drawing.Font("Tahoma", 8F);
			this.lblcmt_LockInfo01.Location = new System.Drawing.Point(30, 60);
			this.lblcmt_LockInfo01.Name = "lblcmt_LockInfo01";
			this.lblcmt_LockInfo01.Size = new System.Drawing.Size(162, 20);
			this.lblcmt_LockInfo01.Text = "ﾌﾞﾛｯｸのﾛｯｸ状態を読取ります。";
			// 
			// TR3DlgReadSingleBlock
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.lblcmt_LockInfo01);
			this.Controls.Add(this.ckb_LockInfo);
			this.Controls.Add(this.bt_Cancel);
			this.Controls.Add(this.bt_OK);
			this.Controls.Add(this.nud_StartBlock);
			this.Controls.Add(this.lbl_StartBlockTitle);
			this.Name = "TR3DlgReadSingleBlock";
			this.Text = "ReadSingleBlock";
			this.Load += new System.EventHandler(this.TR3DlgReadSingleBlock_Load);
			this.Closed += new System.EventHandler(this.TR3DlgReadSingleBlock_Closed);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.TR3DlgReadSingleBlock_Closing);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
