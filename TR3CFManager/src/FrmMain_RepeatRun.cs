/*
 * Repeats one reader command from a RepeatCmdInfo while a progress dialog is shown, and feeds
 * result rows and log lines through EnqueueGrid and EnqueueLog. On each pass thRepeatCmd chooses a
 * case by info.RepeatCmd. Direct cases address the UID taken from the settings string. Inventory
 * cases first run an inventory and then address m_localUID. Inventory2 cases go through every
 * entry of m_localInv2UID under its lock. Each pass is timed with the masked tick count and
 * logged, and the truncated average is logged when the loop ends. The two SelectedIndexChanged
 * handlers keep three result list boxes on the same row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using LanmeTix;

namespace TR3CFManager
{
    public partial class FrmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// ログへデータを追加する時のデリゲートです。
        /// </summary>
        /// <param name="str"></param>
        private delegate void AddLogDelegate(string str);
        /// <summary>
        /// ログタイプです。
        /// </summary>
        private enum LogType : int
        {
            /// <summary>
            /// The explicit values fix each kind's integer; this method logs only with cmmt, for
            /// the interval and average lines.
            /// </summary>
            send = 0,
            recv = 1,
            cmmt = 2
        }

        /// <summary>
        /// 更新ログデータ構造体
        /// </summary>
        private struct UpdateLogData
        {
            /// <summary>
            /// Target pairs with UpdateTarget; Log matches AddLogDelegate's single string, while
            /// UID, UserData and Addr match AddGridDelegate's three parameters.
            /// </summary>
            public UpdateTarget Target;
            public string Log;
            public string UID;
            public string UserData;
            public int Addr;
        }
        /// <summary>
        /// 更新対象です。
        /// </summary>
        private enum UpdateTarget : int
        {
            /// <summary>
            /// The two values line up with the two field groups of UpdateLogData: its Log string,
            /// or its UID, UserData and Addr.
            /// </summary>
            Log = 0,
            Grid = 1,
        }

        /// <summary>
        /// グリッドへデータを追加する時のデリゲートです。
        /// </summary>
        /// <param name="uid">UID</param>
        /// <param name="userdata">UserData</param>
        /// <param name="addr">Addr</param>
        private delegate void AddGridDelegate(string uid, string userdata, int addr);

        /// <summary>
        /// 簡易設定の終了ステータスです。
        /// </summary>
        private enum SimpleConfState : int
        {
            Cancel = 0,
            OKNoUpdate = 1,
            OKUpdateFail = 2,
            OKUpdate = 3,

        }

        /// <summary>
        /// Runs one repeat session on the form's thread. It sends info.RepeatCmd until
        /// RepeatCount runs, 65535 runs or an abort, logging each run's interval and then the
        /// average. obj must be a RepeatCmdInfo. Buttons are switched through RepeatCmdDel: true
        /// here, and false in finally on every exit from the try.
        /// </summary>
        private void thRepeatCmd(object obj)
        {
            // The cast runs before RepeatCmdDel, the dialog and the try, so a non-RepeatCmdInfo
            // argument throws InvalidCastException here and nothing is shown or switched.
            RepeatCmdInfo info = (RepeatCmdInfo)obj;

            //ReadBytes,WriteBytes
            ISO15693Option option = new ISO15693Option();
            // These three option sets copy the configured flags with UIDOption set to the UID the
            // inventory has just found. They are used only in the cases that run an inventory
            // first; the direct cases pass info.optionRead, info.optionWrite or OptionFlag unchanged.
            option.SelectTag = m_xmlTR3CFManager.Application.OptionFlag.SelectTag;
            option.ElseOption = m_xmlTR3CFManager.Application.OptionFlag.ElseOption;
            option.AFIOption = m_xmlTR3CFManager.Application.OptionFlag.AFIOption;
            option.NBSlot = m_xmlTR3CFManager.Application.OptionFlag.NBSlot;
            option.UIDOption = RFID_UIDOption.SpecifiedUID;

            //ReadSingleBlock,ReadMultiBlock
            ISO15693ReadOption roption = new ISO15693ReadOption();
            // Unlike option, these flags come from info.optionRead and not the application flags,
            // so the session's read settings, ReadOption included, reach ReadSingleBlock and
            // ReadMultiBlock in the Inventory and Inventory2 cases.
            roption.SelectTag = info.optionRead.SelectTag;
            roption.ElseOption = info.optionRead.ElseOption;
            roption.AFIOption = info.optionRead.AFIOption;
            roption.NBSlot = info.optionRead.NBSlot;
            roption.ReadOption = info.optionRead.ReadOption;
            roption.UIDOption = RFID_UIDOption.SpecifiedUID;

            //WriteSingleBlock
            ISO15693WriteOption woption = new ISO15693WriteOption();
            // woption copies info.optionWrite, TagType included, and only WriteSingleBlock gets
            // it; the byte-write cases that follow an inventory use option instead.
            woption.UIDOption = RFID_UIDOption.SpecifiedUID;
            woption.SelectTag = info.optionWrite.SelectTag;
            woption.ElseOption = info.optionWrite.ElseOption;
            woption.AFIOption = info.optionWrite.AFIOption;
            woption.NBSlot = info.optionWrite.NBSlot;
            woption.TagType = info.optionWrite.TagType;

            // i is shared by the per-UID loops of the Inventory2 cases and by the averaging loop;
            // cnt counts finished passes, failed ones included, and the stop checks compare
            // against it.
            int i = 0;
            int cnt = 0;

            //--------------------------------------------------
            //ボタンの状態の変更
            this.Invoke(this.RepeatCmdDel, true);

            //計測用
            int ts, ts_old;
            // diff holds one pass in milliseconds and ctimelist keeps every diff for the average;
            // each diff is at most int.MaxValue, so even 65535 of them summed in the long diffsum
            // stay far inside long's range.
            int diff;
            long diffsum;
            diffsum = 0;
            List<long> ctimelist = new List<long>();
            ctimelist.Clear();

            //--------------------------------------------------
            //進捗画面表示
            TR3DlgWait wait = new TR3DlgWait(true);
            wait.MainMsg = "進行状況を表示しています……";

            // Unlimited mode has no count from the user, so the bar is scaled to the 65535-pass
            // cap that the loop also checks.
            if (info.Unlimited == false)
            {
                wait.ProgressMax = info.RepeatCount;
            }
            else
            {
                wait.ProgressMax = ushort.MaxValue;
            }
            wait.ProgressMsg = "0";
            // Show, not ShowDialog, so this method keeps running with the dialog up; the
            // Application.DoEvents calls in the loop let the dialog repaint and take input.
            wait.Show();

            // Any exception thrown in the loop or the averaging is caught below and ends the
            // session without an average; the finally still closes the dialog and switches the
            // buttons back.
            try
            {
                while (true)
                {

                    // Masking with int.MaxValue clears the sign bit, so the value stays in
                    // 0..2147483647 even after Environment.TickCount turns negative. The timer
                    // starts before the progress update and DoEvents, so each interval includes
                    // them as well as the command.
                    ts_old = Environment.TickCount & int.MaxValue;
                    if(info.Unlimited == false)
                    {
                        wait.ProgressMsg = cnt.ToString() + "/" + info.RepeatCount.ToString();
                        wait.ProgressValue = cnt;
                        Application.DoEvents();
                        // The stop check comes before the command. With RepeatCount 3, passes run
                        // at cnt 0, 1 and 2, and the fourth check shows 3/3 and leaves. With
                        // RepeatCount 0 nothing runs and no average is logged.
                        if (cnt >= info.RepeatCount)
                        {
                            break;
                        }
                    }
                    else
                    {
                        wait.ProgressMsg = cnt.ToString();
                        wait.ProgressValue = cnt;
                        Application.DoEvents();
                        // Hard cap for unlimited mode: at most 65535 passes, matching ProgressMax.
                        if (cnt >= ushort.MaxValue)
                        {
                            break;
                        }
                    }
                    // The abort flag is polled once per pass after DoEvents, so a command already
                    // sent finishes before the loop stops.
                    if (wait.IsAborting)
                    {
                        break;
                    }

                    // Each break inside this switch leaves only the switch and not the while. A
                    // failed command still counts as a pass, its interval is still logged, and the
                    // loop goes on.
                    switch (info.RepeatCmd)
                    {
                        // After a successful Inventory the found UID is read from m_localUID; the
                        // row shows it in the UID column and, in brackets, as its data.
                        case TR3_RepeatCmd.Inventory:
                            if (Inventory(m_xmlTR3CFManager.Application.OptionFlag) == false)
                            {
                                break;
                            }
                            this.EnqueueGrid(0, functionGroup.ConstructUID(m_localUID, true), "[" + functionGroup.ConstructUID(m_localUID, true) + "]");
                            break;
                        // Direct read: the UID comes from the Application.UID string through
                        // UIDStringToByteArray, info.optionRead is passed as is, and the row has
                        // an empty UID column with m_localUserData as its data.
                        case TR3_RepeatCmd.ReadSingleBlock:
                            if (ReadSingleBlock(m_xmlTR3CFManager.ReadInput.StartBlock, info.optionRead, functionGroup.UIDStringToByteArray(m_xmlTR3CFManager.Application.UID, true)) == false)
                            {
                                break;
                            }
                            this.EnqueueGrid(0, "", m_localUserData);
                            break;
                        // ReadSingleBlock is sent only if the inventory succeeded, to the UID it
                        // just found, using roption.
                        case TR3_RepeatCmd.InventoryReadSingleBlock:
                            if (Inventory(m_xmlTR3CFManager.Application.OptionFlag) == false)
                            {
                                break;
                            }
                            if (ReadSingleBlock(m_xmlTR3CFManager.ReadInput.StartBlock, roption, m_localUID) == false)
                            {
                                break;
                            }

                            this.EnqueueGrid(0, functionGroup.ConstructUID(m_localUID, true), m_localUserData);
                            break;
                        // WriteMode picks the payload: Text turns WriteInput.Data into bytes with
                        // SJISStringToByteArray, and Binary parses the trimmed
                        // WriteInputBinary.Data with HexStringToByteArray. Both go to the
                        // configured UID with info.optionWrite.
                        case TR3_RepeatCmd.WriteSingleBlock:
                            if (m_xmlTR3CFManager.Application.WriteMode == APL_WriteMode.Text)
                            {
                                if (WriteSingleBlock(m_xmlTR3CFManager.WriteInput.StartBlock, functionGroup.SJISStringToByteArray(m_xmlTR3CFManager.WriteInput.Data), info.optionWrite, functionGroup.UIDStringToByteArray(m_xmlTR3CFManager.Application.UID, true)) == false)
                                {
                                    break;
                                }
                                this.EnqueueGrid(0, "", "WriteSingleBlock [ OK ]");
                            }
                            else
                            {
                                if (WriteSingleBlock(m_xmlTR3CFManager.WriteInputBinary.StartBlock, functionGroup.HexStringToByteArray(m_xmlTR3CFManager.WriteInputBinary.Data.Trim()), info.optionWrite, functionGroup.UIDStringToByteArray(m_xmlTR3CFManager.Application.UID, true)) == false)
                                {
                                    break;
                                }
                                this.EnqueueGrid(0, "", "WriteSingleBlock [ OK ]");

                            }
                            break;
                        // Same payload choice as the direct write, but aimed at the tag the
                        // inventory just found, with woption; the row carries that UID.
                        case TR3_RepeatCmd.InventoryWriteSingleBlock:
                            if (Inventory(m_xmlTR3CFManager.Application.OptionFlag) == false)
                            {
                                break;
                            }
                            if (m_xmlTR3CFManager.Application.WriteMode == APL_WriteMode.Text)
                            {
                                if (WriteSingleBlock(m_xmlTR3CFManager.WriteInput.StartBlock, functionGroup.SJISStringToByteArray(m_xmlTR3CFManager.WriteInput.Data), woption, m_localUID) == false)
                                {
                                    break;
                                }

                                this.EnqueueGrid(0, functionGroup.ConstructUID(m_localUID, true), "WriteSingleBlock [ OK ]");
                            }
                            else
                            {
                                if (WriteSingleBlock(m_xmlTR3CFManager.WriteInputBinary.StartBlock, functionGroup.HexStringToByteArray(m_xmlTR3CFManager.WriteInputBinary.Data.Trim()), woption, m_localUID) == false)
                                {
                                    break;
                                }

                                this.EnqueueGrid(0, functionGroup.ConstructUID(m_localUID, true), "WriteSingleBlock [ OK ]");

                            }

                            break;
                        // Same as the direct ReadSingleBlock case, plus ReadInput.BlockLength as
                        // the second argument.
                        case TR3_RepeatCmd.ReadMultiBlock:
                            if (ReadMultiBlock(m_xmlTR3CFManager.ReadInput.StartBlock, m_xmlTR3CFManager.ReadInput.BlockLength, info.optionRead, functionGroup.UIDStringToByteArray(m_xmlTR3CFManager.Application.UID, true)) == false)
                            {
                                break;
                            }
                            this.EnqueueGrid(0, "", m_localUserData);
                            break;
                        case TR3_RepeatCmd.InventoryReadMultiBlock:
                            if (Inventory(m_xmlTR3CFManager.Application.OptionFlag) == false)
                            {
                                break;
                            }
                            if (ReadMultiBlock(m_xmlTR3CFManager.ReadInput.StartBlock, m_xmlTR3CFManager.ReadInput.BlockLength, roption, m_localUID) == false)
                            {
                                break;
                            }

                            this.EnqueueGrid(0, functionGroup.ConstructUID(m_localUID, true), m_localUserData);
                            break;
                        // The GetSystemInfo result is not checked here, and this case adds no grid
                        // row.
                        case TR3_RepeatCmd.GetSystemInfo:
                            GetSystemInfo(m_xmlTR3CFManager.Application.OptionFlag, functionGroup.UIDStringToByteArray(m_xmlTR3CFManager.Application.UID, true));
                            break;
                        // Inventory2 is asked for CountWithUID, and on success each entry of
                        // m_localInv2UID gives one grid row. SetTransmitSignal(OFF_ON) then runs
                        // whether Inventory2 succeeded or not, before the pass ends; every
                        // Inventory2 case below does the same.
                        case TR3_RepeatCmd.Inventory2:
                            if (Inventory2(m_xmlTR3CFManager.Application.OptionFlag, TR3_Inventory2Type.CountWithUID) == true)
                            {
                                // The lock only holds off other code that locks the same list
                                // while it is walked.
                                lock (m_localInv2UID)
                                {
                                    if (m_localInv2UID.Count >= 1)
                                    {
                                        for (i = 0; i < m_localInv2UID.Count; i++)
                                        {
                                            if (m_localInv2UID[i] == null)
                                            {
                                                Application.DoEvents();
                                                Thread.Sleep(10);
                                            }
                                            this.EnqueueGrid(0, functionGroup.ConstructUID(m_localInv2UID[i], true), "");
                                        }
                                    }
                                }
                            }

                            //--------------------------------------------------
                            //トランスミットキャリア(13)飛ばします
                            SetTransmitSignal(TR3_RFSignalType.OFF_ON);
                            break;
                        // Direct ReadBytes takes Application.OptionFlag as it is, with the
                        // configured UID.
                        case TR3_RepeatCmd.ReadBytes:
                            if (ReadBytes(m_xmlTR3CFManager.ReadInput.StartBlock, m_xmlTR3CFManager.ReadInput.BlockLength, m_xmlTR3CFManager.Application.OptionFlag, functionGroup.UIDStringToByteArray(m_xmlTR3CFManager.Application.UID, true)) == false)
                            {
                                break;
                            }
                            this.EnqueueGrid(0, "", m_localUserData);
                            break;
                        // After the inventory, ReadBytes uses option, which is OptionFlag's
                        // settings with UIDOption set to SpecifiedUID, and the found UID.
                        case TR3_RepeatCmd.InventoryReadBytes:
                            if (Inventory(m_xmlTR3CFManager.Application.OptionFlag) == false)
                            {
                                break;
                            }
                            if (ReadBytes(m_xmlTR3CFManager.ReadInput.StartBlock, m_xmlTR3CFManager.ReadInput.BlockLength, option, m_localUID) == false)
                            {
                                break;
                            }

                            this.EnqueueGrid(0, functionGroup.ConstructUID(m_localUID, true), m_localUserData);
                            break;
                        // Direct WriteBytes takes OptionFlag as it is, with the configured UID;
                        // WriteMode chooses between the SJIS text payload and the hex payload.
                        case TR3_RepeatCmd.WriteBytes:
                            if (m_xmlTR3CFManager.Application.WriteMode == APL_WriteMode.Text)
                            {
                                if (WriteBytes(m_xmlTR3CFManager.WriteInput.StartBlock, functionGroup.SJISStringToByteArray(m_xmlTR3CFManager.WriteInput.Data), m_xmlTR3CFManager.Application.OptionFlag, functionGroup.UIDStringToByteArray(m_xmlTR3CFManager.Application.UID, true)) == false)
                                {
                                    break;
                                }
                                this.EnqueueGrid(0, "", "WriteBytes [ OK ]");

                            }
                            else
                            {
                                if (WriteBytes(m_xmlTR3CFManager.WriteInputBinary.StartBlock, functionGroup.HexStringToByteArray(m_xmlTR3CFManager.WriteInputBinary.Data), m_xmlTR3CFManager.Application.OptionFlag, functionGroup.UIDStringToByteArray(m_xmlTR3CFManager.Application.UID, true)) == false)
                                {
                                    break;
                                }
                                this.EnqueueGrid(0, "", "WriteBytes [ OK ]");
                            }

                            break;
                        // Inventory-first byte write: option and m_localUID are used in both
                        // payload modes, and the row carries the found UID.
                        case TR3_RepeatCmd.InventoryWriteBytes:
                            if (Inventory(m_xmlTR3CFManager.Application.OptionFlag) == false)
                            {
                                break;
                            }
                            if (m_xmlTR3CFManager.Application.WriteMode == APL_WriteMode.Text)
                            {

                                if (WriteBytes(m_xmlTR3CFManager.WriteInput.StartBlock, functionGroup.SJISStringToByteArray(m_xmlTR3CFManager.WriteInput.Data), option, m_localUID) == false)
                                {
                                    break;
                                }
                                this.EnqueueGrid(0, functionGroup.ConstructUID(m_localUID, true), "WriteBytes [ OK ]");

                            }
                            else
                            {

                                if (WriteBytes(m_xmlTR3CFManager.WriteInputBinary.StartBlock, functionGroup.HexStringToByteArray(m_xmlTR3CFManager.WriteInputBinary.Data), option, m_localUID) == false)
                                {
                                    break;
                                }
                                this.EnqueueGrid(0, functionGroup.ConstructUID(m_localUID, true), "WriteBytes [ OK ]");
                            }
                            break;
                        // SimpleWrite gets only the payload, taken from SimpleWrite.Data or
                        // SimpleWriteBinary.Data by WriteMode; its result is not checked and no
                        // row is added.
                        case TR3_RepeatCmd.SimpleWrite:
                            if (m_xmlTR3CFManager.Application.WriteMode == APL_WriteMode.Text)
                            {
                                SimpleWrite(functionGroup.SJISStringToByteArray(m_xmlTR3CFManager.SimpleWrite.Data));
                            }
                            else
                            {
                                SimpleWrite(functionGroup.HexStringToByteArray(m_xmlTR3CFManager.SimpleWriteBinary.Data.Trim()));
                            }
                            break;
                        // For each UID in the list, a failed ReadSingleBlock skips only that UID
                        // through continue; the others are still read and get rows.
                        case TR3_RepeatCmd.Inventory2ReadSingleBlock:
                            if (Inventory2(m_xmlTR3CFManager.Application.OptionFlag, TR3_Inventory2Type.CountWithUID) == true)
                            {
                                lock (m_localInv2UID)
                                {
                                    if (m_localInv2UID.Count >= 1)
                                    {
                                        for (i = 0; i < m_localInv2UID.Count; i++)
                                        {
                                            if (m_localInv2UID[i] == null)
                                            {
                                                Application.DoEvents();
                                                Thread.Sleep(10);
                                            }

                                            if (ReadSingleBlock(m_xmlTR3CFManager.ReadInput.StartBlock, roption, m_localInv2UID[i]) == false)
                                            {
                                                continue;
                                            }

                                            this.EnqueueGrid(0, functionGroup.ConstructUID(m_localInv2UID[i], true), m_localUserData);
                                        }
                                    }
                                }
                            }

                            //--------------------------------------------------
                            //トランスミットキャリア(13)飛ばします
                            SetTransmitSignal(TR3_RFSignalType.OFF_ON);
                            break;
                        // Per-UID WriteSingleBlock with woption; a failed write skips that UID's
                        // row, and the loop moves on to the next UID.
                        case TR3_RepeatCmd.Inventory2WriteSingleBlock:
                            if (Inventory2(m_xmlTR3CFManager.Application.OptionFlag, TR3_Inventory2Type.CountWithUID) == true)
                            {
                                lock (m_localInv2UID)
                                {
                                    if (m_localInv2UID.Count >= 1)
                                    {
                                        for (i = 0; i < m_localInv2UID.Count; i++)
                                        {
                                            if (m_localInv2UID[i] == null)
                                            {
                                                Application.DoEvents();
                                                Thread.Sleep(10);
                                            }

                                            if (m_xmlTR3CFManager.Application.WriteMode == APL_WriteMode.Text)
                                            {
                                                if (WriteSingleBlock(m_xmlTR3CFManager.WriteInput.StartBlock, functionGroup.SJISStringToByteArray(m_xmlTR3CFManager.WriteInput.Data), woption, m_localInv2UID[i]) == false)
                                                {
                                                    continue;
                                                }

                                                this.EnqueueGrid(0, functionGroup.ConstructUID(m_localInv2UID[i], true), "WriteSingleBlock [ OK ]");
                                            }
                                            else
                                            {
                                                if (WriteSingleBlock(m_xmlTR3CFManager.WriteInputBinary.StartBlock, functionGroup.HexStringToByteArray(m_xmlTR3CFManager.WriteInputBinary.Data.Trim()), woption, m_localInv2UID[i]) == false)
                                                {
                                                    continue;
                                                }

                                                this.EnqueueGrid(0, functionGroup.ConstructUID(m_localInv2UID[i], true), "WriteSingleBlock [ OK ]");

                                            }
                                        }
                                    }
                                }
                            }

                            //--------------------------------------------------
                            //トランスミットキャリア(13)飛ばします
                            SetTransmitSignal(TR3_RFSignalType.OFF_ON);
                            break;
                        // Per-UID ReadMultiBlock with roption and ReadInput.BlockLength; failures
                        // skip only that UID.
                        case TR3_RepeatCmd.Inventory2ReadMultiBlock:
                            if (Inventory2(m_xmlTR3CFManager.Application.OptionFlag, TR3_Inventory2Type.CountWithUID) == true)
                            {
                                lock (m_localInv2UID)
                                {
                                    if (m_localInv2UID.Count >= 1)
                                    {
                                        for (i = 0; i < m_localInv2UID.Count; i++)
                                        {
                                            if (m_localInv2UID[i] == null)
                                            {
                                                Application.DoEvents();
                                                Thread.Sleep(10);
                                            }

                                            if (ReadMultiBlock(m_xmlTR3CFManager.ReadInput.StartBlock, m_xmlTR3CFManager.ReadInput.BlockLength, roption, m_localInv2UID[i]) == false)
                                            {
                                                continue;
                                            }

                                            this.EnqueueGrid(0, functionGroup.ConstructUID(m_localInv2UID[i], true), m_localUserData);
                                        }
                                    }
                                }
                            }

                            //--------------------------------------------------
                            //トランスミットキャリア(13)飛ばします
                            SetTransmitSignal(TR3_RFSignalType.OFF_ON);
                            break;
                        // Per-UID ReadBytes with option; failures skip only that UID.
                        case TR3_RepeatCmd.Inventory2ReadBytes:
                            if (Inventory2(m_xmlTR3CFManager.Application.OptionFlag, TR3_Inventory2Type.CountWithUID) == true)
                            {
                                lock (m_localInv2UID)
                                {
                                    if (m_localInv2UID.Count >= 1)
                                    {
                                        for (i = 0; i < m_localInv2UID.Count; i++)
                                        {
                                            if (m_localInv2UID[i] == null)
                                            {
                                                Application.DoEvents();
                                                Thread.Sleep(10);
                                            }

                                            if (ReadBytes(m_xmlTR3CFManager.ReadInput.StartBlock, m_xmlTR3CFManager.ReadInput.BlockLength, option, m_localInv2UID[i]) == false)
                                            {
                                                continue;
                                            }

                                            this.EnqueueGrid(0, functionGroup.ConstructUID(m_localInv2UID[i], true), m_localUserData);
                                        }
                                    }
                                }
                            }

                            //--------------------------------------------------
                            //トランスミットキャリア(13)飛ばします
                            SetTransmitSignal(TR3_RFSignalType.OFF_ON);
                            break;
                        // Per-UID WriteBytes with option and the payload chosen by WriteMode;
                        // failures skip only that UID.
                        case TR3_RepeatCmd.Inventory2WriteBytes:
                            if (Inventory2(m_xmlTR3CFManager.Application.OptionFlag, TR3_Inventory2Type.CountWithUID) == true)
                            {
                                lock (m_localInv2UID)
                                {
                                    if (m_localInv2UID.Count >= 1)
                                    {
                                        for (i = 0; i < m_localInv2UID.Count; i++)
                                        {
                                            if (m_localInv2UID[i] == null)
                                            {
                                                Application.DoEvents();
                                                Thread.Sleep(10);
                                            }

                                            if (m_xmlTR3CFManager.Application.WriteMode == APL_WriteMode.Text)
                                            {
                                                if (WriteBytes(m_xmlTR3CFManager.WriteInput.StartBlock, functionGroup.SJISStringToByteArray(m_xmlTR3CFManager.WriteInput.Data), option, m_localInv2UID[i]) == false)
                                                {
                                                    continue;
                                                }
                                                this.EnqueueGrid(0, functionGroup.ConstructUID(m_localInv2UID[i], true), "WriteBytes [ OK ]");

                                            }
                                            else
                                            {
                                                if (WriteBytes(m_xmlTR3CFManager.WriteInputBinary.StartBlock, functionGroup.HexStringToByteArray(m_xmlTR3CFManager.WriteInputBinary.Data), option, m_localInv2UID[i]) == false)
                                                {
                                                    continue;
                                                }
                                                this.EnqueueGrid(0, functionGroup.ConstructUID(m_localInv2UID[i], true), "WriteBytes [ OK ]");
                                            }
                                        }
                                    }
                                }
                            }

                            //--------------------------------------------------
                            //トランスミットキャリア(13)飛ばします
                            SetTransmitSignal(TR3_RFSignalType.OFF_ON);
                            break;
                        // The trimmed DirectInput.Data is parsed as hex and sent as bytes; no grid
                        // row is added.
                        case TR3_RepeatCmd.DirectInput:
                            DirectInput(functionGroup.HexStringToByteArray(m_xmlTR3CFManager.DirectInput.Data.Trim()));
                            break;
                        // An unknown RepeatCmd sends nothing but still counts as a pass and logs
                        // an interval.
                        default:
                            break;

                    }
                    // This sleep falls inside the timed span, so every logged interval includes
                    // it.
                    System.Threading.Thread.Sleep(1);
                    ts = Environment.TickCount & int.MaxValue;

                    // ts is below ts_old only when the masked counter wrapped from 2147483647 to
                    // 0. Example: ts_old 2147483640 and ts 5 give int.MaxValue + (5 - 2147483640)
                    // + 1 = 13, which is 7 ticks to the top, 1 to wrap and 5 after.
                    if (ts_old > ts)
                    {
                        diff = int.MaxValue + (ts - ts_old) + 1;
                    }
                    else
                    {
                        diff = ts - ts_old;
                    }
                    // Logged on every pass with LogType.cmmt, whether the command succeeded or
                    // not.
                    EnqueueLog(LogType.cmmt, "実行間隔：" + diff.ToString() + "msec");

                    ctimelist.Add(diff);
                    cnt++;
                }

                // Reached after a normal exit by count, cap or abort. Count is 0 only when no pass
                // ran, and the check also keeps the division below from dividing by zero.
                if (ctimelist.Count > 0)
                {
                    diffsum = 0;
                    for (i = 0; i < ctimelist.Count; i++)
                    {
                        diffsum += ctimelist[i];
                    }
                    // Integer division truncates: intervals 10, 11 and 12 give 11, while 10 and 11
                    // give 10 (21 / 2).
                    EnqueueLog(LogType.cmmt, "実行間隔平均値：" + Convert.ToString(diffsum / ctimelist.Count) + "msec");
                }

            }
            catch (Exception ex)
            {
                // The exception is neither logged nor rethrown; a failure simply ends the session
                // here.
                if (ex != null)
                {
                    ex = null;
                }
            }
            finally
            {
                //--------------------------------------------------
                //進捗画面終了処理
                if (wait.DialogResult == DialogResult.Abort)
                {
                    // The final message is chosen by the dialog's DialogResult, which is read
                    // separately from the IsAborting flag the loop polls.
                    wait.ProgressMsg = "処理を中断しました。";
                }
                else
                {
                    wait.ProgressMsg = "処理を完了しました。";
                }
                // DoEvents paints the final message, and the 100 ms pause keeps it on screen
                // before Close.
                Application.DoEvents();
                System.Threading.Thread.Sleep(100);

                wait.Close();

                //--------------------------------------------------
                //ボタンの状態の変更
                this.Invoke(this.RepeatCmdDel, false);

            }
        }

        /// <summary>
        /// デリゲートの定義
        /// </summary>
        /// <param name="start"></param>
        private delegate void RepeatCmdDelegate(bool start);

        /// <summary>
        /// Copies listb_Data's selection to listb_DataCount and listb_UID and scrolls all three so
        /// that row is at the top. Rows are matched only by position.
        /// </summary>
        private void listb_Data_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Setting SelectedIndex beyond another list's item count throws
                // ArgumentOutOfRangeException; the catch ignores it, and the lines after the throw
                // do not run.
                this.listb_DataCount.SelectedIndex = this.listb_Data.SelectedIndex;
                this.listb_UID.SelectedIndex = this.listb_Data.SelectedIndex;
                // -1 means no selection, so scrolling happens only for a real row.
                if (this.listb_Data.SelectedIndex != -1)
                {
                    this.listb_Data.TopIndex = this.listb_Data.SelectedIndex;
                    this.listb_DataCount.TopIndex = this.listb_DataCount.SelectedIndex;
                    this.listb_UID.TopIndex = this.listb_UID.SelectedIndex;
                }
            }
            catch (Exception ex)
            {
                if (ex != null)
                {
                    ex = null;
                }
            }
        }

        /// <summary>
        /// Mirror of listb_Data_SelectedIndexChanged, driven by listb_DataCount; position matching
        /// and the ignored exceptions work the same way.
        /// </summary>
        private void listb_DataCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.listb_Data.SelectedIndex = this.listb_DataCount.SelectedIndex;
                this.listb_UID.SelectedIndex = this.listb_DataCount.SelectedIndex;
                if (this.listb_DataCount.SelectedIndex != -1)
                {
                    // Own list first, then the other two, each scrolled to its own SelectedIndex,
                    // which has just been set to the same value.
                    this.listb_DataCount.TopIndex = this.listb_DataCount.SelectedIndex;
                    this.listb_Data.TopIndex = this.listb_Data.SelectedIndex;
                    this.listb_UID.TopIndex = this.listb_UID.SelectedIndex;
                }
            }
            catch (Exception ex)
            {
                if (ex != null)
                {
                    ex = null;
                }
            }
        }

    }
}
