/*
 * Turns each reader response frame into a TR3EventArgs and passes it to raise_event2, with one
 * handler per command kind. Every handler first checks that m_Waiter.SendCmd names its own
 * command. On a match it tags the event with that command and copies whatever payload or UID that
 * reply carries. It then marks m_Waiter with ACK and ExitTimer so the pending send stops waiting.
 * On a mismatch the event is still raised, tagged Other, and m_Waiter is left as it was. The ROM
 * version and both model-name handlers release the waiter after raise_event2 returns; the others
 * release it before.
 */
using System;
using System.Collections.Generic;

namespace LanmeTix
{
    //*****************************
    //  コントローラクラス
    //*****************************
    public partial class TR3RWController
    {
        //==================================
        // 基底にあるイベントを呼びだす
        //==================================
        private void raise_event_GetError(byte[] respcmd)
        {
            // The args are built from the raw frame before the command check, so a reply that does
            // not match the pending send still reaches subscribers.
            TR3EventArgs e = new TR3EventArgs(respcmd);

            //////////////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.GetError)
            {
                e.SendCommand = TR3_SendCommand.GetError;

                List<byte> data = new List<byte>();

                data.Clear();
                // One byte fewer than respcmd[3] is copied, starting at index 5. For example,
                // respcmd[3] = 4 copies respcmd[5], respcmd[6] and respcmd[7]. A value of 0 or 1
                // gives an empty DataBainary. The frame must hold at least respcmd[3] + 4 bytes,
                // or the indexing throws IndexOutOfRangeException before any event is raised.
                for (int i = 0; i < (Convert.ToInt32(respcmd[3]) - 1); i++)
                {
                    data.Add(respcmd[5 + i]);
                }
                e.DataBainary = data.ToArray();

                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                // RecvCmd = ACK and ExitTimer are written before raise_event2, so the waiter is
                // already released by the time subscribers run.
                m_Waiter.ExitTimer = true;
            }
            else
            {
                // A mismatched reply leaves m_Waiter untouched, so the pending send keeps waiting
                // for its own answer.
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);
        }

        /// <summary>
        /// Follows the same flow as the error reply: on a GetRFPower match the payload goes to
        /// DataBainary and the waiter is released before the event. Any other pending command turns
        /// this reply into an Other event and keeps the wait.
        /// </summary>
        private void raise_event_GetRFPower(byte[] respcmd)
        {
            TR3EventArgs e = new TR3EventArgs(respcmd);

            //////////////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.GetRFPower)
            {
                e.SendCommand = TR3_SendCommand.GetRFPower;

                List<byte> data = new List<byte>();

                data.Clear();
                // Uses the same length rule as every payload copy here: respcmd[3] = 2 copies only
                // respcmd[5].
                for (int i = 0; i < (Convert.ToInt32(respcmd[3]) - 1); i++)
                {
                    data.Add(respcmd[5 + i]);
                }
                e.DataBainary = data.ToArray();

                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);
        }

        /// <summary>
        /// Only the raw payload bytes are handed on; this handler sets no DataString or UID fields,
        /// so subscribers read DataBainary.
        /// </summary>
        private void raise_event_GetSelectAnttena(byte[] respcmd)
        {
            TR3EventArgs e = new TR3EventArgs(respcmd);

            //////////////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.GetSelectAnttena)
            {
                e.SendCommand = TR3_SendCommand.GetSelectAnttena;

                List<byte> data = new List<byte>();

                data.Clear();
                for (int i = 0; i < (Convert.ToInt32(respcmd[3]) - 1); i++)
                {
                    data.Add(respcmd[5 + i]);
                }
                e.DataBainary = data.ToArray();

                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                // The release happens only inside the match branch, so a stray antenna reply
                // cannot end a wait that belongs to another command.
                m_Waiter.ExitTimer = true;
            }
            else
            {
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);
        }

