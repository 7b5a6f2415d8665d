/*
 * Wraps each reader command of m_TR3Ctrl in a private method that logs a heading, sends the
 * command, turns the TR3_CommandResult into a bool and logs a message for Fail, Timeout or
 * Exception. Every result except ACK, and any exception, gives false. Reads that need their reply
 * clear m_chkWaiter.ExitTimer before sending and, after an ACK, block in m_chkWaiter.Wait. The
 * action-mode read and write yield briefly and refresh the displayed mode, and the rest return at
 * once. For its Block type, Inventory2 loops on m_chkWaitTimer until its cleared UID list reaches
 * the reported count. The menu and button handlers use these results to decide whether to open
 * their dialogs.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Threading;
using RF_CommonLib;
using LanmeTix;

namespace TR3CFManager
{
	public partial class FrmMain : Form
	{
        #region RF用
        #region 各コマンドの送信処理
        // 01.GetRWModelName
        private bool GetRWModelName()
        {
            // The result starts as Fail, so any path that does not assign a result is treated
            // as not sent.
            TR3_CommandResult wResult = TR3_CommandResult.Fail;
            // The heading comment is logged before anything is sent, so it appears in the log even
            // when the command then fails or throws.
            try
            {
                // RWコマンド送信の準備
                EnqueueLog(LogType.cmmt, "/* ﾘｰﾀﾞﾗｲﾀ機種名の読取り */");

                // RWコマンド送信
                m_chkWaiter.ExitTimer = false;
                // ExitTimer is cleared just before sending. GetRWModelName still returns right
                // after the command is accepted, without waiting on m_chkWaiter.
                wResult = m_TR3Ctrl.GetRWModelName();
                // Any result other than ACK ends the method with false. Only Fail, Timeout
                // and Exception write a log line; NACK returns false with nothing
                // logged.
                if (wResult != TR3_CommandResult.ACK)
                {
                    // A result value not named in these cases passes through the switch without a
                    // log line and still returns false below.
                    switch (wResult)
                    {
                        case TR3_CommandResult.Fail:
                            EnqueueLog(LogType.recv, "ｺﾏﾝﾄﾞは送信されませんでした。");
                            break;
                        // NACK writes nothing at this level; the caller sees only the false
                        // return, the same as for a failed send.
                        case TR3_CommandResult.NACK:
                            break;
                        // This Timeout comes back from the send call itself, so it is logged with
                        // a different message from the wait-limit message that the blocking reads
                        // write later.
                        case TR3_CommandResult.Timeout:
                            EnqueueLog(LogType.recv, "ﾘｰﾀﾞﾗｲﾀは無応答です。");
                            break;
                        case TR3_CommandResult.Exception:
                            EnqueueLog(LogType.recv, "例外が発生しました。");
                            break;
                    }
                    // Every non-OK result returns false here, whether or not a log line was
                    // written.
                    return false;
                }

                // true means only that the reader acknowledged; this method hands no reply data
                // back to its caller.
                return true;
            }
            catch (Exception ex)
            {
                // 処理なし
            }
            // This is reached only when an exception is thrown inside the try block. The caller
            // gets false with no log line.
            return false;
        }

        // 02.GetActionMode 
        private bool GetActionMode()
        {
            TR3_CommandResult wResult = TR3_CommandResult.Fail;
            try
            {
                // RWコマンド送信の準備
                EnqueueLog(LogType.cmmt, "/* ﾘｰﾀﾞﾗｲﾀ動作ﾓｰﾄﾞの読取り */");

                // RWコマンド送信
                m_chkWaiter.ExitTimer = false;
                // The menu write handlers and bt_SetActionMode_Click open their dialogs only when
                // this returns true, and the restart and EEPROM handlers call it to refresh the
                // form after the reader restarts.
                wResult = m_TR3Ctrl.GetActionMode();
                if (wResult != TR3_CommandResult.ACK)
                {
                    switch (wResult)
                    {
                        case TR3_CommandResult.Fail:
                            EnqueueLog(LogType.recv, "ｺﾏﾝﾄﾞは送信されませんでした。");
                            break;
                        case TR3_CommandResult.NACK:
                            break;
                        case TR3_CommandResult.Timeout:
                            EnqueueLog(LogType.recv, "ﾘｰﾀﾞﾗｲﾀは無応答です。");
                            break;
                        case TR3_CommandResult.Exception:
                            EnqueueLog(LogType.recv, "例外が発生しました。");
                            break;
                    }
                    // A false here makes those write handlers log that the reader cannot be
                    // reached and skip their dialog, even when the result was a NACK and not a
                    // lost connection.
                    return false;
                }

                // 応答受信待ち
                Thread.Sleep(1);
                // The reply is not waited for through m_chkWaiter here. Two short sleeps around
                // DoEvents give pending messages a chance to run before the current action mode is
                // read back.
                Application.DoEvents();
                // Each Thread.Sleep(1) asks for about one millisecond, so this yield is short and
                // does not scale with CmdTimeout the way the m_chkWaiter waits do.
                Thread.Sleep(1);
                // This is reached only after the command has been accepted, so the display is
                // refreshed only on success.
                UpdateCurrentActionMode();
                // true reports that the read was accepted and the display refreshed; the mode
                // itself is not returned to the caller.
                return true;
            }
            catch (Exception ex)
            {
                // 処理なし
            }
            return false;
        }

        // 03.GetRFTagMode
        private bool GetRFTagMode()
        {
            TR3_CommandResult wResult = TR3_CommandResult.Fail;
            try
            {
                // RWコマンド送信の準備
                EnqueueLog(LogType.cmmt, "/* RFﾀｸﾞ動作ﾓｰﾄﾞの読取り */");

                // RWコマンド送信
                m_chkWaiter.ExitTimer = false;
                // GetRFTagMode returns as soon as the command is accepted, without a reply wait.
                wResult = m_TR3Ctrl.GetRFTagMode();
                // menuConnConf_WriteRFTagMode_Click seeds its dialog from
                // m_xmlTR3CFManager.RFTagMode, not from a local field, once this returns true.
                if (wResult != TR3_CommandResult.ACK)
                {
                    switch (wResult)
                    {
                        case TR3_CommandResult.Fail:
                            EnqueueLog(LogType.recv, "ｺﾏﾝﾄﾞは送信されませんでした。");
                            break;
                        case TR3_CommandResult.NACK:
                            break;
                        case TR3_CommandResult.Timeout:
                            EnqueueLog(LogType.recv, "ﾘｰﾀﾞﾗｲﾀは無応答です。");
                            break;
                        case TR3_CommandResult.Exception:
                            EnqueueLog(LogType.recv, "例外が発生しました。");
                            break;
                    }
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // 処理なし
            }
            return false;
        }

        // 04.GetAntiColMode
        private bool GetAntiColMode()
        {
            TR3_CommandResult wResult = TR3_CommandResult.Fail;
            try
            {
                // RWコマンド送信の準備
                EnqueueLog(LogType.cmmt, "/* ｱﾝﾁｺﾘｼﾞｮﾝﾓｰﾄﾞの読取り */");

                // RWコマンド送信
                m_chkWaiter.ExitTimer = false;
                // Unlike the other mode reads, GetAntiColMode blocks on m_chkWaiter until its
                // reply arrives or the limit expires.
                wResult = m_TR3Ctrl.GetAntiColMode();
                // A non-ACK result returns here, before m_chkWaiter.Wait is called, so the
                // wait-limit message below is written only for acknowledged commands.
                if (wResult != TR3_CommandResult.ACK)
                {
                    switch (wResult)
                    {
                        case TR3_CommandResult.Fail:
                            EnqueueLog(LogType.recv, "ｺﾏﾝﾄﾞは送信されませんでした。");
                            break;
                        case TR3_CommandResult.NACK:
                            break;
                        case TR3_CommandResult.Timeout:
                            EnqueueLog(LogType.recv, "ﾘｰﾀﾞﾗｲﾀは無応答です。");
                            break;
                        case TR3_CommandResult.Exception:
                            EnqueueLog(LogType.recv, "例外が発生しました。");
                            break;
                    }
                    return false;
                }

                // 応答受信待ち
                if (m_chkWaiter.Wait((ushort)(m_TR3Ctrl.CmdTimeout + 100)) == false)
                {
                    // With a CmdTimeout of 1000 the limit passed to Wait is 1100. The sum is cast
                    // to ushort, so a total above 65535 wraps to a small value.
                    EnqueueLog(LogType.recv, "規定時間内にすべての応答を受信できませんでした。");
                    return false;
                }
                // The caller seeds its dialog from m_localAntiColMode right after this returns
                // true; of the three reads whose callers use m_local fields, this is the only one
                // that waits for its reply first.
                return true;
            }
            catch (Exception ex)
            {
                // 処理なし
            }
            return false;
        }

        // 05.GetRFCarrierSetting                   
        private bool GetRFCarrierSetting()
        {
            TR3_CommandResult wResult = TR3_CommandResult.Fail;
            try
            {
                // RWコマンド送信の準備
                EnqueueLog(LogType.cmmt, "/* RF送信信号設定の読取り */");

                // RWコマンド送信
                m_chkWaiter.ExitTimer = false;
                // GetRFCarrierSetting returns right after the command is accepted, without a reply
                // wait.
                wResult = m_TR3Ctrl.GetRFCarrierSetting();
                if (wResult != TR3_CommandResult.ACK)
                {
                    switch (wResult)
                    {
                        // wResult's initial Fail is always overwritten by the send call before
                        // this switch, so this case reflects the control object's own result.
                        case TR3_CommandResult.Fail:
                            EnqueueLog(LogType.recv, "ｺﾏﾝﾄﾞは送信されませんでした。");
                            break;
                        case TR3_CommandResult.NACK:
                            break;
                        case TR3_CommandResult.Timeout:
                            EnqueueLog(LogType.recv, "ﾘｰﾀﾞﾗｲﾀは無応答です。");
                            break;
                        case TR3_CommandResult.Exception:
                            EnqueueLog(LogType.recv, "例外が発生しました。");
                            break;
                    }
                    return false;
                }

                // menuConnConf_WriteRFCarrierSetting_Click reads m_localRFCarrierSettingType as
                // soon as this returns true, with no wait in between.
                return true;
            }
            catch (Exception ex)
            {
                // 処理なし
            }
            return false;
        }

        // 06.GetRFCommunication
        private bool GetRFCommunication()
        {
            TR3_CommandResult wResult = TR3_CommandResult.Fail;
            try
            {
                // RWコマンド送信の準備
                EnqueueLog(LogType.cmmt, "/* RFﾀｸﾞ通信設定の読取り */");

                // RWコマンド送信
                m_chkWaiter.ExitTimer = false;
                // GetRFCommunication returns right after the command is accepted, without a reply
                // wait.
                wResult = m_TR3Ctrl.GetRFCommunication();
                if (wResult != TR3_CommandResult.ACK)
                {
                    switch (wResult)
                    {
                        case TR3_CommandResult.Fail:
                            EnqueueLog(LogType.recv, "ｺﾏﾝﾄﾞは送信されませんでした。");
                            break;
                        case TR3_CommandResult.NACK:
                            break;
                        case TR3_CommandResult.Timeout:
                            EnqueueLog(LogType.recv, "ﾘｰﾀﾞﾗｲﾀは無応答です。");
                            break;
                        case TR3_CommandResult.Exception:
                            EnqueueLog(LogType.recv, "例外が発生しました。");
                            break;
                    }
                    return false;
                }

                // Likewise, menuConnConf_WriteRFCommunication_Click reads m_localRFCommunication
                // straight after this returns true.
                return true;
            }
            catch (Exception ex)
            {
                // 処理なし
            }
            return false;
        }

        // 07.SetActionMode
        private bool SetActionMode(RWActionModeInfo param)
        {
            TR3_CommandResult wResult = TR3_CommandResult.Fail;
            try
            {
                // RWコマンド送信の準備
                EnqueueLog(LogType.cmmt, "/* ﾘｰﾀﾞﾗｲﾀ動作ﾓｰﾄﾞの書込み */");

                // RWコマンド送信
                wResult = m_TR3Ctrl.SetActionMode(param);
                // The write does not clear m_chkWaiter.ExitTimer, since nothing in this method
                // waits on m_chkWaiter.
                if (wResult != TR3_CommandResult.ACK)
                {
                    switch (wResult)
                    {
                        case TR3_CommandResult.Fail:
                            EnqueueLog(LogType.recv, "ｺﾏﾝﾄﾞは送信されませんでした。");
                            break;
                        case TR3_CommandResult.NACK:
                            break;
                        case TR3_CommandResult.Timeout:
                            EnqueueLog(LogType.recv, "ﾘｰﾀﾞﾗｲﾀは無応答です。");
                            break;
                        case TR3_CommandResult.Exception:
                            EnqueueLog(LogType.recv, "例外が発生しました。");
                            break;
                    }
                    // menuConnConf_WriteRWActionMode_Click stores the dialog value itself before
                    // calling, so on that path a false return here does not undo the stored value.
                    return false;
                }

                // The stored settings are updated only after the reader accepts the command. A
                // failed write leaves m_xmlTR3CFManager.RWActionMode unchanged.
                m_xmlTR3CFManager.RWActionMode = param;
                // 応答受信待ち
                Thread.Sleep(1);
                // Same short yield as in GetActionMode, so the action mode read back reflects the
                // value just written.
                Application.DoEvents();
                // UpdateCurrentActionMode runs only on the ACK path, so a failed write leaves the
                // displayed mode as it was.
                Thread.Sleep(1);
                UpdateCurrentActionMode();
                // The quick mode buttons set ScanMode and WriteEEPROM false on the info they pass,
                // and after an ACK that info is what stays stored as RWActionMode.
                return true;
            }
            catch (Exception ex)
            {
                // 処理なし
            }
            return false;
        }
        // 08.SetRFTagMode
        private bool SetRFTagMode(RFTagModeInfo param)
        {
            // Unlike SetActionMode, this method stores nothing; menuConnConf_WriteRFTagMode_Click
            // has already put the dialog value in m_xmlTR3CFManager.RFTagMode before calling, so
            // it stays there even if this returns false.
            TR3_CommandResult wResult = TR3_CommandResult.Fail;
            try
            {
                // RWコマンド送信の準備
                EnqueueLog(LogType.cmmt, "/* RFﾀｸﾞ動作ﾓｰﾄﾞの書込み */");

                // RWコマンド送信
                wResult = m_TR3Ctrl.SetRFTagMode(param);
                if (wResult != TR3_CommandResult.ACK)
                {
                    switch (wResult)
                    {
                        case TR3_CommandResult.Fail:
                            EnqueueLog(LogType.recv, "ｺﾏﾝﾄﾞは送信されませんでした。");
                            break;
                        case TR3_CommandResult.NACK:
                            break;
                        case TR3_CommandResult.Timeout:
                            EnqueueLog(LogType.recv, "ﾘｰﾀﾞﾗｲﾀは無応答です。");
                            break;
                        case TR3_CommandResult.Exception:
                            EnqueueLog(LogType.recv, "例外が発生しました。");
                            break;
                    }
                    return false;
                }
                // 応答受信待ちをしない
                return true;
            }
            catch (Exception ex)
            {
                // 処理なし
            }
            return false;
        }

        // 09.SetAntiColMode
        private bool SetAntiColMode(TR3_AntiColMode mode)
        {
            // Neither this method nor its caller writes m_localAntiColMode, so the value a later
            // dialog starts from depends on the next GetAntiColMode.
            TR3_CommandResult wResult = TR3_CommandResult.Fail;
            try
            {
                // RWコマンド送信の準備
                EnqueueLog(LogType.cmmt, "/* ｱﾝﾁｺﾘｼﾞｮﾝﾓｰﾄﾞの書込み */");

                // RWコマンド送信
                wResult = m_TR3Ctrl.SetAntiColMode(mode);
                if (wResult != TR3_CommandResult.ACK)
                {
                    switch (wResult)
                    {
                        case TR3_CommandResult.Fail:
                            EnqueueLog(LogType.recv, "ｺﾏﾝﾄﾞは送信されませんでした。");
                            break;
                        case TR3_CommandResult.NACK:
                            break;
                        case TR3_CommandResult.Timeout:
                            EnqueueLog(LogType.recv, "ﾘｰﾀﾞﾗｲﾀは無応答です。");
                            break;
                        case TR3_CommandResult.Exception:
                            EnqueueLog(LogType.recv, "例外が発生しました。");
                            break;
                    }
                    return false;
                }

                // 応答受信待ちをしない
                return true;
            }
            catch (Exception ex)
            {
                // 処理なし
            }
            return false;
        }

        // 10.SetRFCarrierSetting  
        private bool SetRFCarrierSetting(TR3_RFCarrierSettingType type)
        {
            // As with the anti-collision write, m_localRFCarrierSettingType is not updated here
            // after a successful write; only the next GetRFCarrierSetting can change what the
            // dialog shows.
            TR3_CommandResult wResult = TR3_CommandResult.Fail;
            try
            {
                // RWコマンド送信の準備
                EnqueueLog(LogType.cmmt, "/* RF送信信号設定の書込み */");

                // RWコマンド送信
                wResult = m_TR3Ctrl.SetRFCarrierSetting(type);
                if (wResult != TR3_CommandResult.ACK)
                {
                    switch (wResult)
                    {
                        case TR3_CommandResult.Fail:
                            EnqueueLog(LogType.recv, "ｺﾏﾝﾄﾞは送信されませんでした。");
                            break;
                        case TR3_CommandResult.NACK:
                            break;
                        case TR3_CommandResult.Timeout:
                            EnqueueLog(LogType.recv, "ﾘｰﾀﾞﾗｲﾀは無応答です。");
                            break;
                        case TR3_CommandResult.Exception:
                            EnqueueLog(LogType.recv, "例外が発生しました。");
                            break;
                    }
                    return false;
                }

                // 応答受信待ちをしない
                return true;
            }
            catch (Exception ex)
            {
                // 処理なし
            }
            return false;
        }

        // 11.SetRFCommunication   
        private bool SetRFCommunication(TR3_RFCommunication type)
        {
            // The RF communication write follows the same pattern: no stored setting or m_local
            // field changes here, and true means only an ACK.
            TR3_CommandResult wResult = TR3_CommandResult.Fail;
            try
            {
                // RWコマンド送信の準備
                EnqueueLog(LogType.cmmt, "/* RFﾀｸﾞ通信設定の書込み */");

                // RWコマンド送信
                wResult = m_TR3Ctrl.SetRFCommunication(type);
                if (wResult != TR3_CommandResult.ACK)
                {
                    switch (wResult)
                    {
                        case TR3_CommandResult.Fail:
                            EnqueueLog(LogType.recv, "ｺﾏﾝﾄﾞは送信されませんでした。");
                            break;
                        case TR3_CommandResult.NACK:
                            break;
                        case TR3_CommandResult.Timeout:
                            EnqueueLog(LogType.recv, "ﾘｰﾀﾞﾗｲﾀは無応答です。");
                            break;
                        case TR3_CommandResult.Exception:
                            EnqueueLog(LogType.recv, "例外が発生しました。");
                            break;
                    }
                    return false;
                }

                // 応答受信待ちをしない
                return true;
            }
            catch (Exception ex)
            {
                // 処理なし
            }
            return false;
        }

        // 12.Inventory            
        private bool Inventory(ISO15693Option param)
        {
            TR3_CommandResult wResult = TR3_CommandResult.Fail;
            // Inventory clears ExitTimer before sending, so the wait that follows starts fresh.
            try
            {
                // RWコマンド送信の準備
                EnqueueLog(LogType.cmmt, "/* Inventory */");

                // RWコマンド送信
                m_chkWaiter.ExitTimer = false;
                // The option is forwarded as given; validation, if any, shows up only as a
                // Parameter result.
                wResult = m_TR3Ctrl.Inventory(param);
                if (wResult != TR3_CommandResult.ACK)
                {
                    switch (wResult)
                    {
                        case TR3_CommandResult.Fail:
                            EnqueueLog(LogType.recv, "ｺﾏﾝﾄﾞは送信されませんでした。");
                            break;
                        case TR3_CommandResult.NACK:
                            break;
                        case TR3_CommandResult.Timeout:
                            EnqueueLog(LogType.recv, "ﾘｰﾀﾞﾗｲﾀは無応答です。");
                            break;
                        case TR3_CommandResult.Exception:
                            EnqueueLog(LogType.recv, "例外が発生しました。");
                            break;
                    }
                    return false;
                }

                // 応答受信待ち
                if (m_chkWaiter.Wait((ushort)(m_TR3Ctrl.CmdTimeout + 100)) == false)
                {
                    // Reaching this line means the reader acknowledged but the waiter did not
                    // report completion within CmdTimeout plus 100; the caller still gets false.
                    EnqueueLog(LogType.recv, "規定時間内にすべての応答を受信できませんでした。");
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // 処理なし
            }
            return false;
        }

        // 13.StayQuiet  
        private bool StayQuiet(ISO15693Option param, byte[] uid)
        {
            // Sends param and uid unchanged, clears no ExitTimer and waits for nothing, so true
            // means only that the reader acknowledged StayQuiet.
            TR3_CommandResult wResult = TR3_CommandResult.Fail;
            try
            {
                // RWコマンド送信の準備
                EnqueueLog(LogType.cmmt, "/* StayQuiet */");

                // RWコマンド送信
                wResult = m_TR3Ctrl.StayQuiet(param, uid);
                if (wResult != TR3_CommandResult.ACK)
                {
                    switch (wResult)
                    {
                        case TR3_CommandResult.Fail:
                            EnqueueLog(LogType.recv, "ｺﾏﾝﾄﾞは送信されませんでした。");
                            break;
                        case TR3_CommandResult.NACK:
                            break;
                        case TR3_CommandResult.Timeout:
                            EnqueueLog(LogType.recv, "ﾘｰﾀﾞﾗｲﾀは無応答です。");
                            break;
                        case TR3_CommandResult.Exception:
                            EnqueueLog(LogType.recv, "例外が発生しました。");
                            break;
                    }
                    return false;
                }

                // 応答受信待ちをしない
                return true;
            }
            catch (Exception ex)
            {
                // 処理なし
            }
            return false;
        }
                    
        // 14.ReadSingleBlock      
        private bool ReadSingleBlock(byte BlockNo, ISO15693ReadOption option, byte[] uid)
        {
            // option carries the UID, select-tag, AFI, slot and block-security choices that the
            // repeat-command handler builds from the application option flags and the read
            // dialog's LockInfo.
            TR3_CommandResult wResult = TR3_CommandResult.Fail;
            try
            {
                // RWコマンド送信の準備
                EnqueueLog(LogType.cmmt, "/* ReadSingleBlock */");

                // RWコマンド送信
                m_chkWaiter.ExitTimer = false;
                wResult = m_TR3Ctrl.ReadSingleBlock(BlockNo, option, uid);
                if (wResult != TR3_CommandResult.ACK)
                {
                    switch (wResult)
                    {
                        case TR3_CommandResult.Fail:
                            EnqueueLog(LogType.recv, "ｺﾏﾝﾄﾞは送信されませんでした。");
                            break;
                        case TR3_CommandResult.NACK:
                            break;
                        case TR3_CommandResult.Timeout:
                            EnqueueLog(LogType.recv, "ﾘｰﾀﾞﾗｲﾀは無応答です。");
                            break;
                        case TR3_CommandResult.Exception:
                            EnqueueLog(LogType.recv, "例外が発生しました。");
                            break;
                    }
                    return false;
                }

                // 応答受信待ち
                if (m_chkWaiter.Wait((ushort)(m_TR3Ctrl.CmdTimeout + 100)) == false)
                {
                    EnqueueLog(LogType.recv, "規定時間内にすべての応答を受信できませんでした。");
                    return false;
                }
                // true here needs both the ACK and the waiter's completion within the limit;
                // either failure has already returned false above.
                return true;
            }
            catch (Exception ex)
            {
                // 処理なし
            }
            return false;
        }

        // 15.WriteSingleBlock     
        private bool WriteSingleBlock(byte BlockNo, byte[] WriteData, ISO15693WriteOption option, byte[] uid)
        {
            // Unlike the block reads, the block write returns on ACK without waiting on
            // m_chkWaiter; WriteData and option are passed as given, with no length check in this
            // method.
            TR3_CommandResult wResult = TR3_CommandResult.Fail;
            try
            {
                // RWコマンド送信の準備
                EnqueueLog(LogType.cmmt, "/* WriteSingleBlock */");

                // RWコマンド送信
                wResult = m_TR3Ctrl.WriteSingleBlock(BlockNo, WriteData, option, uid);
                if (wResult != TR3_CommandResult.ACK)
                {
                    switch (wResult)
                    {
                        case TR3_CommandResult.Fail:
                            EnqueueLog(LogType.recv, "ｺﾏﾝﾄﾞは送信されませんでした。");
                            break;
                        case TR3_CommandResult.NACK:
                            break;
                        case TR3_CommandResult.Timeout:
                            EnqueueLog(LogType.recv, "ﾘｰﾀﾞﾗｲﾀは無応答です。");
                            break;
                        case TR3_CommandResult.Exception:
                            EnqueueLog(LogType.recv, "例外が発生しました。");
                            break;
                    }
                    return false;
                }

                // 応答受信待ちをしない
                return true;
            }
            catch (Exception ex)
            {
                // 処理なし
            }
            return false;
        }

        // 16.ReadMultiBlock   
        private bool ReadMultiBlock(byte BlockNo, byte BlockLength, ISO15693ReadOption option, byte[] uid)
        {
            // BlockNo and BlockLength go to the control object unchanged; no range check on them
            // or on their sum is made in this method.
            TR3_CommandResult wResult = TR3_CommandResult.Fail;
            try
            {
                // RWコマンド送信の準備
                EnqueueLog(LogType.cmmt, "/* ReadMultiBlock */");

                // RWコマンド送信
                m_chkWaiter.ExitTimer = false;
                wResult = m_TR3Ctrl.ReadMultiBlock(BlockNo, BlockLength, option, uid);
                if (wResult != TR3_CommandResult.ACK)
                {
                    switch (wResult)
                    {
                        case TR3_CommandResult.Fail:
                            EnqueueLog(LogType.recv, "ｺﾏﾝﾄﾞは送信されませんでした。");
                            break;
                        case TR3_CommandResult.NACK:
                            break;
                        case TR3_CommandResult.Timeout:
                            EnqueueLog(LogType.recv, "ﾘｰﾀﾞﾗｲﾀは無応答です。");
                            break;
                        case TR3_CommandResult.Exception:
                            EnqueueLog(LogType.recv, "例外が発生しました。");
                            break;
                    }
                    return false;
                }

                // 応答受信待ち
                if (m_chkWaiter.Wait((ushort)(m_TR3Ctrl.CmdTimeout + 100)) == false)
                {
                    EnqueueLog(LogType.recv, "規定時間内にすべての応答を受信できませんでした。");
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // 処理なし
            }
            return false;
        }

        // 17.ResetToReady  
        private bool ResetToReady(ISO15693Option param, byte[] uid)
        {
            // Like StayQuiet, ResetToReady forwards param and uid and returns on ACK without a
            // reply wait or an ExitTimer reset.
            TR3_CommandResult wResult = TR3_CommandResult.Fail;
            try
            {
                // RWコマンド送信の準備
                EnqueueLog(LogType.cmmt, "/* ResetToReady */");

                // RWコマンド送信
                wResult = m_TR3Ctrl.ResetToReady(param, uid);
                if (wResult != TR3_CommandResult.ACK)
                {
                    switch (wResult)
                    {
                        case TR3_CommandResult.Fail:
                            EnqueueLog(LogType.recv, "ｺﾏﾝﾄﾞは送信されませんでした。");
                            break;
                        case TR3_CommandResult.NACK:
                            break;
                        case TR3_CommandResult.Timeout:
                            EnqueueLog(LogType.recv, "ﾘｰﾀﾞﾗｲﾀは無応答です。");
                            break;
                        case TR3_CommandResult.Exception:
                            EnqueueLog(LogType.recv, "例外が発生しました。");
                            break;
                    }
                    return false;
                }
                // 応答受信待ちをしない
                return true;
            }
            catch (Exception ex)
            {
                // 処理なし
            }
            return false;
        }
                                
        // 18.GetSystemInfo        
        private bool GetSystemInfo(ISO15693Option option, byte[] uid)
        {
            // GetSystemInfo uses the same ExitTimer reset and CmdTimeout + 100 wait as the block
            // reads, so it returns only after the waiter reports completion or the limit passes.
            TR3_CommandResult wResult = TR3_CommandResult.Fail;
            try
            {
                // RWコマンド送信の準備
                EnqueueLog(LogType.cmmt, "/* GetSystemInfo */");

                // RWコマンド送信
                m_chkWaiter.ExitTimer = false;
                wResult = m_TR3Ctrl.GetSystemInfo(option, uid);
                if (wResult != TR3_CommandResult.ACK)
                {
                    switch (wResult)
                    {
                        case TR3_CommandResult.Fail:
                            EnqueueLog(LogType.recv, "ｺﾏﾝﾄﾞは送信されませんでした。");
                            break;
                        case TR3_CommandResult.NACK:
                            break;
                        case TR3_CommandResult.Timeout:
                            EnqueueLog(LogType.recv, "ﾘｰﾀﾞﾗｲﾀは無応答です。");
                            break;
                        case TR3_CommandResult.Exception:
                            EnqueueLog(LogType.recv, "例外が発生しました。");
                            break;
                    }
                    return false;
                }

                // 応答受信待ち
                if (m_chkWaiter.Wait((ushort)(m_TR3Ctrl.CmdTimeout + 100)) == false)
                {
                    EnqueueLog(LogType.recv, "規定時間内にすべての応答を受信できませんでした。");
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // 処理なし
            }
            return false;
        }

        // 20.Inventory2 
        private bool Inventory2(ISO15693Option option, TR3_Inventory2Type type)
        {
            // ローカルの応答データのクリア
            m_localInv2Count = 0;
            // The count and the UID list are cleared before the command is sent, so replies left
            // over from an earlier Inventory2 cannot satisfy this wait.
            m_localInv2UID.Clear();

            // This is set only when the abort timer expires inside the Block wait loop; a normal
            // exit from the loop leaves it false.
            bool wWaitError = false;
            // Inventory2 also clears m_chkWaiter.ExitTimer but never calls m_chkWaiter.Wait; its
            // only wait is the m_chkWaitTimer loop for the Block type.
            TR3_CommandResult wResult = TR3_CommandResult.Fail;
            try
            {
                // RWコマンド送信の準備
                EnqueueLog(LogType.cmmt, "/* Inventory2 */");

                // RWコマンド送信
                m_chkWaiter.ExitTimer = false;
                // The response order asked of the reader follows the application setting:
                // Count_UID maps to CountUID, and any other setting maps to UIDCount.
                if (m_xmlTR3CFManager.Application.Inventory2RespSeq == APL_Inventory2RespSeq.Count_UID)
                {
                    // The option and type are passed through unchanged; only the response order
                    // depends on the setting.
                    wResult = m_TR3Ctrl.Inventory2(option, type, TR3_Inventory2RespSeq.Count_UID);
                }
                else
                {
                    wResult = m_TR3Ctrl.Inventory2(option, type, TR3_Inventory2RespSeq.UID_Count);
                }
                if (wResult != TR3_CommandResult.ACK)
                {
                    switch (wResult)
                    {
                        case TR3_CommandResult.Fail:
                            EnqueueLog(LogType.recv, "ｺﾏﾝﾄﾞは送信されませんでした。");
                            break;
                        case TR3_CommandResult.NACK:
                            break;
                        case TR3_CommandResult.Timeout:
                            EnqueueLog(LogType.recv, "ﾘｰﾀﾞﾗｲﾀは無応答です。");
                            break;
                        case TR3_CommandResult.Exception:
                            EnqueueLog(LogType.recv, "例外が発生しました。");
                            break;
                    }
                    // An unacknowledged send returns here, so the Block wait loop below only ever
                    // runs after an ACK.
                    return false;
                }

                // Only the Block type waits here for every UID to arrive; any other Inventory2
                // type returns true as soon as the command is accepted, and its replies are
                // handled elsewhere as they come in.
                if (type == TR3_Inventory2Type.CountWithUID)
                {
                    // Block
                    // 応答をすべて受信するまで待ち合わせ

                    // 全体待ち
                    m_chkWaitTimer.ChkWait(chkWaitTimer.TimerType.Start, 1000);

                    // Inv2Countと一致 or 個別にNG
                    while (true)
                    {
                        // The loop runs on the UI thread. DoEvents lets pending messages,
                        // including any incoming responses posted to this thread, be processed
                        // between checks; without it the loop could spin without ever seeing new
                        // UIDs.
                        Application.DoEvents();
                        // The abort check runs before the count check on every pass, so an abort
                        // is still noticed even when responses keep arriving. A true result means
                        // the allowed time has run out.
                        if (m_chkWaitTimer.ChkWait(chkWaitTimer.TimerType.Wait, 1000))
                        {
                            // The same 1000 given to the Start call is passed again on each Wait
                            // check, so both calls use one limit.
                            wWaitError = true;
                            break;
                        }

                        // IC受信数とInv2Countが一致したら待ち終了
                        lock (m_localInv2UID)
                        {
                            // The wait ends once the number of UIDs received reaches the count the
                            // reader reported. It uses <= rather than == so that extra UIDs beyond
                            // the reported count still end the wait instead of looping until the
                            // abort timer fires.
                            if (m_localInv2Count <= m_localInv2UID.Count)
                            {
                                // For a reported count of 3, passes that find 1 or 2 UIDs in the
                                // list keep looping, and the first pass that finds a third UID
                                // breaks out with wWaitError still false.
                                break;
                            }
                        }
                    }

                    // A timed-out Block wait returns false even though the command itself was
                    // accepted. Any UIDs already received stay in the local list.
                    if (wWaitError == true)
                    {
                        // 規定時間しても終了しない
                        EnqueueLog(LogType.recv, "規定時間内にすべての応答を受信できませんでした。");
                        return false;
                    }
                }

                // OK
                return true;
            }
            catch (Exception ex)
            {
                // 処理なし
            }
            // This is reached only when an exception is thrown; the counters cleared at the start
            // stay as the responses left them.
            return false;
        }

        // 21.ReadBytes 
        private bool ReadBytes(byte BlockNo, byte ReadLength, ISO15693Option option, byte[] uid)
        {
            // ReadBytes forwards BlockNo, ReadLength, option and uid unchanged and then waits on
            // m_chkWaiter the same way as the block reads.
            TR3_CommandResult wResult = TR3_CommandResult.Fail;
            try
            {
                // RWコマンド送信の準備
                EnqueueLog(LogType.cmmt, "/* ReadBytes */");

                // RWコマンド送信
                m_chkWaiter.ExitTimer = false;
                wResult = m_TR3Ctrl.ReadBytes(BlockNo, ReadLength, option, uid);
                if (wResult != TR3_CommandResult.ACK)
                {
                    switch (wResult)
                    {
                        case TR3_CommandResult.Fail:
                            EnqueueLog(LogType.recv, "ｺﾏﾝﾄﾞは送信されませんでした。");
                            break;
                        case TR3_CommandResult.NACK:
                            break;
                        case TR3_CommandResult.Timeout:
                            EnqueueLog(LogType.recv, "ﾘｰﾀﾞﾗｲﾀは無応答です。");
                            break;
                        case TR3_CommandResult.Exception:
                            EnqueueLog(LogType.recv, "例外が発生しました。");
                            break;
                    }
                    return false;
                }

                // 応答受信待ち
                if (m_chkWaiter.Wait((ushort)(m_TR3Ctrl.CmdTimeout + 100)) == false)
                {
                    EnqueueLog(LogType.recv, "規定時間内にすべての応答を受信できませんでした。");
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // 処理なし
            }
            return false;
        }
        #endregion
        #endregion
	}
}
