/*
 * Turns each reply frame from the reader into a TR3EventArgs and publishes it through
 * raise_event2, with one handler per reply kind. Most handlers compare m_Waiter.SendCmd with the
 * command they answer. On a match they tag the event with that command, copy its payload, set
 * m_Waiter.RecvCmd to ACK and set ExitTimer to true; otherwise they tag it Other and leave
 * m_Waiter untouched. SendUID, RDLOOP, NACK and the two SimpleRead handlers skip that match, and
 * Inventory2 and SendUID share a UID counter and the m_chkWaitTimerInv2 timer. Single-byte EEPROM
 * reads also keep their byte in m_localEEPROMByte.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;

using System.Windows.Forms; //debug用

using RF_CommonLib;
using LanmeTix._internal;

namespace LanmeTix
{
    /// <summary>
    /// RW control Class
    /// </summary>
    public partial class TR3RWController
    {
        /// <summary>
        /// EVT_ReadMultiBlock
        /// </summary>
        private void raise_event_ReadMultiBlock(byte[] respcmd)
        {
            // Reply to ReadMultiBlock. Byte 3 of the frame is read as a length that covers byte 4
            // plus the payload, so the payload is respcmd[3]-1 bytes starting at index 5.
            TR3EventArgs ev = new TR3EventArgs(respcmd);
            List<byte> data = new List<byte>();
            int i = 0;

            // Only a reply to the command the waiter is holding releases it. A reply that does not
            // match is still published, tagged Other, with no payload fields filled and the wait
            // left running.
            if (m_Waiter.SendCmd == TR3_SendCommand.ReadMultiBlock)
            {
                ev.SendCommand = TR3_SendCommand.ReadMultiBlock;

                data.Clear();
                // Example: respcmd[3] = 9 copies 8 bytes, respcmd[5] through respcmd[12]. A length
                // byte of 0 or 1 gives no iterations and an empty payload. The frame must hold at
                // least 4 + respcmd[3] bytes, or the indexing throws.
                for (i = 0; i < Convert.ToInt32(respcmd[3]) - 1; i++)
                {
                    data.Add(respcmd[5 + i]);
                }
                ev.DataBainary = data.ToArray();
                // The same bytes are also given as text through functionGroup, while DataBainary
                // keeps the raw form.
                ev.DataString = functionGroup.ByteArrayToSJISString(data.ToArray(), 0, data.ToArray().Length);

                // ACK is stored before ExitTimer is set, so the result is already recorded when
                // the wait is told to end.
                m_Waiter.RecvCmd = TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                ev.SendCommand = TR3_SendCommand.Other;
            }

            // Raised on both branches, so subscribers see every ReadMultiBlock reply, matched or
            // not.
            raise_event2(this, ev);
        }// private void raise_event_ReadMultiBlock(byte[] respcmd)

        /// <summary>
        /// EVT_ResetToReady
        /// </summary>
        private void raise_event_ResetToReady(byte[] respcmd)
        {
            // The ResetToReady reply parses no payload. Only the tag and the waiter hand-off
            // depend on it.
            TR3EventArgs ev = new TR3EventArgs(respcmd);

            if (m_Waiter.SendCmd == TR3_SendCommand.ResetToReady)
            {
                ev.SendCommand = TR3_SendCommand.ResetToReady;

                m_Waiter.RecvCmd = TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                ev.SendCommand = TR3_SendCommand.Other;
            }

            raise_event2(this, ev);
        }// private void raise_event_ResetToReady(byte[] respcmd)

        /// <summary>
        /// EVT_GetSystemInfo
        /// </summary>
        private void raise_event_GetSystemInfo(byte[] respcmd)
        {
            TR3EventArgs ev = new TR3EventArgs(respcmd);
            // br stays as UidLength zero bytes unless the frame length matches the length computed
            // from the flag byte below.
            byte[] br = new byte[staticValue.UidLength];
            List<byte> data = new List<byte>();
            int i = 0;
            int k = 0;
            byte n1 = 0;
            byte n2 = 0;

            if (m_Waiter.SendCmd == TR3_SendCommand.GetSystemInfo)
            {
                ev.SendCommand = TR3_SendCommand.GetSystemInfo;

                data.Clear();
                // The payload copy follows the ReadMultiBlock rule: respcmd[3]-1 bytes from index
                // 5, which here begins with the flag byte itself.
                for (i = 0; i < Convert.ToInt32(respcmd[3]) - 1; i++)
                {
                    data.Add(respcmd[5 + i]);
                }
                ev.DataBainary = data.ToArray();

                k = 0;
                // respcmd[5] is read as a flag byte. Each of its eight bits, tested from bit 0
                // upward with mask n2, adds to k the number of optional bytes it announces.
                n1 = respcmd[5];
                n2 = 0x01;
                for (i = 0; i < 8; i++)
                {
                    if ((n1 & n2) > 0)
                    {
                        // Bit 2 counts as two bytes and every other set bit counts as one.
                        if (i == 2)
                        {
                            k = k + 2;
                        }
                        else
                        {
                            k = k + 1;
                        }
                    }
                    // Across the eight passes the mask steps through 0x01, 0x02 and so on up to
                    // 0x80.
                    n2 = (byte)(n2 << 1);
                }

                // Example: flag byte 0x0F sets bits 0 to 3, so k = 1 + 1 + 2 + 1 = 5 and the frame
                // must be exactly 22 bytes long. Flag byte 0x00 gives k = 0 and 17 bytes. Any
                // other length leaves the UID as zeros.
                if (respcmd.Length == (15 + k + 2))
                {
                    for (i = 0; i < staticValue.UidLength; i++)
                    {
                        // The UID starts right after the flag byte, at index 6.
                        br[i] = respcmd[6 + i];
                    }
                }
                else
                {
                    for (i = 0; i < staticValue.UidLength; i++)
                    {
                        br[i] = 0;
                    }
                }

                ev.UIDBainary = br;
                // The event gets both the raw UID and its text form. On a length mismatch both
                // describe the zeroed UID.
                ev.UIDString = functionGroup.ConstructUID(br, true, true);

                m_Waiter.RecvCmd = TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                ev.SendCommand = TR3_SendCommand.Other;
            }

            raise_event2(this, ev);
        }// private void raise_event_GetSystemInfo(byte[] respcmd)

        /// <summary>
        /// EVT_Inventory2
        /// </summary>
        private void raise_event_Inventory2(byte[] respcmd)
        {
            // The Inventory2 reply opens a UID collection. It releases the waiter, records how
            // many UIDs the reader reports, and resets the count of UIDs received for the SendUID
            // frames that follow.
            TR3EventArgs ev = new TR3EventArgs(respcmd);
            List<byte> data = new List<byte>();
            int i = 0;

            if (m_Waiter.SendCmd == TR3_SendCommand.Inventory2)
            {
                ev.SendCommand = TR3_SendCommand.Inventory2;

                data.Clear();
                for (i = 0; i < Convert.ToInt32(respcmd[3]) - 1; i++)
                {
                    data.Add(respcmd[5 + i]);
                }
                ev.DataBainary = data.ToArray();

                m_Waiter.RecvCmd = TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;

                // respcmd[5], the first payload byte, is taken as the number of UIDs announced.
                // Each SendUID frame raises m_Inventory2SendUIDCount toward it, starting from the
                // zero set here.
                m_Inventory2GetUIDCount = Convert.ToInt32(respcmd[5]);
                m_Inventory2SendUIDCount = 0;

                // Starts m_chkWaitTimerInv2 with 200. Every SendUID frame makes the same Start
                // call again.
                m_chkWaitTimerInv2.ChkWait(chkWaitTimer.TimerType.Start,200);
            }
            else
            {
                ev.SendCommand = TR3_SendCommand.Other;
            }

            raise_event2(this, ev);
        }// private void raise_event_Inventory2(byte[] respcmd)

        /// <summary>
        /// EVT_SendUID
        /// </summary>
        private void raise_event_SendUID(byte[] respcmd)
        {
            // SendUID frames are not matched against m_Waiter and never change it. Every one is
            // tagged SendUID and counted toward the current Inventory2 collection.
            TR3EventArgs ev = new TR3EventArgs(respcmd);
            byte[] uid = new byte[staticValue.UidLength];
            List<byte> data = new List<byte>();
            int i = 0;

            ev.SendCommand = TR3_SendCommand.SendUID;

            data.Clear();
            // Unlike the acknowledgement replies, the payload here is respcmd[3] bytes from index
            // 4, with no byte skipped. Example: respcmd[3] = 9 copies respcmd[4] through
            // respcmd[12].
            for (i = 0; i < Convert.ToInt32(respcmd[3]); i++)
            {
                data.Add(respcmd[4 + i]);
            }
            ev.DataBainary = data.ToArray();

            // Only a frame of exactly 16 bytes yields a UID, read from index 5. Any other length
            // gives a zeroed UID.
            if (respcmd.Length == 16)
            {
                for (i = 0; i < staticValue.UidLength; i++)
                {
                    uid[i] = respcmd[5 + i];
                }
            }
            else
            {
                for (i = 0; i < staticValue.UidLength; i++)
                {
                    uid[i] = 0;
                }
            }

            ev.UIDBainary = uid;
            ev.UIDString = functionGroup.ConstructUID(uid, true, true);

            // Counts this frame and restarts the inventory timer. The count rises even when the
            // UID was zeroed because of a wrong length.
            m_Inventory2SendUIDCount = m_Inventory2SendUIDCount + 1;
            m_chkWaitTimerInv2.ChkWait(chkWaitTimer.TimerType.Start, 200);

            raise_event2(this, ev);
        }// private void raise_event_SendUID(byte[] respcmd)

        /// <summary>
        /// EVT_ReadBytes
        /// </summary>
        private void raise_event_ReadBytes(byte[] respcmd)
        {
            // Parsed like ReadMultiBlock: a payload of respcmd[3]-1 bytes from index 5, raw and as
            // text, and the waiter is released only on a match.
            TR3EventArgs ev = new TR3EventArgs(respcmd);
            List<byte> data = new List<byte>();
            int i = 0;

            if (m_Waiter.SendCmd == TR3_SendCommand.ReadBytes)
            {
                ev.SendCommand = TR3_SendCommand.ReadBytes;

                data.Clear();
                for (i = 0; i < Convert.ToInt32(respcmd[3]) - 1; i++)
                {
                    data.Add(respcmd[5 + i]);
                }
                ev.DataBainary = data.ToArray();
                ev.DataString = functionGroup.ByteArrayToSJISString(data.ToArray(), 0, data.ToArray().Length);

                m_Waiter.RecvCmd = TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                ev.SendCommand = TR3_SendCommand.Other;
            }

            raise_event2(this, ev);
        }// private void raise_event_ReadBytes(byte[] respcmd)

        /// <summary>
        /// EVT_WriteBytes
        /// </summary>
        private void raise_event_WriteBytes(byte[] respcmd)
        {
            // A payload-free acknowledgement that only ends a WriteBytes wait before being
            // published.
            TR3EventArgs ev = new TR3EventArgs(respcmd);

            if (m_Waiter.SendCmd == TR3_SendCommand.WriteBytes)
            {
                ev.SendCommand = TR3_SendCommand.WriteBytes;

                m_Waiter.RecvCmd = TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                ev.SendCommand = TR3_SendCommand.Other;
            }

            raise_event2(this, ev);
        }// private void raise_event_WriteBytes(byte[] respcmd)

        /// <summary>
        /// EVT_SimpleRead
        /// </summary>
        private void raise_event_SimpleRead(byte[] respcmd)
        {
            // SimpleRead frames are published whatever was sent and are always tagged SimpleRead.
            // If the waiter holds SimpleReadForSend, the frame also releases it. The guarded
            // writes leave both flags alone once an earlier frame has set them.
            TR3EventArgs ev = new TR3EventArgs(respcmd);
            List<byte> data = new List<byte>();
            int i = 0;

            if (m_Waiter.SendCmd == TR3_SendCommand.SimpleReadForSend)
            {
                if (m_Waiter.RecvCmd != TR3CmdKind.ACK)
                {
                    m_Waiter.RecvCmd = TR3CmdKind.ACK;
                }
                if (m_Waiter.ExitTimer == false)
                {
                    m_Waiter.ExitTimer = true;
                }

            }
            else
            {
                //Do nothing
            }

            ev.SendCommand = TR3_SendCommand.SimpleRead;

            data.Clear();
            // The payload is respcmd[3] bytes from index 4, as for SendUID. Example: respcmd[3] =
            // 3 copies respcmd[4] through respcmd[6].
            for (i = 0; i < Convert.ToInt32(respcmd[3]); i++)
            {
                data.Add(respcmd[4 + i]);
            }
            ev.DataBainary = data.ToArray();
            ev.DataString = functionGroup.ByteArrayToSJISString(data.ToArray(), 0, data.ToArray().Length);

            // Restarts m_chkWaitTimerSR with 200 on every SimpleRead frame. SimpleReadWithUID
            // frames restart the same timer.
            m_chkWaitTimerSR.ChkWait(chkWaitTimer.TimerType.Start, 200);

            raise_event2(this, ev);
        }// private void raise_event_SimpleRead(byte[] respcmd)

        /// <summary>
        /// EVT_SimpleReadWithUID
        /// </summary>
        private void raise_event_SimpleReadWithUID(byte[] respcmd)
        {
            TR3EventArgs ev = new TR3EventArgs(respcmd);
            byte[] uid = new byte[staticValue.UidLength];
            List<byte> data = new List<byte>();
            int i = 0;

            // Handles the waiter the same way as SimpleRead, so either reply kind can end a
            // SimpleReadForSend wait.
            if (m_Waiter.SendCmd == TR3_SendCommand.SimpleReadForSend)
            {
                if (m_Waiter.RecvCmd != TR3CmdKind.ACK)
                {
                    m_Waiter.RecvCmd = TR3CmdKind.ACK;
                }
                if (m_Waiter.ExitTimer == false)
                {
                    m_Waiter.ExitTimer = true;
                }
            }
            else
            {
                //Do nothing
            }


            ev.SendCommand = TR3_SendCommand.SimpleReadWithUID;

            // A 15-byte frame carries only the UID, read from index 4, and DataBainary and
            // DataString stay unset.
            if (respcmd.Length == 15)
            {
                for (i = 0; i < staticValue.UidLength; i++)
                {
                    uid[i] = respcmd[4 + i];
                }
            }
            else
            {
                // Longer frames carry the UID followed by data. The data starts 8 bytes into the
                // payload at index 12, and its count is respcmd[3] less those 8. Example:
                // respcmd[3] = 12 copies 4 bytes, respcmd[12] through respcmd[15]; respcmd[3] of 8
                // or less copies none.
                if (respcmd.Length > 15)
                {
                    for (i = 0; i < staticValue.UidLength; i++)
                    {
                        uid[i] = respcmd[4 + i];
                    }

                    for (i = 0; i < Convert.ToInt32(respcmd[3]) - 8; i++)
                    {
                        data.Add(respcmd[12 + i]);
                    }
                    ev.DataBainary = data.ToArray();
                    ev.DataString = functionGroup.ByteArrayToSJISString(data.ToArray(), 0, data.Count);
                }
                else
                {
                    // Frames shorter than 15 bytes give a zeroed UID and no data.
                    for (i = 0; i < staticValue.UidLength; i++)
                    {
                        uid[i] = 0;
                    }
                }

            }

            ev.UIDBainary = uid;
            // This call and RDLOOP use the two-argument ConstructUID, while GetSystemInfo and
            // SendUID pass a third true.
            ev.UIDString = functionGroup.ConstructUID(uid, true);

            m_chkWaitTimerSR.ChkWait(chkWaitTimer.TimerType.Start, 200);

            raise_event2(this, ev);
        }// private void raise_event_SimpleReadWithUID(byte[] respcmd)

        /// <summary>
        /// EVT_SimpleWrite
        /// </summary>
        private void raise_event_SimpleWrite(byte[] respcmd)
        {
            // A payload-free acknowledgement that ends a SimpleWrite wait.
            TR3EventArgs ev = new TR3EventArgs(respcmd);

            if (m_Waiter.SendCmd == TR3_SendCommand.SimpleWrite)
            {
                ev.SendCommand = TR3_SendCommand.SimpleWrite;

                m_Waiter.RecvCmd = TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                ev.SendCommand = TR3_SendCommand.Other;
            }

            raise_event2(this, ev);
        }// private void raise_event_SimpleWrite(byte[] respcmd)

        /// <summary>
        /// EVT_RDLoopCmd
        /// </summary>
        private void raise_event_RDLoopCmd(byte[] respcmd)
        {
            // Acknowledges RDLoopCmd. It ends the wait but parses nothing, unlike
            // raise_event_RDLOOP below.
            TR3EventArgs ev = new TR3EventArgs(respcmd);

            if (m_Waiter.SendCmd == TR3_SendCommand.RDLoopCmd)
            {
                ev.SendCommand = TR3_SendCommand.RDLoopCmd;

                m_Waiter.RecvCmd = TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                ev.SendCommand = TR3_SendCommand.Other;
            }

            raise_event2(this, ev);
        }// private void raise_event_RDLoopCmd(byte[] respcmd)

        /// <summary>
        /// EVT_RDLOOP
        /// </summary>
        private void raise_event_RDLOOP(byte[] respcmd)
        {
            // Splits the frame by length exactly as SimpleReadWithUID does. A 15-byte frame gives
            // the UID only; a longer one gives the UID plus respcmd[3]-8 data bytes from index 12;
            // a shorter one gives a zeroed UID. It touches neither m_Waiter nor any timer, so
            // these frames never end a wait.
            TR3EventArgs ev = new TR3EventArgs(respcmd);
            byte[] uid = new byte[staticValue.UidLength];
            List<byte> data = new List<byte>();
            int i = 0;

            ev.SendCommand = TR3_SendCommand.RDLOOP;

            if (respcmd.Length == 15)
            {
                for (i = 0; i < staticValue.UidLength; i++)
                {
                    uid[i] = respcmd[4 + i];
                }
            }
            else
            {
                if (respcmd.Length > 15)
                {
                    for (i = 0; i < staticValue.UidLength; i++)
                    {
                        uid[i] = respcmd[4 + i];
                    }

                    for (i = 0; i < Convert.ToInt32(respcmd[3]) - 8; i++)
                    {
                        data.Add(respcmd[12 + i]);
                    }
                    ev.DataBainary = data.ToArray();
                    ev.DataString = functionGroup.ByteArrayToSJISString(data.ToArray(), 0, data.Count);
                }
                else
                {
                    for (i = 0; i < staticValue.UidLength; i++)
                    {
                        uid[i] = 0;
                    }
                }
            }

            ev.UIDBainary = uid;
            ev.UIDString = functionGroup.ConstructUID(uid, true);

            raise_event2(this, ev);
        }// private void raise_event_RDLOOP(byte[] respcmd)

        /// <summary>
        /// EVT_Write2Blocks
        /// </summary>
        private void raise_event_Write2Blocks(byte[] respcmd)
        {
            // A payload-free acknowledgement for Write2Blocks.
            TR3EventArgs ev = new TR3EventArgs(respcmd);

            if (m_Waiter.SendCmd == TR3_SendCommand.Write2Blocks)
            {
                ev.SendCommand = TR3_SendCommand.Write2Blocks;

                m_Waiter.RecvCmd = TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                ev.SendCommand = TR3_SendCommand.Other;
            }

            raise_event2(this, ev);
        }// private void raise_event_Write2Blocks(byte[] respcmd)

        /// <summary>
        /// EVT_Lock2Blocks
        /// </summary>
        private void raise_event_Lock2Blocks(byte[] respcmd)
        {
            // A payload-free acknowledgement for Lock2Blocks.
            TR3EventArgs ev = new TR3EventArgs(respcmd);

            if (m_Waiter.SendCmd == TR3_SendCommand.Lock2Blocks)
            {
                ev.SendCommand = TR3_SendCommand.Lock2Blocks;

                m_Waiter.RecvCmd = TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                ev.SendCommand = TR3_SendCommand.Other;
            }

            raise_event2(this, ev);
        }// private void raise_event_Lock2Blocks(byte[] respcmd)

        /// <summary>
        /// EVT_Kill
        /// </summary>
        private void raise_event_Kill(byte[] respcmd)
        {
            // A payload-free acknowledgement for Kill.
            TR3EventArgs ev = new TR3EventArgs(respcmd);

            if (m_Waiter.SendCmd == TR3_SendCommand.Kill)
            {
                ev.SendCommand = TR3_SendCommand.Kill;

                m_Waiter.RecvCmd = TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                ev.SendCommand = TR3_SendCommand.Other;
            }

            raise_event2(this, ev);
        }// private void raise_event_Kill(byte[] respcmd)

        /// <summary>
        /// EVT_WriteSingleBlockPwd
        /// </summary>
        private void raise_event_WriteSingleBlockPwd(byte[] respcmd)
        {
            // A payload-free acknowledgement for WriteSingleBlockPwd.
            TR3EventArgs ev = new TR3EventArgs(respcmd);

            if (m_Waiter.SendCmd == TR3_SendCommand.WriteSingleBlockPwd)
            {
                ev.SendCommand = TR3_SendCommand.WriteSingleBlockPwd;

                m_Waiter.RecvCmd = TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                ev.SendCommand = TR3_SendCommand.Other;
            }

            raise_event2(this, ev);
        }// private void raise_event_WriteSingleBlockPwd(byte[] respcmd)

        /// <summary>
        /// EVT_Myd_Read
        /// </summary>
        private void raise_event_Myd_Read(byte[] respcmd)
        {
            // Parsed like ReadMultiBlock: respcmd[3]-1 bytes from index 5, kept raw and as text.
            TR3EventArgs ev = new TR3EventArgs(respcmd);
            List<byte> data = new List<byte>();
            int i = 0;

            if (m_Waiter.SendCmd == TR3_SendCommand.Myd_Read)
            {
                ev.SendCommand = TR3_SendCommand.Myd_Read;

                data.Clear();
                for (i = 0; i < Convert.ToInt32(respcmd[3]) - 1; i++)
                {
                    data.Add(respcmd[5 + i]);
                }
                ev.DataBainary = data.ToArray();
                ev.DataString = functionGroup.ByteArrayToSJISString(data.ToArray(), 0, data.ToArray().Length);

                m_Waiter.RecvCmd = TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                ev.SendCommand = TR3_SendCommand.Other;
            }

            raise_event2(this, ev);
        }// private void raise_event_Myd_Read(byte[] respcmd)

        /// <summary>
        /// EVT_Myd_Write
        /// </summary>
        private void raise_event_Myd_Write(byte[] respcmd)
        {
            // A payload-free acknowledgement for Myd_Write.
            TR3EventArgs ev = new TR3EventArgs(respcmd);

            if (m_Waiter.SendCmd == TR3_SendCommand.Myd_Write)
            {
                ev.SendCommand = TR3_SendCommand.Myd_Write;

                m_Waiter.RecvCmd = TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                ev.SendCommand = TR3_SendCommand.Other;
            }

            raise_event2(this, ev);
        }// private void raise_event_Myd_Write(byte[] respcmd)

        /// <summary>
        /// EVT_EEPROMGetByte
        /// </summary>
        private void raise_event_EEPROMGetByte(byte[] respcmd)
        {
            // The payload is respcmd[3]-1 bytes from index 5, kept raw only. No text form is built
            // and m_localEEPROMByte is not updated, unlike the single-byte EEPROM readers below.
            TR3EventArgs ev = new TR3EventArgs(respcmd);
            List<byte> data = new List<byte>();
            int i = 0;

            if (m_Waiter.SendCmd == TR3_SendCommand.EEPROMGetByte)
            {
                ev.SendCommand = TR3_SendCommand.EEPROMGetByte;

                data.Clear();
                for (i = 0; i < Convert.ToInt32(respcmd[3]) - 1; i++)
                {
                    data.Add(respcmd[5 + i]);
                }
                ev.DataBainary = data.ToArray();

                m_Waiter.RecvCmd = TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                ev.SendCommand = TR3_SendCommand.Other;
            }

            raise_event2(this, ev);
        }// private void raise_event_EEPROMGetByte(byte[] respcmd)

        /// <summary>
        /// EVT_EEPROMGetByteConfidential70Low
        /// </summary>
        private void raise_event_EEPROMGetByteConfidential70Low(byte[] respcmd)
        {
            // The result is the single byte at index 7. It goes both into the event and into
            // m_localEEPROMByte, where it stays until the next single-byte EEPROM reply overwrites
            // it.
            TR3EventArgs ev = new TR3EventArgs(respcmd);
            List<byte> data = new List<byte>();

            if (m_Waiter.SendCmd == TR3_SendCommand.EEPROMGetByteConfidential70Low)
            {
                ev.SendCommand = TR3_SendCommand.EEPROMGetByteConfidential70Low;

                data.Clear();
                data.Add(respcmd[7]);
                ev.DataBainary = data.ToArray();

                // Low variants keep index 7 and High variants keep index 8, the first and second
                // bytes of the region that the word readers copy from index 7 onward.
                m_localEEPROMByte = respcmd[7];

                m_Waiter.RecvCmd = TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                ev.SendCommand = TR3_SendCommand.Other;
            }

            raise_event2(this, ev);
        }// private void raise_event_EEPROMGetByteConfidential70Low(byte[] respcmd)

        /// <summary>
        /// EVT_EEPROMGetByteConfidential70High
        /// </summary>
        private void raise_event_EEPROMGetByteConfidential70High(byte[] respcmd)
        {
            // Same as the 70 Low handler, but it keeps the byte at index 8.
            TR3EventArgs ev = new TR3EventArgs(respcmd);
            List<byte> data = new List<byte>();

            if (m_Waiter.SendCmd == TR3_SendCommand.EEPROMGetByteConfidential70High)
            {
                ev.SendCommand = TR3_SendCommand.EEPROMGetByteConfidential70High;

                data.Clear();
                data.Add(respcmd[8]);
                ev.DataBainary = data.ToArray();

                m_localEEPROMByte = respcmd[8];

                m_Waiter.RecvCmd = TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                ev.SendCommand = TR3_SendCommand.Other;
            }

            raise_event2(this, ev);
        }// private void raise_event_EEPROMGetByteConfidential70High(byte[] respcmd)

        /// <summary>
        /// EVT_EEPROMGetWordConfidential
        /// </summary>
        private void raise_event_EEPROMGetWordConfidential(byte[] respcmd)
        {
            // The payload is respcmd[3]-3 bytes from index 7, skipping two more bytes than the
            // ReadMultiBlock rule. Example: respcmd[3] = 5 copies respcmd[7] and respcmd[8], the
            // same positions the Low and High readers take one at a time. A length byte of 3 or
            // less gives an empty payload.
            TR3EventArgs ev = new TR3EventArgs(respcmd);
            List<byte> data = new List<byte>();
            int i = 0;

            if (m_Waiter.SendCmd == TR3_SendCommand.EEPROMGetWordConfidential)
            {
                ev.SendCommand = TR3_SendCommand.EEPROMGetWordConfidential;

                data.Clear();
                for (i = 0; i < Convert.ToInt32(respcmd[3]) - 3; i++)
                {
                    data.Add(respcmd[7 + i]);
                }
                ev.DataBainary = data.ToArray();

                m_Waiter.RecvCmd = TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                ev.SendCommand = TR3_SendCommand.Other;
            }

            raise_event2(this, ev);
        }// private void raise_event_EEPROMGetWordConfidential(byte[] respcmd)

        /// <summary>
        /// EVT_EEPROMGetWordConfidential70
        /// </summary>
        private void raise_event_EEPROMGetWordConfidential70(byte[] respcmd)
        {
            // Parsing is identical to EEPROMGetWordConfidential; only the command it matches
            // differs.
            TR3EventArgs ev = new TR3EventArgs(respcmd);
            List<byte> data = new List<byte>();
            int i = 0;

            if (m_Waiter.SendCmd == TR3_SendCommand.EEPROMGetWordConfidential70)
            {
                ev.SendCommand = TR3_SendCommand.EEPROMGetWordConfidential70;

                data.Clear();
                for (i = 0; i < Convert.ToInt32(respcmd[3]) - 3; i++)
                {
                    data.Add(respcmd[7 + i]);
                }
                ev.DataBainary = data.ToArray();

                m_Waiter.RecvCmd = TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                ev.SendCommand = TR3_SendCommand.Other;
            }

            raise_event2(this, ev);
        }// private void raise_event_EEPROMGetWordConfidential70(byte[] respcmd)

        /// <summary>
        /// EVT_EEPROMGetByteConfidential72Low
        /// </summary>
        private void raise_event_EEPROMGetByteConfidential72Low(byte[] respcmd)
        {
            // Keeps index 7 in the event and in m_localEEPROMByte, like the 70 Low handler.
            TR3EventArgs ev = new TR3EventArgs(respcmd);
            List<byte> data = new List<byte>();

            if (m_Waiter.SendCmd == TR3_SendCommand.EEPROMGetByteConfidential72Low)
            {
                ev.SendCommand = TR3_SendCommand.EEPROMGetByteConfidential72Low;

                data.Clear();
                data.Add(respcmd[7]);
                ev.DataBainary = data.ToArray();

                m_localEEPROMByte = respcmd[7];

                m_Waiter.RecvCmd = TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                ev.SendCommand = TR3_SendCommand.Other;
            }

            raise_event2(this, ev);
        }// private void raise_event_EEPROMGetByteConfidential72Low(byte[] respcmd)
        
        /// <summary>
        /// EVT_EEPROMGetByteConfidential72High
        /// </summary>
        private void raise_event_EEPROMGetByteConfidential72High(byte[] respcmd)
        {
            // Keeps index 8 in the event and in m_localEEPROMByte, like the 70 High handler.
            TR3EventArgs ev = new TR3EventArgs(respcmd);
            List<byte> data = new List<byte>();

            if (m_Waiter.SendCmd == TR3_SendCommand.EEPROMGetByteConfidential72High)
            {
                ev.SendCommand = TR3_SendCommand.EEPROMGetByteConfidential72High;

                data.Clear();
                data.Add(respcmd[8]);
                ev.DataBainary = data.ToArray();

                m_localEEPROMByte = respcmd[8];

                m_Waiter.RecvCmd = TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                ev.SendCommand = TR3_SendCommand.Other;
            }

            raise_event2(this, ev);
        }// private void raise_event_EEPROMGetByteConfidential72High(byte[] respcmd)

        /// <summary>
        /// EVT_EEPROMGetWordConfidential72
        /// </summary>
        private void raise_event_EEPROMGetWordConfidential72(byte[] respcmd)
        {
            // Copies respcmd[3]-3 bytes from index 7, like the other word readers.
            TR3EventArgs ev = new TR3EventArgs(respcmd);
            List<byte> data = new List<byte>();
            int i = 0;

            if (m_Waiter.SendCmd == TR3_SendCommand.EEPROMGetWordConfidential72)
            {
                ev.SendCommand = TR3_SendCommand.EEPROMGetWordConfidential72;

                data.Clear();
                for (i = 0; i < Convert.ToInt32(respcmd[3]) - 3; i++)
                {
                    data.Add(respcmd[7 + i]);
                }
                ev.DataBainary = data.ToArray();

                m_Waiter.RecvCmd = TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                ev.SendCommand = TR3_SendCommand.Other;
            }

            raise_event2(this, ev);
        }// private void raise_event_EEPROMGetWordConfidential72(byte[] respcmd)

        /// <summary>
        /// EVT_EEPROMGATEGetByteLow
        /// </summary>
        private void raise_event_EEPROMGATEGetByteLow(byte[] respcmd)
        {
            // Keeps the byte at index 7, as the other Low readers do, and overwrites
            // m_localEEPROMByte.
            TR3EventArgs ev = new TR3EventArgs(respcmd);
            List<byte> data = new List<byte>();

            if (m_Waiter.SendCmd == TR3_SendCommand.EEPROMGATEGetByteLow)
            {
                ev.SendCommand = TR3_SendCommand.EEPROMGATEGetByteLow;

                data.Clear();
                data.Add(respcmd[7]);
                ev.DataBainary = data.ToArray();

                m_localEEPROMByte = respcmd[7];

                m_Waiter.RecvCmd = TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                ev.SendCommand = TR3_SendCommand.Other;
            }

            raise_event2(this, ev);
        }// private void raise_event_EEPROMGATEGetByteLow(byte[] respcmd)

        /// <summary>
        /// EVT_EEPROMGATEGetByteHigh
        /// </summary>
        private void raise_event_EEPROMGATEGetByteHigh(byte[] respcmd)
        {
            // Keeps the byte at index 8, as the other High readers do, and overwrites
            // m_localEEPROMByte.
            TR3EventArgs ev = new TR3EventArgs(respcmd);
            List<byte> data = new List<byte>();

            if (m_Waiter.SendCmd == TR3_SendCommand.EEPROMGATEGetByteHigh)
            {
                ev.SendCommand = TR3_SendCommand.EEPROMGATEGetByteHigh;

                data.Clear();
                data.Add(respcmd[8]);
                ev.DataBainary = data.ToArray();

                m_localEEPROMByte = respcmd[8];

                m_Waiter.RecvCmd = TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                ev.SendCommand = TR3_SendCommand.Other;
            }

            raise_event2(this, ev);
        }// private void raise_event_EEPROMGATEGetByteHigh(byte[] respcmd)

        /// <summary>
        /// EVT_EEPROMSetByte
        /// </summary>
        private void raise_event_EEPROMSetByte(byte[] respcmd)
        {
            // A payload-free acknowledgement for EEPROMSetByte.
            TR3EventArgs ev = new TR3EventArgs(respcmd);

            if (m_Waiter.SendCmd == TR3_SendCommand.EEPROMSetByte)
            {
                ev.SendCommand = TR3_SendCommand.EEPROMSetByte;

                m_Waiter.RecvCmd = TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                ev.SendCommand = TR3_SendCommand.Other;
            }

            raise_event2(this, ev);
        }// private void raise_event_EEPROMSetByte(byte[] respcmd)

        /// <summary>
        /// EVT_EEPROMSetByteConfidential
        /// </summary>
        private void raise_event_EEPROMSetByteConfidential(byte[] respcmd)
        {
            // A payload-free acknowledgement for EEPROMSetByteConfidential.
            TR3EventArgs ev = new TR3EventArgs(respcmd);

            if (m_Waiter.SendCmd == TR3_SendCommand.EEPROMSetByteConfidential)
            {
                ev.SendCommand = TR3_SendCommand.EEPROMSetByteConfidential;

                m_Waiter.RecvCmd = TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                ev.SendCommand = TR3_SendCommand.Other;
            }

            raise_event2(this, ev);
        }// private void raise_event_EEPROMSetByteConfidential(byte[] respcmd)

        /// <summary>
        /// EVT_EEPROMGATESetByte
        /// </summary>
        private void raise_event_EEPROMGATESetByte(byte[] respcmd)
        {
            // A payload-free acknowledgement for EEPROMGATESetByte.
            TR3EventArgs ev = new TR3EventArgs(respcmd);

            if (m_Waiter.SendCmd == TR3_SendCommand.EEPROMGATESetByte)
            {
                ev.SendCommand = TR3_SendCommand.EEPROMGATESetByte;

                m_Waiter.RecvCmd = TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                ev.SendCommand = TR3_SendCommand.Other;
            }

            raise_event2(this, ev);
        }// private void raise_event_EEPROMGATESetByte(byte[] respcmd)

        /// <summary>
        /// EVT_NACK
        /// </summary>
        private void raise_event_NACK(byte[] respcmd)
        {
            // A NACK ends any pending wait without checking SendCmd. It records NACK rather than
            // ACK, so the result read from m_Waiter tells a refusal apart from an acceptance.
            TR3EventArgs ev = new TR3EventArgs(respcmd);

			ev.SendCommand = TR3_SendCommand.NACK;

            m_Waiter.RecvCmd = TR3CmdKind.NACK;
            m_Waiter.ExitTimer = true;

            raise_event2(this, ev);
        }// private void raise_event_NACK(byte[] respcmd)

        /// <summary>
        /// EVT_Other
        /// </summary>
        private void raise_event_Other(byte[] respcmd)
        {
            // Publishes the frame tagged Other without touching m_Waiter, so it never ends a
            // pending wait.
            TR3EventArgs ev = new TR3EventArgs(respcmd);

            ev.SendCommand = TR3_SendCommand.Other;

            raise_event2(this, ev);
        }// private void raise_event_Other(byte[] respcmd)

    }
}
