/*
 * Lets the user edit four application settings (log on or off, log folder, memory block size and
 * Inventory2 reply order) through radio-button pairs and a text box, exchanged with the caller
 * through the ctrlDATA property. The constructor stores the reader's firmware version and series,
 * hooks the controller's command and event notifications, then sets defaults and decides once
 * whether the Inventory2 choice is shown. Defaults stand unless ctrlDATA is assigned after
 * construction, and reading ctrlDATA copies whatever the controls show at that moment. ROM version
 * replies update the stored version and series, but visibility is not recomputed afterwards.
 * Inventory replies record the tag's UID, DSFID and chip type in fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Timers = System.Timers;
using LanmeTix;

namespace TR3CFManager
{
	/// <summary>
	/// AplicationInfo Dialog
	/// </summary>
	public class ApplicationInfoDlg : System.Windows.Forms.Form
	{
		private MainMenu mainMenu1;
		private System.Windows.Forms.Label lbl_ActiveLogTitle;
		private System.Windows.Forms.Panel panel_ActiveLog;
		private System.Windows.Forms.RadioButton rb_ActiveLogEnable;
		private System.Windows.Forms.RadioButton rb_ActiveLogDisable;
		private System.Windows.Forms.Label lbl_LogFolderTitle;
		private System.Windows.Forms.TextBox txt_LogFolder;
		private System.Windows.Forms.Label lbl_BlockSizeTitle;
		private System.Windows.Forms.Panel panel_BlockSize;
		private System.Windows.Forms.RadioButton rb_BlockSize8;
		private System.Windows.Forms.RadioButton rb_BlockSize4;
		private System.Windows.Forms.Label lbl_Inventory2RespSeqTitle;
		private System.Windows.Forms.Panel panel_Inventory2RespSeq;
		private System.Windows.Forms.RadioButton rb_Inventory2RespSeqUIDCount;
		private System.Windows.Forms.RadioButton rb_Inventory2RespSeqCountUID;
		private System.Windows.Forms.Button bt_Cancel;
		private System.Windows.Forms.Button bt_OK;

		/// <summary>
		/// Controller supplied by the caller; the constructor adds this dialog's handlers to its
		/// events.
		/// </summary>
		private TR3RWController m_TR3Ctrl;
		/// <summary>
		/// These three fields are filled from an Inventory reply: the UID bytes, the byte kept as
		/// the DSFID, and the chip type derived from the UID.
		/// </summary>
		private byte[] m_localUID = null;
		private ApplicationInfo p_ctrlDATA = new ApplicationInfo();
		private byte m_localDSFID = 0;
		private RFTagChipType m_localTagChipType = RFTagChipType.None;
		/// <summary>
		/// Firmware version as a three-digit number such as 135; it starts from the constructor
		/// argument and is replaced by each ROM version reply.
		/// </summary>
		int m_RWVersion = 0;
		TR3_RWSerise m_RWSerise = TR3_RWSerise.S6700;

		#region Public Properties
		/// <summary>
		/// The getter copies the current control state into the stored object before returning it,
		/// so callers read the choices made on screen; the setter replaces the stored object and
		/// pushes its values into the controls.
		/// </summary>
		public ApplicationInfo ctrlDATA
		{
			get 
			{
				p_ctrlDATA.ActiveLog = ActiveLog;
				p_ctrlDATA.LogFolder = LogFolder;
				p_ctrlDATA.BlockSize = BlockSize;
				p_ctrlDATA.Inventory2RespSeq = Inventory2RespSeq;

				return p_ctrlDATA;
			}
			set 
			{
				p_ctrlDATA = value;

				ActiveLog = p_ctrlDATA.ActiveLog;
				LogFolder = p_ctrlDATA.LogFolder;
				BlockSize = p_ctrlDATA.BlockSize;
				Inventory2RespSeq = p_ctrlDATA.Inventory2RespSeq;
			}
		}

		/// <summary>
		/// Only the Disable button is tested, so a state with neither button checked reads as
		/// Enable.
		/// </summary>
		private APL_ActiveLog ActiveLog
		{
			get { return (rb_ActiveLogDisable.Checked ? APL_ActiveLog.Disable : APL_ActiveLog.Enable); }
			set
			{
				// Each button is set from its own comparison; in a shared panel, checking one
				// clears its partner.
				rb_ActiveLogDisable.Checked = ((value == APL_ActiveLog.Disable) ? true : false);
				rb_ActiveLogEnable.Checked = ((value == APL_ActiveLog.Enable) ? true : false);
			}
		}

		private string LogFolder
		{
			// Text is passed through as typed, with no trimming or path check.
			get { return txt_LogFolder.Text; }
			set { txt_LogFolder.Text = value; }
		}

		private TR3_BlockSize BlockSize
		{
			// Only the 4-byte button is tested, so a state with neither button checked reads as
			// 8-byte.
			get { return ((rb_BlockSize4.Checked) ? TR3_BlockSize.byte4 : TR3_BlockSize.byte8); }
			set
			{
				rb_BlockSize4.Checked = ((value == TR3_BlockSize.byte4) ? true : false);
				rb_BlockSize8.Checked = ((value == TR3_BlockSize.byte8) ? true : false);
			}
		}

		private APL_Inventory2RespSeq Inventory2RespSeq
		{
			// Only the Count_UID button is tested, so a state with neither button checked reads as
			// UID_Count.
			get { return (rb_Inventory2RespSeqCountUID.Checked ? APL_Inventory2RespSeq.Count_UID : APL_Inventory2RespSeq.UID_Count); }
			set
			{
				rb_Inventory2RespSeqCountUID.Checked = ((value == APL_Inventory2RespSeq.Count_UID) ? true : false);
				rb_Inventory2RespSeqUIDCount.Checked = ((value == APL_Inventory2RespSeq.UID_Count) ? true : false);
			}
		}
		#endregion

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Version and series must be stored before InitializeControl runs, because its visibility
		/// test reads them.
		/// </summary>
		public ApplicationInfoDlg( TR3RWController	ctrl, APL_RWType type, int RWVersion, TR3_RWSerise RWSerise)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			m_RWVersion = RWVersion;
			m_RWSerise = RWSerise;

			// Cancel closes the dialog through its DialogResult alone, with no check; OK closes
			// it from bt_OK_Click once the input passes.
			bt_Cancel.DialogResult = DialogResult.Cancel;

			//	TR3コントローラの初期化
			m_TR3Ctrl = ctrl;
			// Reply notifications from the controller reach m_TR3Ctrl_TR3Event, which updates the
			// version, series and tag fields.
			m_TR3Ctrl.TR3SendCmd += new LanmeTix.TR3RWController.TR3SendCmdHandler( this.m_TR3Ctrl_TR3SendCmd );
			m_TR3Ctrl.TR3Event += new LanmeTix.TR3RWController.TR3EventHandler( this.m_TR3Ctrl_TR3Event );

			//	TR3コントローラの初期化
			m_TR3Ctrl = ctrl;
			m_TR3Ctrl.TR3SendCmd += new LanmeTix.TR3RWController.TR3SendCmdHandler(this.m_TR3Ctrl_TR3SendCmd);
			m_TR3Ctrl.TR3Event += new LanmeTix.TR3RWController.TR3EventHandler(this.m_TR3Ctrl_TR3Event);

			// Runs last so defaults and visibility apply to controls already built by
			// InitializeComponent.
			InitializeControl(type);
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is released only on an explicit dispose, not from a
			// finalizer.
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// Each radio pair sits in its own panel, so the two buttons of a pair exclude each other
		/// without affecting the other pairs.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.lbl_ActiveLogTitle = new System.Windows.Forms.Label();
			this.panel_ActiveLog = new System.Windows.Forms.Panel();
			this.rb_ActiveLogEnable = new System.Windows.Forms.RadioButton();
			this.rb_ActiveLogDisable = new System.Windows.Forms.RadioButton();
			this.lbl_LogFolderTitle = new System.Windows.Forms.Label();
			this.txt_LogFolder = new System.Windows.Forms.TextBox();
			this.lbl_BlockSizeTitle = new System.Windows.Forms.Label();
			this.panel_BlockSize = new System.Windows.Forms.Panel();
			this.rb_BlockSize8 = new System.Windows.Forms.RadioButton();
			this.rb_BlockSize4 = new System.Windows.Forms.RadioButton();
			this.lbl_Inventory2RespSeqTitle = new System.Windows.Forms.Label();
			this.panel_Inventory2RespSeq = new System.Windows.Forms.Panel();
			this.rb_Inventory2RespSeqUIDCount = new System.Windows.Forms.RadioButton();
			this.rb_Inventory2RespSeqCountUID = new System.Windows.Forms.RadioButton();
			this.bt_Cancel = new System.Windows.Forms.Button();
			this.bt_OK = new System.Windows.Forms.Button();
			this.panel_ActiveLog.SuspendLayout();
			this.panel_BlockSize.SuspendLayout();
			this.panel_Inventory2RespSeq.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbl_ActiveLogTitle
			// 
			this.lbl_ActiveLogTitle.Location = new System.Drawing.Point(4, 26);
			this.lbl_ActiveLogTitle.Name = "lbl_ActiveLogTitle";
			this.lbl_ActiveLogTitle.Size = new System.Drawing.Size(73, 20);
			this.lbl_ActiveLogTitle.Text = "ﾛｸﾞ出力";
			// 
			// panel_ActiveLog
			// 
			this.panel_ActiveLog.Controls.Add(this.rb_ActiveLogEnable);
			this.panel_ActiveLog.Controls.Add(this.rb_ActiveLogDisable);
			this.panel_ActiveLog.Location = new System.Drawing.Point(6, 46);
			this.panel_ActiveLog.Name = "panel_ActiveLog";
			this.panel_ActiveLog.Size = new System.Drawing.Size(120, 25);
			// 
			// rb_ActiveLogEnable
			// 
			this.rb_ActiveLogEnable.Location = new System.Drawing.Point(58, 2);
			this.rb_ActiveLogEnable.Name = "rb_ActiveLogEnable";
			this.rb_ActiveLogEnable.Size = new System.Drawing.Size(52, 20);
			this.rb_ActiveLogEnable.TabIndex = 1;
			this.rb_ActiveLogEnable.Text = "有効";
			// 
			// rb_ActiveLogDisable
			// 
			this.rb_ActiveLogDisable.Location = new System.Drawing.Point(4, 2);
			this.rb_ActiveLogDisable.Name = "rb_ActiveLogDisable";
			this.rb_ActiveLogDisable.Size = new System.Drawing.Size(52, 20);
			this.rb_ActiveLogDisable.TabIndex = 0;
			this.rb_ActiveLogDisable.Text = "無効";
			// 
			// lbl_LogFolderTitle
			// 
			this.lbl_LogFolderTitle.Location = new System.Drawing.Point(4, 78);
			this.lbl_LogFolderTitle.Name = "lbl_LogFolderTitle";
			this.lbl_LogFolderTitle.Size = new System.Drawing.Size(95, 20);
			this.lbl_LogFolderTitle.Text = "ﾛｸﾞﾌｧｲﾙ出力先";
			// 
			// txt_LogFolder
			// 
			this.txt_LogFolder.Location = new System.Drawing.Point(4, 94);
			this.txt_LogFolder.Name = "txt_LogFolder";
			this.txt_LogFolder.Size = new System.Drawing.Size(229, 23);
			this.txt_LogFolder.TabIndex = 4;
			// 
			// lbl_BlockSizeTitle
			// 
			this.lbl_BlockSizeTitle.Location = new System.Drawing.Point(4, 120);
			this.lbl_BlockSizeTitle.Name = "lbl_BlockSizeTitle";
			this.lbl_BlockSizeTitle.Size = new System.Drawing.Size(102, 20);
			this.lbl_BlockSizeTitle.Text = "ﾒﾓﾘﾌﾞﾛｯｸｻｲｽﾞ";
			// 
			// panel_BlockSize
			// 
			this.panel_BlockSize.Controls.Add(this.rb_BlockSize8);
			this.panel_BlockSize.Controls.Add(this.rb_BlockSize4);
			this.panel_BlockSize.Location = new System.Drawing.Point(6, 138);
			this.panel_BlockSize.Name = "panel_BlockSize";
			this.panel_BlockSize.Size = new System.Drawing.Size(146, 25);
			// 
			// rb_BlockSize8
			// 
			this.rb_BlockSize8.Location = new System.Drawing.Point(79, 2);
			this.rb_BlockSize8.Name = "rb_BlockSize8";
			this.rb_BlockSize8.Size = new System.Drawing.Size(64, 20);
			this.rb_BlockSize8.TabIndex = 2;
			this.rb_BlockSize8.Text = "8ﾊﾞｲﾄ";
			// 
			// rb_BlockSize4
			// 
			this.rb_BlockSize4.Location = new System.Drawing.Point(4, 2);
			this.rb_BlockSize4.Name = "rb_BlockSize4";
			this.rb_BlockSize4.Size = new System.Drawing.Size(69, 20);
			this.rb_BlockSize4.TabIndex = 1;
			this.rb_BlockSize4.Text = "4ﾊﾞｲﾄ";
			// 
			// lbl_Inventory2RespSeqTitle
			// 
			this.lbl_Inventory2RespSeqTitle.Location = new System.Drawing.Point(4, 168);
			this.lbl_Inventory2RespSeqTitle.Name = "lbl_Inventory2RespSeqTitle";
			this.lbl_Inventory2RespSeqTitle.Size = new System.Drawing.Size(143, 20);
			this.lbl_Inventory2RespSeqTitle.Text = "Inventory2応答順序";
			// 
			// panel_Inventory2RespSeq
			// 
			this.panel_Inventory2RespSeq.Controls.Add(this.rb_Inventory2RespSeqUIDCount);
			this.panel_Inventory2RespSeq.Controls.Add(this.rb_Inventory2RespSeqCountUID);
			this.panel_Inventory2RespSeq.Location = new System.Drawing.Point(6, 188);
			this.panel_Inventory2RespSeq.Name = "panel_Inventory2RespSeq";
			this.panel_Inventory2RespSeq.Size = new System.Drawing.Size(125, 49);
			// 
			// rb_Inventory2RespSeqUIDCount
			// 
			this.rb_Inventory2RespSeqUIDCount.Location = new System.Drawing.Point(4, 26);
			this.rb_Inventory2RespSeqUIDCount.Name = "rb_Inventory2RespSeqUIDCount";
			this.rb_Inventory2RespSeqUIDCount.Size = new System.Drawing.Size(104, 20);
			this.rb_Inventory2RespSeqUIDCount.TabIndex = 4;
			this.rb_Inventory2RespSeqUIDCount.Text = "UID→UID数";
			// 
			// rb_Inventory2RespSeqCountUID
			// 
			this.rb_Inventory2RespSeqCountUID.Location = new System.Drawing.Point(4, 2);
			this.rb_Inventory2RespSeqCountUID.Name = "rb_Inventory2RespSeqCountUID";
			this.rb_Inventory2RespSeqCountUID.Size = new System.Drawing.Size(104, 20);
			this.rb_Inventory2RespSeqCountUID.TabIndex = 3;
			this.rb_Inventory2RespSeqCountUID.Text = "UID数→UID";
			// 
			// bt_Cancel
			// 
			this.bt_Cancel.Location = new System.Drawing.Point(146, 260);
			this.bt_Cancel.Name = "bt_Cancel";
			this.bt_Cancel.Size = new System.Drawing.Size(72, 20);
			this.bt_Cancel.TabIndex = 16;
			this.bt_Cancel.Text = "Cancel";
			// 
			// bt_OK
			// 
			this.bt_OK.Location = new System.Drawing.Point(68, 260);
			this.bt_OK.Name = "bt_OK";
			this.bt_OK.Size = new System.Drawing.Size(72, 20);
			this.bt_OK.TabIndex = 15;
			this.bt_OK.Text = "OK";
			this.bt_OK.Click += new System.EventHandler(this.bt_OK_Click);
			// 
			// ApplicationInfoDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(238, 295);
			this.Controls.Add(this.bt_Cancel);
			this.Controls.Add(this.bt_OK);
			this.Controls.Add(this.panel_Inventory2RespSeq);
			this.Controls.Add(this.lbl_Inventory2RespSeqTitle);
			this.Controls.Add(this.panel_BlockSize);
			this.Controls.Add(this.lbl_BlockSizeTitle);
			this.Controls.Add(this.txt_LogFolder);
			this.Controls.Add(this.lbl_LogFolderTitle);
			this.Controls.Add(this.panel_ActiveLog);
			this.Controls.Add(this.lbl_ActiveLogTitle);
			this.Menu = this.mainMenu1;
			this.Name = "ApplicationInfoDlg";
			this.Text = "ApplicationInfoDlg";
			this.Load += new System.EventHandler(this.ApplicationInfoDlg_Load);
			this.Closed += new System.EventHandler(this.ApplicationInfoDlg_Closed);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ApplicationInfoDlg_Closing);
			this.panel_ActiveLog.ResumeLayout(false);
			this.panel_BlockSize.ResumeLayout(false);
			this.panel_Inventory2RespSeq.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Outgoing commands are ignored; nothing in this dialog depends on them.
		/// </summary>
		private void m_TR3Ctrl_TR3SendCmd(object sender, byte[] e)
		{
		}

		/// <summary>
		/// Dispatches on the command the reply answers; every other command falls to the default
		/// case and changes nothing.
		/// </summary>
		private void m_TR3Ctrl_TR3Event(object sender, TR3EventArgs e)
		{
			int RWVersion = 0;
			string	ch3Data = "";
			switch (e.SendCommand)
			{
				case TR3_SendCommand.GetROMVersion:
					// Firmware version is built from three single-character digits at offsets 5, 6
					// and 7; characters "1", "3", "5" give 100 + 30 + 5 = 135. A non-digit there
					// makes Convert.ToInt32 throw inside the event handler.
					RWVersion = Convert.ToInt32(functionGroup.ByteArrayToSJISString(e.InputData, 5, 1)) * 100;
					RWVersion = RWVersion + (Convert.ToInt32(functionGroup.ByteArrayToSJISString(e.InputData, 6, 1)) * 10);
					RWVersion = RWVersion + Convert.ToInt32(functionGroup.ByteArrayToSJISString(e.InputData, 7, 1));
					m_RWVersion = RWVersion;
					// The three characters from offset 9 decide the series: only "TRF" selects the
					// IC series, anything else falls back to the plain series.
					ch3Data = functionGroup.ByteArrayToSJISString(e.InputData, 9, 3);
					if (ch3Data == "TRF")
					{
						m_RWSerise = TR3_RWSerise.TRF;
					}
					else
					{
						m_RWSerise = TR3_RWSerise.S6700;
					}
					break;
				case TR3_SendCommand.Inventory:
					m_localUID = e.UIDBainary;
					// Byte 5 of the Inventory1 reply is kept as the DSFID; the reply must hold at
					// least six bytes.
					m_localDSFID = e.InputData[5];
					// The chip type is derived from the same UID bytes stored above.
					m_localTagChipType = functionGroup.GetRFTagChipType(e.UIDBainary);
					break;

				default:
					break;
			}
		}	
		
		#region Initialize methods
		/// <summary>
		/// Sets the window title, the default choices and the Inventory2 visibility; it reads
		/// m_RWSerise and m_RWVersion, so it must follow their assignment.
		/// </summary>
		private void InitializeControl(APL_RWType type)
		{
			this.Text = "ApplicationInfo";

			// Defaults set here are overwritten when a caller assigns ctrlDATA afterwards.
			ActiveLog = APL_ActiveLog.Disable;
			LogFolder = "";
			BlockSize = TR3_BlockSize.byte4;
			Inventory2RespSeq = APL_Inventory2RespSeq.Count_UID;

			// The Inventory2 reply-order choice is shown only for the IC series or firmware
			// version 135 and up; otherwise its title and panel are hidden, though
			// Inventory2RespSeq still reports whichever button is checked.
			if ((m_RWSerise == TR3_RWSerise.TRF)
				|| (m_RWVersion >= 135))
			{
			}
			else
			{
				// For example, series S6700 at version 120 lands here, while TRF at any version,
				// or S6700 at 135, keeps the choice visible.
				lbl_Inventory2RespSeqTitle.Visible = false;
				panel_Inventory2RespSeq.Visible = false;
			}
		}

		#endregion


		private void ApplicationInfoDlg_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// e.Cancel is left untouched, so every close request goes through, including Cancel and
		/// the window's own close.
		/// </summary>
		private void ApplicationInfoDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		private void ApplicationInfoDlg_Closed(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Input is checked only when logging is enabled; with logging disabled, any folder text,
		/// empty included, is accepted.
		/// </summary>
		private void bt_OK_Click(object sender, System.EventArgs e)
		{
			if (this.ActiveLog == APL_ActiveLog.Enable)
			{
				// Only an exactly empty string is refused; a folder made of spaces passes.
				if (this.LogFolder == "")
				{
					MessageBox.Show("ログファイル出力先フォルダを選択してください。", "不正な入力値", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					// Returning without setting DialogResult keeps the dialog open so the user can
					// enter a folder.
					return;
				}
			}

			// On a modal form, setting DialogResult closes it and makes ShowDialog return OK.
			this.DialogResult = DialogResult.OK;
		}
	}

}
