/*
 * Two FrmMain handlers: one changes the serial speed used with the RW, the other applies
 * application settings and opens or closes a console log file. The speed change runs as a fixed
 * chain: write the speed into the action mode with EEPROM storage, restart the RW, disconnect,
 * change the host interface setting, then reconnect. A failed step shows a warning and skips every
 * later step. The settings handler shares the sw and tw fields and the Console output redirection
 * with the rest of the form, and it detaches the controller's handlers while its dialog is open.
 */
namespace TR3CFManager
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using System.Threading;
    using System.Text;
    using RF_CommonLib;
    using LanmeTix;

	public partial class FrmMain : Form
    {
        #region 内部処理

        /// <summary>
		/// 通信ボーレートを更新する
		/// </summary>
		private void UpdateConnSpd(TR3_SerialSpd param)
        {
            bool bContinue;
			bool reconnected;
			TR3DlgWait DlgProgress;

			try
			{
				// 処理中プログレスダイアログ
				this.Enabled = false;
				reconnected = false;
				// The wait dialog is shown modeless, and the form is disabled, so
				// Application.DoEvents can repaint the dialog between the blocking steps on the UI
				// thread without the user clicking the form.
				DlgProgress = new TR3DlgWait(false);
				DlgProgress.Owner = this;
				DlgProgress.MainMsg = "進行状況を表示しています……";
				DlgProgress.ProgressMax = 100;
				DlgProgress.ProgressMsg = "0%";
				DlgProgress.Show();
				Application.DoEvents();

				try
				{
					try
					{
						//----------------------------------------------------------------------------
						// EEPROM 記憶
						RWActionModeInfo actionMode;
						// WriteEEPROM is set so the new speed is stored on the RW and survives the
						// Restart that follows.
						actionMode = m_xmlTR3CFManager.RWActionMode;
						actionMode.SerialSpd = param;
						actionMode.WriteEEPROM = true;
						bContinue = SetActionMode(actionMode);
						if (!bContinue)
						{
							MessageBox.Show("動作ﾓｰﾄﾞ設定に失敗しました。", "設定失敗", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						else
						{
							// Each fixed 100 ms pause is followed by DoEvents so the dialog keeps
							// repainting while the RW settles.
							Thread.Sleep(100);
							Application.DoEvents();

							// RW側待ち受け再開
							bContinue = Restart();
							if (!bContinue)
							{
								MessageBox.Show("ﾘｽﾀｰﾄに失敗しました。", "設定失敗", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							}
							else
							{
								Application.DoEvents();
								// 通信を切断
								bContinue = DisConnect();
								if (!bContinue)
								{
									MessageBox.Show("通信切断に失敗しました。", "設定失敗", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								}
								else
								{
									// 応答待ち処理時間
									Thread.Sleep(100);
									Application.DoEvents();

									// 読み書き機とのシリアル通信
									//----------------------------------------------------------------------
									RWInterfaceInfo rwIf;
									// The interface settings are read, changed and assigned back
									// through the property, so the stored settings carry the new
									// speed.
									rwIf = m_xmlTR3CFManager.RWInterface;
									rwIf.SerialSpd = param;
									m_xmlTR3CFManager.RWInterface = rwIf;

									Thread.Sleep(100);

									// 応答待ち処理時間
									Thread.Sleep(100);
									Application.DoEvents();

									// The host side now uses the new speed, so reconnecting here
									// checks that the reader restarted at the same rate; the result
									// set below decides which controls UpdateFormEnable unlocks.
									bContinue = Connect_GetROMVersion_GetActionMode(false, DlgProgress);
									if (!bContinue)
									{
										reconnected = false;
									}
									else
									{
										// 正常に切り替わった
										reconnected = true;
									}
								}
							}
						}
					}
					catch (Exception)
					{
					}
				}
				finally
				{
					// Runs on every exit path, including the early failure messages, so the dialog
					// always closes and the form is re-enabled; reconnected stays false unless the
					// reconnect succeeded.
					if (DlgProgress.DialogResult == DialogResult.Abort)
					{
						DlgProgress.ProgressMsg = "処理を中断しました。";
					}
					else
					{
						DlgProgress.ProgressMsg = "100%";
						DlgProgress.ProgressValue = 100;
					}
					Application.DoEvents();
					Thread.Sleep(100);
					this.Activate();
					DlgProgress.Close();
					this.Enabled = true;
					UpdateFormEnable(reconnected);
				}
			}
			catch (Exception)
			{
			}
        }

		#endregion //内部処理

		/// <summary>
		/// アプリケーション設定
		/// </summary>
		private void bt_ApplicationSetting_Click(object sender, EventArgs e)
		{
			string strWk = "";
			// The form's command and event handlers are detached because the dialog is given the
			// same controller; the finally block reattaches them even when an exception is
			// swallowed.
			m_TR3Ctrl.TR3SendCmd -= new LanmeTix.TR3RWController.TR3SendCmdHandler(this.m_TR3Ctrl_TR3SendCmd);
			m_TR3Ctrl.TR3Event -= new LanmeTix.TR3RWController.TR3EventHandler(this.m_TR3Ctrl_TR3Event);
			try
			{
				try
				{
					using (ApplicationInfoDlg DlgApplInfo = new ApplicationInfoDlg(m_TR3Ctrl, m_xmlTR3CFManager.Application.RWType, m_RWVersion, m_RWSerise))
					{
						DlgApplInfo.ctrlDATA = m_xmlTR3CFManager.Application;
						// The old folder is kept to detect whether the user changed the log
						// location.
						string strOld = m_xmlTR3CFManager.Application.LogFolder;
						if (DlgApplInfo.ShowDialog() == DialogResult.OK)
						{
							m_xmlTR3CFManager.Application = DlgApplInfo.ctrlDATA;
							m_TR3Ctrl.BlockSize = m_xmlTR3CFManager.Application.BlockSize;
							// With a log already open there are three outcomes: logging disabled
							// closes it and returns; a changed folder closes it and falls through
							// to open a new one; the same folder keeps the current file and
							// returns.
							if (sw != null)
							{
								if (m_xmlTR3CFManager.Application.ActiveLog == APL_ActiveLog.Disable)
								{
									// FileStreamのｵﾌﾞｼﾞｪｸﾄ廃棄
									Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
									sw.Close();
									sw = null;
									return;
								}
								if (strOld != m_xmlTR3CFManager.Application.LogFolder)
								{
									//出力先フォルダが変更されている場合は切る
									// FileStreamのｵﾌﾞｼﾞｪｸﾄ廃棄
									Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
									sw.Close();
									sw = null;
								}
								else
								{
									return;
								}
							}

							// sw is null at this point, so a new file is opened only when logging
							// is enabled.
							if (m_xmlTR3CFManager.Application.ActiveLog == APL_ActiveLog.Enable)
							{
								ApplicationInfo application = m_xmlTR3CFManager.Application;

								try
								{
									// ﾛｸﾞﾌｧｲﾙ名ｾｯﾄ
									string logDate = DateTime.Now.ToString("yyyyMMdd");
									string logTime = DateTime.Now.ToString("HHmmss");
									string logPath = m_xmlTR3CFManager.Application.LogFolder;
									if (!Directory.Exists(logPath))
									{
										// When the folder is missing or file creation throws, the
										// settings are stored with logging turned off, so the
										// saved settings never claim a log that was not opened.
										application.ActiveLog = APL_ActiveLog.Disable;
										m_xmlTR3CFManager.Application = application;
										strWk = "ﾛｸﾞﾌｧｲﾙを出力する設定となっていますが、ﾛｸﾞﾌｧｲﾙ出力先ﾌｫﾙﾀﾞが存在しません。";
										strWk += "\r\n"; strWk += logPath; strWk += "\r\n";
										strWk += "\r\n"; strWk += "ﾛｸﾞﾌｧｲﾙ出力先ﾌｫﾙﾀﾞに、存在するﾊﾟｽを設定してください。";
										strWk += "\r\n"; strWk += "各種設定ﾀﾌﾞ - [ｱﾌﾟﾘｹｰｼｮﾝ設定]"; strWk += "\r\n";
										MessageBox.Show(strWk, "Information", MessageBoxButtons.OK, MessageBoxIcon.Stop);
									}
									else
									{
										logPath += "\\";

										logPath += logDate;
										logPath += logTime;
										logPath += ".log";

										// FileStream ｵﾌﾞｼﾞｪｸﾄ生成 --> FileStream ｵﾌﾞｼﾞｪｸﾄから StreamWriter ｵﾌﾞｼﾞｪｸﾄ生成
										sw = new StreamWriter(logPath, false, System.Text.Encoding.GetEncoding(932));

										// AutoFlush makes each Console write reach the file at
										// once.
										sw.AutoFlush = true;

										// ｺﾝｿｰﾙをﾌｧｲﾙに出力するｵﾌﾞｼﾞｪｸﾄ取得
										tw = StreamWriter.Synchronized(sw);

										// Console を Streamwriterと関連づける
										Console.SetOut(tw);

										// ﾚﾎﾟｰﾄに見出し出力する
										Console.Write("日付,時刻,区分,データ " + "\r\n");

									}

								}
								catch (UnauthorizedAccessException myEx)
								{
									// On any failure, logging is switched off in the stored
									// settings, as in the missing-folder case, and sw stays
									// unopened.
									application.ActiveLog = APL_ActiveLog.Disable;
									m_xmlTR3CFManager.Application = application;
									strWk = "ﾛｸﾞﾌｧｲﾙの生成処理中にｴﾗｰが発生しました。";
									strWk += "\r\n";
									strWk += "ﾛｸﾞの出力処理をｷｬﾝｾﾙします。";
									strWk += "\r\n";
									strWk += "\r\n";
									strWk += "[ｴﾗｰ詳細]";
									strWk += "\r\n";
	                                strWk += myEx.ToString();

	                                MessageBox.Show(strWk,
										"Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);

								}
								catch (Exception myEx)
								{
									application.ActiveLog = APL_ActiveLog.Disable;
									m_xmlTR3CFManager.Application = application;
									strWk = "ｴﾗｰが発生しました。";
									strWk += "\r\n";
									strWk += "\r\n";
									strWk += "[ｴﾗｰ詳細]";
									strWk += "\r\n";
	                                strWk += myEx.ToString();


	                                MessageBox.Show(strWk, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
								}
							}
						}
					}
				}
				catch (Exception)
				{
				}
			}
			finally
			{
				m_TR3Ctrl.TR3SendCmd += new TR3RWController.TR3SendCmdHandler(this.m_TR3Ctrl_TR3SendCmd);
				m_TR3Ctrl.TR3Event += new TR3RWController.TR3EventHandler(this.m_TR3Ctrl_TR3Event);
			}
		}
	}
}