        /// <summary>
        /// Sets both the generic payload and a UID. Here the UID is read from index 5, the same
        /// position where the payload copy starts.
        /// </summary>
        private void raise_event_GetCurrentUID(byte[] respcmd)
        {
            TR3EventArgs e = new TR3EventArgs(respcmd);

            //////////////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.GetCurrentUID)
            {
                e.SendCommand = TR3_SendCommand.GetCurrentUID;

                List<byte> data_com = new List<byte>();
                List<byte> data_uid = new List<byte>();

                data_com.Clear();
                for (int i = 0; i < (Convert.ToInt32(respcmd[3]) - 1); i++)
                {
                    data_com.Add(respcmd[5 + i]);
                }
                e.DataBainary = data_com.ToArray();

                // Only a frame of exactly 16 bytes is read as carrying a UID (UidLength bytes from
                // index 5). Any other length gives a zero-filled UID of the same size, so
                // UIDBainary and UIDString are set on every match. Reading ends at index 4 +
                // UidLength, so a 16-byte frame fits only if UidLength is at most 11.
                if (respcmd.Length == 16)
                {
                    for (int i = 0; i < _internal.staticValue.UidLength; i++)
                    {
                        data_uid.Add(respcmd[5 + i]);
                    }
                }
                else
                {
                    for (int i = 0; i < _internal.staticValue.UidLength; i++)
                    {
                        data_uid.Add(0x00);
                    }
                }
                e.UIDBainary = data_uid.ToArray();
                // ToArray makes a new array, so ConstructUID gets a separate copy from the one
                // stored in UIDBainary.
                e.UIDString = functionGroup.ConstructUID(data_uid.ToArray(), true, true);

                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);
        }

        /// <summary>
        /// Only the raw count bytes are passed on. Unlike GetCurrentUID, GetUID and Inventory, this
        /// handler fills no UID fields.
        /// </summary>
        private void raise_event_GetUIDCount(byte[] respcmd)
        {
            TR3EventArgs e = new TR3EventArgs(respcmd);

            List<byte> data = new List<byte>();
            List<byte> uidbainary = new List<byte>();

            ////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.GetUIDCount)
            {
                e.SendCommand = TR3_SendCommand.GetUIDCount;

                data.Clear();
                // The count is whatever the payload bytes hold; with respcmd[3] = 2 that is the
                // single byte respcmd[5].
                for (int i = 0; i < (Convert.ToInt32(respcmd[3]) - 1); i++)
                {
                    data.Add(respcmd[5 + i]);
                }
                e.DataBainary = data.ToArray();

                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);
        }

        /// <summary>
        /// Has the same shape as GetCurrentUID, but the UID starts two bytes later, at index 7, and
        /// is recognised by a frame length of 18 instead of 16.
        /// </summary>
        private void raise_event_GetUID(byte[] respcmd)
        {
            TR3EventArgs e = new TR3EventArgs(respcmd);

            //////////////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.GetUID)
            {
                e.SendCommand = TR3_SendCommand.GetUID;

                List<byte> data_com = new List<byte>();
                List<byte> data_uid = new List<byte>();

                data_com.Clear();
                for (int i = 0; i < (Convert.ToInt32(respcmd[3]) - 1); i++)
                {
                    data_com.Add(respcmd[5 + i]);
                }
                e.DataBainary = data_com.ToArray();

                // A length other than 18 gives a zero-filled UID, while the payload copied above
                // is set whatever the length. In the 16-, 17- and 18-byte UID frames handled here,
                // the frame length minus the UID start is 11 each time. So the UID is always
                // followed by 11 - UidLength bytes.
                if (respcmd.Length == 18)
                {
                    for (int i = 0; i < _internal.staticValue.UidLength; i++)
                    {
                        // Indices 7 through 6 + UidLength are read, which stays inside an 18-byte
                        // frame only while UidLength is at most 11.
                        data_uid.Add(respcmd[7 + i]);
                    }
                }
                else
                {
                    for (int i = 0; i < _internal.staticValue.UidLength; i++)
                    {
                        data_uid.Add(0x00);
                    }
                }
                e.UIDBainary = data_uid.ToArray();
                e.UIDString = functionGroup.ConstructUID(data_uid.ToArray(), true, true);

                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);
        }

