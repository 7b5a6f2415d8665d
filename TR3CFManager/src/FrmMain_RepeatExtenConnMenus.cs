/*
 * Handles the main form's menu, button and combo events for a reader/writer, each by showing a
 * settings dialog seeded from m_xmlTR3CFManager, storing the result back only on OK and then
 * sending the matching command. The repeat-command handler chains two dialogs and then queues
 * thRepeatCmd to the form's thread with the stored repeat settings as its argument. The
 * write-settings handlers first read the current value from the reader and open their dialog only
 * if that read returns true; otherwise they log two comment lines. UpdateFormRepeatCmd locks or
 * unlocks the form's controls as a pair of states. The EEPROM simple configuration reads, edits
 * and writes its data while log output is paused, then logs the outcome and restarts the reader
 * after a successful update.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using LanmeTix;

namespace TR3CFManager
{
	#region ' Form Class '

	// --------------------------------
	// クラス名 : FrmMain
	// 概　　要 : ﾒｲﾝform
	// 　
	// --------------------------------
	public partial class FrmMain : System.Windows.Forms.Form
	{
		#region ' ﾒﾆｭｰ[標準ｺﾏﾝﾄﾞ実行]-[RFﾀｸﾞｺﾏﾝﾄﾞ実行]-[繰り返しｺﾏﾝﾄﾞ実行]ｸﾘｯｸ '
		
		/// <summary>
		/// Shows the repeat-command dialog, then the dialog for that command, and only if both
		/// return OK queues thRepeatCmd to the window's thread; a cancel at either step leaves
		/// nothing running.
		/// </summary>
		private void menuRFTagCmd_ExecContinue_Click(object sender, System.EventArgs e)
		{
			// Any exception thrown by the dialogs, the string conversions or the commands called
			// here is caught and shown as a message box with its full text, so it does not leave
			// the click event.
			try
			{
				#region ' 繰り返しｺﾏﾝﾄﾞ設定画面表示(OK以外ならば処理を中断) '
				
				// This flag is used twice: first it records OK on the repeat dialog, then, after
				// the reset below, OK on the per-command dialog.
				bool en_RF_Cmd = false;
			
				using ( TR3DlgRepeatCmd DlgForm = new TR3DlgRepeatCmd() )
				{
					// The dialog is seeded with the stored repeat settings, and they are replaced
					// only on OK, so a cancel keeps the previous settings.
					DlgForm.ctrlDATA = m_xmlTR3CFManager.RepeatCmd;
					if ( DlgForm.ShowDialog() == DialogResult.OK )
					{
						m_xmlTR3CFManager.RepeatCmd = DlgForm.ctrlDATA;
						en_RF_Cmd = true;
					}
				}
				if ( en_RF_Cmd != true ) return;
	
				#endregion

				// Resetting the flag makes the second gate depend only on the per-command dialog;
				// left true, a cancel there would still start the repeat.
				en_RF_Cmd = false;
				
				// Both option objects are always created, but each case fills at most one; the
				// other is stored in the repeat info with its default values.
				ISO15693ReadOption ReadOption = new ISO15693ReadOption();
				ISO15693WriteOption WriteOption = new ISO15693WriteOption();

				#region ' ｺﾏﾝﾄﾞ別設定画面表示 '

				// ******************
				// * ｺﾏﾝﾄﾞ別設定 *
				// ******************
				switch ( m_xmlTR3CFManager.RepeatCmd.RepeatCmd )
				{
					// *** 取得(連続) ***
					case TR3_RepeatCmd.Inventory:
						en_RF_Cmd = true;
						break;
					// *** 読出し(ISO15693:1 ﾌﾞﾛｯｸ) ***
					case TR3_RepeatCmd.ReadSingleBlock:
					case TR3_RepeatCmd.InventoryReadSingleBlock:
					case TR3_RepeatCmd.Inventory2ReadSingleBlock:
						using ( TR3DlgReadSingleBlock DlgForm = new TR3DlgReadSingleBlock() )
						{
							DlgForm.ctrlDATA = m_xmlTR3CFManager.ReadInput;
							if ( DlgForm.ShowDialog() == DialogResult.OK )
							{
								m_xmlTR3CFManager.ReadInput = DlgForm.ctrlDATA;

								ReadOption.UIDOption = m_xmlTR3CFManager.Application.OptionFlag.UIDOption;
								ReadOption.SelectTag = m_xmlTR3CFManager.Application.OptionFlag.SelectTag;
								// LockInfo picks the read mode: true requests data with block
								// security, false data only.
								ReadOption.ReadOption = ( m_xmlTR3CFManager.ReadInput.LockInfo == true ) ? RFID_ReadOption.WithBlockSecurity : RFID_ReadOption.DataOnly;
								ReadOption.AFIOption = m_xmlTR3CFManager.Application.OptionFlag.AFIOption;
								ReadOption.NBSlot = m_xmlTR3CFManager.Application.OptionFlag.NBSlot;
								en_RF_Cmd = true;
							}
						}
						break;
					// *** 書込み(ISO15693:1 ﾌﾞﾛｯｸ) ***
					case TR3_RepeatCmd.WriteSingleBlock:
					case TR3_RepeatCmd.InventoryWriteSingleBlock:
					case TR3_RepeatCmd.Inventory2WriteSingleBlock:
				
						// Only APL_WriteMode.Text uses the text dialog and WriteInput; every other
						// write mode goes to the binary dialog and WriteInputBinary.
						if ( m_xmlTR3CFManager.Application.WriteMode == APL_WriteMode.Text )
						{
							// *** ﾃｷｽﾄﾓｰﾄﾞの場合 ***
							using ( TR3DlgWriteSingleBlock DlgForm = new TR3DlgWriteSingleBlock() )
							{
								DlgForm.ctrlDATA = m_xmlTR3CFManager.WriteInput;
								if ( DlgForm.ShowDialog() == DialogResult.OK )
								{
									m_xmlTR3CFManager.WriteInput = DlgForm.ctrlDATA;

									WriteOption.UIDOption = m_xmlTR3CFManager.Application.OptionFlag.UIDOption;
									WriteOption.SelectTag = m_xmlTR3CFManager.Application.OptionFlag.SelectTag;
									// TagType comes from whichever input, text or binary, the user
									// just edited, while the other option fields come from the
									// application's option flags.
									WriteOption.TagType = m_xmlTR3CFManager.WriteInput.WriteTagType;
									WriteOption.AFIOption = m_xmlTR3CFManager.Application.OptionFlag.AFIOption;
									WriteOption.NBSlot = m_xmlTR3CFManager.Application.OptionFlag.NBSlot;
									en_RF_Cmd = true;
								}
							}
						}
						else
						{
							// *** ﾊﾞｲﾅﾘﾓｰﾄﾞの場合 ***
							using ( TR3DlgWriteSingleBlockBinary DlgForm = new TR3DlgWriteSingleBlockBinary() )
							{
								DlgForm.ctrlDATA = m_xmlTR3CFManager.WriteInputBinary;
								if ( DlgForm.ShowDialog() == DialogResult.OK )
								{
									m_xmlTR3CFManager.WriteInputBinary = DlgForm.ctrlDATA;

									WriteOption.UIDOption = m_xmlTR3CFManager.Application.OptionFlag.UIDOption;
									WriteOption.SelectTag = m_xmlTR3CFManager.Application.OptionFlag.SelectTag;
									WriteOption.TagType = m_xmlTR3CFManager.WriteInputBinary.WriteTagType;
									WriteOption.AFIOption = m_xmlTR3CFManager.Application.OptionFlag.AFIOption;
									WriteOption.NBSlot = m_xmlTR3CFManager.Application.OptionFlag.NBSlot;
									en_RF_Cmd = true;
								}
							}
						}
						break;
					// *** 読出し(ISO15693:複数ﾌﾞﾛｯｸ) ***
					case TR3_RepeatCmd.ReadMultiBlock:
					case TR3_RepeatCmd.InventoryReadMultiBlock:
					case TR3_RepeatCmd.Inventory2ReadMultiBlock:
						using ( TR3DlgReadMultiBlock DlgForm = new TR3DlgReadMultiBlock() )
						{
							DlgForm.ctrlDATA = m_xmlTR3CFManager.ReadInput;
							if ( DlgForm.ShowDialog() == DialogResult.OK )
							{
								m_xmlTR3CFManager.ReadInput = DlgForm.ctrlDATA;

								ReadOption.UIDOption = m_xmlTR3CFManager.Application.OptionFlag.UIDOption;
								ReadOption.SelectTag = m_xmlTR3CFManager.Application.OptionFlag.SelectTag;
								ReadOption.ReadOption = ( m_xmlTR3CFManager.ReadInput.LockInfo == true ) ? RFID_ReadOption.WithBlockSecurity : RFID_ReadOption.DataOnly;
								ReadOption.AFIOption = m_xmlTR3CFManager.Application.OptionFlag.AFIOption;
								ReadOption.NBSlot = m_xmlTR3CFManager.Application.OptionFlag.NBSlot;
								en_RF_Cmd = true;
							}
						}
						break;
					// *** 取得(高速) ***
					case TR3_RepeatCmd.GetSystemInfo:
						en_RF_Cmd = true;
						break;
					// *** 取得(Innoｽﾙｰ) ***
					case TR3_RepeatCmd.Inventory2:
						en_RF_Cmd = true;
						break;
					// *** 読出し(ISO14443A:ﾌﾞﾛｯｸ切替え有り) ***
					case TR3_RepeatCmd.ReadBytes:
					case TR3_RepeatCmd.InventoryReadBytes:
					case TR3_RepeatCmd.Inventory2ReadBytes:
						// The byte-read dialog stores only ReadInput; ReadOption keeps its default
						// values for these commands.
						using ( TR3DlgReadBytes DlgForm = new TR3DlgReadBytes() )
						{
							DlgForm.ctrlDATA = m_xmlTR3CFManager.ReadInput;
							if ( DlgForm.ShowDialog() == DialogResult.OK )
							{
								m_xmlTR3CFManager.ReadInput = DlgForm.ctrlDATA;
								en_RF_Cmd = true;
							}
						}
						break;
					// *** 書込み(ISO14443A:ﾌﾞﾛｯｸ切替え有り) ***
					case TR3_RepeatCmd.WriteBytes:
					case TR3_RepeatCmd.InventoryWriteBytes:
					case TR3_RepeatCmd.Inventory2WriteBytes:
				
						// As with block writes, Text selects WriteInput and any other mode
						// WriteInputBinary, and no WriteOption fields are filled here.
						if ( m_xmlTR3CFManager.Application.WriteMode == APL_WriteMode.Text )
						{
							// ﾃｷｽﾄﾓｰﾄﾞの場合
							using ( TR3DlgWriteBytes DlgForm = new TR3DlgWriteBytes() )
							{
								DlgForm.ctrlDATA = m_xmlTR3CFManager.WriteInput;
								if ( DlgForm.ShowDialog() == DialogResult.OK )
								{
									m_xmlTR3CFManager.WriteInput = DlgForm.ctrlDATA;
									en_RF_Cmd = true;
								}
							}
						}
						else
						{
							// ﾊﾞｲﾅﾘﾓｰﾄﾞの場合
							using ( TR3DlgWriteBytesBinary DlgForm = new TR3DlgWriteBytesBinary() )
							{
								DlgForm.ctrlDATA = m_xmlTR3CFManager.WriteInputBinary;
								if ( DlgForm.ShowDialog() == DialogResult.OK )
								{
									m_xmlTR3CFManager.WriteInputBinary = DlgForm.ctrlDATA;
									en_RF_Cmd = true;
								}
							}
						}
						break;
					// *** Simpleﾗｲﾄ(ISO14443A) ***
					case TR3_RepeatCmd.SimpleWrite:
					
						if ( m_xmlTR3CFManager.Application.WriteMode == APL_WriteMode.Text )
						{
							// ﾃｷｽﾄﾓｰﾄﾞの場合
							using ( TR3DlgSimpleWrite DlgForm = new TR3DlgSimpleWrite() )
							{
								DlgForm.ctrlDATA = m_xmlTR3CFManager.SimpleWrite;
								if ( DlgForm.ShowDialog() == DialogResult.OK )
								{
									m_xmlTR3CFManager.SimpleWrite = DlgForm.ctrlDATA;
									en_RF_Cmd = true;

									// Simple write is sent once right away, before the repeat loop
									// is queued; the text is converted to bytes as Shift-JIS.
									SimpleWrite( functionGroup.SJISStringToByteArray( m_xmlTR3CFManager.SimpleWrite.Data ) );
								}
							}
						}
						else
						{
							// ﾊﾞｲﾅﾘﾓｰﾄﾞの場合
							using ( TR3DlgSimpleWriteBinary DlgForm = new TR3DlgSimpleWriteBinary() )
							{
								DlgForm.ctrlDATA = m_xmlTR3CFManager.SimpleWriteBinary;
								if ( DlgForm.ShowDialog() == DialogResult.OK )
								{
									m_xmlTR3CFManager.SimpleWriteBinary = DlgForm.ctrlDATA;
									en_RF_Cmd = true;

									// In binary mode the data is trimmed and parsed as a hex
									// string instead of being encoded as text.
									SimpleWrite( functionGroup.HexStringToByteArray( m_xmlTR3CFManager.SimpleWriteBinary.Data.Trim() ) );
								}
							}
						}
						break;
					// *** 直接入力(ISO14443A) ***
					case TR3_RepeatCmd.DirectInput:
						using ( TR3DlgDirectInput DlgForm = new TR3DlgDirectInput() )
						{
							DlgForm.ctrlDATA = m_xmlTR3CFManager.DirectInput;
							if ( DlgForm.ShowDialog() == DialogResult.OK )
							{
								m_xmlTR3CFManager.DirectInput = DlgForm.ctrlDATA;
								en_RF_Cmd = true;

								// The direct-input bytes are also sent once immediately, parsed
								// from the trimmed hex text, in addition to being part of the
								// queued repeat.
								DirectInput( functionGroup.HexStringToByteArray( m_xmlTR3CFManager.DirectInput.Data.Trim() ) );
							}
						}
						break;
				}
				#endregion

				if ( en_RF_Cmd != true ) return;
				
				#region ' 繰り返し実行 '
				
				// **************
				// * 繰返し実行 *
				// **************
				RepeatCmdInfo Info = m_xmlTR3CFManager.RepeatCmd;

				Info.optionRead = ReadOption;
				Info.optionWrite = WriteOption;
			
				m_xmlTR3CFManager.RepeatCmd = Info;
				// The repeat loop is queued to this window's thread, which runs it after this
				// handler returns, pumping messages between runs; thRepeatCmd receives the repeat
				// info as its state argument. (Under Mono a second thread pumping its own progress
				// dialog takes the X events this thread waits for, and the window freezes.)
				WaitCallback thFunc = new WaitCallback( thRepeatCmd );
				// The state argument is the stored repeat info as it stands after the write-back
				// above, options included.
				this.BeginInvoke( thFunc , m_xmlTR3CFManager.RepeatCmd );

				#endregion
			}
			catch ( Exception E )
			{
				MessageBox.Show( E.ToString() , "Exception" , 
					MessageBoxButtons.OK , MessageBoxIcon.Error , MessageBoxDefaultButton.Button1 );
			}
		}
		#endregion

		/// <summary>
		/// With start true the close box and the mode, clear, menu and settings controls are all
		/// disabled; false re-enables exactly the same set, so a true call left unpaired keeps the
		/// form locked.
		/// </summary>
		private void UpdateFormRepeatCmd( bool start )
		{
			if ( start == true )
			{
				this.ControlBox = false;

				// *** 動作ﾓｰﾄﾞ変更 ***
				bt_SetActionMode.Enabled = false;
				bt_SetActionMode_Cmd.Enabled = false;
				bt_SetActionMode_InvContinue.Enabled = false;
				bt_SetActionMode_RD.Enabled = false;
				bt_SetActionMode_Auto.Enabled = false;
				// *** ﾃﾞｰﾀｸﾘｱ ***
				bt_DataClear.Enabled = false;

				// *** ﾒﾆｭｰ ***
				menuFile.Enabled = false;
				menuRFTagCmd.Enabled = false;
				menuExtenCmd.Enabled = false;
				menuConnConf.Enabled = false;
				// *** 設定ﾎﾞﾀﾝ関連 ***
				bt_ApplicationSetting.Enabled = false;
				bt_InterfaceSetting.Enabled = false;
				cmb_SerialSpd.Enabled = false;
			}
			else
			{
				this.ControlBox = true;

				// *** 動作ﾓｰﾄﾞ変更 ***
				bt_SetActionMode.Enabled = true;
				bt_SetActionMode_Cmd.Enabled = true;
				bt_SetActionMode_InvContinue.Enabled = true;
				bt_SetActionMode_RD.Enabled = true;
				bt_SetActionMode_Auto.Enabled = true;
				// *** ﾃﾞｰﾀｸﾘｱ ***
				bt_DataClear.Enabled = true;

				// *** ﾒﾆｭｰ ***
				menuFile.Enabled = true;
				menuRFTagCmd.Enabled = true;
				menuExtenCmd.Enabled = true;
				menuConnConf.Enabled = true;
				// *** 設定ﾎﾞﾀﾝ関連 ***
				bt_ApplicationSetting.Enabled = true;
				bt_InterfaceSetting.Enabled = true;
				cmb_SerialSpd.Enabled = true;
			}
		}

		#region ' ﾒﾆｭｰ[標準ｺﾏﾝﾄﾞ実行]-[RFﾀｸﾞｺﾏﾝﾄﾞ実行]-[直接入力]ｸﾘｯｸ '
		
		/// <summary>
		/// Unlike the repeat path, this sends the trimmed hex input once and queues nothing; a
		/// cancel sends nothing and keeps the stored input.
		/// </summary>
		private void menuRFTagCmd_DirectInput_Click(object sender, System.EventArgs e)
		{
			using ( TR3DlgDirectInput DlgForm = new TR3DlgDirectInput() )
			{
				DlgForm.ctrlDATA = m_xmlTR3CFManager.DirectInput;
				if ( DlgForm.ShowDialog() == DialogResult.OK )
				{
					m_xmlTR3CFManager.DirectInput = DlgForm.ctrlDATA;
			
					DirectInput( functionGroup.HexStringToByteArray( m_xmlTR3CFManager.DirectInput.Data.Trim() ) );
				}
			}
		}
		#endregion
		
		#region ' ﾒﾆｭｰ[拡張ｺﾏﾝﾄﾞ実行]-[再起動]ｸﾘｯｸ '

		/// <summary>
		/// DoEvents lets the form process pending messages after the restart command before the
		/// action mode is read back from the reader.
		/// </summary>
		private void menuExtenCmd_ReStart_Click(object sender, System.EventArgs e)
		{
			Restart();

			Application.DoEvents();
			GetActionMode();
		}
		#endregion
		
		#region ' ﾒﾆｭｰ[拡張ｺﾏﾝﾄﾞ実行]-[ﾌｧｰﾑｳｪｱﾊﾞｰｼﾞｮﾝ取得]ｸﾘｯｸ '
		
		private void menuExtenCmd_ReadROMVersion_Click(object sender, System.EventArgs e)
		{
			GetROMVersion();
		}
		#endregion

		#region ' ﾒﾆｭｰ[拡張ｺﾏﾝﾄﾞ実行]-[RFｷｬﾘｱ制御]-[OFF]ｸﾘｯｸ '

		private void menuExtenCmd_CtrlRFCarrier_OFF_Click(object sender, System.EventArgs e)
		{
			SetTransmitSignal( TR3_RFSignalType.OFF );
		}
		#endregion

		#region ' ﾒﾆｭｰ[拡張ｺﾏﾝﾄﾞ実行]-[RFｷｬﾘｱ制御]-[ON]ｸﾘｯｸ '
		
		private void menuExtenCmd_CtrlRFCarrier_ON_Click(object sender, System.EventArgs e)
		{
			SetTransmitSignal( TR3_RFSignalType.ON );
		}
		#endregion
		
		#region ' ﾒﾆｭｰ[拡張ｺﾏﾝﾄﾞ実行]-[RFｷｬﾘｱ制御]-[OFF-ON]ｸﾘｯｸ '

		/// <summary>
		/// OFF_ON is passed as a single signal type; the three carrier handlers differ only in this
		/// value.
		/// </summary>
		private void menuExtenCmd_CtrlRFCarrier_OFFON_Click(object sender, System.EventArgs e)
		{
			SetTransmitSignal( TR3_RFSignalType.OFF_ON );
		}


		#endregion
		
		#region ' ﾒﾆｭｰ[拡張ｺﾏﾝﾄﾞ実行]-[EEPROM設定]-[簡易設定]ｸﾘｯｸ '
		/// <summary>
		/// Logging is paused while the EEPROM data is read and edited, and resumed both on the
		/// early return and after the dialog closes.
		/// </summary>
		private void menuExtenCmd_EEPROMConf_SimpleConf_Click(object sender, System.EventArgs e)
		{
			// ***** ﾛｸﾞ停止 *****
			m_fLogStop = true;
			
			// state starts as Cancel, so closing the dialog without OK logs the cancel message;
			// noUpdate and dataRead start at their failure-side values.
			SimpleConfState state = SimpleConfState.Cancel;
			bool noUpdate = true;
			bool dataRead = false;
			EEPROMSimpleConfInfo ctrlDATA;

			#region ' 各E2ｺﾝﾌ簡易設定 IN '
			
			// The finally block runs whether the read succeeds, fails or throws, processing
			// pending messages and bringing the main form back to the front.
			try {
				dataRead = GetEEPROMSimpleConfData( out ctrlDATA );
			}
			finally
			{
				Application.DoEvents();
				this.Activate();
			}
			// A failed read returns without showing the dialog or logging any result.
			if ( !dataRead ) {
				// ***** ﾛｸﾞ再開 *****
				m_fLogStop = false;
				return;
			}

			#endregion

			// ***** ﾌｫｰﾑ表示更新 *****
			Application.DoEvents();
			// The short sleep after DoEvents gives the form a moment to redraw before the modal
			// dialog opens over it.
			Thread.Sleep( 100 );

			#region ' E2ｺﾝﾌ設定ﾀﾞｲｱﾛｸﾞ表示 '
			
			// The dialog is built with m_RWSerise and seeded with the data just read from the
			// reader.
			using ( TR3DlgEEPROMSimpleConf DlgForm = new TR3DlgEEPROMSimpleConf(this.m_RWSerise) ) {
				DlgForm.ctrlDATA = ctrlDATA;
				if ( DlgForm.ShowDialog() == DialogResult.OK ) {

					#region ' 各E2ｺﾝﾌ簡易設定 OUT '
					
					try {
						// A true noUpdate is logged as "no update" and false as a successful
						// update; the reader is restarted only in the OKUpdate case.
						if ( !SetEEPROMSimpleConfData( DlgForm.ctrlDATA , out noUpdate ) ) {
							// A false return from the write takes precedence, so noUpdate is only
							// consulted when the write call succeeded.
							state = SimpleConfState.OKUpdateFail;
						} else if ( noUpdate ) {
							state = SimpleConfState.OKNoUpdate;
						} else {
							state = SimpleConfState.OKUpdate;
						}
					}
					finally
					{
					}
					#endregion
				}
			}

			#endregion
			
			// ***** ﾛｸﾞ再開 *****
			m_fLogStop = false;

			#region ' 書込みor書込みO/E表示 '
			
			// This header line is logged first in every case, then one line for the outcome.
			EnqueueLog( LogType.cmmt , "/* EEPROM簡易設定 */" );
			switch( state ) {
				case SimpleConfState.Cancel:
					EnqueueLog( LogType.cmmt , "更新処理をｷｬﾝｾﾙしました。" );
					break;
				case SimpleConfState.OKNoUpdate:
					EnqueueLog( LogType.cmmt , "更新対象項目がありませんでした。" );
					break;
				case SimpleConfState.OKUpdateFail:
					EnqueueLog( LogType.cmmt , "更新に失敗しました。" );
					break;
				case SimpleConfState.OKUpdate:
					EnqueueLog( LogType.cmmt , "更新に成功しました。" );
				
					// Only a successful update restarts the reader and reads its action mode back,
					// the same sequence as the restart menu item.
					this.Restart();
					Application.DoEvents();
					this.GetActionMode();
					break;
			}
			
			#endregion
		}
		#endregion

		#region ' ﾒﾆｭｰ[ﾘｰﾀﾞﾗｲﾀ通信設定]-[RW動作ﾓｰﾄﾞを取得]ｸﾘｯｸ '
		
		/// <summary>
		/// The read-settings items each call a single query on the reader and do nothing with its
		/// return value here.
		/// </summary>
		private void menuConnConf_ReadRWActionMode_Click(object sender, System.EventArgs e)
		{
			GetActionMode();
		}
		#endregion

		#region ' ﾒﾆｭｰ[ﾘｰﾀﾞﾗｲﾀ通信設定]-[RFﾀｸﾞ動作ﾓｰﾄﾞを取得]ｸﾘｯｸ '
		
		private void menuConnConf_ReadRFTagMode_Click(object sender, System.EventArgs e)
		{
			GetRFTagMode();
		}
		#endregion

		#region ' ﾒﾆｭｰ[ﾘｰﾀﾞﾗｲﾀ通信設定]-[ｱﾝﾁｺﾘｼﾞｮﾝﾓｰﾄﾞを取得]ｸﾘｯｸ '
		
		private void menuConnConf_ReadAntiColMode_Click(object sender, System.EventArgs e)
		{
			GetAntiColMode();
		}
		#endregion

		#region ' ﾒﾆｭｰ[ﾘｰﾀﾞﾗｲﾀ通信設定]-[RF送信信号設定を取得]ｸﾘｯｸ '
		
		private void menuConnConf_ReadRFCarrierSetting_Click(object sender, System.EventArgs e)
		{
			GetRFCarrierSetting();
		}
		#endregion

		#region ' ﾒﾆｭｰ[ﾘｰﾀﾞﾗｲﾀ通信設定]-[RFﾀｸﾞ通信設定を取得]ｸﾘｯｸ '
		
		private void menuConnConf_ReadRFCommunication_Click(object sender, System.EventArgs e)
		{
			GetRFCommunication();
		}
		#endregion


		#region ' ﾒﾆｭｰ[ﾘｰﾀﾞﾗｲﾀ通信設定]-[RW動作ﾓｰﾄﾞを書込む]ｸﾘｯｸ '
		
		private void menuConnConf_WriteRWActionMode_Click(object sender, System.EventArgs e)
		{
			// The dialog opens only if reading the current action mode returns true; otherwise
			// nothing is written and two comment lines are logged.
			if ( GetActionMode() == true )
			{
				// The dialog is built with the current interface type from the stored interface
				// settings.
				using ( TR3DlgRWActionMode DlgForm = new TR3DlgRWActionMode( m_xmlTR3CFManager.RWInterface.RWInterface ) )
				{
					DlgForm.ctrlDATA = m_xmlTR3CFManager.RWActionMode;

					if ( DlgForm.ShowDialog() == DialogResult.OK )
					{
						m_xmlTR3CFManager.RWActionMode = DlgForm.ctrlDATA;
						// The chosen mode is stored in the settings first and then sent from
						// there.
						SetActionMode( m_xmlTR3CFManager.RWActionMode );
					}
				}
			}
			else
			{
				EnqueueLog( LogType.cmmt , "ﾘｰﾀﾞﾗｲﾀと通信できません。" );
				EnqueueLog( LogType.cmmt , "ﾘｰﾀﾞﾗｲﾀ動作ﾓｰﾄﾞの書込みをｷｬﾝｾﾙしました。" );
			}
		}
		#endregion

		#region ' ﾒﾆｭｰ[ﾘｰﾀﾞﾗｲﾀ通信設定]-[RFﾀｸﾞ動作ﾓｰﾄﾞを書込む]ｸﾘｯｸ '
		
		private void menuConnConf_WriteRFTagMode_Click(object sender, System.EventArgs e)
		{
			// Same pattern as the action-mode write: read first, show the dialog only on success,
			// store and send only on OK.
			if ( GetRFTagMode() == true )
			{
				using ( TR3DlgRFTagMode DlgForm = new TR3DlgRFTagMode() )
				{
					DlgForm.ctrlDATA = m_xmlTR3CFManager.RFTagMode;

					if ( DlgForm.ShowDialog() == DialogResult.OK )
					{
						m_xmlTR3CFManager.RFTagMode = DlgForm.ctrlDATA;
						SetRFTagMode( m_xmlTR3CFManager.RFTagMode );
					}
				}
			}
			else
			{
				EnqueueLog( LogType.cmmt , "ﾘｰﾀﾞﾗｲﾀと通信できません。" );
				EnqueueLog( LogType.cmmt , "RFﾀｸﾞ動作ﾓｰﾄﾞの書込みをｷｬﾝｾﾙしました。" );
			}
		}
		#endregion

		#region ' ﾒﾆｭｰ[ﾘｰﾀﾞﾗｲﾀ通信設定]-[ｱﾝﾁｺﾘｼﾞｮﾝﾓｰﾄﾞを書込む]ｸﾘｯｸ '

		private void menuConnConf_WriteAntiColMode_Click(object sender, System.EventArgs e)
		{
			if ( GetAntiColMode() == true )
			{
				using ( TR3DlgSetAntiColMode DlgForm = new TR3DlgSetAntiColMode() )
				{
					// This dialog is seeded from m_localAntiColMode rather than from the stored
					// XML settings, and its result is sent without being saved there.
					DlgForm.AntiColMode = m_localAntiColMode;

					if ( DlgForm.ShowDialog() == DialogResult.OK )
					{
						SetAntiColMode( DlgForm.AntiColMode );
					}
				}
			}
			else
			{
				EnqueueLog( LogType.cmmt , "ﾘｰﾀﾞﾗｲﾀと通信できません。" );
				EnqueueLog( LogType.cmmt , "ｱﾝﾁｺﾘｼﾞｮﾝﾓｰﾄﾞの書込みをｷｬﾝｾﾙしました。" );
			}
		}
		#endregion

		#region ' ﾒﾆｭｰ[ﾘｰﾀﾞﾗｲﾀ通信設定]-[RF送信信号設定を書込む]ｸﾘｯｸ '

		private void menuConnConf_WriteRFCarrierSetting_Click(object sender, System.EventArgs e)
		{
			if ( GetRFCarrierSetting() == true )
			{
				using ( TR3DlgSetRFCarrierSetting DlgForm = new TR3DlgSetRFCarrierSetting() )
				{
					// Seeded from m_localRFCarrierSettingType, and the chosen value is sent
					// directly without being stored in the settings.
					DlgForm.RFCarrierSettingType = this.m_localRFCarrierSettingType;

					if ( DlgForm.ShowDialog() == DialogResult.OK )
					{
						SetRFCarrierSetting( DlgForm.RFCarrierSettingType );
					}
				}
			}
			else
			{
				EnqueueLog( LogType.cmmt , "ﾘｰﾀﾞﾗｲﾀと通信できません。" );
				EnqueueLog( LogType.cmmt , "RF送信信号設定の書込みをｷｬﾝｾﾙしました。" );
			}
		}
		#endregion

		#region ' ﾒﾆｭｰ[ﾘｰﾀﾞﾗｲﾀ通信設定]-[RFﾀｸﾞ通信設定を書込む]ｸﾘｯｸ '

		private void menuConnConf_WriteRFCommunication_Click(object sender, System.EventArgs e)
		{
			if ( GetRFCommunication() == true )
			{
				using ( TR3DlgSetRFCommunication DlgForm = new TR3DlgSetRFCommunication() )
				{
					// Seeded from m_localRFCommunication; the result is sent directly and is not
					// written into the stored settings.
					DlgForm.RFCommunication = m_localRFCommunication;

					if ( DlgForm.ShowDialog() == DialogResult.OK )
					{
						SetRFCommunication( DlgForm.RFCommunication );
					}
				}
			}
			else
			{
				EnqueueLog( LogType.cmmt , "ﾘｰﾀﾞﾗｲﾀと通信できません。" );
				EnqueueLog( LogType.cmmt , "RFﾀｸﾞ通信設定の書込みをｷｬﾝｾﾙしました。" );
			}
		}
		#endregion

		#region ' ﾎﾞﾀﾝ[動作ﾓｰﾄﾞ変更]ｸﾘｯｸ '

		private void bt_SetActionMode_Click(object sender, System.EventArgs e)
		{
			// Behaves like the action-mode menu item, except that the dialog's value is sent
			// directly after being stored.
			if ( GetActionMode() == true )
			{
				using ( TR3DlgRWActionMode DlgForm = new TR3DlgRWActionMode( m_xmlTR3CFManager.RWInterface.RWInterface ) )
				{
					DlgForm.ctrlDATA = m_xmlTR3CFManager.RWActionMode;

					if ( DlgForm.ShowDialog() == DialogResult.OK )
					{
						m_xmlTR3CFManager.RWActionMode = DlgForm.ctrlDATA;
						SetActionMode( DlgForm.ctrlDATA );
					}
				}
			}
			else
			{
				EnqueueLog( LogType.cmmt , "ﾘｰﾀﾞﾗｲﾀと通信できません。" );
				EnqueueLog( LogType.cmmt , "ﾘｰﾀﾞﾗｲﾀ動作ﾓｰﾄﾞの書込みをｷｬﾝｾﾙしました。" );
			}
		}
		#endregion

		#region ' ﾎﾞﾀﾝ[ｺﾏﾝﾄﾞﾓｰﾄﾞに変更]ｸﾘｯｸ '
		
		private void bt_SetActionMode_Cmd_Click(object sender, System.EventArgs e)
		{
			// Only ScanMode and WriteEEPROM of the stored action mode are changed before sending.
			RWActionModeInfo info = m_xmlTR3CFManager.RWActionMode;
			info.ScanMode = TR3_ScanMode.CommandScanMode;
			info.WriteEEPROM = false;
			SetActionMode( info );
		}
		#endregion

		#region ' ﾎﾞﾀﾝ[連続=>InnoSLEW]ｸﾘｯｸ '

		private void bt_SetActionMode_InvContinue_Click(object sender, System.EventArgs e)
		{
			// Apart from the scan mode, the stored action mode's other fields are sent as they
			// are, with WriteEEPROM forced to false.
			RWActionModeInfo info = m_xmlTR3CFManager.RWActionMode;
			info.ScanMode = TR3_ScanMode.InventoryContinue;
			info.WriteEEPROM = false;
			SetActionMode( info );
		}
		#endregion
		
		#region ' ﾎﾞﾀﾝ[Innoｽﾙｰ R/D]ｸﾘｯｸ '
		
		private void bt_SetActionMode_RD_Click(object sender, System.EventArgs e)
		{
			// Same as the other mode buttons, with RDLOOPMode as the scan mode.
			RWActionModeInfo info = m_xmlTR3CFManager.RWActionMode;
			info.ScanMode = TR3_ScanMode.RDLOOPMode;
			info.WriteEEPROM = false;
			SetActionMode( info );
		}
		#endregion
		
		#region ' ﾎﾞﾀﾝ[自動動作]ｸﾘｯｸ '
		
		private void bt_SetActionMode_Auto_Click(object sender, System.EventArgs e)
		{
			// Same as the other mode buttons, with AutoScanMode as the scan mode.
			RWActionModeInfo info = m_xmlTR3CFManager.RWActionMode;
			info.ScanMode = TR3_ScanMode.AutoScanMode;
			info.WriteEEPROM = false;
			SetActionMode( info );
		}
		#endregion

		#region ' ﾎﾞﾀﾝ[ﾃﾞｰﾀｸﾘｱ]ｸﾘｯｸ '
		
		private void bt_DataClear_Click(object sender, System.EventArgs e)
		{
			ClearForm();
		}
		#endregion
		
		#region ' ﾌｫｰﾑ表示ｸﾘｱ '
		
		/// <summary>
		/// Only the three list boxes and the log text are cleared; the stored settings and the
		/// reader connection are left alone.
		/// </summary>
		private void ClearForm()
		{
			listb_DataCount.Items.Clear();
			listb_Data.Items.Clear();
			listb_UID.Items.Clear();

			txt_Log.Text = "";
		}
		#endregion


		#region ' ﾎﾞﾀﾝ[RW通信設定]ｸﾘｯｸ '
		
		private void bt_InterfaceSetting_Click(object sender, System.EventArgs e)
		{
			// ret stays false unless the reconnect below returns true; a cancel of the interface
			// dialog leaves the form untouched.
			bool ret = false;
			
			using ( TR3DlgInterface DlgForm = new TR3DlgInterface() )
			{
				// *** ﾌｫｰﾑﾃﾞｰﾀを渡す ***
				DlgForm.ctrlDATA = m_xmlTR3CFManager.RWInterface;
				if ( DlgForm.ShowDialog() == DialogResult.OK )
				{
					// *** 返り値をﾌｫｰﾑﾃﾞｰﾀに格納 ***
					this.Enabled = false;
					using ( TR3DlgWait WaitForm = new TR3DlgWait(false) ) {
						WaitForm.Owner = this;

						WaitForm.MainMsg = "進行状況を表示しています……";
				
						// The wait dialog's progress scale runs from 0 to 100 and starts with a 0%
						// message.
						WaitForm.ProgressMax = 100;
						WaitForm.ProgressMsg = "0%";
						
						WaitForm.Show();
						Application.DoEvents();
				
						try
						{
							// The old connection is closed and given 500 ms before the new
							// interface settings are stored and the reconnect starts, with the
							// wait dialog passed in.
							DisConnect();
							Thread.Sleep( 500 );
				
							m_xmlTR3CFManager.RWInterface = DlgForm.ctrlDATA;
				
							if ( Connect_GetROMVersion_GetActionMode( true , WaitForm ) == false ) {
								ret = false;
							} else {
								ret = true;
							}
						}
						finally
						{
							// If the wait dialog's result is Abort, an interrupted message
							// replaces the progress; otherwise the progress is set to 100%.
							if ( WaitForm.DialogResult == DialogResult.Abort ) {
								WaitForm.ProgressMsg = "処理を中断しました。";
							} else {
								WaitForm.ProgressMsg = "100%";
								WaitForm.ProgressValue = 100;
							}
							Application.DoEvents();
							// The pause after DoEvents leaves the final message visible briefly
							// before the wait dialog closes.
							Thread.Sleep( 100 );
							this.Activate();
					
							WaitForm.Close();
						}
						this.Enabled = true;
					}

					// On success nothing more is done; on failure UpdateFormEnable(false) is
					// called.
					if ( ret == true ) {
					} else {
						UpdateFormEnable( false );
					}
				}
			}
		}
		#endregion

		#region ' ｺﾝﾎﾞ[RW通信設定-通信速度]ｲﾍﾞﾝﾄ '

		/// <summary>
		/// Index 0, 1 and 2 map to 9600, 19200 and 38400 bps, as the combo lists them; any other
		/// index, such as -1 with no selection, changes nothing.
		/// </summary>
		private void cmb_SerialSpd_SelectedValueChanged(object sender, System.EventArgs e)
		{
			int index = this.cmb_SerialSpd.SelectedIndex;

			if ( index == 0 ) {
				UpdateConnSpd( TR3_SerialSpd.Spd9600 );
			} else if ( index == 1 ) {
				UpdateConnSpd( TR3_SerialSpd.Spd19200 );
			} else if ( index == 2 ) {
				UpdateConnSpd( TR3_SerialSpd.Spd38400 );
			}
		}
		#endregion

	}
	#endregion ' Form Class '
}
