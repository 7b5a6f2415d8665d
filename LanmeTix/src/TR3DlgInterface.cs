/*
 * A Windows Forms dialog where the user picks a serial port, one of three line speeds and whether
 * the reader/writer is searched for automatically, returned together as one RWInterfaceInfo. Both
 * constructors build the controls, bind OK and Cancel to dialog results, fill the port list from
 * the system and apply defaults: port 1 or the first listed port, 19200, and search off. The
 * public ctrlDATA setter pushes a value into the controls through private properties, and its
 * getter reads them back. A port choice travels from list box to SelectedIndexChanged to label,
 * and the SerialPort getter parses that label. When no port exists, OK is disabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Text.RegularExpressions;

namespace LanmeTix
{
	/// <summary>
	/// Summary description for TR3DlgInterface.
	/// </summary>
	#region TR3DlgInterfaceｸﾗｽ継承確認
	public class TR3DlgInterface : System.Windows.Forms.Form
	#endregion
	{
		#region TR3DlgInterfaceｸﾗｽﾌﾌｨｰﾙﾄﾞ定義
		/// <summary>
		/// Stored by the second constructor and cleared on Closed; nothing else in this class reads
		/// it.
		/// </summary>
		private TR3RWController m_TR3Ctrl;
        /// <summary>
        /// No control backs this value; InitializeControl sets it to Serial and afterwards only the
        /// ctrlDATA setter changes it.
        /// </summary>
        private TR3_RWInterface RWInterface;
		#endregion// TR3DlgInterfaceｸﾗｽﾌﾌｨｰﾙﾄﾞ定義
        #region TR3DlgInterfaceｸﾗｽﾌﾟﾛﾊﾟﾃｨ定義
        /// <summary>
        /// ﾘｰﾀﾞﾗｲﾀｺﾝﾄﾛｰﾙ状態を取得/設定します。
        /// </summary>
        public RWInterfaceInfo ctrlDATA
        {
            get
            {
                // ｲﾝﾀﾌｪｰｽ情報を設定する
                p_ctrlDATA.RWInterface = RWInterface;
                // ｼﾘｱﾙﾎﾟｰﾄ番号を取得する
                p_ctrlDATA.SerialPort = SerialPort;
                // ｼﾘｱﾙ通信速度を取得する
                p_ctrlDATA.SerialSpd = SerialSpd;
                // ﾘｰﾀﾞﾗｲﾀ自動検出を取得する
                p_ctrlDATA.RWAutoSearch = RWAutoSearch;
                // The struct is refreshed from the controls on every read; RWInterface is kept in
                // a field because no control shows it.
                return (p_ctrlDATA);
            }
            set
            {
                // The whole value is stored first, so any members other than the four written
                // below come back unchanged from the getter.
                p_ctrlDATA = value;
                RWInterface = p_ctrlDATA.RWInterface;
                // Assigning the port selects a list entry, which raises SelectedIndexChanged and
                // rewrites the label before the next assignment runs.
                SerialPort = p_ctrlDATA.SerialPort;
                SerialSpd = p_ctrlDATA.SerialSpd;
                RWAutoSearch = p_ctrlDATA.RWAutoSearch;
            }
        }
        /// <summary>
        /// ｼﾘｱﾙﾎﾟｰﾄ番号を取得/設定します。
        /// </summary>
        private int SerialPort
        {
            get
            {
                // With no ports listed, port 1 is returned, which keeps the label text "Not Found"
                // from being parsed.
                if (listb_SerialPort.Items.Count < 1)
                {
                    return (1);
                }
                // The number the label ends with is the port: "COM12" gives 12, "/dev/ttyS0" 0.
                return (int.Parse(Regex.Match(lbl_SerialPort.Text, @"\d+$").Value));
            }
            set
            {
                int iLoop = 0;
                bool bFound = false;
                string strChar = "";
                // Searches the list for the matching number; setting SelectedIndex raises the
                // event that copies the name into the label that the getter reads.
                for (iLoop = 0; iLoop < listb_SerialPort.Items.Count; iLoop++)
                {
                    strChar = Convert.ToString(listb_SerialPort.Items[iLoop]);
                    // The first entry whose whole trailing number equals value wins, so with
                    // "COM1" and "COM10" listed, value 1 matches "COM1" only, because "COM10"
                    // yields 10.
                    if (value == int.Parse(Regex.Match(strChar, @"\d+$").Value))
                    {
                        listb_SerialPort.SelectedIndex = iLoop;
                        bFound = true;
                        break;
                    }
                }
                // An unknown port number selects the first entry, so the getter never sees the
                // label's initial designer text while ports exist.
                if (listb_SerialPort.Items.Count > 0 && bFound == false)
                {
                    // With an empty list nothing is selected, so the label keeps the "Not Found"
                    // text set by InitializeControl.
                    listb_SerialPort.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// ｼﾘｱﾙ通信速度を取得/設定します。
        /// </summary>
        private TR3_SerialSpd SerialSpd
        {
            get
            {
                // 19200 is the fallback when no radio button is checked, matching the setter's
                // default case.
                TR3_SerialSpd iTmp = TR3_SerialSpd.Spd19200;
                // The three buttons sit in panel_SerialSpd, so checking one clears the others and
                // at most one branch here can match.
                if (rb_SerialSpd9600.Checked == true)
                {
                    iTmp = TR3_SerialSpd.Spd9600;
                }
                else if (rb_SerialSpd19200.Checked == true)
                {
                    iTmp = TR3_SerialSpd.Spd19200;
                }
                else if (rb_SerialSpd38400.Checked == true)
                {
                    iTmp = TR3_SerialSpd.Spd38400;
                }
                return (iTmp);
            }
            set
            {
                // Checking one radio button unchecks its siblings in the same panel, so the others
                // need no explicit clearing.
                switch (value)
                {
                    case TR3_SerialSpd.Spd9600:
                        rb_SerialSpd9600.Checked = true;
                        break;
                    case TR3_SerialSpd.Spd19200:
                        rb_SerialSpd19200.Checked = true;
                        break;
                    case TR3_SerialSpd.Spd38400:
                        rb_SerialSpd38400.Checked = true;
                        break;
                    default:
                        // Any value outside the three known speeds shows as 19200.
                        rb_SerialSpd19200.Checked = true;
                        break;
                }
            }
        }
        /// <summary>
        /// ﾘｰﾀﾞﾗｲﾀ自動検出を取得/設定します。
        /// </summary>
        private TR3_RWAutoSearch RWAutoSearch
        {
            get
            {
                // Checked maps to enum value 1 and unchecked to 0, so this relies on those
                // underlying values in TR3_RWAutoSearch.
                return ((TR3_RWAutoSearch)(ckb_SerialRWAutoSearch.Checked == true ? 1 : 0));
            }
            set
            {
                // Any value other than Enable, including Disable or an unlisted number, leaves the
                // box unchecked.
                ckb_SerialRWAutoSearch.Checked = (value == TR3_RWAutoSearch.Enable ? true : false);
            }
        }
        #endregion// TR3DlgInterfaceｸﾗｽﾌﾟﾛﾊﾟﾃｨ定義

        #region TR3DlgInterfaceｸﾗｽﾌﾟﾗｲﾍﾞｰﾄﾌｨｰﾙﾄﾞ定義
        /// <summary>
        /// ﾘｰﾀﾞﾗｲﾀｺﾝﾄﾛｰﾙ情報構造体
        /// </summary>
        private RWInterfaceInfo p_ctrlDATA = new RWInterfaceInfo();
        #endregion// TR3DlgInterfaceｸﾗｽﾌﾟﾗｲﾍﾞｰﾄﾌｨｰﾙﾄﾞ定義

        private System.Windows.Forms.Label lbl_SerialPortAreaTitle;
        private System.Windows.Forms.Label lbl_SerialSpdAreaTitle;
		private System.Windows.Forms.Button bt_Cancel;
		private System.Windows.Forms.Button bt_OK;
		/// <summary>
		/// Shows the selected port name; the SerialPort getter parses this label, not the list box.
		/// </summary>
		private System.Windows.Forms.Label lbl_SerialPort;
		/// <summary>
		/// Holds port names as strings in sorted order; each selection change copies the chosen
		/// name into lbl_SerialPort.
		/// </summary>
		private System.Windows.Forms.ListBox listb_SerialPort;
		/// <summary>
		/// Groups the three speed buttons so they act as one exclusive choice.
		/// </summary>
		private System.Windows.Forms.Panel panel_SerialSpd;
		private System.Windows.Forms.RadioButton rb_SerialSpd38400;
		private System.Windows.Forms.RadioButton rb_SerialSpd19200;
		private System.Windows.Forms.RadioButton rb_SerialSpd9600;
		private System.Windows.Forms.CheckBox ckb_SerialRWAutoSearch;
		private System.Windows.Forms.Label lblcmt_SerialRWAutoSearch01;
        /// <summary>
        /// 必要なﾃﾞｻﾞｲﾅ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// TR3DlgInterfaceｸﾗｽのｲﾝｽﾀﾝｽを初期化します。
        /// </summary>
        public TR3DlgInterface()
		{
			//
			// Windows Form ﾃﾞｻﾞｲﾅ ｻﾎﾟｰﾄに必要です。
			//
			InitializeComponent();

			#region 画面ｺﾝﾄﾛｰﾙの設定
            // A button with a DialogResult closes a modally shown form with that result when
            // clicked, so neither button needs a click handler.
            bt_OK.DialogResult = DialogResult.OK;
            bt_Cancel.DialogResult = DialogResult.Cancel;
			#endregion

            // Must follow InitializeComponent, because every control it writes to is created
            // there.
            InitializeControl();
		}

		/// <summary>
		/// TR3DlgInterfaceｸﾗｽのｲﾝｽﾀﾝｽを初期化します。
		/// </summary>
		/// <param name="ctrl">TR3RWController対象ｵﾌﾞｼﾞｪｸﾄ</param>
		public TR3DlgInterface(TR3RWController ctrl)
		{
			//
			// Windows Form ﾃﾞｻﾞｲﾅ ｻﾎﾟｰﾄに必要です。
			//
			InitializeComponent();

			// The controller is only held here and is released in the Closed handler.
			m_TR3Ctrl = ctrl;
			#region 画面ｺﾝﾄﾛｰﾙの設定
            bt_OK.DialogResult = DialogResult.OK;
            bt_Cancel.DialogResult = DialogResult.Cancel;
			#endregion

            InitializeControl();
		}
		/// <summary>
		/// 画面の初期表示を行います。
		/// </summary>
		private void InitializeControl()
		{
			try
			{
                #region ﾀｲﾄﾙを設定する
                // These runtime texts replace the designer texts; for example the two area titles
                // lose the trailing colon the designer gives them.
                this.Text = "Interface";
                #endregion
                #region 文章を設定する
                lbl_SerialPortAreaTitle.Text = "ｼﾘｱﾙﾎﾟｰﾄ番号";
                lbl_SerialSpdAreaTitle.Text = "通信速度";
                rb_SerialSpd9600.Text = "9600bps";
                rb_SerialSpd19200.Text = "19200bps";
                rb_SerialSpd38400.Text = "38400bps";
                ckb_SerialRWAutoSearch.Text = "ﾘｰﾀﾞﾗｲﾀ自動検出";
                lblcmt_SerialRWAutoSearch01.Text = "認識されているｼﾘｱﾙﾎﾟｰﾄを順次検査して、ﾘｰﾀﾞﾗｲﾀとの通信ﾎﾟｰﾄを見つけます。";
                #endregion
                #region ﾎﾞﾀﾝを設定する
                bt_OK.Text = "OK";
                bt_Cancel.Text = "Cancel";
                #endregion
                #region ｼﾘｱﾙﾎﾟｰﾄの範囲を設定する
                // ｼﾘｱﾙﾎﾟｰﾄを取得する
                int i = 0;
                // Names are sorted as strings, so "COM10" comes before "COM2".
                string[] ports = System.IO.Ports.SerialPort.GetPortNames();
                // Clearing first makes the list hold exactly the names found now, with no
                // duplicates if this runs again.
                listb_SerialPort.Items.Clear();
                if (ports.Length == 0)
                {
                    // This exact text is also the marker tested below to disable OK, so both
                    // strings must stay identical.
                    lbl_SerialPort.Text = "Not Found";
                }
                else
                {
                    Array.Sort(ports);
                    for (i = 0; i < ports.Length; i++)
                    {
                        listb_SerialPort.Items.Add(ports[i]);
                    }
                }
                #endregion
                #region ｲﾝﾀﾌｪｰｽの初期値を設定する
                // Serial is the only interface this dialog offers; a different value passed in
                // through ctrlDATA is kept and returned as is.
                RWInterface = TR3_RWInterface.Serial;
                #endregion
                #region ｼﾘｱﾙﾎﾟｰﾄの初期値を設定する
                // With no ports, OK stays disabled and the dialog can only be cancelled.
                if (lbl_SerialPort.Text == "Not Found")
                {
                    bt_OK.Enabled = false;
                }
                // Port 1 is picked if present, otherwise the first sorted entry.
                SerialPort = 1;
                #endregion
                #region ｼﾘｱﾙ速度の初期値を設定する
                // Defaults go through the properties so the matching radio button and check box
                // are set; a later ctrlDATA assignment replaces them.
                SerialSpd = TR3_SerialSpd.Spd19200;
                #endregion
                #region ﾘｰﾀﾞﾗｲﾀ自動検出の初期値を設定する
                RWAutoSearch = TR3_RWAutoSearch.Disable;
                #endregion
            }
			catch (Exception ex)
			{
				// Rethrowing with "throw ex" resets the stack trace to this method.
				throw ex;
			}
		}
		/// <summary>
		/// 使用されているﾘｿｰｽに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child controls in Controls are disposed by the base Form; components only covers
			// designer-held non-visual components.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows ﾌｫｰﾑ ﾃﾞｻﾞｲﾅ 生成されたｺｰﾄﾞ
		/// <summary>
		/// ﾃﾞｻﾞｲﾅ ｻﾎﾟｰﾄに必要なﾒｿｯﾄﾞです。このﾒｿｯﾄﾞの内容を
		/// ｺｰﾄﾞ ｴﾃﾞｨﾀで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.lbl_SerialPortAreaTitle = new System.Windows.Forms.Label();
            this.lbl_SerialSpdAreaTitle = new System.Windows.Forms.Label();
            this.bt_Cancel = new System.Windows.Forms.Button();
            this.bt_OK = new System.Windows.Forms.Button();
            this.lbl_SerialPort = new System.Windows.Forms.Label();
            this.listb_SerialPort = new System.Windows.Forms.ListBox();
            this.panel_SerialSpd = new System.Windows.Forms.Panel();
            this.rb_SerialSpd38400 = new System.Windows.Forms.RadioButton();
            this.rb_SerialSpd19200 = new System.Windows.Forms.RadioButton();
            this.rb_SerialSpd9600 = new System.Windows.Forms.RadioButton();
            this.ckb_SerialRWAutoSearch = new System.Windows.Forms.CheckBox();
            this.lblcmt_SerialRWAutoSearch01 = new System.Windows.Forms.Label();
            this.panel_SerialSpd.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_SerialPortAreaTitle
            // 
            this.lbl_SerialPortAreaTitle.Location = new System.Drawing.Point(4, 20);
            this.lbl_SerialPortAreaTitle.Name = "lbl_SerialPortAreaTitle";
            this.lbl_SerialPortAreaTitle.Size = new System.Drawing.Size(108, 20);
            this.lbl_SerialPortAreaTitle.Text = "ｼﾘｱﾙﾎﾟｰﾄ番号：";
            // 
            // lbl_SerialSpdAreaTitle
            // 
            this.lbl_SerialSpdAreaTitle.Location = new System.Drawing.Point(116, 20);
            this.lbl_SerialSpdAreaTitle.Name = "lbl_SerialSpdAreaTitle";
            this.lbl_SerialSpdAreaTitle.Size = new System.Drawing.Size(79, 20);
            this.lbl_SerialSpdAreaTitle.Text = "通信速度：";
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
            // lbl_SerialPort
            // 
            this.lbl_SerialPort.Location = new System.Drawing.Point(6, 38);
            this.lbl_SerialPort.Name = "lbl_SerialPort";
            this.lbl_SerialPort.Size = new System.Drawing.Size(100, 20);
            this.lbl_SerialPort.Text = "label3";
            this.lbl_SerialPort.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // listb_SerialPort
            // 
            this.listb_SerialPort.Location = new System.Drawing.Point(6, 56);
            this.listb_SerialPort.Name = "listb_SerialPort";
            this.listb_SerialPort.Size = new System.Drawing.Size(100, 98);
            this.listb_SerialPort.TabIndex = 1;
            this.listb_SerialPort.SelectedIndexChanged += new System.EventHandler(this.listb_SerialPort_SelectedIndexChanged);
            // 
            // panel_SerialSpd
            // 
            this.panel_SerialSpd.Controls.Add(this.rb_SerialSpd38400);
            this.panel_SerialSpd.Controls.Add(this.rb_SerialSpd19200);
            this.panel_SerialSpd.Controls.Add(this.rb_SerialSpd9600);
            this.panel_SerialSpd.Location = new System.Drawing.Point(120, 38);
            this.panel_SerialSpd.Name = "panel_SerialSpd";
            this.panel_SerialSpd.Size = new System.Drawing.Size(98, 66);
            // 
            // rb_SerialSpd38400
            // 
            this.rb_SerialSpd38400.Location = new System.Drawing.Point(4, 40);
            this.rb_SerialSpd38400.Name = "rb_SerialSpd38400";
            this.rb_SerialSpd38400.Size = new System.Drawing.Size(91, 20);
            this.rb_SerialSpd38400.TabIndex = 4;
            this.rb_SerialSpd38400.Text = "38400bps";
            // 
            // rb_SerialSpd19200
            // 
            this.rb_SerialSpd19200.Location = new System.Drawing.Point(4, 20);
            this.rb_SerialSpd19200.Name = "rb_SerialSpd19200";
            this.rb_SerialSpd19200.Size = new System.Drawing.Size(91, 20);
            this.rb_SerialSpd19200.TabIndex = 3;
            this.rb_SerialSpd19200.Text = "19200bps";
            // 
            // rb_SerialSpd9600
            // 
            this.rb_SerialSpd9600.Location = new System.Drawing.Point(4, 2);
            this.rb_SerialSpd9600.Name = "rb_SerialSpd9600";
            this.rb_SerialSpd9600.Size = new System.Drawing.Size(81, 20);
            this.rb_SerialSpd9600.TabIndex = 2;
            this.rb_SerialSpd9600.Text = "9600bps";
            // 
            // ckb_SerialRWAutoSearch
            // 
            this.ckb_SerialRWAutoSearch.Location = new System.Drawing.Point(6, 166);
            this.ckb_SerialRWAutoSearch.Name = "ckb_SerialRWAutoSearch";
            this.ckb_SerialRWAutoSearch.Size = new System.Drawing.Size(152, 20);
            this.ckb_SerialRWAutoSearch.TabIndex = 6;
            this.ckb_SerialRWAutoSearch.Text = "ﾘｰﾀﾞﾗｲﾀ自動検出";
            // 
            // lblcmt_SerialRWAutoSearch01
            // 
            this.lblcmt_SerialRWAutoSearch01.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblcmt_SerialRWAutoSearch01.Location = new System.Drawing.Point(12, 186);
            this.lblcmt_SerialRWAutoSearch01.Name = "lblcmt_SerialRWAutoSearch01";
            this.lblcmt_SerialRWAutoSearch01.Size = new System.Drawing.Size(224, 30);
            this.lblcmt_SerialRWAutoSearch01.Text = "認識されているシリアルポートを順次検査して、リーダライタとの通信ポートを見つけ" +
                "ます。";
            // 
            // TR3DlgInterface
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.lblcmt_SerialRWAutoSearch01);
            this.Controls.Add(this.ckb_SerialRWAutoSearch);
            this.Controls.Add(this.panel_SerialSpd);
            this.Controls.Add(this.listb_SerialPort);
            this.Controls.Add(this.lbl_SerialPort);
            this.Controls.Add(this.bt_Cancel);
            this.Controls.Add(this.bt_OK);
            this.Controls.Add(this.lbl_SerialSpdAreaTitle);
            this.Controls.Add(this.lbl_SerialPortAreaTitle);
            this.Name = "TR3DlgInterface";
            this.Text = "Interface";
            this.Load += new System.EventHandler(this.TR3DlgInterface_Load);
            this.Closed += new System.EventHandler(this.TR3DlgInterface_Closed);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.TR3DlgInterface_Closing);
            this.panel_SerialSpd.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion
        #region TR3DlgInterfaceｸﾗｽｲﾍﾞﾝﾄﾝﾄﾞﾗ定義
		/// <summary>
		/// 画面読込み完了
		/// </summary>
		private void TR3DlgInterface_Load(object sender, System.EventArgs e)
		{			
		}
		/// <summary>
		/// 画面終了開始
		/// </summary>
		private void TR3DlgInterface_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}
		/// <summary>
		/// 画面終了完了
		/// </summary>
		private void TR3DlgInterface_Closed(object sender, System.EventArgs e)
		{
			// Dropping the reference means a closed form that is kept alive to read ctrlDATA no
			// longer holds the controller.
			m_TR3Ctrl = null;
		}
        /// <summary>
		/// ｼﾘｱﾙﾎﾟｰﾄ変更操作発生
		/// </summary>
		private void listb_SerialPort_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// This assumes an item is selected; a SelectedIndex of -1 would make the indexer
			// throw.
			lbl_SerialPort.Text = Convert.ToString(listb_SerialPort.Items[listb_SerialPort.SelectedIndex]);
		}
		#endregion
    }
}