        /// <summary>
        /// Like SetSelectAnttena, and unlike the other Set handlers, this one copies a reply
        /// payload into DataBainary before releasing the waiter.
        /// </summary>
        private void raise_event_SetTransmitSignal(byte[] respcmd)
        {
            TR3EventArgs e = new TR3EventArgs(respcmd);

            //////////////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.SetTransmitSignal)
            {
                e.SendCommand = TR3_SendCommand.SetTransmitSignal;

                List<byte> data = new List<byte>();

                data.Clear();
                // An acknowledgement with respcmd[3] of 1 or less still passes the check and
                // yields an empty DataBainary rather than null.
                for (int i = 0; i < (Convert.ToInt32(respcmd[3]) - 1); i++)
                {
                    data.Add(respcmd[5 + i]);
                }
                e.DataBainary = data.ToArray();

                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);
        }

        /// <summary>
        /// Copies the reply payload the same way as the Get handlers, even though the request was a
        /// setting change.
        /// </summary>
        private void raise_event_SetSelectAnttena(byte[] respcmd)
        {
            TR3EventArgs e = new TR3EventArgs(respcmd);

            //////////////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.SetSelectAnttena)
            {
                e.SendCommand = TR3_SendCommand.SetSelectAnttena;

                List<byte> data = new List<byte>();

                data.Clear();
                for (int i = 0; i < (Convert.ToInt32(respcmd[3]) - 1); i++)
                {
                    data.Add(respcmd[5 + i]);
                }
                e.DataBainary = data.ToArray();

                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);
        }

        /// <summary>
        /// This is an acknowledgement-only reply: no payload or UID is extracted. Subscribers get
        /// the command tag plus whatever the TR3EventArgs constructor took from respcmd.
        /// </summary>
        private void raise_event_SetCurrentUID(byte[] respcmd)
        {
            TR3EventArgs e = new TR3EventArgs(respcmd);

            //////////////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.SetCurrentUID)
            {
                e.SendCommand = TR3_SendCommand.SetCurrentUID;

                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                // Releasing here is what lets the pending SetCurrentUID send finish; a reply
                // arriving while another command is pending does not do this.
                m_Waiter.ExitTimer = true;
            }
            else
            {
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);
        }

        /// <summary>
        /// This LED reply is acknowledgement-only: it sets the command tag and releases the waiter.
        /// </summary>
        private void raise_event_SetLED(byte[] respcmd)
        {
            TR3EventArgs e = new TR3EventArgs(respcmd);

            //////////////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.SetLED)
            {
                e.SendCommand = TR3_SendCommand.SetLED;

                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);
        }

        /// <summary>
        /// The buzzer reply carries nothing that is unpacked; only the matching check decides
        /// whether the waiter is released.
        /// </summary>
        private void raise_event_SetBuzzer(byte[] respcmd)
        {
            TR3EventArgs e = new TR3EventArgs(respcmd);

            //////////////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.SetBuzzer)
            {
                e.SendCommand = TR3_SendCommand.SetBuzzer;

                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);
        }

        /// <summary>
        /// The combined LED and buzzer reply is matched against its own enum value only, not
        /// against SetLED or SetBuzzer.
        /// </summary>
        private void raise_event_SetLEDBuzzer(byte[] respcmd)
        {
            TR3EventArgs e = new TR3EventArgs(respcmd);

            //////////////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.SetLEDBuzzer)
            {
                e.SendCommand = TR3_SendCommand.SetLEDBuzzer;

                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);
        }

