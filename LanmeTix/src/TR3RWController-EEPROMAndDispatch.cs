/*
 * Builds and sends EEPROM read and write requests for the reader, and routes each reply frame to a
 * handler for one command. Every request method checks IsConnect, packs a subcode byte and its
 * arguments into a list, wraps them with constructCmd and passes the frame to SendCommand with a
 * TR3_SendCommand tag; the shorter overloads fill in CMD_ADDR and CmdTimeout. When a reply arrives
 * through mobj_commTR3Serial_RespCmd, raise_event reads its command kind and subcode. Where
 * several commands share a subcode, raise_event compares m_Waiter.SendCmd against these same tags
 * to pick the handler. The confidential single-byte write first reads the other byte of the same
 * word, then writes both bytes together.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanmeTix._internal;

namespace LanmeTix
{
	public partial class TR3RWController
	{
		/// <summary>
		/// EEPROMs the get byte.
		/// 在EEPROM读取第n个byte资料
		/// -不支持ANT1/2/3
		///  8/ 9/10则对应7/8个字节
		/// 00-39：0->00,1->01,2->80,3->81,4->82,5->83(Low Part)
		///               3->00,6->01,7->10,8->11,9->12(High Part)
		/// 040-08F 类似
		/// </summary>
		/// <param name="addr">The addr.</param>
		/// <param name="rwid">The rwid.</param>
		/// <param name="timeout">The timeout.</param>
		/// <returns></returns>
		public TR3_CommandResult EEPROMGetByte(byte addr, byte rwid, ushort timeout)
		{
			if (!IsConnect)
			{
				// A reader that is not connected gets Fail before any bytes are built.
				return TR3_CommandResult.Fail;
			}
			try
			{
				// The payload is the GetEEPROMDataB4 subcode followed by the raw address, sent as
				// a GetParameter frame. raise_event routes a reply under that subcode to
				// raise_event_EEPROMGetByte only while the pending tag is EEPROMGetByte.
				List<byte> cmd = new List<byte>();
				cmd.Add((byte)TR3DetailCmdKind.GetEEPROMDataB4);
				cmd.Add(addr);
				byte[] reqcmd = constructCmd(rwid, TR3CmdKind.GetParameter, cmd.ToArray());
				// SendCommand's result is returned unchanged to the caller.
				return SendCommand(TR3_SendCommand.EEPROMGetByte, reqcmd, timeout);
			}
			catch
			{
				// Any exception while building or sending becomes TR3_CommandResult.Exception
				// instead of propagating.
				return TR3_CommandResult.Exception;
			}
		}

		/// <summary>
		/// Convenience overloads forward to the three-argument form, using CMD_ADDR when rwid is
		/// missing and CmdTimeout when timeout is missing.
		/// </summary>
		public TR3_CommandResult EEPROMGetByteConfidential(byte addr)
		{
			return EEPROMGetByteConfidential(addr, CMD_ADDR, CmdTimeout);
		}
		public TR3_CommandResult EEPROMGetByteConfidential(byte addr, byte rwid)
		{
			return EEPROMGetByteConfidential(addr, rwid, CmdTimeout);
		}
		public TR3_CommandResult EEPROMGetByteConfidential(byte addr, ushort timeout)
		{
			return EEPROMGetByteConfidential(addr, CMD_ADDR, timeout);
		}
		/// <summary>
		/// 在EEPROM读取第n个byte资料(需要初始化金钥, 不支持读取68开始)
		/// </summary>
		/// <param name="addr">0-39,40</param>
		/// <param name="rwid">The rwid.</param>
		/// <param name="timeout">The timeout.</param>
		/// <returns></returns>
		public TR3_CommandResult EEPROMGetByteConfidential(byte addr, byte rwid, ushort timeout)
		{
			if (!IsConnect)
			{
				return TR3_CommandResult.Fail;
			}
			try
			{
				// If Addr < 0-39, bank1 ( use 0x70 to encryp )
				// If Addr = 40-79, bank3 ( use 0x72 to encryp )
				TR3_SendCommand cmd;
				bool use_70;
				// Addresses 0 to 39 are read with the GetEEPROMData70 subcode. Addresses of 40 and
				// above are rebased by subtracting 40 and read with GetEEPROMData72, so 40 to 79
				// cover the same range of words in the second bank.
				if (addr < Convert.ToByte(40))
				{
					use_70 = true;
				}
				else
				{
					use_70 = false;
					addr -= Convert.ToByte(40);
				}
				byte byteStart;
				// Each word slot holds two byte addresses. byteStart is addr/2+1, so word
				// numbering starts at 1; an even addr picks the Low tag and an odd addr picks the
				// High tag. The addr<2 branch gives the same byteStart of 1 that the formula
				// would. Example: addr 45 becomes 5 in the 72 bank, byteStart is 5/2+1 = 3, and 5
				// is odd, so the tag is EEPROMGetByteConfidential72High.
				if (addr < 2)
				{
					byteStart = 1;
					if (addr == 0)
					{
						cmd = use_70 ? TR3_SendCommand.EEPROMGetByteConfidential70Low : TR3_SendCommand.EEPROMGetByteConfidential72Low;
					}
					else
					{
						cmd = use_70 ? TR3_SendCommand.EEPROMGetByteConfidential70High : TR3_SendCommand.EEPROMGetByteConfidential72High;
					}
				}
				else
				{
					byteStart = Convert.ToByte(addr / 2 + 1);
					if (addr % 2 == 0)
					{
						cmd = use_70 ? TR3_SendCommand.EEPROMGetByteConfidential70Low : TR3_SendCommand.EEPROMGetByteConfidential72Low;
					}
					else
					{
						cmd = use_70 ? TR3_SendCommand.EEPROMGetByteConfidential70High : TR3_SendCommand.EEPROMGetByteConfidential72High;
					}
				}
				// The request bytes are the same for Low and High: bank subcode, word index, then
				// a count of 0x01. Only the tag passed to SendCommand differs, and that tag
				// decides whether raise_event hands the reply to the Low or the High handler of
				// the bank.
				List<byte> cmd_temp = new List<byte>();
				cmd_temp.Add(use_70 ? (byte)TR3DetailCmdKind.GetEEPROMData70 : (byte)TR3DetailCmdKind.GetEEPROMData72);
				cmd_temp.Add(byteStart);
				cmd_temp.Add(0x01);
				byte[] reqcmd = constructCmd(rwid, TR3CmdKind.GetParameter, cmd_temp.ToArray());
				return SendCommand(cmd, reqcmd, timeout);
			}
			catch
			{
				return TR3_CommandResult.Exception;
			}
		}
		/// <summary>
		/// The 70Low, 70High, 72Low and 72High families send addr straight through as the word
		/// index, with no bank rebasing and no halving. EEPROMSetByteConfidential passes its
		/// computed byteStart to them.
		/// </summary>
		public TR3_CommandResult EEPROMGetByteConfidential70Low(byte addr)
		{
			return EEPROMGetByteConfidential70Low(addr, CMD_ADDR, CmdTimeout);
		}
		/// <summary>
		/// 在EEPROM读取第n个byte资料 (low)
		/// </summary>
		/// <param name="addr">Addr</param>
		/// <param name="rwid">The rwid.</param>
		/// <param name="timeout">The timeout.</param>
		/// <returns></returns>
		public TR3_CommandResult EEPROMGetByteConfidential70Low(byte addr, byte rwid)
		{
			return EEPROMGetByteConfidential70Low(addr, rwid, CmdTimeout);
		}
		/// <summary>
		/// 在EEPROM读取第n个byte资料 (low)
		/// </summary>
		/// <param name="addr">The addr.</param>
		/// <param name="timeout">The timeout.</param>
		/// <returns></returns>
		public TR3_CommandResult EEPROMGetByteConfidential70Low(byte addr, ushort timeout)
		{
			return EEPROMGetByteConfidential70Low(addr, CMD_ADDR, timeout);
		}
		/// <summary>
		/// The payload is GetEEPROMData70, addr, 0x01, which is identical to the High variant. The
		/// EEPROMGetByteConfidential70Low tag alone makes raise_event route the reply to
		/// raise_event_EEPROMGetByteConfidential70Low.
		/// </summary>
		public TR3_CommandResult EEPROMGetByteConfidential70Low(byte addr, byte rwid, ushort timeout)
		{
			if (!IsConnect)
			{
				return TR3_CommandResult.Fail;
			}
			try
			{
				List<byte> cmd = new List<byte>();
				cmd.Add((byte)TR3DetailCmdKind.GetEEPROMData70);
				cmd.Add(addr);
				cmd.Add(0x01);
				byte[] reqcmd = constructCmd(rwid, TR3CmdKind.GetParameter, cmd.ToArray());
				return SendCommand(TR3_SendCommand.EEPROMGetByteConfidential70Low, reqcmd, timeout);
			}
			catch
			{
				return TR3_CommandResult.Exception;
			}
		}
		public TR3_CommandResult EEPROMGetByteConfidential70High(byte addr)
		{
			return EEPROMGetByteConfidential70High(addr, CMD_ADDR, CmdTimeout);
		}
		/// <summary>
		/// 在EEPROM读取第n个byte资料 (high)
		/// </summary>
		/// <param name="addr">Addr</param>
		/// <param name="rwid">The rwid.</param>
		/// <param name="timeout">The timeout.</param>
		/// <returns></returns>
		public TR3_CommandResult EEPROMGetByteConfidential70High(byte addr, byte rwid)
		{
			return EEPROMGetByteConfidential70High(addr, rwid, CmdTimeout);
		}
		/// <summary>
		/// 在EEPROM读取第n个byte资料 (high)
		/// </summary>
		/// <param name="addr">The addr.</param>
		/// <param name="timeout">The timeout.</param>
		/// <returns></returns>
		public TR3_CommandResult EEPROMGetByteConfidential70High(byte addr, ushort timeout)
		{
			return EEPROMGetByteConfidential70High(addr, CMD_ADDR, timeout);
		}
		/// <summary>
		/// Sends the same bytes as the 70Low request; only the EEPROMGetByteConfidential70High tag
		/// differs, and it selects the High handler in raise_event.
		/// </summary>
		public TR3_CommandResult EEPROMGetByteConfidential70High(byte addr, byte rwid, ushort timeout)
		{
			if (!IsConnect)
			{
				return TR3_CommandResult.Fail;
			}
			try
			{
				List<byte> cmd = new List<byte>();
				cmd.Add((byte)TR3DetailCmdKind.GetEEPROMData70);
				cmd.Add(addr);
				cmd.Add(0x01);
				byte[] reqcmd = constructCmd(rwid, TR3CmdKind.GetParameter, cmd.ToArray());
				return SendCommand(TR3_SendCommand.EEPROMGetByteConfidential70High, reqcmd, timeout);
			}
			catch
			{
				return TR3_CommandResult.Exception;
			}
		}
		public TR3_CommandResult EEPROMGetByteConfidential72Low(byte addr)
		{
			return EEPROMGetByteConfidential72Low(addr, CMD_ADDR, CmdTimeout);
		}
		/// <summary>
		/// 在EEPROM读取第n个byte资料 (low)
		/// </summary>
		/// <param name="addr">Addr</param>
		/// <param name="rwid">The rwid.</param>
		/// <param name="timeout">The timeout.</param>
		/// <returns></returns>
		public TR3_CommandResult EEPROMGetByteConfidential72Low(byte addr, byte rwid)
		{
			return EEPROMGetByteConfidential72Low(addr, rwid, CmdTimeout);
		}
		/// <summary>
		/// 在EEPROM读取第n个byte资料 (low)
		/// </summary>
		/// <param name="addr">The addr.</param>
		/// <param name="timeout">The timeout.</param>
		/// <returns></returns>
		public TR3_CommandResult EEPROMGetByteConfidential72Low(byte addr, ushort timeout)
		{
			return EEPROMGetByteConfidential72Low(addr, CMD_ADDR, timeout);
		}
		/// <summary>
		/// Uses the same layout as the 70 bank requests but with the GetEEPROMData72 subcode, so
		/// replies are dispatched through the GetEEPROMData72 case of raise_event.
		/// </summary>
		public TR3_CommandResult EEPROMGetByteConfidential72Low(byte addr, byte rwid, ushort timeout)
		{
			if (!IsConnect)
			{
				return TR3_CommandResult.Fail;
			}
			try
			{
				List<byte> cmd = new List<byte>();
				cmd.Add((byte)TR3DetailCmdKind.GetEEPROMData72);
				cmd.Add(addr);
				cmd.Add(0x01);
				byte[] reqcmd = constructCmd(rwid, TR3CmdKind.GetParameter, cmd.ToArray());
				return SendCommand(TR3_SendCommand.EEPROMGetByteConfidential72Low, reqcmd, timeout);
			}
			catch
			{
				return TR3_CommandResult.Exception;
			}
		}
		public TR3_CommandResult EEPROMGetByteConfidential72High(byte addr)
		{
			return EEPROMGetByteConfidential72High(addr, CMD_ADDR, CmdTimeout);
		}
		/// <summary>
		/// 在EEPROM读取第n个byte资料 (high)
		/// </summary>
		/// <param name="addr">Addr</param>
		/// <param name="rwid">The rwid.</param>
		/// <param name="timeout">The timeout.</param>
		/// <returns></returns>
		public TR3_CommandResult EEPROMGetByteConfidential72High(byte addr, byte rwid)
		{
			return EEPROMGetByteConfidential72High(addr, rwid, CmdTimeout);
		}
		/// <summary>
		/// 在EEPROM读取第n个byte资料 (high)
		/// </summary>
		/// <param name="addr">The addr.</param>
		/// <param name="timeout">The timeout.</param>
		/// <returns></returns>
		public TR3_CommandResult EEPROMGetByteConfidential72High(byte addr, ushort timeout)
		{
			return EEPROMGetByteConfidential72High(addr, CMD_ADDR, timeout);
		}
		/// <summary>
		/// Sends the same bytes as 72Low; the EEPROMGetByteConfidential72High tag picks the High
		/// handler.
		/// </summary>
		public TR3_CommandResult EEPROMGetByteConfidential72High(byte addr, byte rwid, ushort timeout)
		{
			if (!IsConnect)
			{
				return TR3_CommandResult.Fail;
			}
			try
			{
				List<byte> cmd = new List<byte>();
				cmd.Add((byte)TR3DetailCmdKind.GetEEPROMData72);
				cmd.Add(addr);
				cmd.Add(0x01);
				byte[] reqcmd = constructCmd(rwid, TR3CmdKind.GetParameter, cmd.ToArray());
				return SendCommand(TR3_SendCommand.EEPROMGetByteConfidential72High, reqcmd, timeout);
			}
			catch
			{
				return TR3_CommandResult.Exception;
			}
		}
		public TR3_CommandResult EEPROMGetWordLow(byte addr)
		{
			return EEPROMGetWordLow(addr, CMD_ADDR, CmdTimeout);
		}
		/// <summary>
		/// 在EEPROM读取第n个Word(Low)资料
		/// -不支持ANT1/2/3
		/// </summary>
		/// <param name="addr">The addr.</param>
		/// <param name="rwid">The rwid.</param>
		/// <param name="timeout">The timeout.</param>
		/// <returns></returns>
		public TR3_CommandResult EEPROMGetWordLow(byte addr, byte rwid)
		{
			return EEPROMGetWordLow(addr, rwid, CmdTimeout);
		}
		/// <summary>
		/// 在EEPROM读取第n个Word(Low)资料
		/// </summary>
		/// <param name="addr">The addr.</param>
		/// <param name="timeout">The timeout.</param>
		/// <returns></returns>
		public TR3_CommandResult EEPROMGetWordLow(byte addr, ushort timeout)
		{
			return EEPROMGetWordLow(addr, CMD_ADDR, timeout);
		}
		/// <summary>
		/// Reads go out as a GateParameter frame with the GetEEPROMGATEData subcode rather than
		/// GetParameter. raise_event checks for the EEPROMGATEGetByteLow tag only inside its
		/// Inventory subcode case.
		/// </summary>
		public TR3_CommandResult EEPROMGetWordLow(byte addr, byte rwid, ushort timeout)
		{
			if (!IsConnect)
			{
				return TR3_CommandResult.Fail;
			}
			try
			{
				List<byte> cmd = new List<byte>();
				cmd.Add((byte)TR3DetailCmdKind.GetEEPROMGATEData);
				cmd.Add(addr);
				cmd.Add(0x01);
				byte[] reqcmd = constructCmd(rwid, TR3CmdKind.GateParameter, cmd.ToArray());
				return SendCommand(TR3_SendCommand.EEPROMGATEGetByteLow, reqcmd, timeout);
			}
			catch
			{
				return TR3_CommandResult.Exception;
			}
		}
		public TR3_CommandResult EEPROMGetWordHigh(byte addr)
		{
			return EEPROMGetWordHigh(addr, CMD_ADDR, CmdTimeout);
		}
		/// <summary>
		/// 在EEPROM读取第n个Word(High)资料
		/// -不支持ANT1/2/3
		/// </summary>
		/// <param name="addr">The addr.</param>
		/// <param name="rwid">The rwid.</param>
		/// <param name="timeout">The timeout.</param>
		/// <returns></returns>
		public TR3_CommandResult EEPROMGetWordHigh(byte addr, byte rwid)
		{
			return EEPROMGetWordHigh(addr, rwid, CmdTimeout);
		}
		/// <summary>
		/// 在EEPROM读取第n个Word(High)资料
		/// </summary>
		/// <param name="addr">The addr.</param>
		/// <param name="timeout">The timeout.</param>
		/// <returns></returns>
		public TR3_CommandResult EEPROMGetWordHigh(byte addr, ushort timeout)
		{
			return EEPROMGetWordHigh(addr, CMD_ADDR, timeout);
		}
		/// <summary>
		/// Sends a request identical to EEPROMGetWordLow. Only the EEPROMGATEGetByteHigh tag
		/// differs, and it makes the Inventory case of raise_event pick the High handler.
		/// </summary>
		public TR3_CommandResult EEPROMGetWordHigh(byte addr, byte rwid, ushort timeout)
		{
			if (!IsConnect)
			{
				return TR3_CommandResult.Fail;
			}
			try
			{
				List<byte> cmd = new List<byte>();
				cmd.Add((byte)TR3DetailCmdKind.GetEEPROMGATEData);
				cmd.Add(addr);
				cmd.Add(0x01);
				byte[] reqcmd = constructCmd(rwid, TR3CmdKind.GateParameter, cmd.ToArray());
				return SendCommand(TR3_SendCommand.EEPROMGATEGetByteHigh, reqcmd, timeout);
			}
			catch
			{
				return TR3_CommandResult.Exception;
			}
		}
		/// <summary>
		/// These overloads forward to the four-argument write, with CMD_ADDR and CmdTimeout as the
		/// defaults.
		/// </summary>
		public TR3_CommandResult EEPROMSetByteConfidential(byte addr, byte param)
		{
			return EEPROMSetByteConfidential(addr, param, CMD_ADDR, CmdTimeout);
		}
		/// <summary>
		/// 设定EEPROM第n个byte(需要初始化金钥)
		/// </summary>
		/// <param name="addr">The addr.</param>
		/// <param name="param">The parameter.</param>
		/// <param name="rwid">The rwid.</param>
		/// <param name="timeout">The timeout.</param>
		/// <returns></returns>
		public TR3_CommandResult EEPROMSetByteConfidential(byte addr, byte param, byte rwid)
		{
			return EEPROMSetByteConfidential(addr, param, rwid, CmdTimeout);
		}
		public TR3_CommandResult EEPROMSetByteConfidential(byte addr, byte param, ushort timeout)
		{
			return EEPROMSetByteConfidential(addr, param, CMD_ADDR, timeout);
		}
		/// <summary>
		/// Writes one byte of a two-byte word in two round trips: first a read of the other byte of
		/// the same word, then a SetParameter write of the whole word. The bank and word mapping
		/// matches EEPROMGetByteConfidential.
		/// </summary>
		public TR3_CommandResult EEPROMSetByteConfidential(byte addr, byte param, byte rwid, ushort timeout)
		{
			if (!IsConnect)
			{
				return TR3_CommandResult.Fail;
			}
			try
			{
				#region EEPROMGetByteConfidential
				// If Addr < 0-39, bank1 ( use 0x70 to encryp )
				// If Addr = 40-79, bank3 ( use 0x72 to encryp )
				bool use_70;
				if (addr < Convert.ToByte(40))
				{
					use_70 = true;
				}
				else
				{
					use_70 = false;
					addr -= Convert.ToByte(40);
				}
				byte byteStart;
				if (addr < 2)
				{
					byteStart = 1;
				}
				else
				{
					byteStart = Convert.ToByte(addr / 2 + 1);
				}
				// An odd address is the high byte of its word. Example: addr 43 becomes 3 in the
				// 72 bank, byteStart is 3/2+1 = 2, and isHigh is true.
				bool isHigh = (addr % 2 == 0) ? false : true;

				TR3_CommandResult r_cmd;
				// This read must finish with ACK before the write is built, because the write
				// sends m_localEEPROMByte as the kept neighbour byte. It uses the caller's rwid, and
				// CmdTimeout rather than the caller's timeout.
				if (use_70) // 70's Series
				{
					// The read targets the opposite half of the word. Writing the high byte reads
					// the low byte and the reverse, so the byte kept is the one not being
					// replaced.
					if (isHigh)
					{
						r_cmd = EEPROMGetByteConfidential70Low(byteStart, rwid);
					}
					else
					{
						r_cmd = EEPROMGetByteConfidential70High(byteStart, rwid);
					}
				}
				else // 72's Series
				{
					if (isHigh)
					{
						r_cmd = EEPROMGetByteConfidential72Low(byteStart, rwid);
					}
					else
					{
						r_cmd = EEPROMGetByteConfidential72High(byteStart, rwid);
					}
				}
				#endregion
				// A read result other than ACK is returned as is and no write is sent, because the
				// kept byte would not come from this read.
				if (r_cmd != TR3_CommandResult.ACK)
					return r_cmd;

				List<byte> cmd_temp = new List<byte>();
				// The write uses the literal bank byte 0x70 or 0x72, then the word index and a
				// count of 0x01, then the two data bytes in low, high order.
				cmd_temp.Add(Convert.ToByte(use_70 ? 0x70 : 0x72));
				cmd_temp.Add(byteStart);
				cmd_temp.Add(0x01);

				// Example, continuing from addr 43: writing 0xAB sends 0x72, 2, 0x01, the kept low
				// byte, 0xAB. Writing 0xAB to addr 42 would send 0x72, 2, 0x01, 0xAB, the kept
				// high byte.
				if (isHigh)
				{
					cmd_temp.Add(m_localEEPROMByte);
					cmd_temp.Add(param);
				}
				else
				{
					cmd_temp.Add(param);
					cmd_temp.Add(m_localEEPROMByte);
				}

				byte[] reqcmd = constructCmd(rwid, TR3CmdKind.SetParameter, cmd_temp.ToArray());
				return SendCommand(TR3_SendCommand.EEPROMSetByteConfidential, reqcmd, timeout);
			}
			catch
			{
				return TR3_CommandResult.Exception;
			}
		}
		/// <summary>
		/// This is the entry point for reply frames from the serial layer; it passes the raw frame
		/// bytes to raise_event.
		/// </summary>
		private void mobj_commTR3Serial_RespCmd(object sender, RespCmdEventArgs e)
		{
			raise_event(e.RespByteArray);
		}
		/// <summary>
		/// Dispatches a reply frame by byte 2, the command kind. For ACK frames it then looks at
		/// byte 3 and, when byte 3 is nonzero, at the subcode in byte 4. With no TR3Event
		/// subscriber nothing is dispatched and no handler runs. The frame needs at least three
		/// bytes, and five when byte 3 of an ACK is nonzero, or indexing throws.
		/// </summary>
		private void raise_event(byte[] respcmd)
		{
			if (this.TR3Event == null)
			{
				return;
			}
			byte code = respcmd[2];
			switch (code)
			{
				case (byte)TR3CmdKind.ACK:
				{
					// A zero in byte 3 marks an ACK without a subcode. These ACKs are told apart
					// only by the pending command in m_Waiter.SendCmd, and any unmatched tag goes
					// to raise_event_Other.
					if (respcmd[3] == 0)
					{
						if (this.m_Waiter.SendCmd == TR3_SendCommand.SetActionMode)
						{
							this.raise_event_SetActionMode(respcmd);
							return;
						}
						if (this.m_Waiter.SendCmd == TR3_SendCommand.SetBuzzer)
						{
							this.raise_event_SetBuzzer(respcmd);
							return;
						}
						if (this.m_Waiter.SendCmd == TR3_SendCommand.SetRFTagMode)
						{
							this.raise_event_SetRFTagMode(respcmd);
							return;
						}
						if (this.m_Waiter.SendCmd == TR3_SendCommand.SimpleWrite)
						{
							this.raise_event_SimpleWrite(respcmd);
							return;
						}
						if (this.m_Waiter.SendCmd == TR3_SendCommand.EEPROMSetByte)
						{
							this.raise_event_EEPROMSetByte(respcmd);
							return;
						}
						this.raise_event_Other(respcmd);
						return;
					}
					// Many subcodes are shared by a get command and a set command, so the pending
					// tag chooses between their handlers; some subcodes dispatch to one handler
					// without checking the tag.
					byte subCode = respcmd[4];
					switch (subCode)
					{
						case (byte)TR3DetailCmdKind.GetActionMode:
						{
							if (this.m_Waiter.SendCmd == TR3_SendCommand.GetActionMode)
							{
								this.raise_event_GetActionMode(respcmd);
								return;
							}
							// A reply under the GetActionMode subcode is also treated as the
							// WriteBytes result while WriteBytes is pending.
							if (this.m_Waiter.SendCmd == TR3_SendCommand.WriteBytes)
							{
								this.raise_event_WriteBytes(respcmd);
								return;
							}
							this.raise_event_Other(respcmd);
							return;
						}
						case (byte)TR3DetailCmdKind.Inventory:
						{
							if (this.m_Waiter.SendCmd == TR3_SendCommand.Inventory)
							{
								this.raise_event_Inventory(respcmd);
								return;
							}
							// The EEPROM GATE word reads are matched here under the Inventory
							// subcode, by their pending tag.
							if (this.m_Waiter.SendCmd == TR3_SendCommand.EEPROMGATEGetByteLow)
							{
								this.raise_event_EEPROMGATEGetByteLow(respcmd);
								return;
							}
							if (this.m_Waiter.SendCmd == TR3_SendCommand.EEPROMGATEGetByteHigh)
							{
								this.raise_event_EEPROMGATEGetByteHigh(respcmd);
								return;
							}
							this.raise_event_Other(respcmd);
							return;
						}
						case (byte)TR3DetailCmdKind.GetRFTagMode:
						{
							// There is no tag check here; this handler runs for every GetRFTagMode
							// reply.
							this.raise_event_GetRFTagMode(respcmd);
							return;
						}
						case (byte)TR3DetailCmdKind.ReadSingleBlock:
						{
							if (this.m_Waiter.SendCmd == TR3_SendCommand.ReadSingleBlock)
							{
								this.raise_event_ReadSingleBlock(respcmd);
								return;
							}
							this.raise_event_Other(respcmd);
							return;
						}
						case (byte)TR3DetailCmdKind.WriteSingleBlock:
						{
							if (this.m_Waiter.SendCmd == TR3_SendCommand.WriteSingleBlock)
							{
								this.raise_event_WriteSingleBlock(respcmd);
								return;
							}
							if (this.m_Waiter.SendCmd == TR3_SendCommand.EEPROMGATESetByte)
							{
								this.raise_event_EEPROMGATESetByte(respcmd);
								return;
							}
							this.raise_event_Other(respcmd);
							return;
						}
						case (byte)TR3DetailCmdKind.LockBlock:
						{
							if (this.m_Waiter.SendCmd == TR3_SendCommand.LockBlock)
							{
								this.raise_event_LockBlock(respcmd);
								return;
							}
							this.raise_event_Other(respcmd);
							return;
						}
						// ReadMultiBlock, GetSystemInfo, GetRFPower, GetUIDCount, GetUID and the
						// two LED subcodes each go to one handler without checking the tag.
						case (byte)TR3DetailCmdKind.ReadMultiBlock:
						{
							this.raise_event_ReadMultiBlock(respcmd);
							return;
						}
						case (byte)TR3DetailCmdKind.ResetToReady:
						{
							if (this.m_Waiter.SendCmd == TR3_SendCommand.ResetToReady)
							{
								this.raise_event_ResetToReady(respcmd);
								return;
							}
							this.raise_event_Other(respcmd);
							return;
						}
						case (byte)TR3DetailCmdKind.GetSystemInfo:
						{
							this.raise_event_GetSystemInfo(respcmd);
							return;
						}
						// Both Myd write subcodes share one handler.
						case (byte)TR3DetailCmdKind.Myd_WriteACK:
						case (byte)TR3DetailCmdKind.Myd_Write:
						{
							this.raise_event_Myd_Write(respcmd);
							return;
						}
						case (byte)TR3DetailCmdKind.GetCurrentUID:
						{
							if (this.m_Waiter.SendCmd == TR3_SendCommand.GetCurrentUID)
							{
								this.raise_event_GetCurrentUID(respcmd);
								return;
							}
							if (this.m_Waiter.SendCmd == TR3_SendCommand.SetCurrentUID)
							{
								this.raise_event_SetCurrentUID(respcmd);
								return;
							}
							this.raise_event_Other(respcmd);
							return;
						}
						case (byte)TR3DetailCmdKind.GetAFI:
						{
							if (this.m_Waiter.SendCmd == TR3_SendCommand.GetAFI)
							{
								this.raise_event_GetAFI(respcmd);
								return;
							}
							if (this.m_Waiter.SendCmd == TR3_SendCommand.SetAFI)
							{
								this.raise_event_SetAFI(respcmd);
								return;
							}
							this.raise_event_Other(respcmd);
							return;
						}
						case (byte)TR3DetailCmdKind.GetRFPower:
						{
							this.raise_event_GetRFPower(respcmd);
							return;
						}
						case (byte)TR3DetailCmdKind.GetUIDCount:
						{
							this.raise_event_GetUIDCount(respcmd);
							return;
						}
						case (byte)TR3DetailCmdKind.GetUID:
						{
							this.raise_event_GetUID(respcmd);
							return;
						}
						case (byte)TR3DetailCmdKind.SetLED:
						{
							this.raise_event_SetLED(respcmd);
							return;
						}
						case (byte)TR3DetailCmdKind.SetLEDBuzzer:
						{
							this.raise_event_SetLEDBuzzer(respcmd);
							return;
						}
						case (byte)TR3DetailCmdKind.GetEEPROMData70:
						{
							// Several confidential EEPROM commands share this subcode; the pending
							// tag selects among the word reads, the Low and High byte reads and
							// the confidential write. Unlike most cases, an unmatched tag returns
							// without calling raise_event_Other.
							if (this.m_Waiter.SendCmd == TR3_SendCommand.EEPROMGetWordConfidential)
							{
								this.raise_event_EEPROMGetWordConfidential(respcmd);
								return;
							}
							if (this.m_Waiter.SendCmd == TR3_SendCommand.EEPROMGetWordConfidential70)
							{
								this.raise_event_EEPROMGetWordConfidential70(respcmd);
								return;
							}
							if (this.m_Waiter.SendCmd == TR3_SendCommand.EEPROMGetByteConfidential70Low)
							{
								this.raise_event_EEPROMGetByteConfidential70Low(respcmd);
								return;
							}
							if (this.m_Waiter.SendCmd == TR3_SendCommand.EEPROMGetByteConfidential70High)
							{
								this.raise_event_EEPROMGetByteConfidential70High(respcmd);
								return;
							}
							if (this.m_Waiter.SendCmd == TR3_SendCommand.EEPROMSetByteConfidential)
							{
								this.raise_event_EEPROMSetByteConfidential(respcmd);
								return;
							}
							return;
						}
						// Mirrors the GetEEPROMData70 case for the 72 bank, including the silent
						// return when no tag matches.
						case (byte)TR3DetailCmdKind.GetEEPROMData72:
						{
							if (this.m_Waiter.SendCmd == TR3_SendCommand.EEPROMGetWordConfidential)
							{
								this.raise_event_EEPROMGetWordConfidential(respcmd);
								return;
							}
							if (this.m_Waiter.SendCmd == TR3_SendCommand.EEPROMGetWordConfidential72)
							{
								this.raise_event_EEPROMGetWordConfidential72(respcmd);
								return;
							}
							if (this.m_Waiter.SendCmd == TR3_SendCommand.EEPROMGetByteConfidential72Low)
							{
								this.raise_event_EEPROMGetByteConfidential72Low(respcmd);
								return;
							}
							if (this.m_Waiter.SendCmd == TR3_SendCommand.EEPROMGetByteConfidential72High)
							{
								this.raise_event_EEPROMGetByteConfidential72High(respcmd);
								return;
							}
							if (this.m_Waiter.SendCmd == TR3_SendCommand.EEPROMSetByteConfidential)
							{
								this.raise_event_EEPROMSetByteConfidential(respcmd);
								return;
							}
							return;
						}
						case (byte)TR3DetailCmdKind.GetAntiColMode:
						{
							if (this.m_Waiter.SendCmd == TR3_SendCommand.GetAntiColMode)
							{
								this.raise_event_GetAntiColMode(respcmd);
								return;
							}
							if (this.m_Waiter.SendCmd == TR3_SendCommand.SetAntiColMode)
							{
								this.raise_event_SetAntiColMode(respcmd);
								return;
							}
							this.raise_event_Other(respcmd);
							return;
						}
						case (byte)TR3DetailCmdKind.GetRFCarrierSetting:
						{
							if (this.m_Waiter.SendCmd == TR3_SendCommand.GetRFCarrierSetting)
							{
								this.raise_event_GetRFCarrierSetting(respcmd);
								return;
							}
							if (this.m_Waiter.SendCmd == TR3_SendCommand.SetRFCarrierSetting)
							{
								this.raise_event_SetRFCarrierSetting(respcmd);
								return;
							}
							this.raise_event_Other(respcmd);
							return;
						}
						case (byte)TR3DetailCmdKind.GetRFCommunication:
						{
							if (this.m_Waiter.SendCmd == TR3_SendCommand.GetRFCommunication)
							{
								this.raise_event_GetRFCommunication(respcmd);
								return;
							}
							if (this.m_Waiter.SendCmd == TR3_SendCommand.SetRFCommunication)
							{
								this.raise_event_SetRFCommunication(respcmd);
								return;
							}
							this.raise_event_Other(respcmd);
							return;
						}
						case (byte)TR3DetailCmdKind.GetS6700CompMode:
						{
							if (this.m_Waiter.SendCmd == TR3_SendCommand.GetS6700CompMode)
							{
								this.raise_event_GetS6700CompMode(respcmd);
								return;
							}
							if (this.m_Waiter.SendCmd == TR3_SendCommand.SetS6700CompMode)
							{
								this.raise_event_SetS6700CompMode(respcmd);
								return;
							}
							this.raise_event_Other(respcmd);
							return;
						}
						case (byte)TR3DetailCmdKind.GetError:
						{
							this.raise_event_GetError(respcmd);
							return;
						}
						case (byte)TR3DetailCmdKind.GetROMVersion:
						{
							if (this.m_Waiter.SendCmd == TR3_SendCommand.GetROMVersion)
							{
								this.raise_event_GetROMVersion(respcmd);
								return;
							}
							this.raise_event_Other(respcmd);
							return;
						}
						case (byte)TR3DetailCmdKind.GetRWModelName:
						{
							if (this.m_Waiter.SendCmd == TR3_SendCommand.GetRWModelName)
							{
								this.raise_event_GetRWModelName(respcmd);
								return;
							}
							// The GetRWModelName subcode serves both model-name commands, told
							// apart by the pending tag.
							if (this.m_Waiter.SendCmd == TR3_SendCommand.GetG003ModelName)
							{
								this.raise_event_GetG003ModelName(respcmd);
								return;
							}
							this.raise_event_Other(respcmd);
							return;
						}
						case (byte)TR3DetailCmdKind.GetSelectAnttena:
						{
							if (this.m_Waiter.SendCmd == TR3_SendCommand.GetSelectAnttena)
							{
								this.raise_event_GetSelectAnttena(respcmd);
								return;
							}
							if (this.m_Waiter.SendCmd == TR3_SendCommand.SetSelectAnttena)
							{
								this.raise_event_SetSelectAnttena(respcmd);
								return;
							}
							this.raise_event_Other(respcmd);
							return;
						}
						case (byte)TR3DetailCmdKind.SetTransmitSignal:
						{
							this.raise_event_SetTransmitSignal(respcmd);
							return;
						}
						case (byte)TR3DetailCmdKind.GetGeneralIOPortState:
						{
							if (this.m_Waiter.SendCmd == TR3_SendCommand.GetGeneralIOPortState)
							{
								this.raise_event_GetGeneralIOPortState(respcmd);
								return;
							}
							if (this.m_Waiter.SendCmd == TR3_SendCommand.SetGeneralIOPortState)
							{
								this.raise_event_SetGeneralIOPortState(respcmd);
								return;
							}
							this.raise_event_Other(respcmd);
							return;
						}
						// From ReadBytes through Myd_Read, each subcode maps to a single handler
						// without a tag check.
						case (byte)TR3DetailCmdKind.ReadBytes:
						{
							this.raise_event_ReadBytes(respcmd);
							return;
						}
						case (byte)TR3DetailCmdKind.WriteBytes:
						{
							this.raise_event_WriteBytes(respcmd);
							return;
						}
						case (byte)TR3DetailCmdKind.Write2Blocks:
						{
							this.raise_event_Write2Blocks(respcmd);
							return;
						}
						case (byte)TR3DetailCmdKind.Lock2Blocks:
						{
							this.raise_event_Lock2Blocks(respcmd);
							return;
						}
						case (byte)TR3DetailCmdKind.Kill:
						{
							this.raise_event_Kill(respcmd);
							return;
						}
						case (byte)TR3DetailCmdKind.WriteSingleBlockPwd:
						{
							this.raise_event_WriteSingleBlockPwd(respcmd);
							return;
						}
						case (byte)TR3DetailCmdKind.Myd_Read:
						{
							this.raise_event_Myd_Read(respcmd);
							return;
						}
						case (byte)TR3DetailCmdKind.GetEEPROMDataB4:
						{
							// An unmatched tag returns silently here too. EEPROMSetByte is also
							// routed from the zero-byte ACK path above.
							if (this.m_Waiter.SendCmd == TR3_SendCommand.EEPROMGetByte)
							{
								this.raise_event_EEPROMGetByte(respcmd);
								return;
							}
							if (this.m_Waiter.SendCmd == TR3_SendCommand.EEPROMSetByte)
							{
								this.raise_event_EEPROMSetByte(respcmd);
							}
							return;
						}
						case (byte)TR3DetailCmdKind.Inventory2:
						{
							this.raise_event_Inventory2(respcmd);
							return;
						}
						case (byte)TR3DetailCmdKind.RDLOOPCmd:
						{
							this.raise_event_RDLoopCmd(respcmd);
							return;
						}
						// Any unknown ACK subcode goes to raise_event_Other.
						default:
						{
							this.raise_event_Other(respcmd);
							return;
						}
					}
				}
				// Kinds other than ACK dispatch on byte 2 alone, without consulting m_Waiter.
				case (byte)TR3CmdKind.NACK:
				{
					this.raise_event_NACK(respcmd);
					return;
				}
				case (byte)TR3CmdKind.SimpleRead:
				{
					this.raise_event_SimpleRead(respcmd);
					return;
				}
				case (byte)TR3CmdKind.SendUID:
				{
					this.raise_event_SendUID(respcmd);
					return;
				}
				case (byte)TR3CmdKind.RDLOOP:
				{
					this.raise_event_RDLOOP(respcmd);
					return;
				}
				case (byte)TR3CmdKind.SimpleReadWithUID:
				{
					this.raise_event_SimpleReadWithUID(respcmd);
					return;
				}
				// Any unknown command kind falls through to raise_event_Other.
				default:
				{
					this.raise_event_Other(respcmd);
					return;
				}
			}
		}
		private void raise_event2(object sender, TR3EventArgs args)
		{
			// m_ActiveEvent acts as a gate: while it is false, events passed here are dropped
			// instead of reaching TR3Event subscribers.
			if (this.m_ActiveEvent)
			{
				this.TR3Event(sender, args);
			}
		}
	}
}
