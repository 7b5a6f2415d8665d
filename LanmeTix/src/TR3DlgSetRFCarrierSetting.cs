/*
 * Shows a dialog that picks one of three RF carrier setting types from a combo box. The
 * RFCarrierSettingType property maps combo indices 0, 1 and 2 to type01, type02 and type03, so the
 * item order set in InitializeDialog must match that mapping. The constructor builds the controls
 * and binds OK and Cancel to DialogResult. It then sets the texts, the items and a default
 * selection of type01.
 */
using System;
using System.Windows.Forms;

namespace LanmeTix
{
    /// <summary>
    /// RF送出信号コマンドダイアログ
	/// </summary>
    public class TR3DlgSetRFCarrierSetting : System.Windows.Forms.Form
    {
        /// <summary>
        /// RFCarrierSettingType
        /// </summary>
        public TR3_RFCarrierSettingType RFCarrierSettingType
        {
            get
            {
                // type01 is the fallback, returned when nothing is selected (index -1) or the
                // index lies outside 0 to 2.
                TR3_RFCarrierSettingType type = TR3_RFCarrierSettingType.type01;
                switch (cmb_OneByte.SelectedIndex)
                {
                    case 0:
                        type = TR3_RFCarrierSettingType.type01;
                        break;
                    case 1:
                        type = TR3_RFCarrierSettingType.type02;
                        break;
                    case 2:
                        type = TR3_RFCarrierSettingType.type03;
                        break;
                    default:
                        break;
                }
                return type;
            }
            set
            {
                // A value not listed here leaves the current selection unchanged.
                switch (value)
                {
                    case TR3_RFCarrierSettingType.type01:
                        cmb_OneByte.SelectedIndex = 0;
                        break;
                    case TR3_RFCarrierSettingType.type02:
                        cmb_OneByte.SelectedIndex = 1;
                        break;
                    case TR3_RFCarrierSettingType.type03:
                        cmb_OneByte.SelectedIndex = 2;
                        break;
                    default:
                        break;
                }
            }
        }
        private System.Windows.Forms.ComboBox cmb_OneByte;
        private System.Windows.Forms.Label lbl_OneByteTitle;
        private System.Windows.Forms.Button bt_Cancel;
        private System.Windows.Forms.Button bt_OK;

		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// TR3DlgSetRFCarrierSettingのコンストラクタ
		/// </summary>
        public TR3DlgSetRFCarrierSetting()
		{
			// このコードはWindows フォーム デザイナで必要です。
			InitializeComponent();

            // DialogResultプロパティをOK・Cancelに設定
            bt_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            // Lets OK and Cancel close the modal dialog with the matching DialogResult.
            bt_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;

            // Called after InitializeComponent so its item list and texts replace the designer's.
            InitializeDialog();
        }

        /// <summary>
        /// ダイアログ初期化処理
        /// </summary>
        private void InitializeDialog()
        {
            this.Text = "SetRFCarrierSetting";
            lbl_OneByteTitle.Text = "RF送信信号設定：";
            bt_OK.Text = "OK";
            bt_Cancel.Text = "Cancel";

            // コンボボックスの項目設定
            cmb_OneByte.Items.Clear();
            cmb_OneByte.Items.Add("起動時ON");
            cmb_OneByte.Items.Add("起動時OFF（ｺﾏﾝﾄﾞ受付以降ON）");
            cmb_OneByte.Items.Add("ｺﾏﾝﾄﾞ実行時以外は常時OFF");

            // Selects index 0 as the default shown when the dialog opens.
            this.RFCarrierSettingType = TR3_RFCarrierSettingType.type01;
        }
        private void TR3DlgSetRFCarrierSetting_Load(object sender, System.EventArgs e)
        {

        }
        private void TR3DlgSetRFCarrierSetting_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }
        private void TR3DlgSetRFCarrierSetting_Closed(object sender, System.EventArgs e)
        {

        }
        #region コードで生成されたもの
        /// <summary>
        /// 使用されているすべてのリソースをクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			// Releases the component container only on a managed dispose, before the base cleanup.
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
            this.cmb_OneByte = new System.Windows.Forms.ComboBox();
            this.lbl_OneByteTitle = new System.Windows.Forms.Label();
            this.bt_Cancel = new System.Windows.Forms.Button();
            this.bt_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cmb_OneByte
            // 
            this.cmb_OneByte.Items.Add("起動時ON");
            this.cmb_OneByte.Items.Add("起動時OFF（コマンド受付以降ON）");
            this.cmb_OneByte.Items.Add("コマンド実行時以外は常時OFF");
            this.cmb_OneByte.Location = new System.Drawing.Point(6, 38);
            this.cmb_OneByte.Name = "cmb_OneByte";
            this.cmb_OneByte.Size = new System.Drawing.Size(205, 23);
            this.cmb_OneByte.TabIndex = 1;
            // 
            // lbl_OneByteTitle
            // 
            this.lbl_OneByteTitle.Location = new System.Drawing.Point(4, 20);
            this.lbl_OneByteTitle.Name = "lbl_OneByteTitle";
            this.lbl_OneByteTitle.Size = new System.Drawing.Size(121, 20);
            this.lbl_OneByteTitle.Text = "RF送信信号設定：";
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
            // TR3DlgSetRFCarrierSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.cmb_OneByte);
            this.Controls.Add(this.lbl_OneByteTitle);
            this.Controls.Add(this.bt_Cancel);
            this.Controls.Add(this.bt_OK);
            this.Name = "TR3DlgSetRFCarrierSetting";
            this.Text = "SetRFCarrierSetting";
            this.Load += new System.EventHandler(this.TR3DlgSetRFCarrierSetting_Load);
            this.Closed += new System.EventHandler(this.TR3DlgSetRFCarrierSetting_Closed);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.TR3DlgSetRFCarrierSetting_Closing);
            this.ResumeLayout(false);

        }
		#endregion
		#endregion

    }
}
