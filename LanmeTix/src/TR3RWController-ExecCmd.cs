/*
 * Builds and sends the TR3 reader's ISO15693 tag commands: single and multi-block reads, block
 * writes, byte reads and writes, reset-to-ready, system info, Inventory2 and simple-mode
 * read/write. Each command has many thin overloads that fill in defaults (CMD_ADDR for the
 * controller ID, CmdTimeout for the wait, null for the UID, functionGroup.SJISStringToByteArray
 * for string data) and pass them to one full overload. Most full overloads build a payload of the
 * detail command code, the arguments, the option byte and an optional fixed-length UID, wrap it
 * with constructCmd as an ISO15693 frame, and hand it to SendCommand with a TR3_SendCommand tag
 * and a timeout. Inventory2 and SimpleRead instead send through mobj_commTR3Serial directly. They
 * then pump the message loop until m_Waiter's ExitTimer flag or a wait timer ends the wait, and
 * read RecvCmd to choose the result. Exceptions inside these paths are turned into
 * TR3_CommandResult.Exception rather than thrown.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;

using RF_CommonLib;
using LanmeTix._internal;

namespace LanmeTix
{
    public partial class TR3RWController
    {
        /// <summary>読み出しコマンド</summary>
        /// <param name="BlockNo">ブロックＮＯ</param>
        /// <param name="option">ISO15693伝送制御</param>
        /// <param name="uid">UID</param>
        /// <param name="rwid">送受信コントローラＩＤ</param>
        /// <param name="timeout">受信待ちタイムアウト([unit]ms)</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult ReadSingleBlock(byte BlockNo, ISO15693ReadOption option, byte[] uid, byte rwid, ushort timeout)
        {
            // The connection check sits outside the try block, so a disconnected controller gets
            // Fail and never reaches frame building or the send path.
            if (!IsConnect)
                return TR3_CommandResult.Fail;

            // Any exception thrown from here on, for example a null option whose ToByte call
            // throws NullReferenceException, is caught below and reported as the Exception result
            // instead of reaching the caller.
            try
            {
                // The payload order is detail command code, block number, option byte, then the
                // UID only when a specific UID is targeted; the device side reads fields by
                // position, so reordering these Add calls changes the frame meaning.
                List<byte> data = new List<byte>();
                // The loop index is shared by the UID loops below and restarts at zero in each of
                // them.
                int i = 0;

                data.Add((byte)TR3DetailCmdKind.ReadSingleBlock);
                data.Add(BlockNo);
                data.Add(option.ToByte());
                // For any UIDOption other than SpecifiedUID the payload ends at the option byte,
                // and the uid argument is ignored even when it is not null.
                if (option.UIDOption == RFID_UIDOption.SpecifiedUID)
                {
                    if (uid != null)
                    {
                        // The UID field is always exactly staticValue.UidLength bytes: a shorter
                        // uid is padded with zeros and a longer one is cut off. For example, with
                        // UidLength 8 and a 5-byte uid, bytes 0 to 4 are copied and three 0x00
                        // bytes follow.
                        for (i = 0; i < staticValue.UidLength; i++)
                        {
                            if (i <= uid.Length - 1)
                            {
                                data.Add(uid[i]);
                            }
                            else
                            {
                                data.Add(0x00);
                            }
                        }
                    }
                    else
                    {
                        // A null uid with SpecifiedUID still yields a full-length field of zeros,
                        // so the frame length stays the same as when a UID is given.
                        for (i = 0; i < staticValue.UidLength; i++)
                        {
                            data.Add(0x00);
                        }
                    }
                }

                // The payload is wrapped with the controller ID and the ISO15693 command kind by
                // constructCmd; SendCommand receives the ReadSingleBlock tag so the response can
                // be matched to this request, and the caller's timeout in milliseconds.
                byte[] readSingleBlock = constructCmd(rwid, TR3CmdKind.ISO15693, data.ToArray());
                return SendCommand(TR3_SendCommand.ReadSingleBlock, readSingleBlock, timeout);
            }
            catch (Exception)
            {
                // The exception itself is discarded; callers only see the Exception result code.
                return TR3_CommandResult.Exception;
            }
        }

        /// <summary>書き込みコマンド(ブロック指定)</summary>
        /// <param name="BlockNo">ブロックＮＯ</param>
        /// <param name="WriteData">書き込みデータ</param>
        /// <param name="option">ISO15693伝送制御(option.UIDOption == LIST_UIDOption.SpecifiedUID の場合はUIDが必要)</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult WriteSingleBlock(byte BlockNo, string WriteData, ISO15693WriteOption option)
        {
            // String overloads convert the text with functionGroup.SJISStringToByteArray and then
            // behave exactly like the byte[] overload; the resulting bytes are padded or cut to
            // BlockSize by the full overload, so text longer than one block is silently shortened.
            return WriteSingleBlock(BlockNo, functionGroup.SJISStringToByteArray(WriteData), option, null, this.CMD_ADDR, this.CmdTimeout);
        }

        /// <summary>書き込みコマンド(ブロック指定)</summary>
        /// <param name="BlockNo">ブロックＮＯ</param>
        /// <param name="WriteData">書き込みデータ</param>
        /// <param name="option">ISO15693伝送制御(option.UIDOption == LIST_UIDOption.SpecifiedUID の場合はUIDが必要)</param>
        /// <param name="rwid">送受信コントローラＩＤ</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult WriteSingleBlock(byte BlockNo, string WriteData, ISO15693WriteOption option, byte rwid)
        {
            // Only the controller ID is taken from the caller; uid stays null and the timeout is
            // CmdTimeout.
            return WriteSingleBlock(BlockNo, functionGroup.SJISStringToByteArray(WriteData), option, null, rwid, this.CmdTimeout);
        }

        /// <summary>書き込みコマンド(ブロック指定)</summary>
        /// <param name="BlockNo">ブロックＮＯ</param>
        /// <param name="WriteData">書き込みデータ</param>
        /// <param name="option">ISO15693伝送制御(option.UIDOption == LIST_UIDOption.SpecifiedUID の場合はUIDが必要)</param>
        /// <param name="timeout">受信待ちタイムアウト([unit]ms)</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult WriteSingleBlock(byte BlockNo, string WriteData, ISO15693WriteOption option, ushort timeout)
        {
            // Only the timeout is taken from the caller; the frame goes to CMD_ADDR with no UID
            // bytes supplied.
            return WriteSingleBlock(BlockNo, functionGroup.SJISStringToByteArray(WriteData), option, null, this.CMD_ADDR, timeout);
        }

        /// <summary>書き込みコマンド(ブロック指定)</summary>
        /// <param name="BlockNo">ブロックＮＯ</param>
        /// <param name="WriteData">書き込みデータ</param>
        /// <param name="option">ISO15693伝送制御(option.UIDOption == LIST_UIDOption.SpecifiedUID の場合はUIDが必要)</param>
        /// <param name="uid">UID</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult WriteSingleBlock(byte BlockNo, string WriteData, ISO15693WriteOption option, byte[] uid)
        {
            // A caller-supplied uid is used only when option.UIDOption is SpecifiedUID; otherwise
            // the full overload leaves it out of the frame.
            return WriteSingleBlock(BlockNo, functionGroup.SJISStringToByteArray(WriteData), option, uid, this.CMD_ADDR, this.CmdTimeout);
        }

        /// <summary>書き込みコマンド(ブロック指定)</summary>
        /// <param name="BlockNo">ブロックＮＯ</param>
        /// <param name="WriteData">書き込みデータ</param>
        /// <param name="option">ISO15693伝送制御(option.UIDOption == LIST_UIDOption.SpecifiedUID の場合はUIDが必要)</param>
        /// <param name="uid">UID</param>
        /// <param name="rwid">送受信コントローラＩＤ</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult WriteSingleBlock(byte BlockNo, string WriteData, ISO15693WriteOption option, byte[] uid, byte rwid)
        {
            // The uid and controller ID come from the caller and the wait uses CmdTimeout.
            return WriteSingleBlock(BlockNo, functionGroup.SJISStringToByteArray(WriteData), option, uid, rwid, this.CmdTimeout);
        }

        /// <summary>書き込みコマンド(ブロック指定)</summary>
        /// <param name="BlockNo">ブロックＮＯ</param>
        /// <param name="WriteData">書き込みデータ</param>
        /// <param name="option">ISO15693伝送制御(option.UIDOption == LIST_UIDOption.SpecifiedUID の場合はUIDが必要)</param>
        /// <param name="uid">UID</param>
        /// <param name="timeout">受信待ちタイムアウト([unit]ms)</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult WriteSingleBlock(byte BlockNo, string WriteData, ISO15693WriteOption option, byte[] uid, ushort timeout)
        {
            // The uid and timeout come from the caller and the frame goes to CMD_ADDR.
            return WriteSingleBlock(BlockNo, functionGroup.SJISStringToByteArray(WriteData), option, uid, this.CMD_ADDR, timeout);
        }

        /// <summary>書き込みコマンド(ブロック指定)</summary>
        /// <param name="BlockNo">ブロックＮＯ</param>
        /// <param name="WriteData">書き込みデータ</param>
        /// <param name="option">ISO15693伝送制御(option.UIDOption == LIST_UIDOption.SpecifiedUID の場合はUIDが必要)</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult WriteSingleBlock(byte BlockNo, byte[] WriteData, ISO15693WriteOption option)
        {
            // The byte[] overloads pass the caller's array as is to the full overload, where it is
            // fitted to BlockSize bytes.
            return WriteSingleBlock(BlockNo, WriteData, option, null, this.CMD_ADDR, this.CmdTimeout);
        }

        /// <summary>書き込みコマンド(ブロック指定)</summary>
        /// <param name="BlockNo">ブロックＮＯ</param>
        /// <param name="WriteData">書き込みデータ</param>
        /// <param name="option">ISO15693伝送制御(option.UIDOption == LIST_UIDOption.SpecifiedUID の場合はUIDが必要)</param>
        /// <param name="rwid">送受信コントローラＩＤ</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult WriteSingleBlock(byte BlockNo, byte[] WriteData, ISO15693WriteOption option, byte rwid)
        {
            // The frame goes to the given controller ID with a null uid and the CmdTimeout wait.
            return WriteSingleBlock(BlockNo, WriteData, option, null, rwid, this.CmdTimeout);
        }

        /// <summary>書き込みコマンド(ブロック指定)</summary>
        /// <param name="BlockNo">ブロックＮＯ</param>
        /// <param name="WriteData">書き込みデータ</param>
        /// <param name="option">ISO15693伝送制御(option.UIDOption == LIST_UIDOption.SpecifiedUID の場合はUIDが必要)</param>
        /// <param name="timeout">受信待ちタイムアウト([unit]ms)</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult WriteSingleBlock(byte BlockNo, byte[] WriteData, ISO15693WriteOption option, ushort timeout)
        {
            // Only the timeout differs from the defaults.
            return WriteSingleBlock(BlockNo, WriteData, option, null, this.CMD_ADDR, timeout);
        }

        /// <summary>書き込みコマンド(ブロック指定)</summary>
        /// <param name="BlockNo">ブロックＮＯ</param>
        /// <param name="WriteData">書き込みデータ</param>
        /// <param name="option">ISO15693伝送制御(option.UIDOption == LIST_UIDOption.SpecifiedUID の場合はUIDが必要)</param>
        /// <param name="uid">UID</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult WriteSingleBlock(byte BlockNo, byte[] WriteData, ISO15693WriteOption option, byte[] uid)
        {
            // Default controller ID and timeout, with the caller's uid.
            return WriteSingleBlock(BlockNo, WriteData, option, uid, this.CMD_ADDR, this.CmdTimeout);
        }

        /// <summary>書き込みコマンド(ブロック指定)</summary>
        /// <param name="BlockNo">ブロックＮＯ</param>
        /// <param name="WriteData">書き込みデータ</param>
        /// <param name="option">ISO15693伝送制御(option.UIDOption == LIST_UIDOption.SpecifiedUID の場合はUIDが必要)</param>
        /// <param name="uid">UID</param>
        /// <param name="rwid">送受信コントローラＩＤ</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult WriteSingleBlock(byte BlockNo, byte[] WriteData, ISO15693WriteOption option, byte[] uid, byte rwid)
        {
            // Only the timeout is defaulted here.
            return WriteSingleBlock(BlockNo, WriteData, option, uid, rwid, this.CmdTimeout);
        }

        /// <summary>書き込みコマンド(ブロック指定)</summary>
        /// <param name="BlockNo">ブロックＮＯ</param>
        /// <param name="WriteData">書き込みデータ</param>
        /// <param name="option">ISO15693伝送制御(option.UIDOption == LIST_UIDOption.SpecifiedUID の場合はUIDが必要)</param>
        /// <param name="uid">UID</param>
        /// <param name="timeout">受信待ちタイムアウト([unit]ms)</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult WriteSingleBlock(byte BlockNo, byte[] WriteData, ISO15693WriteOption option, byte[] uid, ushort timeout)
        {
            // Only the controller ID is defaulted here.
            return WriteSingleBlock(BlockNo, WriteData, option, uid, this.CMD_ADDR, timeout);
        }

        /// <summary>書き込みコマンド(ブロック指定)</summary>
        /// <param name="BlockNo">ブロックＮＯ</param>
        /// <param name="WriteData">書き込みデータ</param>
        /// <param name="option">ISO15693伝送制御(option.UIDOption == LIST_UIDOption.SpecifiedUID の場合はUIDが必要)</param>
        /// <param name="uid">対象UID</param>
        /// <param name="rwid">送受信コントローラＩＤ</param>
        /// <param name="timeout">受信待ちタイムアウト([unit]ms)</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult WriteSingleBlock(byte BlockNo, byte[] WriteData, ISO15693WriteOption option, byte[] uid, byte rwid, ushort timeout)
        {
            // As in the read commands, a disconnected controller returns Fail before any data is
            // touched, so a null WriteData is not noticed in that case.
            if (!IsConnect)
                return TR3_CommandResult.Fail;

            // A null WriteData makes WriteData.Length throw inside this block, and the caller then
            // gets the Exception result.
            try
            {
                List<byte> data = new List<byte>();
                int i = 0;

                // Unlike ReadSingleBlock, the write payload places the block data between the
                // block number and the option byte.
                data.Add((byte)TR3DetailCmdKind.WriteSingleBlock);
                data.Add(BlockNo);
                // The data field is always BlockSize bytes long. If BlockSize is 4 and WriteData
                // holds 2 bytes, the field is WriteData[0], WriteData[1], 0x00, 0x00. If WriteData
                // holds 6 bytes, only the first 4 are sent and the rest are dropped without any
                // error.
                for (i = 0; i < (int)BlockSize; i++)
                {
                    // The index is compared with Length minus 1, so an empty array produces a data
                    // field of all zeros rather than an exception.
                    if (i <= WriteData.Length - 1)
                    {
                        data.Add(WriteData[i]);
                    }
                    else
                    {
                        data.Add(0x00);
                    }
                }
                // The option byte follows the padded data; moving it before the data would shift
                // every field the device reads after the block number.
                data.Add(option.ToByte());
                // The UID handling matches the read commands: it is appended only for
                // SpecifiedUID, is fixed to UidLength bytes, and is all zeros when uid is null.
                if (option.UIDOption == RFID_UIDOption.SpecifiedUID)
                {
                    if (uid != null)
                    {
                        for (i = 0; i < staticValue.UidLength; i++)
                        {
                            if (i <= uid.Length - 1)
                            {
                                data.Add(uid[i]);
                            }
                            else
                            {
                                data.Add(0x00);
                            }
                        }
                    }
                    else
                    {
                        for (i = 0; i < staticValue.UidLength; i++)
                        {
                            data.Add(0x00);
                        }
                    }
                }

                // The frame is built and sent the same way as a read, but with the
                // WriteSingleBlock tag, so SendCommand's result reflects the device's reply to the
                // write.
                byte[] writeSingleBlock = constructCmd(rwid, TR3CmdKind.ISO15693, data.ToArray());
                return SendCommand(TR3_SendCommand.WriteSingleBlock, writeSingleBlock, timeout);
            }
            catch (Exception)
            {
                // Any failure while building or sending, including a null WriteData, comes back as
                // the Exception result.
                return TR3_CommandResult.Exception;
            }
        }

        /// <summary>複数ブロック読み出しコマンド</summary>
        /// <param name="BlockNo">ブロックＮＯ</param>
        /// <param name="BlockLength">読出し対象ブロック数</param>
        /// <param name="option">ISO15693伝送制御</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult ReadMultiBlock(byte BlockNo, byte BlockLength, ISO15693ReadOption option)
        {
            // The multi-block read overloads follow the same default rules as the other commands:
            // CMD_ADDR, CmdTimeout and a null uid unless the caller gives them.
            return ReadMultiBlock(BlockNo, BlockLength, option, null, this.CMD_ADDR, this.CmdTimeout);
        }

        /// <summary>複数ブロック読み出しコマンド</summary>
        /// <param name="BlockNo">ブロックＮＯ</param>
        /// <param name="BlockLength">読出し対象ブロック数</param>
        /// <param name="option">ISO15693伝送制御</param>
        /// <param name="rwid">送受信コントローラＩＤ</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult ReadMultiBlock(byte BlockNo, byte BlockLength, ISO15693ReadOption option, byte rwid)
        {
            // Only the controller ID comes from the caller here.
            return ReadMultiBlock(BlockNo, BlockLength, option, null, rwid, this.CmdTimeout);
        }

        /// <summary>複数ブロック読み出しコマンド</summary>
        /// <param name="BlockNo">ブロックＮＯ</param>
        /// <param name="BlockLength">読出し対象ブロック数</param>
        /// <param name="option">ISO15693伝送制御</param>
        /// <param name="timeout">受信待ちタイムアウト([unit]ms)</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult ReadMultiBlock(byte BlockNo, byte BlockLength, ISO15693ReadOption option, ushort timeout)
        {
            // Only the timeout comes from the caller here.
            return ReadMultiBlock(BlockNo, BlockLength, option, null, this.CMD_ADDR, timeout);
        }

        /// <summary>複数ブロック読み出しコマンド</summary>
        /// <param name="BlockNo">ブロックＮＯ</param>
        /// <param name="BlockLength">読出し対象ブロック数</param>
        /// <param name="option">ISO15693伝送制御</param>
        /// <param name="uid">UID</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult ReadMultiBlock(byte BlockNo, byte BlockLength, ISO15693ReadOption option, byte[] uid)
        {
            // The caller's uid matters only when the option asks for SpecifiedUID.
            return ReadMultiBlock(BlockNo, BlockLength, option, uid, this.CMD_ADDR, this.CmdTimeout);
        }

        /// <summary>複数ブロック読み出しコマンド</summary>
        /// <param name="BlockNo">ブロックＮＯ</param>
        /// <param name="BlockLength">読出し対象ブロック数</param>
        /// <param name="option">ISO15693伝送制御</param>
        /// <param name="uid">UID</param>
        /// <param name="rwid">送受信コントローラＩＤ</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult ReadMultiBlock(byte BlockNo, byte BlockLength, ISO15693ReadOption option, byte[] uid, byte rwid)
        {
            // Only the timeout is defaulted here.
            return ReadMultiBlock(BlockNo, BlockLength, option, uid, rwid, this.CmdTimeout);
        }

        /// <summary>複数ブロック読み出しコマンド</summary>
        /// <param name="BlockNo">ブロックＮＯ</param>
        /// <param name="BlockLength">読出し対象ブロック数</param>
        /// <param name="option">ISO15693伝送制御</param>
        /// <param name="uid">UID</param>
        /// <param name="timeout">受信待ちタイムアウト([unit]ms)</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult ReadMultiBlock(byte BlockNo, byte BlockLength, ISO15693ReadOption option, byte[] uid, ushort timeout)
        {
            // Only the controller ID is defaulted here.
            return ReadMultiBlock(BlockNo, BlockLength, option, uid, this.CMD_ADDR, timeout);
        }

        /// <summary>複数ブロック読み出しコマンド</summary>
        /// <param name="BlockNo">ブロックＮＯ</param>
        /// <param name="BlockLength">読出し対象ブロック数</param>
        /// <param name="option">ISO15693伝送制御</param>
        /// <param name="uid">対象UID</param>
        /// <param name="rwid">送受信コントローラＩＤ</param>
        /// <param name="timeout">受信待ちタイムアウト([unit]ms)</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult ReadMultiBlock(byte BlockNo, byte BlockLength, ISO15693ReadOption option, byte[] uid, byte rwid, ushort timeout)
        {
            // A disconnected controller gets Fail before any frame is built.
            if (!IsConnect)
                return TR3_CommandResult.Fail;

            try
            {
                // The payload is detail code, start block, block count, option byte, then the
                // optional UID; it differs from ReadSingleBlock only in the extra count byte.
                List<byte> data = new List<byte>();
                int i = 0;

                data.Add((byte)TR3DetailCmdKind.ReadMultiBlock);
                data.Add(BlockNo);
                // BlockLength is passed as given, with no range check against the tag's size; any
                // limit is left to the device's response.
                data.Add(BlockLength);
                data.Add(option.ToByte());
                // The UID rules are the same as in the single-block read: SpecifiedUID only, fixed
                // to UidLength, zero-padded, truncated, or all zeros when uid is null.
                if (option.UIDOption == RFID_UIDOption.SpecifiedUID)
                {
                    if (uid != null)
                    {
                        for (i = 0; i < staticValue.UidLength; i++)
                        {
                            if (i <= uid.Length - 1)
                            {
                                data.Add(uid[i]);
                            }
                            else
                            {
                                data.Add(0x00);
                            }
                        }
                    }
                    else
                    {
                        for (i = 0; i < staticValue.UidLength; i++)
                        {
                            data.Add(0x00);
                        }
                    }
                }

                // The frame is sent with the ReadMultiBlock tag so the response handling can tell
                // this read apart from a single-block read.
                byte[] readMultiBlock = constructCmd(rwid, TR3CmdKind.ISO15693, data.ToArray());
                return SendCommand(TR3_SendCommand.ReadMultiBlock, readMultiBlock, timeout);
            }
            catch (Exception)
            {
                // Exceptions from frame building or sending become the Exception result.
                return TR3_CommandResult.Exception;
            }
        }

        /// <summary>リセットＴＯレディコマンド</summary>
        /// <param name="option">ISO15693伝送制御</param>
        /// <param name="uid">対象UID</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult ResetToReady(ISO15693Option option, byte[] uid)
        {
            // Every ResetToReady overload takes a uid; the caller passes null when no specific UID
            // is to be addressed.
            return ResetToReady(option, uid, this.CMD_ADDR, this.CmdTimeout);
        }

        /// <summary>リセットＴＯレディコマンド</summary>
        /// <param name="option">ISO15693伝送制御</param>
        /// <param name="uid">対象UID</param>
        /// <param name="rwid">送受信コントローラＩＤ</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult ResetToReady(ISO15693Option option, byte[] uid, byte rwid)
        {
            // Only the timeout is defaulted here.
            return ResetToReady(option, uid, rwid, this.CmdTimeout);
        }

        /// <summary>リセットＴＯレディコマンド</summary>
        /// <param name="option">ISO15693伝送制御</param>
        /// <param name="uid">対象UID</param>
        /// <param name="timeout">受信待ちタイムアウト([unit]ms)</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult ResetToReady(ISO15693Option option, byte[] uid, ushort timeout)
        {
            // Only the controller ID is defaulted here.
            return ResetToReady(option, uid, this.CMD_ADDR, timeout);
        }

        /// <summary>リセットＴＯレディコマンド</summary>
        /// <param name="option">ISO15693伝送制御</param>
        /// <param name="uid">対象UID</param>
        /// <param name="rwid">送受信コントローラＩＤ</param>
        /// <param name="timeout">受信待ちタイムアウト([unit]ms)</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult ResetToReady(ISO15693Option option, byte[] uid, byte rwid, ushort timeout)
        {
            // A disconnected controller gets Fail before any frame is built.
            if (!IsConnect)
                return TR3_CommandResult.Fail;

            try
            {
                List<byte> data = new List<byte>();
                int i = 0;

                // The reset payload carries no block number: it is only the detail code, the
                // option byte and, for SpecifiedUID, the UID field.
                data.Add((byte)TR3DetailCmdKind.ResetToReady);
                data.Add(option.ToByte());
                // Without SpecifiedUID the uid argument is ignored and the frame ends at the
                // option byte.
                if (option.UIDOption == RFID_UIDOption.SpecifiedUID)
                {
                    if (uid != null)
                    {
                        for (i = 0; i < staticValue.UidLength; i++)
                        {
                            if (i <= uid.Length - 1)
                            {
                                data.Add(uid[i]);
                            }
                            else
                            {
                                data.Add(0x00);
                            }
                        }
                    }
                    else
                    {
                        for (i = 0; i < staticValue.UidLength; i++)
                        {
                            data.Add(0x00);
                        }
                    }
                }

                // The frame goes through SendCommand with the ResetToReady tag and the given
                // timeout.
                byte[] resetToReady = constructCmd(rwid, TR3CmdKind.ISO15693, data.ToArray());
                return SendCommand(TR3_SendCommand.ResetToReady, resetToReady, timeout);
            }
            catch (Exception)
            {
                // Exceptions become the Exception result.
                return TR3_CommandResult.Exception;
            }
        }

        /// <summary>システム情報読み出しコマンド</summary>
        /// <param name="option">ISO15693伝送制御</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult GetSystemInfo(ISO15693Option option)
        {
            // The GetSystemInfo overloads default to no UID, CMD_ADDR and CmdTimeout unless the
            // caller supplies them.
            return GetSystemInfo(option, null, this.CMD_ADDR, this.CmdTimeout);
        }

        /// <summary>システム情報読み出しコマンド</summary>
        /// <param name="option">ISO15693伝送制御</param>
        /// <param name="rwid">送受信コントローラＩＤ</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult GetSystemInfo(ISO15693Option option, byte rwid)
        {
            // Only the controller ID comes from the caller here.
            return GetSystemInfo(option, null, rwid, this.CmdTimeout);
        }

        /// <summary>システム情報読み出しコマンド</summary>
        /// <param name="option">ISO15693伝送制御</param>
        /// <param name="timeout">受信待ちタイムアウト([unit]ms)</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult GetSystemInfo(ISO15693Option option, ushort timeout)
        {
            // Only the timeout comes from the caller here.
            return GetSystemInfo(option, null, this.CMD_ADDR, timeout);
        }

        /// <summary>システム情報読み出しコマンド</summary>
        /// <param name="option">ISO15693伝送制御</param>
        /// <param name="uid">UID</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult GetSystemInfo(ISO15693Option option, byte[] uid)
        {
            // The caller's uid is used only for SpecifiedUID.
            return GetSystemInfo(option, uid, this.CMD_ADDR, this.CmdTimeout);
        }

        /// <summary>システム情報読み出しコマンド</summary>
        /// <param name="option">ISO15693伝送制御</param>
        /// <param name="uid">UID</param>
        /// <param name="rwid">送受信コントローラＩＤ</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult GetSystemInfo(ISO15693Option option, byte[] uid, byte rwid)
        {
            // Only the timeout is defaulted here.
            return GetSystemInfo(option, uid, rwid, this.CmdTimeout);
        }

        /// <summary>システム情報読み出しコマンド</summary>
        /// <param name="option">ISO15693伝送制御</param>
        /// <param name="uid">UID</param>
        /// <param name="timeout">受信待ちタイムアウト([unit]ms)</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult GetSystemInfo(ISO15693Option option, byte[] uid, ushort timeout)
        {
            // Only the controller ID is defaulted here.
            return GetSystemInfo(option, uid, this.CMD_ADDR, timeout);
        }

        /// <summary>システム情報読み出しコマンド</summary>
        /// <param name="option">ISO15693伝送制御</param>
        /// <param name="uid">UID</param>
        /// <param name="rwid">送受信コントローラＩＤ</param>
        /// <param name="timeout">受信待ちタイムアウト([unit]ms)</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult GetSystemInfo(ISO15693Option option, byte[] uid, byte rwid, ushort timeout)
        {
            // A disconnected controller gets Fail before any frame is built.
            if (!IsConnect)
                return TR3_CommandResult.Fail;

            try
            {
                List<byte> data = new List<byte>();
                int i = 0;

                // Like ResetToReady, this payload has only the detail code, the option byte and
                // the optional UID.
                data.Add((byte)TR3DetailCmdKind.GetSystemInfo);
                data.Add(option.ToByte());
                if (option.UIDOption == RFID_UIDOption.SpecifiedUID)
                {
                    if (uid != null)
                    {
                        for (i = 0; i < staticValue.UidLength; i++)
                        {
                            if (i <= uid.Length - 1)
                            {
                                data.Add(uid[i]);
                            }
                            else
                            {
                                data.Add(0x00);
                            }
                        }
                    }
                    else
                    {
                        for (i = 0; i < staticValue.UidLength; i++)
                        {
                            data.Add(0x00);
                        }
                    }
                }

                // The frame is built for the ISO15693 command kind with the caller's controller
                // ID.
                byte[] getSystemInfo = constructCmd(rwid, TR3CmdKind.ISO15693, data.ToArray());

                // The response is waited for through SendCommand under the GetSystemInfo tag.
                return SendCommand(TR3_SendCommand.GetSystemInfo, getSystemInfo, timeout);
            }
            catch (Exception)
            {
                // Exceptions become the Exception result.
                return TR3_CommandResult.Exception;
            }
        }

        /// <summary>インベントリ２</summary>
        /// <param name="option">コマンドにより影響を受けないように、３Ｆを適用する</param>
        /// <param name="type">インベントリ種別設定</param>
        /// <param name="Inventory2RespSeq">枚数読み出しを送る場合は必ずTR3_Inventory2RespSeq.Count_UIDを指定する</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult Inventory2(ISO15693Option option, TR3_Inventory2Type type, TR3_Inventory2RespSeq Inventory2RespSeq)
        {
            // Inventory2 has no timeout parameter in any overload; the wait always uses
            // p_CmdTimeout.
            return Inventory2(option, type, Inventory2RespSeq, this.CMD_ADDR);
        }

        /// <summary>インベントリ２</summary>
        /// <param name="option">コマンドにより影響を受けないように、３Ｆを適用する</param>
        /// <param name="type">インベントリ種別設定</param>
        /// <param name="Inventory2RespSeq">枚数読み出しを送る場合は必ずTR3_Inventory2RespSeq.Count_UIDを指定する</param>
        /// <param name="rwid">送受信コントローラＩＤ</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult Inventory2(ISO15693Option option, TR3_Inventory2Type type, TR3_Inventory2RespSeq Inventory2RespSeq, byte rwid)
        {
            // A disconnected controller gets Fail before the counters below are reset.
            if (!IsConnect)
                return TR3_CommandResult.Fail;

            try
            {
                // Both UID counters start at zero for this call; the count-with-UID loop further
                // down compares them, so they must be cleared before any reply can arrive.
                m_Inventory2GetUIDCount = 0;
                m_Inventory2SendUIDCount = 0;

                List<byte> data = new List<byte>();

                // The payload is the detail code, the option byte and the inventory type cast to a
                // byte; no UID is included, whatever option.UIDOption holds.
                data.Add((byte)TR3DetailCmdKind.Inventory2);
                data.Add(option.ToByte());
                data.Add((byte)type);

                byte[] inventory2 = constructCmd(rwid, TR3CmdKind.ISO15693, data.ToArray());

                // Subscribers get the raw command frame before it is sent.
                if (TR3SendCmd != null)
                {
                    TR3SendCmd(this, inventory2);
                }

                // m_Waiter is prepared before the bytes are sent, with the command tag set and
                // ExitTimer cleared. This way a reply that arrives quickly is neither missed nor
                // mixed up with a flag left over from an earlier command.
                m_Waiter.SendCmd = TR3_SendCommand.Inventory2;
                m_Waiter.ExitTimer = false;
                // The Inventory2 wait timer is started before sending, so the timeout covers the
                // full time from send to response.
                m_chkWaitTimerInv2.ChkWait(chkWaitTimer.TimerType.Start, this.p_CmdTimeout);

                // When the serial send reports failure, the method returns Fail at once without
                // waiting.
                if (mobj_commTR3Serial.SendCommand(inventory2))
                {
                    while (true)
                    {
                        // Application.DoEvents keeps the Windows message loop running while this
                        // busy-wait spins on the calling thread.
                        Application.DoEvents();
                        // The loop ends on whichever comes first: the timer check reporting that
                        // p_CmdTimeout has run out, or ExitTimer being set.
                        if (m_chkWaitTimerInv2.ChkWait(chkWaitTimer.TimerType.Wait, this.p_CmdTimeout))
                            break;
                        if (m_Waiter.ExitTimer)
                            break;
                    }
                }
                else
                {
                    // A failed send leaves the started timer and the waiter state as they are;
                    // only Fail is reported.
                    return TR3_CommandResult.Fail;
                }

                // If the timer ran out before any response set ExitTimer, the method reports
                // Timeout, so RecvCmd is only read for a response to this command.
                if (!m_Waiter.ExitTimer)
                {
                    return TR3_CommandResult.Timeout;
                }

                // Only a NACK kind in RecvCmd is reported as NACK; any other received kind falls
                // through to the ACK path.
                if (m_Waiter.RecvCmd == TR3CmdKind.NACK)
                {
                    return TR3_CommandResult.NACK;
                }

                // Waiting for the UID replies is done only when the caller asked for Count_UID and
                // the type is CountWithUID. With any other combination the method returns ACK
                // right after the first response.
                if (Inventory2RespSeq == TR3_Inventory2RespSeq.Count_UID)
                {
                    if (type == TR3_Inventory2Type.CountWithUID)
                    {
                        while (true)
                        {
                            Application.DoEvents();

                            // Each pass checks the same Inventory2 timer with a 200 ms limit, so
                            // this second phase is bounded even if the UID replies stop coming.
                            if (m_chkWaitTimerInv2.ChkWait(chkWaitTimer.TimerType.Wait, 200))
                                break;
                            // The loop ends once the number of UIDs passed on reaches the number
                            // reported. For example, with a reported count of 3, it runs until the
                            // send count is 3 or more.
                            if (m_Inventory2SendUIDCount >= m_Inventory2GetUIDCount)
                                break;
                        }
                    }
                }

                // ACK is returned both when the UID loop completed by count and when it stopped on
                // the 200 ms check, so the caller cannot tell these cases apart from the result.
                return TR3_CommandResult.ACK;
            }
            catch (Exception)
            {
                // Exceptions anywhere in the send or wait become the Exception result.
                return TR3_CommandResult.Exception;
            }
        }

        /// <summary>バイト読み出しコマンド</summary>
        /// <param name="StartBlock">開始ブロック</param>
        /// <param name="ReadLength">読出し対象バイト数</param>
        /// <param name="option">ISO15693伝送制御</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult ReadBytes(byte StartBlock, byte ReadLength, ISO15693Option option)
        {
            // The ReadBytes overloads default to no UID, CMD_ADDR and CmdTimeout, and take an
            // ISO15693Option rather than a read option type.
            return ReadBytes(StartBlock, ReadLength, option, null, this.CMD_ADDR, this.CmdTimeout);
        }

        /// <summary>バイト読み出しコマンド</summary>
        /// <param name="StartBlock">開始ブロック</param>
        /// <param name="ReadLength">読出し対象バイト数</param>
        /// <param name="option">ISO15693伝送制御</param>
        /// <param name="rwid">送受信コントローラＩＤ</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult ReadBytes(byte StartBlock, byte ReadLength, ISO15693Option option, byte rwid)
        {
            // Only the controller ID comes from the caller here.
            return ReadBytes(StartBlock, ReadLength, option, null, rwid, this.CmdTimeout);
        }

        /// <summary>バイト読み出しコマンド</summary>
        /// <param name="StartBlock">開始ブロック</param>
        /// <param name="ReadLength">読出し対象バイト数</param>
        /// <param name="option">ISO15693伝送制御</param>
        /// <param name="timeout">受信待ちタイムアウト([unit]ms)</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult ReadBytes(byte StartBlock, byte ReadLength, ISO15693Option option, ushort timeout)
        {
            // Only the timeout comes from the caller here.
            return ReadBytes(StartBlock, ReadLength, option, null, this.CMD_ADDR, timeout);
        }

        /// <summary>バイト読み出しコマンド</summary>
        /// <param name="StartBlock">開始ブロック</param>
        /// <param name="ReadLength">読出し対象バイト数</param>
        /// <param name="option">ISO15693伝送制御</param>
        /// <param name="uid">UID</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult ReadBytes(byte StartBlock, byte ReadLength, ISO15693Option option, byte[] uid)
        {
            // The caller's uid is used only for SpecifiedUID.
            return ReadBytes(StartBlock, ReadLength, option, uid, this.CMD_ADDR, this.CmdTimeout);
        }

        /// <summary>バイト読み出しコマンド</summary>
        /// <param name="StartBlock">開始ブロック</param>
        /// <param name="ReadLength">読出し対象バイト数</param>
        /// <param name="option">ISO15693伝送制御</param>
        /// <param name="uid">UID</param>
        /// <param name="rwid">送受信コントローラＩＤ</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult ReadBytes(byte StartBlock, byte ReadLength, ISO15693Option option, byte[] uid, byte rwid)
        {
            // Only the timeout is defaulted here.
            return ReadBytes(StartBlock, ReadLength, option, uid, rwid, this.CmdTimeout);
        }

        /// <summary>バイト読み出しコマンド</summary>
        /// <param name="StartBlock">開始ブロック</param>
        /// <param name="ReadLength">読出し対象バイト数</param>
        /// <param name="option">ISO15693伝送制御</param>
        /// <param name="uid">UID</param>
        /// <param name="timeout">受信待ちタイムアウト([unit]ms)</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult ReadBytes(byte StartBlock, byte ReadLength, ISO15693Option option, byte[] uid, ushort timeout)
        {
            // Only the controller ID is defaulted here.
            return ReadBytes(StartBlock, ReadLength, option, uid, this.CMD_ADDR, timeout);
        }

        /// <summary>バイト読み出しコマンド</summary>
        /// <param name="StartBlock">開始ブロック</param>
        /// <param name="ReadLength">読出し対象バイト数</param>
        /// <param name="option">ISO15693伝送制御</param>
        /// <param name="uid">UID</param>
        /// <param name="rwid">送受信コントローラＩＤ</param>
        /// <param name="timeout">受信待ちタイムアウト([unit]ms)</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult ReadBytes(byte StartBlock, byte ReadLength, ISO15693Option option, byte[] uid, byte rwid, ushort timeout)
        {
            // A disconnected controller gets Fail before any frame is built.
            if (!IsConnect)
                return TR3_CommandResult.Fail;

            try
            {
                List<byte> data = new List<byte>();
                int i = 0;

                // The payload is detail code, start block, byte count, option byte, then the
                // optional UID. Its layout matches ReadMultiBlock, but here the count is in bytes,
                // not blocks.
                data.Add((byte)TR3DetailCmdKind.ReadBytes);
                data.Add(StartBlock);
                // ReadLength is a byte, so at most 255 bytes can be requested; it is sent without
                // a range check.
                data.Add(ReadLength);
                data.Add(option.ToByte());
                // The UID field follows the shared rules: SpecifiedUID only, exactly UidLength
                // bytes, zero-padded, and all zeros for a null uid.
                if (option.UIDOption == RFID_UIDOption.SpecifiedUID)
                {
                    if (uid != null)
                    {
                        for (i = 0; i < staticValue.UidLength; i++)
                        {
                            if (i <= uid.Length - 1)
                            {
                                data.Add(uid[i]);
                            }
                            else
                            {
                                data.Add(0x00);
                            }
                        }
                    }
                    else
                    {
                        for (i = 0; i < staticValue.UidLength; i++)
                        {
                            data.Add(0x00);
                        }
                    }
                }

                // The frame is sent under the ReadBytes tag with the caller's timeout.
                byte[] readBytes = constructCmd(rwid, TR3CmdKind.ISO15693, data.ToArray());
                return SendCommand(TR3_SendCommand.ReadBytes, readBytes, timeout);
            }
            catch (Exception)
            {
                // Exceptions become the Exception result.
                return TR3_CommandResult.Exception;
            }
        }

        /// <summary>バイト書き込みコマンド</summary>
        /// <param name="BlockNo">ブロックＮＯ</param>
        /// <param name="WriteData">書き込みデータ</param>
        /// <param name="option">ISO15693伝送制御(option.UIDOption == LIST_UIDOption.SpecifiedUID の場合はUIDが必要)</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult WriteBytes(byte BlockNo, string WriteData, ISO15693Option option)
        {
            // String data is converted with functionGroup.SJISStringToByteArray and passed on as a
            // byte[]. The full overload then caps it at 242 or 250 bytes, depending on the UID
            // option, and does not pad it.
            return WriteBytes(BlockNo, functionGroup.SJISStringToByteArray(WriteData), option, null, this.CMD_ADDR, this.CmdTimeout);
        }

        /// <summary>バイト書き込みコマンド</summary>
        /// <param name="BlockNo">ブロックＮＯ</param>
        /// <param name="WriteData">書き込みデータ</param>
        /// <param name="option">ISO15693伝送制御(option.UIDOption == LIST_UIDOption.SpecifiedUID の場合はUIDが必要)</param>
        /// <param name="rwid">送受信コントローラＩＤ</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult WriteBytes(byte BlockNo, string WriteData, ISO15693Option option, byte rwid)
        {
            // Only the controller ID comes from the caller here.
            return WriteBytes(BlockNo, functionGroup.SJISStringToByteArray(WriteData), option, null, rwid, this.CmdTimeout);
        }

        /// <summary>バイト書き込みコマンド</summary>
        /// <param name="BlockNo">ブロックＮＯ</param>
        /// <param name="WriteData">書き込みデータ</param>
        /// <param name="option">ISO15693伝送制御(option.UIDOption == LIST_UIDOption.SpecifiedUID の場合はUIDが必要)</param>
        /// <param name="timeout">受信待ちタイムアウト([unit]ms)</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult WriteBytes(byte BlockNo, string WriteData, ISO15693Option option, ushort timeout)
        {
            // Only the timeout comes from the caller here.
            return WriteBytes(BlockNo, functionGroup.SJISStringToByteArray(WriteData), option, null, this.CMD_ADDR, timeout);
        }

        /// <summary>バイト書き込みコマンド</summary>
        /// <param name="BlockNo">ブロックＮＯ</param>
        /// <param name="WriteData">書き込みデータ</param>
        /// <param name="option">ISO15693伝送制御(option.UIDOption == LIST_UIDOption.SpecifiedUID の場合はUIDが必要)</param>
        /// <param name="uid">UID</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult WriteBytes(byte BlockNo, string WriteData, ISO15693Option option, byte[] uid)
        {
            // The caller's uid affects the frame only for SpecifiedUID, and that option also
            // lowers the data cap to 242 bytes.
            return WriteBytes(BlockNo, functionGroup.SJISStringToByteArray(WriteData), option, uid, this.CMD_ADDR, this.CmdTimeout);
        }

        /// <summary>バイト書き込みコマンド</summary>
        /// <param name="BlockNo">ブロックＮＯ</param>
        /// <param name="WriteData">書き込みデータ</param>
        /// <param name="option">ISO15693伝送制御(option.UIDOption == LIST_UIDOption.SpecifiedUID の場合はUIDが必要)</param>
        /// <param name="uid">UID</param>
        /// <param name="rwid">送受信コントローラＩＤ</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult WriteBytes(byte BlockNo, string WriteData, ISO15693Option option, byte[] uid, byte rwid)
        {
            // Only the timeout is defaulted here.
            return WriteBytes(BlockNo, functionGroup.SJISStringToByteArray(WriteData), option, uid, rwid, this.CmdTimeout);
        }

        /// <summary>バイト書き込みコマンド</summary>
        /// <param name="BlockNo">ブロックＮＯ</param>
        /// <param name="WriteData">書き込みデータ</param>
        /// <param name="option">ISO15693伝送制御(option.UIDOption == LIST_UIDOption.SpecifiedUID の場合はUIDが必要)</param>
        /// <param name="uid">UID</param>
        /// <param name="timeout">受信待ちタイムアウト([unit]ms)</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult WriteBytes(byte BlockNo, string WriteData, ISO15693Option option, byte[] uid, ushort timeout)
        {
            // Only the controller ID is defaulted here.
            return WriteBytes(BlockNo, functionGroup.SJISStringToByteArray(WriteData), option, uid, this.CMD_ADDR, timeout);
        }

        /// <summary>バイト書き込みコマンド</summary>
        /// <param name="BlockNo">ブロックＮＯ</param>
        /// <param name="WriteData">書き込みデータ</param>
        /// <param name="option">ISO15693伝送制御(option.UIDOption == LIST_UIDOption.SpecifiedUID の場合はUIDが必要)</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult WriteBytes(byte BlockNo, byte[] WriteData, ISO15693Option option)
        {
            // The byte[] overloads pass the array as is; a null array leads to the Exception
            // result in the full overload.
            return WriteBytes(BlockNo, WriteData, option, null, this.CMD_ADDR, this.CmdTimeout);
        }

        /// <summary>バイト書き込みコマンド</summary>
        /// <param name="BlockNo">ブロックＮＯ</param>
        /// <param name="WriteData">書き込みデータ</param>
        /// <param name="option">ISO15693伝送制御(option.UIDOption == LIST_UIDOption.SpecifiedUID の場合はUIDが必要)</param>
        /// <param name="rwid">送受信コントローラＩＤ</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult WriteBytes(byte BlockNo, byte[] WriteData, ISO15693Option option, byte rwid)
        {
            // Only the controller ID comes from the caller here.
            return WriteBytes(BlockNo, WriteData, option, null, rwid, this.CmdTimeout);
        }

        /// <summary>バイト書き込みコマンド</summary>
        /// <param name="BlockNo">ブロックＮＯ</param>
        /// <param name="WriteData">書き込みデータ</param>
        /// <param name="option">ISO15693伝送制御(option.UIDOption == LIST_UIDOption.SpecifiedUID の場合はUIDが必要)</param>
        /// <param name="timeout">受信待ちタイムアウト([unit]ms)</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult WriteBytes(byte BlockNo, byte[] WriteData, ISO15693Option option, ushort timeout)
        {
            // Only the timeout comes from the caller here.
            return WriteBytes(BlockNo, WriteData, option, null, this.CMD_ADDR, timeout);
        }

        /// <summary>バイト書き込みコマンド</summary>
        /// <param name="BlockNo">ブロックＮＯ</param>
        /// <param name="WriteData">書き込みデータ</param>
        /// <param name="option">ISO15693伝送制御(option.UIDOption == LIST_UIDOption.SpecifiedUID の場合はUIDが必要)</param>
        /// <param name="uid">UID</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult WriteBytes(byte BlockNo, byte[] WriteData, ISO15693Option option, byte[] uid)
        {
            // The caller's uid is used only for SpecifiedUID.
            return WriteBytes(BlockNo, WriteData, option, uid, this.CMD_ADDR, this.CmdTimeout);
        }

        /// <summary>バイト書き込みコマンド</summary>
        /// <param name="BlockNo">ブロックＮＯ</param>
        /// <param name="WriteData">書き込みデータ</param>
        /// <param name="option">ISO15693伝送制御(option.UIDOption == LIST_UIDOption.SpecifiedUID の場合はUIDが必要)</param>
        /// <param name="uid">UID</param>
        /// <param name="rwid">送受信コントローラＩＤ</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult WriteBytes(byte BlockNo, byte[] WriteData, ISO15693Option option, byte[] uid, byte rwid)
        {
            // Only the timeout is defaulted here.
            return WriteBytes(BlockNo, WriteData, option, uid, rwid, this.CmdTimeout);
        }

        /// <summary>バイト書き込みコマンド</summary>
        /// <param name="BlockNo">ブロックＮＯ</param>
        /// <param name="WriteData">書き込みデータ</param>
        /// <param name="option">ISO15693伝送制御(option.UIDOption == LIST_UIDOption.SpecifiedUID の場合はUIDが必要)</param>
        /// <param name="uid">UID</param>
        /// <param name="timeout">受信待ちタイムアウト([unit]ms)</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult WriteBytes(byte BlockNo, byte[] WriteData, ISO15693Option option, byte[] uid, ushort timeout)
        {
            // Only the controller ID is defaulted here.
            return WriteBytes(BlockNo, WriteData, option, uid, this.CMD_ADDR, timeout);
        }

        /// <summary>バイト書き込みコマンド</summary>
        /// <param name="BlockNo">ブロックＮＯ</param>
        /// <param name="WriteData">書き込みデータ</param>
        /// <param name="option">ISO15693伝送制御(option.UIDOption == LIST_UIDOption.SpecifiedUID の場合はUIDが必要)</param>
        /// <param name="uid">UID</param>
        /// <param name="rwid">送受信コントローラＩＤ</param>
        /// <param name="timeout">受信待ちタイムアウト([unit]ms)</param>
        /// <returns>実行結果</returns>
        public TR3_CommandResult WriteBytes(byte BlockNo, byte[] WriteData, ISO15693Option option, byte[] uid, byte rwid, ushort timeout)
        {
            // A disconnected controller gets Fail before WriteData is inspected.
            if (!IsConnect)
                return TR3_CommandResult.Fail;

            try
            {
                List<byte> data = new List<byte>();
                int i = 0;

                // The payload is detail code, block number, a length byte, the data bytes, the
                // option byte, then the optional UID. Unlike WriteSingleBlock, the data is
                // length-prefixed rather than padded to BlockSize.
                data.Add((byte)TR3DetailCmdKind.WriteBytes);
                data.Add(BlockNo);
                // The data cap depends on the UID option: 242 bytes when a UID will be appended
                // and 250 bytes otherwise.
                if (option.UIDOption == RFID_UIDOption.SpecifiedUID)
                {
                    // Longer data is cut to the cap without an error. A 300-byte array with
                    // SpecifiedUID sends length 242 followed by bytes 0 to 241, and bytes 242 to
                    // 299 are dropped.
                    if (WriteData.Length > 242)
                    {
                        data.Add((byte)242);
                        for (i = 0; i < 242; i++)
                        {
                            data.Add(WriteData[i]);
                        }
                    }
                    else
                    {
                        // Because this branch only runs when Length is at most 242, the cast to
                        // byte keeps the exact length; an empty array sends a length of 0 and no
                        // data bytes.
                        data.Add((byte)WriteData.Length);
                        for (i = 0; i < WriteData.Length; i++)
                        {
                            data.Add(WriteData[i]);
                        }
                    }
                }
                else
                {
                    // Without SpecifiedUID the cap is 250. For example, 260 bytes are sent as
                    // length 250 plus the first 250 bytes.
                    if (WriteData.Length > 250)
                    {
                        data.Add((byte)250);
                        for (i = 0; i < 250; i++)
                        {
                            data.Add(WriteData[i]);
                        }
                    }
                    else
                    {
                        // Here Length is at most 250, so the byte cast is exact.
                        data.Add((byte)WriteData.Length);
                        for (i = 0; i < WriteData.Length; i++)
                        {
                            data.Add(WriteData[i]);
                        }
                    }
                }
                // The option byte comes after the variable-length data, so its position in the
                // frame moves with the data length.
                data.Add(option.ToByte());
                // The UID field follows the shared rules: exactly UidLength bytes, zero-padded or
                // truncated, and all zeros for a null uid.
                if (option.UIDOption == RFID_UIDOption.SpecifiedUID)
                {
                    if (uid != null)
                    {
                        for (i = 0; i < staticValue.UidLength; i++)
                        {
                            if (i <= uid.Length - 1)
                            {
                                data.Add(uid[i]);
                            }
                            else
                            {
                                data.Add(0x00);
                            }
                        }
                    }
                    else
                    {
                        for (i = 0; i < staticValue.UidLength; i++)
                        {
                            data.Add(0x00);
                        }
                    }
                }

                // The frame is sent under the WriteBytes tag with the caller's timeout.
                byte[] writeBytes = constructCmd(rwid, TR3CmdKind.ISO15693, data.ToArray());
                return SendCommand(TR3_SendCommand.WriteBytes, writeBytes, timeout);
            }
            catch (Exception)
            {
                // Exceptions, including a null WriteData, become the Exception result.
                return TR3_CommandResult.Exception;
            }
        }

        /// <summary>シンプルモードのリードコマンド送信</summary>
        /// <returns>実行結果</returns>
        /// <remarks>ダイレクトコマンドのみ</remarks>
        public TR3_CommandResult SimpleRead()
        {
            // The parameterless form sends to CMD_ADDR; SimpleRead has no timeout parameter in
            // either overload.
            return SimpleRead(this.CMD_ADDR);
        }

        /// <summary>シンプルモードのリードコマンド送信</summary>
        /// <param name="rwid">送受信コントローラＩＤ</param>
        /// <returns>実行結果</returns>
        /// <remarks>ダイレクトコマンドのみ</remarks>
        public TR3_CommandResult SimpleRead(byte rwid)
        {
            // A disconnected controller gets Fail before any frame is built.
            if (!IsConnect)
                return TR3_CommandResult.Fail;

            try
            {
                // Simple read has no payload: constructCmd gets null data and the
                // SimpleReadForSend kind instead of ISO15693.
                byte[] simpleRead = constructCmd(rwid, TR3CmdKind.SimpleReadForSend, null);
                // Like Inventory2, this path raises TR3SendCmd with the raw frame itself, because
                // it does not go through SendCommand.
                if (TR3SendCmd != null)
                {
                    TR3SendCmd(this, simpleRead);
                }

                // The waiter is tagged and its ExitTimer flag cleared before sending, so the wait
                // below reacts only to a reply to this frame.
                m_Waiter.SendCmd = TR3_SendCommand.SimpleReadForSend;
                m_Waiter.ExitTimer = false;

                // A failed serial send returns Fail without any wait.
                if (mobj_commTR3Serial.SendCommand(simpleRead))
                {
                    // Unlike Inventory2, this path uses m_Waiter.Wait. A missing reply is reported
                    // as Timeout. The wait uses p_CmdTimeout, and no timeout parameter is taken.
                    if (!m_Waiter.Wait(this.p_CmdTimeout))
                    {
                        return TR3_CommandResult.Timeout;
                    }
                }
                else
                {
                    return TR3_CommandResult.Fail;
                }

                // A NACK reply ends the call at once; any other received kind goes on to the
                // settle wait below.
                if (m_Waiter.RecvCmd == TR3CmdKind.NACK)
                {
                    return TR3_CommandResult.NACK;
                }

                // After a reply that is not a NACK, the method keeps pumping messages until the
                // m_chkWaitTimerSR check with a 200 ms limit reports done, and only then returns
                // ACK.
                while (true)
                {
                    Application.DoEvents();
                    if (m_chkWaitTimerSR.ChkWait(chkWaitTimer.TimerType.Wait, 200))
                        break;
                }

                // ACK here means the reply was not a NACK and the settle wait has ended.
                return TR3_CommandResult.ACK;
            }
            catch (Exception)
            {
                // Exceptions become the Exception result.
                return TR3_CommandResult.Exception;
            }
        }

        /// <summary>シンプルモードのライトコマンド送信</summary>
        /// <param name="WriteData">書き込みデータ</param>
        /// <returns>実行結果</returns>
        /// <remarks>ダイレクトコマンドのみ</remarks>
        public TR3_CommandResult SimpleWrite(string WriteData)
        {
            // Simple write text is converted with functionGroup.SJISStringToByteArray and passed
            // to the three-argument byte[] overload with CMD_ADDR and CmdTimeout.
            return SimpleWrite(functionGroup.SJISStringToByteArray(WriteData), this.CMD_ADDR, this.CmdTimeout);
        }

        /// <summary>
        /// Converts the text the same way and sends it to the given controller ID with the
        /// CmdTimeout wait.
        /// </summary>
        public TR3_CommandResult SimpleWrite(string WriteData, byte rwid)
        {
            // The conversion happens before the call, so its result, not the string, is what the
            // byte[] overload receives.
            return SimpleWrite(functionGroup.SJISStringToByteArray(WriteData), rwid, this.CmdTimeout);
        }

        /// <summary>
        /// Converts the text and sends it to CMD_ADDR with the caller's timeout.
        /// </summary>
        public TR3_CommandResult SimpleWrite(string WriteData, ushort timeout)
        {
            return SimpleWrite(functionGroup.SJISStringToByteArray(WriteData), this.CMD_ADDR, timeout);
        }

        /// <summary>
        /// Sends the given bytes to CMD_ADDR with the CmdTimeout wait.
        /// </summary>
        public TR3_CommandResult SimpleWrite(byte[] WriteData)
        {
            return SimpleWrite(WriteData, this.CMD_ADDR, this.CmdTimeout);
        }

        /// <summary>
        /// Sends the given bytes to the given controller ID with the CmdTimeout wait.
        /// </summary>
        public TR3_CommandResult SimpleWrite(byte[] WriteData, byte rwid)
        {
            return SimpleWrite(WriteData, rwid, this.CmdTimeout);
        }

        /// <summary>
        /// Sends the given bytes to CMD_ADDR with the caller's timeout.
        /// </summary>
        public TR3_CommandResult SimpleWrite(byte[] WriteData, ushort timeout)
        {
            return SimpleWrite(WriteData, this.CMD_ADDR, timeout);
        }
    }
}
