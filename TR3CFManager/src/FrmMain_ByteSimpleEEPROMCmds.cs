/*
 * Wraps the WriteBytes, SimpleRead, SimpleWrite and RDLoopCmd reader commands and the single-byte
 * EEPROM get and set so that each turns the reader's TR3_CommandResult into a bool. Each returns
 * true only for ACK and logs a line for Fail, Timeout and Exception, but not for NACK. Every
 * wrapper catches exceptions thrown inside its try block and returns false. EEPROMGetByte also
 * waits on m_chkWaiter after the ACK, and GetEEPROMSimpleConfData then takes the value from
 * m_localEEPROMByte. The two EEPROM addresses are therefore read one after the other, each sent
 * and awaited before the next. On success, RDLoopCmd records the new scan mode in
 * m_xmlTR3CFManager.RWActionMode and refreshes the shown action mode.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;
using RF_CommonLib;
using LanmeTix;
using System.Threading;


namespace TR3CFManager
{
    partial class FrmMain
    {
        /// <summary>
        /// Sends WriteBytes to the tag and returns true only when the reader reports ACK; every
        /// other result, including an exception thrown here, returns false.
        /// </summary>
        private bool WriteBytes(byte BlockNo, byte[] WriteData, ISO15693Option option, byte[] uid)
        {
            // Starts as Fail so the result reads as "not sent" until the reader call assigns
            // it.
            TR3_CommandResult enRet = TR3_CommandResult.Fail;
            try
            {
                // WriteBytes
                EnqueueLog(LogType.cmmt, "/* WriteBytes */");
                enRet = m_TR3Ctrl.WriteBytes(BlockNo, WriteData, option, uid);
                if (enRet != TR3_CommandResult.ACK)
                {
                    switch (enRet)
                    {
                        case TR3_CommandResult.Fail:
                            EnqueueLog(LogType.recv, "ｺﾏﾝﾄﾞは送信されませんでした。");
                            break;
                        case TR3_CommandResult.NACK:
                            // NACK adds no log line in this method, but the method still returns
                            // false for it.
                            break;
                        case TR3_CommandResult.Timeout:
                            EnqueueLog(LogType.recv, "ﾘｰﾀﾞﾗｲﾀは無応答です。");
                            break;
                        case TR3_CommandResult.Exception:
                            EnqueueLog(LogType.recv, "例外が発生しました。");
                            break;
                    }
                    
                    // Any result other than ACK returns false, including results the switch
                    // does not list, which add no log line.
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
            }
            // Reached only when the try block threw; the exception is discarded and false is
            // returned.
            return false;
        }

        // 簡易読出し
        private bool SimpleRead()
        {
            // Fail is the starting value, so the result stays Fail until SimpleRead assigns it.
            TR3_CommandResult enRet = TR3_CommandResult.Fail;
            try
            {                
                // Simple Read
                EnqueueLog(LogType.cmmt, "/* SimpleRead */");
                // No read data comes back through this method; its bool reports only whether the
                // reader sent ACK.
                enRet = m_TR3Ctrl.SimpleRead();
                if (enRet != TR3_CommandResult.ACK)
                {
                    switch (enRet)
                    {
                        case TR3_CommandResult.Fail:
                            EnqueueLog(LogType.recv, "コマンドは送信されませんでした。");
                            break;
                        // NACK falls through with no log line and still returns false below.
                        case TR3_CommandResult.NACK:
                            break;
                        case TR3_CommandResult.Timeout:
                            EnqueueLog(LogType.recv, "リーダライタは無応答です。");
                            break;
                        case TR3_CommandResult.Exception:
                            EnqueueLog(LogType.recv, "例外が発生しました。");
                            break;
                    }
                    // Results that the switch does not list also reach this return, without a log
                    // line.
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {

            }
            return false;
        }

        // 簡易書込み
        private bool SimpleWrite(byte[] WriteData)
        {
            TR3_CommandResult enRet = TR3_CommandResult.Fail;
            try
            {
                // Simple Write
                EnqueueLog(LogType.cmmt, "/* SimpleWrite */");
                // WriteData is handed to the reader as given; this method does no length or null
                // check of its own.
                enRet = m_TR3Ctrl.SimpleWrite(WriteData);
                if (enRet != TR3_CommandResult.ACK)
                {
                    switch (enRet)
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
            }
            return false;
        }

        // RDLoopCmd
        private bool RDLoopCmd(RDLoopCmdInfo param)
        {
            TR3_CommandResult enRet = TR3_CommandResult.Fail;
            try
            {
                // RDLOOPCmd
                EnqueueLog(LogType.cmmt, "/* RDLOOPCmd */");
                // param is passed on unchanged; its MoveMode is read again below to choose the
                // scan mode.
                enRet = m_TR3Ctrl.RDLoopCmd(param);
                if (enRet != TR3_CommandResult.ACK)
                {                    
                    switch (enRet)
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
                // The short sleeps around DoEvents let pending window messages run after the ACK
                // and before the stored action mode is changed.
                Thread.Sleep(1);
                Application.DoEvents();
                Thread.Sleep(1);
                                           
                // A copy of the stored action mode is edited.
                RWActionModeInfo tempActionMode = m_xmlTR3CFManager.RWActionMode;
                // The RDLOOP move mode selects the RDLOOP scan mode; the return to command mode
                // selects the command scan mode.
                if (param.MoveMode == TR3_MoveMode.RDLOOP)
                {
                    tempActionMode.ScanMode = TR3_ScanMode.RDLOOPMode;
                }
                else
                {
                    tempActionMode.ScanMode = TR3_ScanMode.CommandScanMode;
                }
                // The edited value is written back before UpdateCurrentActionMode, so the refresh
                // sees the new scan mode.
                m_xmlTR3CFManager.RWActionMode = tempActionMode;
                UpdateCurrentActionMode();
                // True is returned only after the scan mode is stored and the display is
                // refreshed; a NACK or other failure leaves the stored mode as it was.
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        // EEPROMByte取得
        private bool EEPROMGetByte(byte addr)
        {
            TR3_CommandResult enRet = TR3_CommandResult.Fail;
            try
            {
                this.m_chkWaiter.ExitTimer = false;
                // Unlike the other wrappers, the EEPROM commands add no comment line to the log
                // before sending. ExitTimer was cleared just above, ahead of the Wait call below
                // that waits for the receive event.
                enRet = m_TR3Ctrl.EEPROMGetByteConfidential(addr);
                if (enRet != TR3_CommandResult.ACK)
                {
                    switch (enRet)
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
                // 受信イベント完了まで待機する。
                if (!m_chkWaiter.Wait((ushort)(m_TR3Ctrl.CmdTimeout + 100)))
                {
                    // The wait limit is the command timeout plus 100, so a CmdTimeout of 500 gives
                    // 600. A failed wait logs this line and returns false even though the reader
                    // already sent ACK.
                    EnqueueLog(LogType.recv, "規定時間内にすべての応答を受信できませんでした。");
                    return false;
                }
                // True means both the ACK and the wait succeeded. The byte itself is not returned;
                // GetEEPROMSimpleConfData reads it from m_localEEPROMByte.
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        // EEPROMByte設定
        private bool EEPROMSetByte(byte addr, byte param)  
        {
            TR3_CommandResult enRet = TR3_CommandResult.Fail;
            try
            {
                // There is no wait on m_chkWaiter after this command, so true means only that the
                // reader acknowledged the set.
                enRet = m_TR3Ctrl.EEPROMSetByteConfidential(addr, param);
                if (enRet != TR3_CommandResult.ACK)
                {
                    switch (enRet)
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
            }
            return false;
        }

        // EEPROMSimpleConfデータ取得
        private bool GetEEPROMSimpleConfData(out EEPROMSimpleConfInfo param)
        {
            // param is created before the try, so the out value is assigned on every return. After
            // a failure it holds only what was read up to that point, with the other fields left
            // at their defaults.
            param = new EEPROMSimpleConfInfo();
            byte byteData = 0;
            try
            {
                // 簡易構成読出し開始ブロック
                if (!EEPROMGetByte(TR3_EEPROMADDR.RDLoopStartBlock2E))
                {
                    // A failure at the first address stops the method before the byte-count
                    // address is queried.
                    return false;
                }
                Application.DoEvents();
                // DoEvents runs first; the value taken is whatever m_localEEPROMByte holds after
                // EEPROMGetByte's wait returned.
                byteData = m_localEEPROMByte;

                param.RDLoopStartBlock = byteData;

                // 簡易構成読出し読出しバイト数
                if (!EEPROMGetByte(TR3_EEPROMADDR.RDLoopByteCount2F))
                {
                    // A failure here returns false, with RDLoopStartBlock already set in param.
                    return false;
                }
                Application.DoEvents();
                // Each read overwrites byteData, so the start block and byte count never mix.
                byteData = m_localEEPROMByte;

                param.RDLoopByteCount = byteData;

                // True is returned only after both addresses answered in turn.
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        // EEPROMSimpleConfデータ設定
        private bool SetEEPROMSimpleConfData(EEPROMSimpleConfInfo param, out bool NoUpdate)
        {
            // NoUpdate starts true and is cleared just below before any command is sent, so the
            // caller sees false on every return, success or failure.
            NoUpdate = true;
            try
            {
                if (NoUpdate != false)
                {
                    NoUpdate = false;
                }

                // 簡易構成読出し開始ブロック
                if (!EEPROMSetByte(TR3_EEPROMADDR.RDLoopStartBlock2E, param.RDLoopStartBlock))
                {
                    // Stopping here means neither byte was written, because the start block is set
                    // first.
                    return false;
                }
                Application.DoEvents();

                // 簡易構成読出し読出しバイト数
                if (!EEPROMSetByte(TR3_EEPROMADDR.RDLoopByteCount2F, param.RDLoopByteCount))
                {
                    // A failure here returns false after the start block has already been written
                    // while the byte count has not.
                    return false;
                }
                Application.DoEvents();

                // True means both EEPROMSetByte calls were acknowledged, in start-block then
                // byte-count order.
                return true;
            }
            catch (Exception ex)
            {

            }
            return false;
        }
    }
}
