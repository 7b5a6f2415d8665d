/*
 * Shows a dialog for editing a read-loop command: RDLOOP mode or a return to command mode, the
 * start block, the read byte count, and an AFI value with its enable flag. Assigning ctrlDATA
 * loads a RDLoopCmdInfo into the controls, and reading ctrlDATA collects the edited values.
 * Private properties convert between each field and its control. The constructor builds the
 * controls, binds OK and Cancel to DialogResult, then runs InitializeControl, so the numeric
 * ranges exist before any value is written.
 */
using System;
using System.Windows.Forms;

namespace LanmeTix
{
    /// <summary>
    /// RDLOOPCmd／CMDモード切替コマンドダイアログ
    /// </summary>
    public class TR3DlgRDLoopCmd : System.Windows.Forms.Form
    {
        /// <summary>
        /// These controls hold the dialog's live state; p_ctrlDATA only mirrors them when ctrlDATA
        /// is read or assigned.
        /// </summary>
        private System.Windows.Forms.Label lbl_MoveModeTitle;
        private System.Windows.Forms.Panel panel_MoveMode;
        private System.Windows.Forms.RadioButton rb_MoveModeCMD;
        private System.Windows.Forms.RadioButton rb_MoveModeRDLOOP;
        private System.Windows.Forms.Label lbl_ReadSettingAreaTitle;
        private System.Windows.Forms.Button bt_Cancel;
        private System.Windows.Forms.Button bt_OK;
        private System.Windows.Forms.NumericUpDown nud_ReadByteLength;
        private System.Windows.Forms.Label lbl_ReadByteLengthTitle;
        private System.Windows.Forms.NumericUpDown nud_StartBlock;
        private System.Windows.Forms.Label lbl_StartBlockTitle;
        private System.Windows.Forms.NumericUpDown nud_AFI;
        private System.Windows.Forms.Label lbl_AFITitle;
        private System.Windows.Forms.CheckBox ckb_AFIOption;
        /// <summary>
        /// RDLOOPCmd構造体
        /// </summary>
        public RDLoopCmdInfo ctrlDATA
        {
            // Copies every control's current value into p_ctrlDATA before returning it, so the
            // result includes edits made since the last set.
            get
            {
                p_ctrlDATA.MoveMode = this.MoveMode;
                p_ctrlDATA.StartBlock = this.StartBlock;
                p_ctrlDATA.ReadByteLength = this.ReadByteLength;
                p_ctrlDATA.AFI = this.AFI;
                p_ctrlDATA.AFIOption = this.AFIOption;
                return p_ctrlDATA;
            }
            set
            {
                // The given object is kept, then each field goes through a private setter that
                // range-checks the numeric values; for example a ReadByteLength of 0 or 250 shows
                // as 1.
                p_ctrlDATA = value;
                this.MoveMode = p_ctrlDATA.MoveMode;
                this.StartBlock = p_ctrlDATA.StartBlock;
                this.ReadByteLength = p_ctrlDATA.ReadByteLength;
                this.AFI = p_ctrlDATA.AFI;
                this.AFIOption = p_ctrlDATA.AFIOption;
            }
        }
        /// <summary>
        /// 実行種別
        /// </summary>
        private TR3_MoveMode MoveMode
        {
            get
            {
                // Convert.ToInt32 gives 1 when the CMD radio is checked and 0 otherwise, and that
                // integer is cast to TR3_MoveMode; the RDLOOP radio is not read.
                return (TR3_MoveMode)System.Convert.ToInt32(rb_MoveModeCMD.Checked);
            }
            set
            {
                // Each radio is set from its own comparison, so a value matching neither mode
                // leaves both unchecked, which the getter then reads as 0.
                rb_MoveModeCMD.Checked = ((value == TR3_MoveMode.CMD) ? true : false);
                rb_MoveModeRDLOOP.Checked = ((value == TR3_MoveMode.RDLOOP) ? true : false);
            }
        }
        /// <summary>
        /// 開始ブロック
        /// </summary>
        private byte StartBlock
        {
            get
            {
                return System.Convert.ToByte(nud_StartBlock.Value);
            }
            set
            {
                // An out-of-range value falls back to Minimum rather than to the nearest bound;
                // with the 0 to 255 range set in InitializeControl, every byte passes.
                if ((value < System.Convert.ToByte(nud_StartBlock.Minimum))
                    || (value > System.Convert.ToByte(nud_StartBlock.Maximum)))
                {
                    nud_StartBlock.Value = System.Convert.ToByte(nud_StartBlock.Minimum);
                }
                else
                {
                    nud_StartBlock.Value = System.Convert.ToByte(value);
                }
            }
        }
        /// <summary>
        /// 読取りバイト数
        /// </summary>
        private byte ReadByteLength
        {
            get
            {
                return System.Convert.ToByte(nud_ReadByteLength.Value);
            }
            set
            {
                // With Minimum 1 and Maximum 247, a value of 0 or of 248 to 255 resets the control
                // to 1 instead of being clamped to the nearer bound.
                if ((value < System.Convert.ToByte(nud_ReadByteLength.Minimum))
                    || (value > System.Convert.ToByte(nud_ReadByteLength.Maximum)))
                {
                    nud_ReadByteLength.Value = System.Convert.ToByte(nud_ReadByteLength.Minimum);
                }
                else
                {
                    nud_ReadByteLength.Value = System.Convert.ToByte(value);
                }
            }
        }
        /// <summary>
        /// AFI指定値
        /// </summary>
        private byte AFI
        {
            get
            {
                return System.Convert.ToByte(nud_AFI.Value);
            }
            set
            {
                // Same fallback rule as StartBlock, and the 0 to 255 range again admits every
                // byte.
                if ((value < System.Convert.ToByte(nud_AFI.Minimum))
                    || (value > System.Convert.ToByte(nud_AFI.Maximum)))
                {
                    nud_AFI.Value = System.Convert.ToByte(nud_AFI.Minimum);
                }
                else
                {
                    nud_AFI.Value = System.Convert.ToByte(value);
                }
            }
        }
        /// <summary>
        /// AFIオプション
        /// </summary>
        private RFID_AFIOption AFIOption
        {
            get
            {
                // A checked box gives 1 and an unchecked one gives 0, cast to RFID_AFIOption; the
                // setter checks the box only for RFID_AFIOption.Enable.
                return (RFID_AFIOption)System.Convert.ToInt32(ckb_AFIOption.Checked);
            }
            set
            {
                ckb_AFIOption.Checked = ((value == RFID_AFIOption.Enable) ? true : false);
            }
        }
        /// <summary>
        /// Backing object for ctrlDATA; it is replaced on set and has its five fields overwritten
        /// on each get.
        /// </summary>
        private RDLoopCmdInfo p_ctrlDATA = new RDLoopCmdInfo();

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// TR3DlgRDLoopCmdのコンストラクタ
        /// </summary>
        public TR3DlgRDLoopCmd()
		{
			// このコードはWindows フォーム デザイナで必要です。
			InitializeComponent();

            // DialogResultプロパティをOK・Cancelに設定
            bt_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            // With these set, pressing OK or Cancel closes the dialog when it is shown modally,
            // and ShowDialog returns the matching result.
            bt_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;

            // Runs after InitializeComponent so its texts, ranges and defaults replace the
            // designer's.
            InitializeControl();
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        private void InitializeControl()
        {
            this.Text = "RDLOOPCmd";
            lbl_MoveModeTitle.Text = "実行種別：";
            rb_MoveModeRDLOOP.Text = "RDLOOPﾓｰﾄﾞ";
            rb_MoveModeCMD.Text = "ｺﾏﾝﾄﾞﾓｰﾄﾞへ戻る";
            lbl_ReadSettingAreaTitle.Text = "読取り設定";
            lbl_StartBlockTitle.Text = "開始ﾌﾞﾛｯｸ(0～)：";
            lbl_ReadByteLengthTitle.Text = "読取りﾊﾞｲﾄ数：";
            lbl_AFITitle.Text = "AFI指定値：";
            ckb_AFIOption.Text = "AFI値を指定する";
            bt_OK.Text = "OK";
            bt_Cancel.Text = "Cancel";

            // Ranges are set before the defaults below because each numeric setter compares
            // against Minimum and Maximum.
            nud_StartBlock.Minimum = 0;
            nud_StartBlock.Maximum = 255;
            nud_ReadByteLength.Minimum = 1;
            nud_ReadByteLength.Maximum = 247;
            nud_AFI.Minimum = 0;
            nud_AFI.Maximum = 255;

            // RDLOOPCmdの値を設定
            this.MoveMode = TR3_MoveMode.RDLOOP;
            this.StartBlock = System.Convert.ToByte(nud_StartBlock.Minimum);
            this.ReadByteLength = System.Convert.ToByte(nud_ReadByteLength.Minimum);
            this.AFI = System.Convert.ToByte(nud_AFI.Minimum);
            this.AFIOption = RFID_AFIOption.Disable;
        }
        private void TR3DlgRDLoopCmd_Load(object sender, System.EventArgs e)
        {

        }
        private void TR3DlgRDLoopCmd_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }
        private void TR3DlgRDLoopCmd_Closed(object sender, System.EventArgs e)
        {

        }
        #region コードで生成されたもの
        /// <summary>
        /// 使用されているすべてのリソースをクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			// Only a managed dispose releases the component container; base.Dispose runs in both
			// cases.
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
            this.lbl_MoveModeTitle = new System.Windows.Forms.Label();
            this.panel_MoveMode = new System.Windows.Forms.Panel();
            this.rb_MoveModeCMD = new System.Windows.Forms.RadioButton();
            this.rb_MoveModeRDLOOP = new System.Windows.Forms.RadioButton();
            this.lbl_ReadSettingAreaTitle = new System.Windows.Forms.Label();
            this.bt_Cancel = new System.Windows.Forms.Button();
            this.bt_OK = new System.Windows.Forms.Button();
            this.nud_ReadByteLength = new System.Windows.Forms.NumericUpDown();
            this.lbl_ReadByteLengthTitle = new System.Windows.Forms.Label();
            this.nud_StartBlock = new System.Windows.Forms.NumericUpDown();
            this.lbl_StartBlockTitle = new System.Windows.Forms.Label();
            this.nud_AFI = new System.Windows.Forms.NumericUpDown();
            this.lbl_AFITitle = new System.Windows.Forms.Label();
            this.ckb_AFIOption = new System.Windows.Forms.CheckBox();
            this.panel_MoveMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_MoveModeTitle
            // 
            this.lbl_MoveModeTitle.Location = new System.Drawing.Point(4, 10);
            this.lbl_MoveModeTitle.Name = "lbl_MoveModeTitle";
            this.lbl_MoveModeTitle.Size = new System.Drawing.Size(74, 20);
            this.lbl_MoveModeTitle.Text = "実行種別：";
            // 
            // panel_MoveMode
            // 
            this.panel_MoveMode.Controls.Add(this.rb_MoveModeCMD);
            this.panel_MoveMode.Controls.Add(this.rb_MoveModeRDLOOP);
            this.panel_MoveMode.Location = new System.Drawing.Point(6, 26);
            this.panel_MoveMode.Name = "panel_MoveMode";
            this.panel_MoveMode.Size = new System.Drawing.Size(153, 46);
            // 
            // rb_MoveModeCMD
            // 
            this.rb_MoveModeCMD.Location = new System.Drawing.Point(4, 22);
            this.rb_MoveModeCMD.Name = "rb_MoveModeCMD";
            this.rb_MoveModeCMD.Size = new System.Drawing.Size(135, 20);
            this.rb_MoveModeCMD.TabIndex = 2;
            this.rb_MoveModeCMD.Text = "ｺﾏﾝﾄﾞﾓｰﾄﾞへ戻る";
            // 
            // rb_MoveModeRDLOOP
            // 
            this.rb_MoveModeRDLOOP.Location = new System.Drawing.Point(4, 2);
            this.rb_MoveModeRDLOOP.Name = "rb_MoveModeRDLOOP";
            this.rb_MoveModeRDLOOP.Size = new System.Drawing.Size(110, 20);
            this.rb_MoveModeRDLOOP.TabIndex = 1;
            this.rb_MoveModeRDLOOP.Text = "RDLOOPﾓｰﾄﾞ";
            // 
            // lbl_ReadSettingAreaTitle
            // 
            this.lbl_ReadSettingAreaTitle.Location = new System.Drawing.Point(6, 80);
            this.lbl_ReadSettingAreaTitle.Name = "lbl_ReadSettingAreaTitle";
            this.lbl_ReadSettingAreaTitle.Size = new System.Drawing.Size(93, 20);
            this.lbl_ReadSettingAreaTitle.Text = "読取り設定";
            // 
            // bt_Cancel
            // 
            this.bt_Cancel.Location = new System.Drawing.Point(164, 244);
            this.bt_Cancel.Name = "bt_Cancel";
            this.bt_Cancel.Size = new System.Drawing.Size(72, 20);
            this.bt_Cancel.TabIndex = 8;
            this.bt_Cancel.Text = "Cancel";
            // 
            // bt_OK
            // 
            this.bt_OK.Location = new System.Drawing.Point(86, 244);
            this.bt_OK.Name = "bt_OK";
            this.bt_OK.Size = new System.Drawing.Size(72, 20);
            this.bt_OK.TabIndex = 7;
            this.bt_OK.Text = "OK";
            // 
            // nud_ReadByteLength
            // 
            this.nud_ReadByteLength.Location = new System.Drawing.Point(126, 123);
            this.nud_ReadByteLength.Maximum = new decimal(new int[] {
            247,
            0,
            0,
            0});
            this.nud_ReadByteLength.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nud_ReadByteLength.Name = "nud_ReadByteLength";
            this.nud_ReadByteLength.Size = new System.Drawing.Size(80, 22);
            this.nud_ReadByteLength.TabIndex = 4;
            this.nud_ReadByteLength.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lbl_ReadByteLengthTitle
            // 
            this.lbl_ReadByteLengthTitle.Location = new System.Drawing.Point(10, 126);
            this.lbl_ReadByteLengthTitle.Name = "lbl_ReadByteLengthTitle";
            this.lbl_ReadByteLengthTitle.Size = new System.Drawing.Size(119, 20);
            this.lbl_ReadByteLengthTitle.Text = "読取りバイト数：";
            // 
            // nud_StartBlock
            // 
            this.nud_StartBlock.Location = new System.Drawing.Point(126, 97);
            this.nud_StartBlock.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nud_StartBlock.Name = "nud_StartBlock";
            this.nud_StartBlock.Size = new System.Drawing.Size(80, 22);
            this.nud_StartBlock.TabIndex = 3;
            // 
            // lbl_StartBlockTitle
            // 
            this.lbl_StartBlockTitle.Location = new System.Drawing.Point(10, 100);
            this.lbl_StartBlockTitle.Name = "lbl_StartBlockTitle";
            this.lbl_StartBlockTitle.Size = new System.Drawing.Size(119, 20);
            this.lbl_StartBlockTitle.Text = "開始ブロック(0～)：";
            // 
            // nud_AFI
            // 
            this.nud_AFI.Location = new System.Drawing.Point(126, 149);
            this.nud_AFI.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nud_AFI.Name = "nud_AFI";
            this.nud_AFI.Size = new System.Drawing.Size(80, 22);
            this.nud_AFI.TabIndex = 5;
            // 
            // lbl_AFITitle
            // 
            this.lbl_AFITitle.Location = new System.Drawing.Point(10, 152);
            this.lbl_AFITitle.Name = "lbl_AFITitle";
            this.lbl_AFITitle.Size = new System.Drawing.Size(119, 20);
            this.lbl_AFITitle.Text = "AFI指定値：";
            // 
            // ckb_AFIOption
            // 
            this.ckb_AFIOption.Location = new System.Drawing.Point(105, 178);
            this.ckb_AFIOption.Name = "ckb_AFIOption";
            this.ckb_AFIOption.Size = new System.Drawing.Size(131, 20);
            this.ckb_AFIOption.TabIndex = 6;
            this.ckb_AFIOption.Text = "AFI値を指定する";
            // 
            // TR3DlgRDLoopCmd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.ckb_AFIOption);
            this.Controls.Add(this.nud_AFI);
            this.Controls.Add(this.lbl_AFITitle);
            this.Controls.Add(this.nud_ReadByteLength);
            this.Controls.Add(this.lbl_ReadByteLengthTitle);
            this.Controls.Add(this.nud_StartBlock);
            this.Controls.Add(this.lbl_StartBlockTitle);
            this.Controls.Add(this.bt_Cancel);
            this.Controls.Add(this.bt_OK);
            this.Controls.Add(this.lbl_ReadSettingAreaTitle);
            this.Controls.Add(this.panel_MoveMode);
            this.Controls.Add(this.lbl_MoveModeTitle);
            this.Name = "TR3DlgRDLoopCmd";
            this.Text = "RDLoopCmd";
            this.Load += new System.EventHandler(this.TR3DlgRDLoopCmd_Load);
            this.Closed += new System.EventHandler(this.TR3DlgRDLoopCmd_Closed);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.TR3DlgRDLoopCmd_Closing);
            this.panel_MoveMode.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
		#endregion

    }
}