        /// <summary>
        /// Reads a fixed 9-byte version field instead of using respcmd[3] and formats it for
        /// display. The waiter is released only after raise_event2 returns.
        /// </summary>
        private void raise_event_GetROMVersion(byte[] respcmd)
        {
            TR3EventArgs e = new TR3EventArgs(respcmd);
            byte[] data;
            String str;

            //////////////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.GetROMVersion)
            {
                e.SendCommand = TR3_SendCommand.GetROMVersion;

                data = new byte[9];
                str = "";

                // Copies exactly 9 bytes from index 5 whatever respcmd[3] says. A frame shorter
                // than 14 bytes makes Array.Copy throw, and then neither the event nor the release
                // happens.
                Array.Copy(respcmd, 5, data, 0, 9);

                str = functionGroup.ByteArrayToSJISString(data, 0, data.Length);
                // Adds a dot after the first character and a space after the third: decoded text
                // "123ABCDEF" becomes "1.23 ABCDEF". The decoded string needs at least 3
                // characters, or Substring throws before the event is raised.
                e.DataString = str.Substring(0, 1) + "." + str.Substring(1, 2) + " " + str.Substring(3);
                // DataBainary keeps the 9 undecoded bytes alongside the formatted text.
                e.DataBainary = data;
            }
            else
            {
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);

            // SendCmd is read again after subscribers have run. If a subscriber changed it in the
            // meantime, the ACK release is skipped for this reply.
            if (m_Waiter.SendCmd == TR3_SendCommand.GetROMVersion)
            {
                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
        }

        /// <summary>
        /// Returns the model name as raw bytes and as trimmed text, and releases the wait after the
        /// event, in the same order as the ROM version reply.
        /// </summary>
        private void raise_event_GetRWModelName(byte[] respcmd)
        {
            TR3EventArgs e = new TR3EventArgs(respcmd);

            //////////////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.GetRWModelName)
            {
                e.SendCommand = TR3_SendCommand.GetRWModelName;

                List<byte> data = new List<byte>();

                data.Clear();
                for (int i = 0; i < (Convert.ToInt32(respcmd[3]) - 1); i++)
                {
                    data.Add(respcmd[5 + i]);
                }
                e.DataBainary = data.ToArray();
                // Trim strips leading and trailing whitespace from the decoded text only. Any such
                // padding in the reply is gone from DataString but still present in DataBainary.
                e.DataString = functionGroup.ByteArrayToSJISString(data.ToArray(), 0, data.ToArray().Length).Trim();
            }
            else
            {
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);

            // The release depends on SendCmd at this moment, not at the time the args were filled.
            if (m_Waiter.SendCmd == TR3_SendCommand.GetRWModelName)
            {
                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
        }

        /// <summary>
        /// Processing matches GetRWModelName step for step, keyed on GetG003ModelName instead.
        /// </summary>
        private void raise_event_GetG003ModelName(byte[] respcmd)
        {
            TR3EventArgs e = new TR3EventArgs(respcmd);

            //////////////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.GetG003ModelName)
            {
                e.SendCommand = TR3_SendCommand.GetG003ModelName;

                List<byte> data = new List<byte>();

                data.Clear();
                for (int i = 0; i < (Convert.ToInt32(respcmd[3]) - 1); i++)
                {
                    data.Add(respcmd[5 + i]);
                }
                e.DataBainary = data.ToArray();
                // Decoding uses the full copied payload length, so an empty payload gives an empty
                // string after Trim.
                e.DataString = functionGroup.ByteArrayToSJISString(data.ToArray(), 0, data.ToArray().Length).Trim();
            }
            else
            {
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);

            // As in the other late-release handlers, a subscriber that changes SendCmd prevents
            // this release.
            if (m_Waiter.SendCmd == TR3_SendCommand.GetG003ModelName)
            {
                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
        }

        /// <summary>
        /// The action mode reply is passed on as raw bytes; interpreting them is left to
        /// subscribers.
        /// </summary>
        private void raise_event_GetActionMode(byte[] respcmd)
        {
            TR3EventArgs e = new TR3EventArgs(respcmd);

            //////////////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.GetActionMode)
            {
                e.SendCommand = TR3_SendCommand.GetActionMode;

                List<byte> data = new List<byte>();

                data.Clear();
                // For respcmd[3] = 3, respcmd[5] and respcmd[6] become DataBainary.
                for (int i = 0; i < (Convert.ToInt32(respcmd[3]) - 1); i++)
                {
                    data.Add(respcmd[5 + i]);
                }
                e.DataBainary = data.ToArray();

                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);
        }

        /// <summary>
        /// The tag mode reply is handled exactly like GetActionMode: raw payload, then release
        /// before the event.
        /// </summary>
        private void raise_event_GetRFTagMode(byte[] respcmd)
        {
            TR3EventArgs e = new TR3EventArgs(respcmd);

            //////////////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.GetRFTagMode)
            {
                e.SendCommand = TR3_SendCommand.GetRFTagMode;

                List<byte> data = new List<byte>();

                data.Clear();
                for (int i = 0; i < (Convert.ToInt32(respcmd[3]) - 1); i++)
                {
                    data.Add(respcmd[5 + i]);
                }
                e.DataBainary = data.ToArray();

                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);
        }

        /// <summary>
        /// The AFI reply bytes go to DataBainary unchanged; no string form is produced.
        /// </summary>
        private void raise_event_GetAFI(byte[] respcmd)
        {
            TR3EventArgs e = new TR3EventArgs(respcmd);

            //////////////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.GetAFI)
            {
                e.SendCommand = TR3_SendCommand.GetAFI;

                List<byte> data = new List<byte>();

                data.Clear();
                for (int i = 0; i < (Convert.ToInt32(respcmd[3]) - 1); i++)
                {
                    data.Add(respcmd[5 + i]);
                }
                e.DataBainary = data.ToArray();

                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                // ExitTimer is set together with RecvCmd so that both fields of the waiter change
                // in the same step of this handler.
                m_Waiter.ExitTimer = true;
            }
            else
            {
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);
        }

        /// <summary>
        /// Port state is delivered as the raw payload bytes.
        /// </summary>
        private void raise_event_GetGeneralIOPortState(byte[] respcmd)
        {
            TR3EventArgs e = new TR3EventArgs(respcmd);

            //////////////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.GetGeneralIOPortState)
            {
                e.SendCommand = TR3_SendCommand.GetGeneralIOPortState;

                List<byte> data = new List<byte>();

                data.Clear();
                // The frame must hold at least respcmd[3] + 4 bytes for this loop to stay in
                // range.
                for (int i = 0; i < (Convert.ToInt32(respcmd[3]) - 1); i++)
                {
                    data.Add(respcmd[5 + i]);
                }
                e.DataBainary = data.ToArray();

                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);
        }

        /// <summary>
        /// Acknowledgement of a mode change: no fields beyond SendCommand are filled.
        /// </summary>
        private void raise_event_SetActionMode(byte[] respcmd)
        {
            TR3EventArgs e = new TR3EventArgs(respcmd);

            //////////////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.SetActionMode)
            {
                e.SendCommand = TR3_SendCommand.SetActionMode;

                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);
        }

        /// <summary>
        /// Same acknowledgement-only handling as SetActionMode, keyed on SetRFTagMode.
        /// </summary>
        private void raise_event_SetRFTagMode(byte[] respcmd)
        {
            TR3EventArgs e = new TR3EventArgs(respcmd);

            //////////////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.SetRFTagMode)
            {
                e.SendCommand = TR3_SendCommand.SetRFTagMode;

                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);
        }

        /// <summary>
        /// The AFI write reply releases the waiter without unpacking any bytes.
        /// </summary>
        private void raise_event_SetAFI(byte[] respcmd)
        {
            TR3EventArgs e = new TR3EventArgs(respcmd);

            //////////////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.SetAFI)
            {
                e.SendCommand = TR3_SendCommand.SetAFI;

                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);
        }

        /// <summary>
        /// The port write reply is acknowledgement-only; a reply for another pending command
        /// becomes Other and releases nothing.
        /// </summary>
        private void raise_event_SetGeneralIOPortState(byte[] respcmd)
        {
            TR3EventArgs e = new TR3EventArgs(respcmd);

            //////////////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.SetGeneralIOPortState)
            {
                e.SendCommand = TR3_SendCommand.SetGeneralIOPortState;

                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);
        }

        /// <summary>
        /// The anticollision mode reply is passed on as raw payload bytes, with release before the
        /// event.
        /// </summary>
        private void raise_event_GetAntiColMode(byte[] respcmd)
        {
            TR3EventArgs e = new TR3EventArgs(respcmd);

            //////////////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.GetAntiColMode)
            {
                e.SendCommand = TR3_SendCommand.GetAntiColMode;

                List<byte> data = new List<byte>();

                data.Clear();
                // respcmd[3] = 1 gives an empty DataBainary while still releasing the wait.
                for (int i = 0; i < (Convert.ToInt32(respcmd[3]) - 1); i++)
                {
                    data.Add(respcmd[5 + i]);
                }
                e.DataBainary = data.ToArray();

                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);
        }

        /// <summary>
        /// Carrier settings come back as raw bytes in DataBainary.
        /// </summary>
        private void raise_event_GetRFCarrierSetting(byte[] respcmd)
        {
            TR3EventArgs e = new TR3EventArgs(respcmd);

            //////////////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.GetRFCarrierSetting)
            {
                e.SendCommand = TR3_SendCommand.GetRFCarrierSetting;

                List<byte> data = new List<byte>();

                data.Clear();
                for (int i = 0; i < (Convert.ToInt32(respcmd[3]) - 1); i++)
                {
                    data.Add(respcmd[5 + i]);
                }
                e.DataBainary = data.ToArray();

                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);
        }

        /// <summary>
        /// Communication settings come back as raw bytes in DataBainary.
        /// </summary>
        private void raise_event_GetRFCommunication(byte[] respcmd)
        {
            TR3EventArgs e = new TR3EventArgs(respcmd);

            //////////////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.GetRFCommunication)
            {
                e.SendCommand = TR3_SendCommand.GetRFCommunication;

                List<byte> data = new List<byte>();

                data.Clear();
                for (int i = 0; i < (Convert.ToInt32(respcmd[3]) - 1); i++)
                {
                    data.Add(respcmd[5 + i]);
                }
                e.DataBainary = data.ToArray();

                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);
        }

        /// <summary>
        /// The compatibility mode reply is passed on as raw payload bytes.
        /// </summary>
        private void raise_event_GetS6700CompMode(byte[] respcmd)
        {
            TR3EventArgs e = new TR3EventArgs(respcmd);

            //////////////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.GetS6700CompMode)
            {
                e.SendCommand = TR3_SendCommand.GetS6700CompMode;

                List<byte> data = new List<byte>();

                data.Clear();
                for (int i = 0; i < (Convert.ToInt32(respcmd[3]) - 1); i++)
                {
                    data.Add(respcmd[5 + i]);
                }
                e.DataBainary = data.ToArray();

                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                // Releasing before raise_event2 means subscribers run with the wait already
                // cleared.
                m_Waiter.ExitTimer = true;
            }
            else
            {
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);
        }

        /// <summary>
        /// The anticollision mode write is acknowledgement-only.
        /// </summary>
        private void raise_event_SetAntiColMode(byte[] respcmd)
        {
            TR3EventArgs e = new TR3EventArgs(respcmd);

            //////////////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.SetAntiColMode)
            {
                e.SendCommand = TR3_SendCommand.SetAntiColMode;

                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);
        }

        /// <summary>
        /// The carrier setting write is acknowledgement-only.
        /// </summary>
        private void raise_event_SetRFCarrierSetting(byte[] respcmd)
        {
            TR3EventArgs e = new TR3EventArgs(respcmd);

            //////////////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.SetRFCarrierSetting)
            {
                e.SendCommand = TR3_SendCommand.SetRFCarrierSetting;

                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);
        }

        /// <summary>
        /// The communication setting write is acknowledgement-only.
        /// </summary>
        private void raise_event_SetRFCommunication(byte[] respcmd)
        {
            TR3EventArgs e = new TR3EventArgs(respcmd);

            //////////////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.SetRFCommunication)
            {
                e.SendCommand = TR3_SendCommand.SetRFCommunication;

                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);
        }

        /// <summary>
        /// The compatibility mode write is acknowledgement-only.
        /// </summary>
        private void raise_event_SetS6700CompMode(byte[] respcmd)
        {
            TR3EventArgs e = new TR3EventArgs(respcmd);

            //////////////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.SetS6700CompMode)
            {
                e.SendCommand = TR3_SendCommand.SetS6700CompMode;

                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);
        }

        /// <summary>
        /// Reports one UID from an inventory reply, taken from index 6 of a 17-byte frame, together
        /// with the raw payload.
        /// </summary>
        private void raise_event_Inventory(byte[] respcmd)
        {
            TR3EventArgs e = new TR3EventArgs(respcmd);

            // A new byte array starts zero-filled, so uid already holds zeros before the length
            // check below.
            byte[] uid = new byte[_internal.staticValue.UidLength];   //UID格納用

            List<byte> data_com = new List<byte>();

            //////////////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.Inventory)
            {
                e.SendCommand = TR3_SendCommand.Inventory;

                data_com.Clear();
                for (int i = 0; i < (Convert.ToInt32(respcmd[3]) - 1); i++)
                {
                    data_com.Add(respcmd[5 + i]);
                }
                e.DataBainary = data_com.ToArray();


                // Only a 17-byte frame is read as holding a UID (indices 6 through 5 + UidLength).
                // This leaves the same 11 - UidLength trailing bytes as the GetUID and
                // GetCurrentUID frames.
                if (respcmd.Length == 17)
                {
                    for (int i = 0; i < _internal.staticValue.UidLength; i++)
                    {
                        uid[i] = respcmd[6 + i];
                    }
                }
                else
                {
                    for (int i = 0; i < _internal.staticValue.UidLength; i++)
                    {
                        uid[i] = 0x00;
                    }
                }
                // UIDBainary and ConstructUID share this one array instance, unlike the List-based
                // handlers, which pass separate copies.
                e.UIDBainary = uid;
                e.UIDString = functionGroup.ConstructUID(uid, true, true);

                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);
        }

        /// <summary>
        /// Returns the block contents as bytes and as decoded text. Unlike the model-name replies,
        /// the text is not trimmed and the waiter is released before the event.
        /// </summary>
        private void raise_event_ReadSingleBlock(byte[] respcmd)
        {
            TR3EventArgs e = new TR3EventArgs(respcmd);

            //////////////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.ReadSingleBlock)
            {
                e.SendCommand = TR3_SendCommand.ReadSingleBlock;

                List<byte> data = new List<byte>();

                data.Clear();
                for (int i = 0; i < (Convert.ToInt32(respcmd[3]) - 1); i++)
                {
                    data.Add(respcmd[5 + i]);
                }
                e.DataBainary = data.ToArray();
                // No Trim is applied here, so spaces at either end of the block data stay in
                // DataString.
                e.DataString = functionGroup.ByteArrayToSJISString(data.ToArray(), 0, data.ToArray().Length);

                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);
        }

        /// <summary>
        /// The write reply is acknowledgement-only: it sets the tag and releases the waiter, with
        /// no payload extracted.
        /// </summary>
        private void raise_event_WriteSingleBlock(byte[] respcmd)
        {
            TR3EventArgs e = new TR3EventArgs(respcmd);

            //////////////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.WriteSingleBlock)
            {
                e.SendCommand = TR3_SendCommand.WriteSingleBlock;

                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);
        }

        /// <summary>
        /// The lock reply is acknowledgement-only, handled the same way as WriteSingleBlock.
        /// </summary>
        private void raise_event_LockBlock(byte[] respcmd)
        {
            TR3EventArgs e = new TR3EventArgs(respcmd);

            //////////////
            // コマンド別に引数を詰め直す
            if (m_Waiter.SendCmd == TR3_SendCommand.LockBlock)
            {
                e.SendCommand = TR3_SendCommand.LockBlock;

                // 応答待ち解除
                m_Waiter.RecvCmd = _internal.TR3CmdKind.ACK;
                m_Waiter.ExitTimer = true;
            }
            else
            {
                e.SendCommand = TR3_SendCommand.Other;
            }
            //////////////

            raise_event2(this, e);
        }
    }


}
