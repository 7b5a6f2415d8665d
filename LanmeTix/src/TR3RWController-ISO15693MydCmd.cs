/*
 * Builds the byte payloads for a group of reader/writer commands and hands each one to
 * constructCmd and then SendCommand on this TR3RWController. The commands are a raw SimpleWrite,
 * the ISO15693 repeated read, two-block write and lock, kill, password single-block write, the Myd
 * read and write, and an EEPROM byte read. Each command has a family of overloads that fill a
 * missing rwid from CMD_ADDR and a missing timeout from CmdTimeout, then call the one overload
 * that takes every argument. That full overload returns Fail without building anything when
 * IsConnect is false. Otherwise it appends fields to a List<Byte> in a fixed order, wraps them
 * with constructCmd using rwid and a command kind, and returns what SendCommand gives for the
 * matching TR3_SendCommand id. Anything thrown while the payload is built or sent is caught there
 * and reported only as TR3_CommandResult.Exception.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using LanmeTix._internal;

namespace LanmeTix
{
    /// <summary>
    /// RWコントローラクラス
    /// </summary>
    public partial class TR3RWController
    {
        # region "その他コマンド"
        /// <summary>
        /// その他コマンド
        /// </summary>
        /// <param name="WriteData">書き込みデータ（ドライバ側で2バイトlittleEndianの長さを省略して送る）</param>
        /// <param name="rwid">RW固有の識別ID 0x00～0xFE:ID指定、0xFF:ブロードキャスト</param>
        /// <param name="timeout">コマンドのタイムアウト時間を指定する</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult SimpleWrite(Byte[] WriteData, Byte rwid, UInt16 timeout)
        {
            // 切断している場合
            if (!IsConnect)
            {
                // Nothing is built or sent while disconnected, and callers can tell this case
                // apart from a thrown exception by Fail versus Exception.
                return TR3_CommandResult.Fail;
            }

            // Everything from here, including constructCmd and SendCommand, runs inside the try. A
            // null WriteData (its Length is read below) or a failure while sending therefore ends
            // up as TR3_CommandResult.Exception instead of reaching the caller.
            try
            {
                // cmd collects the payload, and maxSize ends up as the number of WriteData bytes
                // copied, which is never more than 0xF9.
                List<Byte> cmd = new List<byte>();
                int maxSize;
                Byte[] cmdByte;

                {
                    int i;

                    // The payload always starts with four zero bytes added before any data, so the
                    // caller's bytes begin at payload offset 4.
                    cmd.Add(0x00);
                    cmd.Add(0x00);
                    cmd.Add(0x00);
                    cmd.Add(0x00);

                    // Both branches copy the leading min(WriteData.Length, 0xF9) bytes and differ
                    // only in the bound. A 10-byte array gives a payload of 4 + 10 = 14 bytes. A
                    // 300-byte array contributes only its first 249 (0xF9) bytes, giving 253
                    // bytes, and the remaining 51 are not sent.
                    if (WriteData.Length <= 0xF9)
                    {
                        // An empty array leaves maxSize at 0, so the payload is just the four
                        // leading zeros.
                        maxSize = WriteData.Length;
                        // データをコマンドに格納する
                        for (i = 0; i < maxSize; ++i)
                        {
                            cmd.Add(WriteData[i]);
                        }
                    }
                    else
                    {
                        // Bytes from index 0xF9 onward are not sent, and the call still returns
                        // whatever SendCommand reports for the shortened payload.
                        maxSize = 0xF9;
                        // データをコマンドに格納する
                        for (i = 0; i < maxSize; ++i)
                        {
                            cmd.Add(WriteData[i]);
                        }
                    }
                }

                // SimpleWrite is wrapped with its own TR3CmdKind, whereas every worker in the
                // ISO15693 and Myd regions below uses TR3CmdKind.ISO15693. rwid is passed through
                // unchanged, including the broadcast value 0xFF named in the parameter docs.
                cmdByte = constructCmd(rwid, TR3CmdKind.SimpleWrite, cmd.ToArray());

                // The result comes straight from SendCommand with the given timeout, and this
                // method adds no interpretation of it.
                return SendCommand(TR3_SendCommand.SimpleWrite, cmdByte, timeout);
            }
            catch (Exception e)
            {
                if (e != null)
                {
                    e = null;
                }
            }

            // Reached only when the try body threw. The caught exception is discarded, so the
            // caller gets no message or stack trace, only this value.
            return TR3_CommandResult.Exception;
        }
        # endregion

        #region "ISO15693用 コマンド"

        /// <summary>
        /// 繰り返しリードコマンド
        /// </summary>
        /// <param name="param">パラメータ</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult RDLoopCmd(RDLoopCmdInfo param)
        {
            // param is read here, outside any try, so a null RDLoopCmdInfo throws
            // NullReferenceException to the caller instead of returning
            // TR3_CommandResult.Exception. rwid defaults to CMD_ADDR and timeout to CmdTimeout,
            // both read at call time.
            return this.RDLoopCmd(param.MoveMode, param.StartBlock, param.ReadByteLength, param.AFIOption, param.AFI, this.CMD_ADDR, this.CmdTimeout);
        }
        /// <summary>
        /// 繰り返しリードコマンド
        /// </summary>
        /// <param name="param">パラメータ</param>
        /// <param name="rwid">RW固有の識別ID 0x00～0xFE:ID指定、0xFF:ブロードキャスト</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult RDLoopCmd(RDLoopCmdInfo param, Byte rwid)
        {
            // Overload choice between this Byte rwid form and the UInt16 timeout form depends on
            // the argument. For an integer constant that fits in a Byte, C# prefers Byte, so
            // RDLoopCmd(p, 200) targets reader 200 with the default timeout, while RDLoopCmd(p,
            // 300) means a timeout of 300 for CMD_ADDR.
            return this.RDLoopCmd(param.MoveMode, param.StartBlock, param.ReadByteLength, param.AFIOption, param.AFI, rwid, this.CmdTimeout);
        }
        /// <summary>
        /// 繰り返しリードコマンド
        /// </summary>
        /// <param name="param">パラメータ</param>
        /// <param name="timeout">コマンドのタイムアウト時間を指定する</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult RDLoopCmd(RDLoopCmdInfo param, UInt16 timeout)
        {
            // A timeout constant of 255 or less binds to the Byte rwid overload above unless it is
            // cast to UInt16 or held in a UInt16 variable.
            return this.RDLoopCmd(param.MoveMode, param.StartBlock, param.ReadByteLength, param.AFIOption, param.AFI, this.CMD_ADDR, timeout);
        }
        /// <summary>
        /// 繰り返しリードコマンド
        /// </summary>
        /// <param name="MoveMode">探索モード</param>
        /// <param name="StartBlock">タグ内のデータ開始アドレス</param>
        /// <param name="ReadByteLength">リードデータバイト長</param>
        /// <param name="AFIOption">AFIオプション</param>
        /// <param name="AFI">抽出コード</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult RDLoopCmd(TR3_MoveMode MoveMode, Byte StartBlock, Byte ReadByteLength, RFID_AFIOption AFIOption, Byte AFI)
        {
            // Same defaults as the RDLoopCmdInfo forms, but the values come straight from the
            // arguments, all of which are value types, so nothing here can be null.
            return this.RDLoopCmd(MoveMode, StartBlock, ReadByteLength, AFIOption, AFI, this.CMD_ADDR, this.CmdTimeout);
        }
        /// <summary>
        /// 繰り返しリードコマンド
        /// </summary>
        /// <param name="MoveMode">探索モード</param>
        /// <param name="StartBlock">タグ内のデータ開始アドレス</param>
        /// <param name="ReadByteLength">リードデータバイト長</param>
        /// <param name="AFIOption">AFIオプション</param>
        /// <param name="AFI">抽出コード</param>
        /// <param name="rwid">RW固有の識別ID 0x00～0xFE:ID指定、0xFF:ブロードキャスト</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult RDLoopCmd(TR3_MoveMode MoveMode, Byte StartBlock, Byte ReadByteLength, RFID_AFIOption AFIOption, Byte AFI, Byte rwid)
        {
            // Passes rwid through and fills only the timeout from CmdTimeout.
            return this.RDLoopCmd(MoveMode, StartBlock, ReadByteLength, AFIOption, AFI, rwid, this.CmdTimeout);
        }
        /// <summary>
        /// 繰り返しリードコマンド
        /// </summary>
        /// <param name="MoveMode">探索モード</param>
        /// <param name="StartBlock">タグ内のデータ開始アドレス</param>
        /// <param name="ReadByteLength">リードデータバイト長</param>
        /// <param name="AFIOption">AFIオプション</param>
        /// <param name="AFI">抽出コード</param>
        /// <param name="timeout">コマンドのタイムアウト時間を指定する</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult RDLoopCmd(TR3_MoveMode MoveMode, Byte StartBlock, Byte ReadByteLength, RFID_AFIOption AFIOption, Byte AFI, UInt16 timeout)
        {
            // Fills only rwid from CMD_ADDR, and the same small-constant rule sends values up to
            // 255 to the rwid overload instead.
            return this.RDLoopCmd(MoveMode, StartBlock, ReadByteLength, AFIOption, AFI, this.CMD_ADDR, timeout);
        }
        /// <summary>
        /// 繰り返しリードコマンド
        /// </summary>
        /// <param name="MoveMode">探索モード</param>
        /// <param name="StartBlock">タグ内のデータ開始アドレス</param>
        /// <param name="ReadByteLength">リードデータバイト長</param>
        /// <param name="AFIOption">AFIオプション</param>
        /// <param name="AFI">抽出コード</param>
        /// <param name="rwid">RW固有の識別ID 0x00～0xFE:ID指定、0xFF:ブロードキャスト</param>
        /// <param name="timeout">コマンドのタイムアウト時間を指定する</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult RDLoopCmd(TR3_MoveMode MoveMode, Byte StartBlock, Byte ReadByteLength, RFID_AFIOption AFIOption, Byte AFI, Byte rwid, UInt16 timeout)
        {
            // 切断している場合
            if (!IsConnect)
            {
                // Disconnected, so the method returns before the payload is built.
                return TR3_CommandResult.Fail;
            }

            try
            {
                // The payload is always six bytes: command code, mode byte, ISO15693 option byte,
                // StartBlock, ReadByteLength and AFI. No UID field is ever appended by this
                // method.
                Byte option = 0x00;
                List<Byte> cmd = new List<byte>();
                Byte[] cmdByte;

                // コマンドコード
                cmd.Add((byte)TR3DetailCmdKind.RDLOOPCmd);

                // 探索モード、アンチコリジョン対象タグ、変調方式、データレート
                option = 0x00;
                // option starts at zero and only MoveMode is ORed in, so the byte carries
                // MoveMode's numeric value unchanged. Any other bits the comment above lists
                // (anti-collision target, modulation, data rate) are zero unless MoveMode's own
                // value sets them.
                option |= ((Byte)MoveMode);
                cmd.Add(option);

                // ISO15693オプション
                ISO15693Option opt = new ISO15693Option();
                // A fresh ISO15693Option is used and only its AFIOption is set. All its other
                // settings are whatever its constructor leaves, so this method offers no way to
                // choose them.
                opt.AFIOption = AFIOption;
                // The AFI byte appended after StartBlock and ReadByteLength is forced to 0 when
                // AFIOption is Disable, whatever AFI was passed. For any other AFIOption the AFI
                // argument goes out as given.
                cmd.Add(opt.ToByte());

                //　StartBlock
                cmd.Add(StartBlock);

                // ReadByteLength
                cmd.Add(ReadByteLength);

                // AFI
                cmd.Add((Byte)((AFIOption == RFID_AFIOption.Disable) ? 0 : AFI));

                // Wrapped as TR3CmdKind.ISO15693 with the detail code as the first payload byte.
                // The ISO15693 and Myd workers in this file all share this outer kind and differ
                // by that first byte and the fields after it.
                cmdByte = constructCmd(rwid, TR3CmdKind.ISO15693, cmd.ToArray());

                // TR3_SendCommand.RDLoopCmd tells SendCommand which command is being issued, and
                // its result is passed back untouched.
                return SendCommand(TR3_SendCommand.RDLoopCmd, cmdByte, timeout);
            }
            catch (Exception e)
            {
                if (e != null)
                {
                    e = null;
                }
            }

            // Only reached after an exception inside the try, and the exception object itself is
            // dropped.
            return TR3_CommandResult.Exception;
        }

        /// <summary>
        /// 2ブロック書込コマンド
        /// </summary>
        /// <param name="BlockNo">書込ブロックNo</param>
        /// <param name="WriteData">書込データ</param>
        /// <param name="option">オプション</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Write2Blocks(Byte BlockNo, String WriteData, ISO15693WriteOption option)
        {
            // WriteData goes through functionGroup.SJISStringToByteArray here, before the worker's
            // try, so anything that call throws reaches the caller directly. The resulting bytes
            // are then padded or cut to 8 like any array. A call such as Write2Blocks(1, null,
            // opt) does not compile, because null fits the String and Byte[] overloads equally.
            return this.Write2Blocks(BlockNo, functionGroup.SJISStringToByteArray(WriteData), option, null, this.CMD_ADDR, this.CmdTimeout);
        }
        /// <summary>
        /// 2ブロック書込コマンド
        /// </summary>
        /// <param name="BlockNo">書込ブロックNo</param>
        /// <param name="WriteData">書込データ</param>
        /// <param name="option">オプション</param>
        /// <param name="rwid">RW固有の識別ID 0x00～0xFE:ID指定、0xFF:ブロードキャスト</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Write2Blocks(Byte BlockNo, String WriteData, ISO15693WriteOption option, Byte rwid)
        {
            // uid is passed as null, which matters only if option selects SpecifiedUID; in that
            // case UidLength zero bytes are sent as the UID.
            return this.Write2Blocks(BlockNo, functionGroup.SJISStringToByteArray(WriteData), option, null, rwid, this.CmdTimeout);
        }
        /// <summary>
        /// 2ブロック書込コマンド
        /// </summary>
        /// <param name="BlockNo">書込ブロックNo</param>
        /// <param name="WriteData">書込データ</param>
        /// <param name="option">オプション</param>
        /// <param name="timeout">コマンドのタイムアウト時間を指定する</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Write2Blocks(Byte BlockNo, String WriteData, ISO15693WriteOption option, UInt16 timeout)
        {
            // An integer constant that fits in a Byte picks the rwid overload above instead of
            // this one, so cast to UInt16 to set a short timeout.
            return this.Write2Blocks(BlockNo, functionGroup.SJISStringToByteArray(WriteData), option, null, this.CMD_ADDR, timeout);
        }
        /// <summary>
        /// 2ブロック書込コマンド
        /// </summary>
        /// <param name="BlockNo">書込ブロックNo</param>
        /// <param name="WriteData">書込データ</param>
        /// <param name="option">オプション</param>
        /// <param name="uid">UID</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Write2Blocks(Byte BlockNo, String WriteData, ISO15693WriteOption option, Byte[] uid)
        {
            // uid is used only when option.UIDOption is SpecifiedUID and is otherwise ignored by
            // the worker.
            return this.Write2Blocks(BlockNo, functionGroup.SJISStringToByteArray(WriteData), option, uid, this.CMD_ADDR, this.CmdTimeout);
        }
        /// <summary>
        /// 2ブロック書込コマンド
        /// </summary>
        /// <param name="BlockNo">書込ブロックNo</param>
        /// <param name="WriteData">書込データ</param>
        /// <param name="option">オプション</param>
        /// <param name="uid">UID</param>
        /// <param name="rwid">RW固有の識別ID 0x00～0xFE:ID指定、0xFF:ブロードキャスト</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Write2Blocks(Byte BlockNo, String WriteData, ISO15693WriteOption option, Byte[] uid, Byte rwid)
        {
            // Explicit uid and rwid, with timeout taken from CmdTimeout.
            return this.Write2Blocks(BlockNo, functionGroup.SJISStringToByteArray(WriteData), option, uid, rwid, this.CmdTimeout);
        }
        /// <summary>
        /// 2ブロック書込コマンド
        /// </summary>
        /// <param name="BlockNo">書込ブロックNo</param>
        /// <param name="WriteData">書込データ</param>
        /// <param name="option">オプション</param>
        /// <param name="uid">UID</param>
        /// <param name="timeout">コマンドのタイムアウト時間を指定する</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Write2Blocks(Byte BlockNo, String WriteData, ISO15693WriteOption option, Byte[] uid, UInt16 timeout)
        {
            // Explicit uid and timeout, with rwid taken from CMD_ADDR.
            return this.Write2Blocks(BlockNo, functionGroup.SJISStringToByteArray(WriteData), option, uid, this.CMD_ADDR, timeout);
        }
        /// <summary>
        /// 2ブロック書込コマンド
        /// </summary>
        /// <param name="BlockNo">書込ブロックNo</param>
        /// <param name="WriteData">書込データ</param>
        /// <param name="option">オプション</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Write2Blocks(Byte BlockNo, Byte[] WriteData, ISO15693WriteOption option)
        {
            // The Byte[] form passes the array on unchanged, and the worker only reads it.
            return this.Write2Blocks(BlockNo, WriteData, option, null, this.CMD_ADDR, this.CmdTimeout);
        }
        /// <summary>
        /// 2ブロック書込コマンド
        /// </summary>
        /// <param name="BlockNo">書込ブロックNo</param>
        /// <param name="WriteData">書込データ</param>
        /// <param name="option">オプション</param>
        /// <param name="rwid">RW固有の識別ID 0x00～0xFE:ID指定、0xFF:ブロードキャスト</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Write2Blocks(Byte BlockNo, Byte[] WriteData, ISO15693WriteOption option, Byte rwid)
        {
            // No uid, explicit rwid, and the default timeout.
            return this.Write2Blocks(BlockNo, WriteData, option, null, rwid, this.CmdTimeout);
        }
        /// <summary>
        /// 2ブロック書込コマンド
        /// </summary>
        /// <param name="BlockNo">書込ブロックNo</param>
        /// <param name="WriteData">書込データ</param>
        /// <param name="option">オプション</param>
        /// <param name="timeout">コマンドのタイムアウト時間を指定する</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Write2Blocks(Byte BlockNo, Byte[] WriteData, ISO15693WriteOption option, UInt16 timeout)
        {
            // Same Byte-versus-UInt16 rule: Write2Blocks(1, data, opt, 100) addresses reader 100,
            // while 1000 is taken as a timeout for CMD_ADDR.
            return this.Write2Blocks(BlockNo, WriteData, option, null, this.CMD_ADDR, timeout);
        }
        /// <summary>
        /// 2ブロック書込コマンド
        /// </summary>
        /// <param name="BlockNo">書込ブロックNo</param>
        /// <param name="WriteData">書込データ</param>
        /// <param name="option">オプション</param>
        /// <param name="uid">UID</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Write2Blocks(Byte BlockNo, Byte[] WriteData, ISO15693WriteOption option, Byte[] uid)
        {
            // Write2Blocks(1, data, opt, null) resolves here, since among the four-argument Byte[]
            // overloads null converts only to the Byte[] uid parameter.
            return this.Write2Blocks(BlockNo, WriteData, option, uid, this.CMD_ADDR, this.CmdTimeout);
        }
        /// <summary>
        /// 2ブロック書込コマンド
        /// </summary>
        /// <param name="BlockNo">書込ブロックNo</param>
        /// <param name="WriteData">書込データ</param>
        /// <param name="option">オプション</param>
        /// <param name="uid">UID</param>
        /// <param name="rwid">RW固有の識別ID 0x00～0xFE:ID指定、0xFF:ブロードキャスト</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Write2Blocks(Byte BlockNo, Byte[] WriteData, ISO15693WriteOption option, Byte[] uid, Byte rwid)
        {
            // Explicit uid and rwid, with timeout from CmdTimeout.
            return this.Write2Blocks(BlockNo, WriteData, option, uid, rwid, this.CmdTimeout);
        }
        /// <summary>
        /// 2ブロック書込コマンド
        /// </summary>
        /// <param name="BlockNo">書込ブロックNo</param>
        /// <param name="WriteData">書込データ</param>
        /// <param name="option">オプション</param>
        /// <param name="uid">UID</param>
        /// <param name="timeout">コマンドのタイムアウト時間を指定する</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Write2Blocks(Byte BlockNo, Byte[] WriteData, ISO15693WriteOption option, Byte[] uid, UInt16 timeout)
        {
            // Explicit uid and timeout, with rwid from CMD_ADDR.
            return this.Write2Blocks(BlockNo, WriteData, option, uid, this.CMD_ADDR, timeout);
        }
        /// <summary>
        /// 2ブロック書込コマンド
        /// </summary>
        /// <param name="BlockNo">書込ブロックNo</param>
        /// <param name="WriteData">書込データ</param>
        /// <param name="option">オプション</param>
        /// <param name="uid">UID</param>
        /// <param name="rwid">RW固有の識別ID 0x00～0xFE:ID指定、0xFF:ブロードキャスト</param>
        /// <param name="timeout">コマンドのタイムアウト時間を指定する</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Write2Blocks(Byte BlockNo, Byte[] WriteData, ISO15693WriteOption option, Byte[] uid, Byte rwid, UInt16 timeout)
        {
            // 切断している場合
            if (!IsConnect)
            {
                // Disconnected, so Fail is returned with nothing built.
                return TR3_CommandResult.Fail;
            }

            try
            {
                // Payload order is command code, BlockNo, exactly 8 data bytes, option byte, then
                // UidLength UID bytes only when SpecifiedUID is chosen. With a 3-byte WriteData
                // and no specified UID that is 1 + 1 + 8 + 1 = 11 bytes.
                List<Byte> cmd = new List<byte>();
                Byte[] cmdByte;

                // コマンドコード
                cmd.Add((byte)TR3DetailCmdKind.Write2Blocks);

                // BlockNo
                cmd.Add(BlockNo);

                // WriteData
                {
                    int i;
                    // The data field is fixed at 8 bytes regardless of WriteData.Length. A 3-byte
                    // array becomes those 3 bytes plus 5 zeros, and a 12-byte array is cut to its
                    // first 8. A null array throws here and is reported as Exception.
                    for (i = 0; i < 8; i++)
                    {
                        // i > Length - 1 is the same test as i >= Length. For an empty array
                        // Length - 1 is -1, so all 8 data bytes are zero.
                        if (i > WriteData.Length - 1)
                        {
                            cmd.Add(0x00);
                        }
                        else
                        {
                            cmd.Add(WriteData[i]);
                        }
                    }
                }

                // ISO15693オプション
                cmd.Add(option.ToByte());

                // UID
                if (option.UIDOption == RFID_UIDOption.SpecifiedUID)
                {
                    // The UID field exists only for SpecifiedUID, so for any other UIDOption
                    // nothing follows the option byte. A null option throws earlier, at
                    // option.ToByte(), and becomes Exception.
                    if (uid != null)
                    {
                        int i;
                        // The UID is always exactly staticValue.UidLength bytes. A shorter uid is
                        // followed by zeros up to that length, and a longer one is truncated to
                        // it.
                        for (i = 0; i < staticValue.UidLength; i++)
                        {
                            // An empty uid array makes every index fail this bound, so the UID is
                            // all zeros, the same as a null uid.
                            if (i > uid.Length - 1)
                            {
                                cmd.Add(0x00);
                            }
                            else
                            {
                                cmd.Add(uid[i]);
                            }
                        }
                    }
                    else
                    {
                        // With SpecifiedUID but a null uid, UidLength zero bytes are sent instead
                        // of the call failing.
                        int i;
                        for (i = 0; i < staticValue.UidLength; i++)
                        {
                            cmd.Add(0x00);
                        }
                    }
                }

                // Wrapped as an ISO15693-kind command addressed to rwid.
                cmdByte = constructCmd(rwid, TR3CmdKind.ISO15693, cmd.ToArray());

                // SendCommand receives the Write2Blocks id together with the built bytes and the
                // timeout, and its result is returned as is.
                return SendCommand(TR3_SendCommand.Write2Blocks, cmdByte, timeout);
            }
            catch (Exception e)
            {
                if (e != null)
                {
                    e = null;
                }
            }

            // Reached only when the try body threw.
            return TR3_CommandResult.Exception;
        }

        /// <summary>
        /// 2ブロックロックコマンド
        /// </summary>
        /// <param name="BlockNo">ロックブロックNo</param>
        /// <param name="option">オプション</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Lock2Blocks(Byte BlockNo, ISO15693WriteOption option)
        {
            // Lock2Blocks takes an ISO15693WriteOption like Write2Blocks but has no data argument.
            // The defaults are a null uid, CMD_ADDR and CmdTimeout.
            return this.Lock2Blocks(BlockNo, option, null, this.CMD_ADDR, this.CmdTimeout);
        }
        /// <summary>
        /// 2ブロックロックコマンド
        /// </summary>
        /// <param name="BlockNo">ロックブロックNo</param>
        /// <param name="option">オプション</param>
        /// <param name="rwid">RW固有の識別ID 0x00～0xFE:ID指定、0xFF:ブロードキャスト</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Lock2Blocks(Byte BlockNo, ISO15693WriteOption option, Byte rwid)
        {
            // No uid, explicit rwid, and timeout from CmdTimeout.
            return this.Lock2Blocks(BlockNo, option, null, rwid, this.CmdTimeout);
        }
        /// <summary>
        /// 2ブロックロックコマンド
        /// </summary>
        /// <param name="BlockNo">ロックブロックNo</param>
        /// <param name="option">オプション</param>
        /// <param name="timeout">コマンドのタイムアウト時間を指定する</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Lock2Blocks(Byte BlockNo, ISO15693WriteOption option, UInt16 timeout)
        {
            // A constant timeout up to 255 binds to the Byte rwid overload instead unless it is
            // cast to UInt16.
            return this.Lock2Blocks(BlockNo, option, null, this.CMD_ADDR, timeout);
        }
        /// <summary>
        /// 2ブロックロックコマンド
        /// </summary>
        /// <param name="BlockNo">ロックブロックNo</param>
        /// <param name="option">オプション</param>
        /// <param name="uid">UID</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Lock2Blocks(Byte BlockNo, ISO15693WriteOption option, Byte[] uid)
        {
            // uid is only sent when option.UIDOption is SpecifiedUID.
            return this.Lock2Blocks(BlockNo, option, uid, this.CMD_ADDR, this.CmdTimeout);
        }
        /// <summary>
        /// 2ブロックロックコマンド
        /// </summary>
        /// <param name="BlockNo">ロックブロックNo</param>
        /// <param name="option">オプション</param>
        /// <param name="uid">UID</param>
        /// <param name="rwid">RW固有の識別ID 0x00～0xFE:ID指定、0xFF:ブロードキャスト</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Lock2Blocks(Byte BlockNo, ISO15693WriteOption option, Byte[] uid, Byte rwid)
        {
            // Explicit uid and rwid, with the default timeout.
            return this.Lock2Blocks(BlockNo, option, uid, rwid, this.CmdTimeout);
        }
        /// <summary>
        /// 2ブロックロックコマンド
        /// </summary>
        /// <param name="BlockNo">ロックブロックNo</param>
        /// <param name="option">オプション</param>
        /// <param name="uid">UID</param>
        /// <param name="timeout">コマンドのタイムアウト時間を指定する</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Lock2Blocks(Byte BlockNo, ISO15693WriteOption option, Byte[] uid, UInt16 timeout)
        {
            // Explicit uid and timeout, with the default rwid.
            return this.Lock2Blocks(BlockNo, option, uid, this.CMD_ADDR, timeout);
        }
        /// <summary>
        /// 2ブロックロックコマンド
        /// </summary>
        /// <param name="BlockNo">ロックブロックNo</param>
        /// <param name="option">オプション</param>
        /// <param name="uid">UID</param>
        /// <param name="rwid">RW固有の識別ID 0x00～0xFE:ID指定、0xFF:ブロードキャスト</param>
        /// <param name="timeout">コマンドのタイムアウト時間を指定する</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Lock2Blocks(Byte BlockNo, ISO15693WriteOption option, Byte[] uid, Byte rwid, UInt16 timeout)
        {
            // 切断している場合
            if (!IsConnect)
            {
                // Disconnected, so Fail is returned before any payload work.
                return TR3_CommandResult.Fail;
            }

            try
            {
                // Payload is command code, BlockNo and option byte, then the UID field under the
                // same SpecifiedUID rule as Write2Blocks. A call without SpecifiedUID is 3 bytes,
                // and one with it is 3 + UidLength.
                List<Byte> cmd = new List<byte>();
                Byte[] cmdByte;

                // コマンドコード
                cmd.Add((byte)TR3DetailCmdKind.Lock2Blocks);

                // BlockNo
                cmd.Add(BlockNo);

                // ISO15693オプション
                cmd.Add(option.ToByte());

                // UID
                if (option.UIDOption == RFID_UIDOption.SpecifiedUID)
                {
                    // A non-null uid is padded with zeros or truncated to UidLength, and an empty
                    // array gives all zeros.
                    if (uid != null)
                    {
                        int i;
                        // Exactly UidLength iterations run, whatever the length of uid.
                        for (i = 0; i < staticValue.UidLength; i++)
                        {
                            if (i > uid.Length - 1)
                            {
                                cmd.Add(0x00);
                            }
                            else
                            {
                                cmd.Add(uid[i]);
                            }
                        }
                    }
                    else
                    {
                        // With SpecifiedUID and a null uid, UidLength zeros are sent.
                        int i;
                        for (i = 0; i < staticValue.UidLength; i++)
                        {
                            cmd.Add(0x00);
                        }
                    }
                }

                // Same outer kind as the other ISO15693 commands, and the first payload byte tells
                // them apart.
                cmdByte = constructCmd(rwid, TR3CmdKind.ISO15693, cmd.ToArray());

                // Result of SendCommand for the Lock2Blocks id, returned unchanged.
                return SendCommand(TR3_SendCommand.Lock2Blocks, cmdByte, timeout);
            }
            catch (Exception e)
            {
                if (e != null)
                {
                    e = null;
                }
            }

            // Reached only when the try body threw.
            return TR3_CommandResult.Exception;
        }

        /// <summary>
        /// キルコマンド
        /// </summary>
        /// <param name="psw">パスワード</param>
        /// <param name="option">オプション</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Kill(Byte[] psw, ISO15693WriteOption option)
        {
            // Defaults for Kill are a null uid, CMD_ADDR and CmdTimeout. psw is passed through
            // unchanged and may be null.
            return this.Kill(psw, option, null, this.CMD_ADDR, this.CmdTimeout);
        }
        /// <summary>
        /// キルコマンド
        /// </summary>
        /// <param name="psw">パスワード</param>
        /// <param name="option">オプション</param>
        /// <param name="rwid">RW固有の識別ID 0x00～0xFE:ID指定、0xFF:ブロードキャスト</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Kill(Byte[] psw, ISO15693WriteOption option, Byte rwid)
        {
            // No uid, explicit rwid, and the default timeout.
            return this.Kill(psw, option, null, rwid, this.CmdTimeout);
        }
        /// <summary>
        /// キルコマンド
        /// </summary>
        /// <param name="psw">パスワード</param>
        /// <param name="option">オプション</param>
        /// <param name="timeout">コマンドのタイムアウト時間を指定する</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Kill(Byte[] psw, ISO15693WriteOption option, UInt16 timeout)
        {
            // A constant up to 255 selects the Byte rwid overload, so cast to UInt16 for a short
            // timeout.
            return this.Kill(psw, option, null, this.CMD_ADDR, timeout);
        }
        /// <summary>
        /// キルコマンド
        /// </summary>
        /// <param name="psw">パスワード</param>
        /// <param name="option">オプション</param>
        /// <param name="uid">UID</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Kill(Byte[] psw, ISO15693WriteOption option, Byte[] uid)
        {
            // uid is used unless option.UIDOption is CurrentUID, as the worker shows.
            return this.Kill(psw, option, uid, this.CMD_ADDR, this.CmdTimeout);
        }
        /// <summary>
        /// キルコマンド
        /// </summary>
        /// <param name="psw">パスワード</param>
        /// <param name="option">オプション</param>
        /// <param name="uid">UID</param>
        /// <param name="rwid">RW固有の識別ID 0x00～0xFE:ID指定、0xFF:ブロードキャスト</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Kill(Byte[] psw, ISO15693WriteOption option, Byte[] uid, Byte rwid)
        {
            // Explicit uid and rwid, with the default timeout.
            return this.Kill(psw, option, uid, rwid, this.CmdTimeout);
        }
        /// <summary>
        /// キルコマンド
        /// </summary>
        /// <param name="psw">パスワード</param>
        /// <param name="option">オプション</param>
        /// <param name="uid">UID</param>
        /// <param name="timeout">コマンドのタイムアウト時間を指定する</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Kill(Byte[] psw, ISO15693WriteOption option, Byte[] uid, UInt16 timeout)
        {
            // Explicit uid and timeout, with the default rwid.
            return this.Kill(psw, option, uid, this.CMD_ADDR, timeout);
        }
        /// <summary>
        /// キルコマンド
        /// </summary>
        /// <param name="psw">パスワード</param>
        /// <param name="option">オプション</param>
        /// <param name="uid">UID</param>
        /// <param name="rwid">RW固有の識別ID 0x00～0xFE:ID指定、0xFF:ブロードキャスト</param>
        /// <param name="timeout">コマンドのタイムアウト時間を指定する</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Kill(Byte[] psw, ISO15693WriteOption option, Byte[] uid, Byte rwid, UInt16 timeout)
        {
            // 切断している場合
            if (!IsConnect)
            {
                // Disconnected, so Fail is returned before any payload work.
                return TR3_CommandResult.Fail;
            }

            try
            {
                // Kill orders its fields differently from Write2Blocks: command code, option byte,
                // optional UID, then the password, with no block number. With CurrentUID and a
                // 4-byte psw the payload is 1 + 1 + 4 = 6 bytes.
                List<Byte> cmd = new List<byte>();
                Byte[] cmdByte;

                // コマンドコード
                cmd.Add((byte)TR3DetailCmdKind.Kill);

                // Only CurrentUID sends the option byte alone, and every other UIDOption value is
                // handled as SpecifiedUID.
                if (option.UIDOption == RFID_UIDOption.CurrentUID)
                {
                    // ISO15693オプション
                    cmd.Add(option.ToByte());
                }
                else
                {
                    // This writes SpecifiedUID into the option object passed in, before ToByte, so
                    // the byte sent on this branch always says SpecifiedUID. Whether the caller's
                    // own variable sees the change depends on whether ISO15693WriteOption is a
                    // class or a struct.
                    option.UIDOption = RFID_UIDOption.SpecifiedUID;

                    // ISO15693オプション
                    cmd.Add(option.ToByte());

                    // UID
                    if (option.UIDOption == RFID_UIDOption.SpecifiedUID)
                    {
                        // After the assignment above this test is always true, so the UID field is
                        // always present on this branch. The uid is padded or cut to UidLength, or
                        // replaced by UidLength zeros when null.
                        if (uid != null)
                        {
                            int i;
                            for (i = 0; i < staticValue.UidLength; i++)
                            {
                                if (i > uid.Length - 1)
                                {
                                    cmd.Add(0x00);
                                }
                                else
                                {
                                    cmd.Add(uid[i]);
                                }
                            }
                        }
                        else
                        {
                            int i;
                            for (i = 0; i < staticValue.UidLength; i++)
                            {
                                cmd.Add(0x00);
                            }
                        }
                    }
                }

                // パスワード
                if (psw != null)
                {
                    // The password is copied in full with no length check or padding, so its
                    // length on the wire is whatever the caller supplies. A null psw adds nothing,
                    // and the payload then ends after the option or UID field.
                    int i;
                    for (i = 0; i < psw.Length; i++)
                    {
                        cmd.Add(psw[i]);
                    }
                }

                // Wrapped as an ISO15693-kind command for rwid.
                cmdByte = constructCmd(rwid, TR3CmdKind.ISO15693, cmd.ToArray());

                // Result of SendCommand for the Kill id, returned unchanged.
                return SendCommand(TR3_SendCommand.Kill, cmdByte, timeout);
            }
            catch (Exception e)
            {
                if (e != null)
                {
                    e = null;
                }
            }

            // Reached only when the try body threw.
            return TR3_CommandResult.Exception;
        }

        /// <summary>
        /// パスワード付1ブロック書込みコマンド
        /// </summary>
        /// <param name="psw">パスワード</param>
        /// <param name="BlockNo">書込みブロック番号</param>
        /// <param name="WriteData">書込みデータ（ブロック長と合わせて下さい。）</param>
        /// <param name="option">オプション</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult WriteSingleBlockPwd(Byte[] psw, Byte BlockNo, String WriteData, ISO15693WriteOption option)
        {
            // String data goes through functionGroup.SJISStringToByteArray before the worker runs,
            // outside its try. The result is then padded or cut to 4 bytes and not checked against
            // any block length.
            return this.WriteSingleBlockPwd(psw, BlockNo, functionGroup.SJISStringToByteArray(WriteData), option, null, this.CMD_ADDR, this.CmdTimeout);
        }
        /// <summary>
        /// パスワード付1ブロック書込みコマンド
        /// </summary>
        /// <param name="psw">パスワード</param>
        /// <param name="BlockNo">書込みブロック番号</param>
        /// <param name="WriteData">書込みデータ（ブロック長と合わせて下さい。）</param>
        /// <param name="option">オプション</param>
        /// <param name="rwid">RW固有の識別ID 0x00～0xFE:ID指定、0xFF:ブロードキャスト</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult WriteSingleBlockPwd(Byte[] psw, Byte BlockNo, String WriteData, ISO15693WriteOption option, Byte rwid)
        {
            // No uid, explicit rwid, and the default timeout.
            return this.WriteSingleBlockPwd(psw, BlockNo, functionGroup.SJISStringToByteArray(WriteData), option, null, rwid, this.CmdTimeout);
        }
        /// <summary>
        /// パスワード付1ブロック書込みコマンド
        /// </summary>
        /// <param name="psw">パスワード</param>
        /// <param name="BlockNo">書込みブロック番号</param>
        /// <param name="WriteData">書込みデータ（ブロック長と合わせて下さい。）</param>
        /// <param name="option">オプション</param>
        /// <param name="timeout">コマンドのタイムアウト時間を指定する</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult WriteSingleBlockPwd(Byte[] psw, Byte BlockNo, String WriteData, ISO15693WriteOption option, UInt16 timeout)
        {
            // Explicit timeout with the default rwid; a constant up to 255 would pick the rwid
            // form instead.
            return this.WriteSingleBlockPwd(psw, BlockNo, functionGroup.SJISStringToByteArray(WriteData), option, null, this.CMD_ADDR, timeout);
        }
        /// <summary>
        /// パスワード付1ブロック書込みコマンド
        /// </summary>
        /// <param name="psw">パスワード</param>
        /// <param name="BlockNo">書込みブロック番号</param>
        /// <param name="WriteData">書込みデータ（ブロック長と合わせて下さい。）</param>
        /// <param name="option">オプション</param>
        /// <param name="uid">UID</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult WriteSingleBlockPwd(Byte[] psw, Byte BlockNo, String WriteData, ISO15693WriteOption option, Byte[] uid)
        {
            // uid is sent unless option.UIDOption is CurrentUID.
            return this.WriteSingleBlockPwd(psw, BlockNo, functionGroup.SJISStringToByteArray(WriteData), option, uid, this.CMD_ADDR, this.CmdTimeout);
        }
        /// <summary>
        /// パスワード付1ブロック書込みコマンド
        /// </summary>
        /// <param name="psw">パスワード</param>
        /// <param name="BlockNo">書込みブロック番号</param>
        /// <param name="WriteData">書込みデータ（ブロック長と合わせて下さい。）</param>
        /// <param name="option">オプション</param>
        /// <param name="uid">UID</param>
        /// <param name="rwid">RW固有の識別ID 0x00～0xFE:ID指定、0xFF:ブロードキャスト</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult WriteSingleBlockPwd(Byte[] psw, Byte BlockNo, String WriteData, ISO15693WriteOption option, Byte[] uid, Byte rwid)
        {
            // Explicit uid and rwid, with the default timeout.
            return this.WriteSingleBlockPwd(psw, BlockNo, functionGroup.SJISStringToByteArray(WriteData), option, uid, rwid, this.CmdTimeout);
        }
        /// <summary>
        /// パスワード付1ブロック書込みコマンド
        /// </summary>
        /// <param name="psw">パスワード</param>
        /// <param name="BlockNo">書込みブロック番号</param>
        /// <param name="WriteData">書込みデータ（ブロック長と合わせて下さい。）</param>
        /// <param name="option">オプション</param>
        /// <param name="uid">UID</param>
        /// <param name="timeout">コマンドのタイムアウト時間を指定する</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult WriteSingleBlockPwd(Byte[] psw, Byte BlockNo, String WriteData, ISO15693WriteOption option, Byte[] uid, UInt16 timeout)
        {
            // Explicit uid and timeout, with the default rwid.
            return this.WriteSingleBlockPwd(psw, BlockNo, functionGroup.SJISStringToByteArray(WriteData), option, uid, this.CMD_ADDR, timeout);
        }
        /// <summary>
        /// パスワード付1ブロック書込みコマンド
        /// </summary>
        /// <param name="psw">パスワード</param>
        /// <param name="BlockNo">書込みブロック番号</param>
        /// <param name="WriteData">書込みデータ（ブロック長と合わせて下さい。）</param>
        /// <param name="option">オプション</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult WriteSingleBlockPwd(Byte[] psw, Byte BlockNo, Byte[] WriteData, ISO15693WriteOption option)
        {
            // The Byte[] form with defaults passes WriteData and psw on unchanged.
            return this.WriteSingleBlockPwd(psw, BlockNo, WriteData, option, null, this.CMD_ADDR, this.CmdTimeout);
        }
        /// <summary>
        /// パスワード付1ブロック書込みコマンド
        /// </summary>
        /// <param name="psw">パスワード</param>
        /// <param name="BlockNo">書込みブロック番号</param>
        /// <param name="WriteData">書込みデータ（ブロック長と合わせて下さい。）</param>
        /// <param name="option">オプション</param>
        /// <param name="rwid">RW固有の識別ID 0x00～0xFE:ID指定、0xFF:ブロードキャスト</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult WriteSingleBlockPwd(Byte[] psw, Byte BlockNo, Byte[] WriteData, ISO15693WriteOption option, Byte rwid)
        {
            // No uid, explicit rwid, and the default timeout.
            return this.WriteSingleBlockPwd(psw, BlockNo, WriteData, option, null, rwid, this.CmdTimeout);
        }
        /// <summary>
        /// パスワード付1ブロック書込みコマンド
        /// </summary>
        /// <param name="psw">パスワード</param>
        /// <param name="BlockNo">書込みブロック番号</param>
        /// <param name="WriteData">書込みデータ（ブロック長と合わせて下さい。）</param>
        /// <param name="option">オプション</param>
        /// <param name="timeout">コマンドのタイムアウト時間を指定する</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult WriteSingleBlockPwd(Byte[] psw, Byte BlockNo, Byte[] WriteData, ISO15693WriteOption option, UInt16 timeout)
        {
            // WriteSingleBlockPwd(p, 1, data, opt, 100) binds to the Byte rwid overload, not this
            // one; 1000 lands here.
            return this.WriteSingleBlockPwd(psw, BlockNo, WriteData, option, null, this.CMD_ADDR, timeout);
        }
        /// <summary>
        /// パスワード付1ブロック書込みコマンド
        /// </summary>
        /// <param name="psw">パスワード</param>
        /// <param name="BlockNo">書込みブロック番号</param>
        /// <param name="WriteData">書込みデータ（ブロック長と合わせて下さい。）</param>
        /// <param name="option">オプション</param>
        /// <param name="uid">UID</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult WriteSingleBlockPwd(Byte[] psw, Byte BlockNo, Byte[] WriteData, ISO15693WriteOption option, Byte[] uid)
        {
            // Explicit uid with the default rwid and timeout.
            return this.WriteSingleBlockPwd(psw, BlockNo, WriteData, option, uid, this.CMD_ADDR, this.CmdTimeout);
        }
        /// <summary>
        /// パスワード付1ブロック書込みコマンド
        /// </summary>
        /// <param name="psw">パスワード</param>
        /// <param name="BlockNo">書込みブロック番号</param>
        /// <param name="WriteData">書込みデータ（ブロック長と合わせて下さい。）</param>
        /// <param name="option">オプション</param>
        /// <param name="uid">UID</param>
        /// <param name="rwid">RW固有の識別ID 0x00～0xFE:ID指定、0xFF:ブロードキャスト</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult WriteSingleBlockPwd(Byte[] psw, Byte BlockNo, Byte[] WriteData, ISO15693WriteOption option, Byte[] uid, Byte rwid)
        {
            // Explicit uid and rwid, with the default timeout.
            return this.WriteSingleBlockPwd(psw, BlockNo, WriteData, option, uid, rwid, this.CmdTimeout);
        }
        /// <summary>
        /// パスワード付1ブロック書込みコマンド
        /// </summary>
        /// <param name="psw">パスワード</param>
        /// <param name="BlockNo">書込みブロック番号</param>
        /// <param name="WriteData">書込みデータ（ブロック長と合わせて下さい。）</param>
        /// <param name="option">オプション</param>
        /// <param name="uid">UID</param>
        /// <param name="timeout">コマンドのタイムアウト時間を指定する</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult WriteSingleBlockPwd(Byte[] psw, Byte BlockNo, Byte[] WriteData, ISO15693WriteOption option, Byte[] uid, UInt16 timeout)
        {
            // Explicit uid and timeout, with the default rwid.
            return this.WriteSingleBlockPwd(psw, BlockNo, WriteData, option, uid, this.CMD_ADDR, timeout);
        }
        /// <summary>
        /// パスワード付1ブロック書込みコマンド
        /// </summary>
        /// <param name="psw">パスワード</param>
        /// <param name="BlockNo">書込みブロック番号</param>
        /// <param name="WriteData">書込みデータ（ブロック長と合わせて下さい。）</param>
        /// <param name="option">オプション</param>
        /// <param name="uid">UID</param>
        /// <param name="rwid">RW固有の識別ID 0x00～0xFE:ID指定、0xFF:ブロードキャスト</param>
        /// <param name="timeout">コマンドのタイムアウト時間を指定する</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult WriteSingleBlockPwd(Byte[] psw, Byte BlockNo, Byte[] WriteData, ISO15693WriteOption option, Byte[] uid, Byte rwid, UInt16 timeout)
        {
            // 切断している場合
            if (!IsConnect)
            {
                // Disconnected, so Fail is returned before any payload work.
                return TR3_CommandResult.Fail;
            }

            try
            {
                // Field order is command code, option byte, optional UID, password, BlockNo, then
                // exactly 4 data bytes. With CurrentUID, a 4-byte psw and a 2-byte WriteData the
                // payload is 1 + 1 + 4 + 1 + 4 = 11 bytes, the last two being zero padding.
                List<Byte> cmd = new List<byte>();
                Byte[] cmdByte;

                // コマンドコード
                cmd.Add((byte)TR3DetailCmdKind.WriteSingleBlockPwd);

                // UID handling matches Kill: CurrentUID sends only the option byte, and any other
                // value is rewritten to SpecifiedUID and followed by UidLength UID bytes.
                if (option.UIDOption == RFID_UIDOption.CurrentUID)
                {
                    // ISO15693オプション
                    cmd.Add(option.ToByte());
                }
                else
                {
                    // The option object passed in is modified here, as in Kill, so the byte sent
                    // on this branch always encodes SpecifiedUID.
                    option.UIDOption = RFID_UIDOption.SpecifiedUID;

                    // ISO15693オプション
                    cmd.Add(option.ToByte());

                    // UID
                    if (option.UIDOption == RFID_UIDOption.SpecifiedUID)
                    {
                        // A non-null uid is padded or truncated to UidLength, and a null one
                        // becomes UidLength zeros below.
                        if (uid != null)
                        {
                            int i;
                            for (i = 0; i < staticValue.UidLength; i++)
                            {
                                if (i > uid.Length - 1)
                                {
                                    cmd.Add(0x00);
                                }
                                else
                                {
                                    cmd.Add(uid[i]);
                                }
                            }
                        }
                        else
                        {
                            int i;
                            for (i = 0; i < staticValue.UidLength; i++)
                            {
                                cmd.Add(0x00);
                            }
                        }
                    }
                }

                // パスワード
                if (psw != null)
                {
                    // The password is copied whole and unpadded. A null psw adds nothing, which
                    // moves BlockNo and the data up to directly after the option or UID field.
                    int i;
                    for (i = 0; i < psw.Length; i++)
                    {
                        cmd.Add(psw[i]);
                    }
                }

                // BlockNo
                cmd.Add(BlockNo);

                // WriteData
                {
                    int i;
                    // The data field is fixed at 4 bytes, half the 8 used by Write2Blocks and
                    // Myd_Write. Shorter input is zero-padded, longer input is cut to its first 4
                    // bytes, and a null array throws and is reported as Exception.
                    for (i = 0; i < 4; i++)
                    {
                        // For an empty WriteData every index fails this bound, so four zero bytes
                        // are written.
                        if (i > WriteData.Length - 1)
                        {
                            cmd.Add(0x00);
                        }
                        else
                        {
                            cmd.Add(WriteData[i]);
                        }
                    }
                }

                // Wrapped as an ISO15693-kind command for rwid.
                cmdByte = constructCmd(rwid, TR3CmdKind.ISO15693, cmd.ToArray());

                // Result of SendCommand for the WriteSingleBlockPwd id, returned unchanged.
                return SendCommand(TR3_SendCommand.WriteSingleBlockPwd, cmdByte, timeout);
            }
            catch (Exception e)
            {
                if (e != null)
                {
                    e = null;
                }
            }

            // Reached only when the try body threw.
            return TR3_CommandResult.Exception;
        }
        # endregion

        #region "Myd用コマンド"

        /// <summary>
        /// 2ブロックリードコマンド（ISO15693）
        /// </summary>
        /// <param name="BlockNo">リードブロックNo</param>
        /// <param name="option">オプション</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Myd_Read(Byte BlockNo, ISO15693Option option)
        {
            // Myd_Read takes an ISO15693Option, not the ISO15693WriteOption used by the write,
            // lock and kill commands. The defaults are a null uid, CMD_ADDR and CmdTimeout.
            return this.Myd_Read(BlockNo, option, null, this.CMD_ADDR, this.CmdTimeout);
        }
        /// <summary>
        /// 2ブロックリードコマンド（ISO15693）
        /// </summary>
        /// <param name="BlockNo">リードブロックNo</param>
        /// <param name="option">オプション</param>
        /// <param name="rwid">RW固有の識別ID 0x00～0xFE:ID指定、0xFF:ブロードキャスト</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Myd_Read(Byte BlockNo, ISO15693Option option, Byte rwid)
        {
            // No uid, explicit rwid, and the default timeout.
            return this.Myd_Read(BlockNo, option, null, rwid, this.CmdTimeout);
        }
        /// <summary>
        /// 2ブロックリードコマンド（ISO15693）
        /// </summary>
        /// <param name="BlockNo">リードブロックNo</param>
        /// <param name="option">オプション</param>
        /// <param name="timeout">コマンドのタイムアウト時間を指定する</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Myd_Read(Byte BlockNo, ISO15693Option option, UInt16 timeout)
        {
            // A timeout constant up to 255 binds to the Byte rwid overload above unless cast to
            // UInt16.
            return this.Myd_Read(BlockNo, option, null, this.CMD_ADDR, timeout);
        }
        /// <summary>
        /// 2ブロックリードコマンド（ISO15693）
        /// </summary>
        /// <param name="BlockNo">リードブロックNo</param>
        /// <param name="option">オプション</param>
        /// <param name="uid">UID</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Myd_Read(Byte BlockNo, ISO15693Option option, Byte[] uid)
        {
            // uid is only sent when option.UIDOption is SpecifiedUID.
            return this.Myd_Read(BlockNo, option, uid, this.CMD_ADDR, this.CmdTimeout);
        }
        /// <summary>
        /// 2ブロックリードコマンド（ISO15693）
        /// </summary>
        /// <param name="BlockNo">リードブロックNo</param>
        /// <param name="option">オプション</param>
        /// <param name="uid">UID</param>
        /// <param name="rwid">RW固有の識別ID 0x00～0xFE:ID指定、0xFF:ブロードキャスト</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Myd_Read(Byte BlockNo, ISO15693Option option, Byte[] uid, Byte rwid)
        {
            // Explicit uid and rwid, with the default timeout.
            return this.Myd_Read(BlockNo, option, uid, rwid, this.CmdTimeout);
        }
        /// <summary>
        /// 2ブロックリードコマンド（ISO15693）
        /// </summary>
        /// <param name="BlockNo">リードブロックNo</param>
        /// <param name="option">オプション</param>
        /// <param name="uid">UID</param>
        /// <param name="timeout">コマンドのタイムアウト時間を指定する</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Myd_Read(Byte BlockNo, ISO15693Option option, Byte[] uid, UInt16 timeout)
        {
            // Explicit uid and timeout, with the default rwid.
            return this.Myd_Read(BlockNo, option, uid, this.CMD_ADDR, timeout);
        }
        /// <summary>
        /// 2ブロックリードコマンド（ISO15693）
        /// </summary>
        /// <param name="BlockNo">リードブロックNo</param>
        /// <param name="option">オプション</param>
        /// <param name="uid">UID</param>
        /// <param name="rwid">RW固有の識別ID 0x00～0xFE:ID指定、0xFF:ブロードキャスト</param>
        /// <param name="timeout">コマンドのタイムアウト時間を指定する</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Myd_Read(Byte BlockNo, ISO15693Option option, Byte[] uid, Byte rwid, UInt16 timeout)
        {
            // 切断している場合
            if (!IsConnect)
            {
                // Disconnected, so Fail is returned before any payload work.
                return TR3_CommandResult.Fail;
            }

            try
            {
                // Payload is command code, BlockNo, a key-number byte that is always 0x00, the
                // option byte, then the UID when SpecifiedUID. That is 4 bytes without a UID and 4
                // + UidLength with one, and no key number can be chosen through this method.
                List<Byte> cmd = new List<byte>();
                Byte[] cmdByte;

                // コマンドコード
                cmd.Add((byte)TR3DetailCmdKind.Myd_Read);

                // BlockNo
                cmd.Add(BlockNo);

                // キー番号
                cmd.Add(0x00);

                // ISO15693オプション
                cmd.Add(option.ToByte());

                // UID
                if (option.UIDOption == RFID_UIDOption.SpecifiedUID)
                {
                    // uid is padded or truncated to UidLength, and a null uid gives UidLength
                    // zeros.
                    if (uid != null)
                    {
                        int i;
                        for (i = 0; i < staticValue.UidLength; i++)
                        {
                            if (i > uid.Length - 1)
                            {
                                cmd.Add(0x00);
                            }
                            else
                            {
                                cmd.Add(uid[i]);
                            }
                        }
                    }
                    else
                    {
                        int i;
                        for (i = 0; i < staticValue.UidLength; i++)
                        {
                            cmd.Add(0x00);
                        }
                    }
                }

                // Shares the ISO15693 outer kind and is told apart by the Myd_Read detail code at
                // the front.
                cmdByte = constructCmd(rwid, TR3CmdKind.ISO15693, cmd.ToArray());

                // This method returns only the TR3_CommandResult from SendCommand and exposes no
                // read data itself.
                return SendCommand(TR3_SendCommand.Myd_Read, cmdByte, timeout);
            }
            catch (Exception e)
            {
                if (e != null)
                {
                    e = null;
                }
            }

            // Reached only when the try body threw.
            return TR3_CommandResult.Exception;
        }

        /// <summary>
        /// 2ブロック書き込みコマンド（ISO15693）
        /// </summary>
        /// <param name="BlockNo">ライトブロックNo</param>
        /// <param name="WriteData">書込データ</param>
        /// <param name="option">オプション</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Myd_Write(Byte BlockNo, String WriteData, ISO15693Option option)
        {
            // String data is converted by functionGroup.SJISStringToByteArray before the worker's
            // try, then padded or cut to 8 bytes.
            return this.Myd_Write(BlockNo, functionGroup.SJISStringToByteArray(WriteData), option, null, this.CMD_ADDR, this.CmdTimeout);
        }
        /// <summary>
        /// 2ブロック書き込みコマンド（ISO15693）
        /// </summary>
        /// <param name="BlockNo">ライトブロックNo</param>
        /// <param name="WriteData">書込データ</param>
        /// <param name="option">オプション</param>
        /// <param name="rwid">RW固有の識別ID 0x00～0xFE:ID指定、0xFF:ブロードキャスト</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Myd_Write(Byte BlockNo, String WriteData, ISO15693Option option, Byte rwid)
        {
            // No uid, explicit rwid, and the default timeout.
            return this.Myd_Write(BlockNo, functionGroup.SJISStringToByteArray(WriteData), option, null, rwid, this.CmdTimeout);
        }
        /// <summary>
        /// 2ブロック書き込みコマンド（ISO15693）
        /// </summary>
        /// <param name="BlockNo">ライトブロックNo</param>
        /// <param name="WriteData">書込データ</param>
        /// <param name="option">オプション</param>
        /// <param name="timeout">コマンドのタイムアウト時間を指定する</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Myd_Write(Byte BlockNo, String WriteData, ISO15693Option option, UInt16 timeout)
        {
            // Explicit timeout with the default rwid; a constant up to 255 would select the rwid
            // form.
            return this.Myd_Write(BlockNo, functionGroup.SJISStringToByteArray(WriteData), option, null, this.CMD_ADDR, timeout);
        }
        /// <summary>
        /// 2ブロック書き込みコマンド（ISO15693）
        /// </summary>
        /// <param name="BlockNo">ライトブロックNo</param>
        /// <param name="WriteData">書込データ</param>
        /// <param name="option">オプション</param>
        /// <param name="uid">UID</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Myd_Write(Byte BlockNo, String WriteData, ISO15693Option option, Byte[] uid)
        {
            // uid is used only for SpecifiedUID.
            return this.Myd_Write(BlockNo, functionGroup.SJISStringToByteArray(WriteData), option, uid, this.CMD_ADDR, this.CmdTimeout);
        }
        /// <summary>
        /// 2ブロック書き込みコマンド（ISO15693）
        /// </summary>
        /// <param name="BlockNo">ライトブロックNo</param>
        /// <param name="WriteData">書込データ</param>
        /// <param name="option">オプション</param>
        /// <param name="uid">UID</param>
        /// <param name="rwid">RW固有の識別ID 0x00～0xFE:ID指定、0xFF:ブロードキャスト</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Myd_Write(Byte BlockNo, String WriteData, ISO15693Option option, Byte[] uid, Byte rwid)
        {
            // Explicit uid and rwid, with the default timeout.
            return this.Myd_Write(BlockNo, functionGroup.SJISStringToByteArray(WriteData), option, uid, rwid, this.CmdTimeout);
        }
        /// <summary>
        /// 2ブロック書き込みコマンド（ISO15693）
        /// </summary>
        /// <param name="BlockNo">ライトブロックNo</param>
        /// <param name="WriteData">書込データ</param>
        /// <param name="option">オプション</param>
        /// <param name="uid">UID</param>
        /// <param name="timeout">コマンドのタイムアウト時間を指定する</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Myd_Write(Byte BlockNo, String WriteData, ISO15693Option option, Byte[] uid, UInt16 timeout)
        {
            // Explicit uid and timeout, with the default rwid.
            return this.Myd_Write(BlockNo, functionGroup.SJISStringToByteArray(WriteData), option, uid, this.CMD_ADDR, timeout);
        }
        /// <summary>
        /// 2ブロック書き込みコマンド（ISO15693）
        /// </summary>
        /// <param name="BlockNo">ライトブロックNo</param>
        /// <param name="WriteData">書込データ</param>
        /// <param name="option">オプション</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Myd_Write(Byte BlockNo, Byte[] WriteData, ISO15693Option option)
        {
            // The Byte[] form with defaults passes the array on unchanged.
            return this.Myd_Write(BlockNo, WriteData, option, null, this.CMD_ADDR, this.CmdTimeout);
        }
        /// <summary>
        /// 2ブロック書き込みコマンド（ISO15693）
        /// </summary>
        /// <param name="BlockNo">ライトブロックNo</param>
        /// <param name="WriteData">書込データ</param>
        /// <param name="option">オプション</param>
        /// <param name="rwid">RW固有の識別ID 0x00～0xFE:ID指定、0xFF:ブロードキャスト</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Myd_Write(Byte BlockNo, Byte[] WriteData, ISO15693Option option, Byte rwid)
        {
            // No uid, explicit rwid, and the default timeout.
            return this.Myd_Write(BlockNo, WriteData, option, null, rwid, this.CmdTimeout);
        }
        /// <summary>
        /// 2ブロック書き込みコマンド（ISO15693）
        /// </summary>
        /// <param name="BlockNo">ライトブロックNo</param>
        /// <param name="WriteData">書込データ</param>
        /// <param name="option">オプション</param>
        /// <param name="timeout">コマンドのタイムアウト時間を指定する</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Myd_Write(Byte BlockNo, Byte[] WriteData, ISO15693Option option, UInt16 timeout)
        {
            // Myd_Write(1, data, opt, 100) binds to the Byte rwid overload, and only values above
            // 255 or UInt16-typed ones reach this one.
            return this.Myd_Write(BlockNo, WriteData, option, null, this.CMD_ADDR, timeout);
        }
        /// <summary>
        /// 2ブロック書き込みコマンド（ISO15693）
        /// </summary>
        /// <param name="BlockNo">ライトブロックNo</param>
        /// <param name="WriteData">書込データ</param>
        /// <param name="option">オプション</param>
        /// <param name="uid">UID</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Myd_Write(Byte BlockNo, Byte[] WriteData, ISO15693Option option, Byte[] uid)
        {
            // Explicit uid with the default rwid and timeout.
            return this.Myd_Write(BlockNo, WriteData, option, uid, this.CMD_ADDR, this.CmdTimeout);
        }
        /// <summary>
        /// 2ブロック書き込みコマンド（ISO15693）
        /// </summary>
        /// <param name="BlockNo">ライトブロックNo</param>
        /// <param name="WriteData">書込データ</param>
        /// <param name="option">オプション</param>
        /// <param name="uid">UID</param>
        /// <param name="rwid">RW固有の識別ID 0x00～0xFE:ID指定、0xFF:ブロードキャスト</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Myd_Write(Byte BlockNo, Byte[] WriteData, ISO15693Option option, Byte[] uid, Byte rwid)
        {
            // Explicit uid and rwid, with the default timeout.
            return this.Myd_Write(BlockNo, WriteData, option, uid, rwid, this.CmdTimeout);
        }
        /// <summary>
        /// 2ブロック書き込みコマンド（ISO15693）
        /// </summary>
        /// <param name="BlockNo">ライトブロックNo</param>
        /// <param name="WriteData">書込データ</param>
        /// <param name="option">オプション</param>
        /// <param name="uid">UID</param>
        /// <param name="timeout">コマンドのタイムアウト時間を指定する</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Myd_Write(Byte BlockNo, Byte[] WriteData, ISO15693Option option, Byte[] uid, UInt16 timeout)
        {
            // Explicit uid and timeout, with the default rwid.
            return this.Myd_Write(BlockNo, WriteData, option, uid, this.CMD_ADDR, timeout);
        }
        /// <summary>
        /// 2ブロック書き込みコマンド（ISO15693）
        /// </summary>
        /// <param name="BlockNo">ライトブロックNo</param>
        /// <param name="WriteData">書込データ</param>
        /// <param name="option">オプション</param>
        /// <param name="uid">UID</param>
        /// <param name="rwid">RW固有の識別ID 0x00～0xFE:ID指定、0xFF:ブロードキャスト</param>
        /// <param name="timeout">コマンドのタイムアウト時間を指定する</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult Myd_Write(Byte BlockNo, Byte[] WriteData, ISO15693Option option, Byte[] uid, Byte rwid, UInt16 timeout)
        {
            // 切断している場合
            if (!IsConnect)
            {
                // Disconnected, so Fail is returned before any payload work.
                return TR3_CommandResult.Fail;
            }

            try
            {
                // Payload is command code, BlockNo, key number 0x00, 8 data bytes, option byte,
                // then the optional UID. The data precedes the option byte as in Write2Blocks, and
                // the fixed key byte makes it 12 bytes without a UID.
                List<Byte> cmd = new List<byte>();
                Byte[] cmdByte;

                // コマンドコード
                cmd.Add((byte)TR3DetailCmdKind.Myd_Write);

                // BlockNo
                cmd.Add(BlockNo);

                // キー番号
                cmd.Add(0x00);
                
                // WriteData
                {
                    int i;
                    // Exactly 8 data bytes are written: a 6-byte array gives those 6 then 2 zeros,
                    // anything past index 7 is not sent, and null throws and becomes Exception.
                    for (i = 0; i < 8; i++)
                    {
                        if (i > WriteData.Length - 1)
                        {
                            cmd.Add(0x00);
                        }
                        else
                        {
                            cmd.Add(WriteData[i]);
                        }
                    }
                }

                // ISO15693オプション
                cmd.Add(option.ToByte());

                // UID
                if (option.UIDOption == RFID_UIDOption.SpecifiedUID)
                {
                    // A non-null uid is padded or truncated to UidLength, and null gives UidLength
                    // zeros.
                    if (uid != null)
                    {
                        int i;
                        for (i = 0; i < staticValue.UidLength; i++)
                        {
                            if (i > uid.Length - 1)
                            {
                                cmd.Add(0x00);
                            }
                            else
                            {
                                cmd.Add(uid[i]);
                            }
                        }
                    }
                    else
                    {
                        int i;
                        for (i = 0; i < staticValue.UidLength; i++)
                        {
                            cmd.Add(0x00);
                        }
                    }
                }

                // Wrapped as an ISO15693-kind command for rwid.
                cmdByte = constructCmd(rwid, TR3CmdKind.ISO15693, cmd.ToArray());

                // Result of SendCommand for the Myd_Write id, returned unchanged.
                return SendCommand(TR3_SendCommand.Myd_Write, cmdByte, timeout);
            }
            catch (Exception e)
            {
                if (e != null)
                {
                    e = null;
                }
            }

            // Reached only when the try body threw.
            return TR3_CommandResult.Exception;
        }
        # endregion

        #region "拡張コマンド"
        /// <summary>
        /// EEPROMデータ1バイト取得コマンド
        /// </summary>
        /// <param name="addr">取得EEPROMアドレス</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult EEPROMGetByte(Byte addr)
        {
            // Fills rwid from CMD_ADDR and timeout from CmdTimeout, then calls the overload that
            // takes addr, rwid and timeout.
            return this.EEPROMGetByte(addr, this.CMD_ADDR, this.CmdTimeout);
        }
        /// <summary>
        /// EEPROMデータ1バイト取得コマンド
        /// </summary>
        /// <param name="addr">取得EEPROMアドレス</param>
        /// <param name="rwid">RW固有の識別ID 0x00～0xFE:ID指定、0xFF:ブロードキャスト</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult EEPROMGetByte(Byte addr, Byte rwid)
        {
            // Both parameters are Byte here, so the second argument is always taken as rwid.
            return this.EEPROMGetByte(addr, rwid, this.CmdTimeout);
        }
        /// <summary>
        /// EEPROMデータ1バイト取得コマンド
        /// </summary>
        /// <param name="addr">取得EEPROMアドレス</param>
        /// <param name="timeout">コマンドのタイムアウト時間を指定する</param>
        /// <returns>コマンド発行の結果</returns>
        public TR3_CommandResult EEPROMGetByte(Byte addr, UInt16 timeout)
        {
            // EEPROMGetByte(a, 200) binds to the rwid overload above, not this one, because 200
            // fits in a Byte; cast to UInt16 to pass a timeout that small.
            return this.EEPROMGetByte(addr, this.CMD_ADDR, timeout);
        }
        # endregion
    }
}
