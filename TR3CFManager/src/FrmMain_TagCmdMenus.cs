/*
 * Menu handlers that collect input for each tag command and pass it to the command methods of
 * FrmMain. Handlers that need parameters seed a dialog from the matching input stored in
 * m_xmlTR3CFManager. Only on DialogResult.OK is the edited input stored back and the command sent,
 * so cancelling sends nothing and keeps the stored input. Option flags and the target UID come
 * from m_xmlTR3CFManager.Application for every tag command. The write handlers choose a text
 * dialog with SJIS conversion or a binary dialog with hex conversion according to
 * Application.WriteMode. The return values of the command calls are not used here, so outcomes
 * appear only through what those methods log.
 */
using System;
using System.Windows.Forms;
using LanmeTix;

namespace TR3CFManager
{
    public partial class FrmMain : Form
    {
        #region メニューイベント

        private void menuFile_AppClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void menuRFTagCmd_Inventory_Click(object sender, EventArgs e)
        {
            // Inventory takes only the option flags and no UID.
            Inventory(m_xmlTR3CFManager.Application.OptionFlag);
        }

        private void menuRFTagCmd_StayQuiet_Click(object sender, EventArgs e)
        {
            // The UID setting is held as text and converted to bytes on each click, so a changed
            // UID is used by the next command.
            StayQuiet(m_xmlTR3CFManager.Application.OptionFlag,
                         LanmeTix.functionGroup.UIDStringToByteArray(m_xmlTR3CFManager.Application.UID, true));
        }

        private void menuRFTagCmd_ReadSingleBlock_Click(object sender, EventArgs e)
        {
            // The dialog is created before the try, and the finally disposes it whether it was
            // confirmed or cancelled.
            TR3DlgReadSingleBlock dlgReadSingleBlock = new TR3DlgReadSingleBlock();

            try
            {
                // Single-block, multi-block and byte reads all seed from and store back to the
                // same ReadInput, so values entered in one dialog appear in the others.
                dlgReadSingleBlock.ctrlDATA = m_xmlTR3CFManager.ReadInput;
                if (dlgReadSingleBlock.ShowDialog() == DialogResult.OK)
                {
                    m_xmlTR3CFManager.ReadInput = dlgReadSingleBlock.ctrlDATA;
                    ISO15693ReadOption option = new ISO15693ReadOption();
                    option.UIDOption = m_xmlTR3CFManager.Application.OptionFlag.UIDOption;
                    option.SelectTag = m_xmlTR3CFManager.Application.OptionFlag.SelectTag;
                    // LockInfo decides whether block security status is requested with the data;
                    // false asks for data only.
                    option.ReadOption = (m_xmlTR3CFManager.ReadInput.LockInfo ? RFID_ReadOption.WithBlockSecurity : RFID_ReadOption.DataOnly);
                    option.AFIOption = m_xmlTR3CFManager.Application.OptionFlag.AFIOption;
                    option.NBSlot = m_xmlTR3CFManager.Application.OptionFlag.NBSlot;
                    // Only StartBlock is taken from ReadInput here; its BlockLength is not passed
                    // for a single-block read.
                    this.ReadSingleBlock(m_xmlTR3CFManager.ReadInput.StartBlock, option,
                        LanmeTix.functionGroup.UIDStringToByteArray(m_xmlTR3CFManager.Application.UID, true));
                }
            }
            finally
            {
                if (dlgReadSingleBlock != null) dlgReadSingleBlock.Dispose();
            }
        }

        private void menuRFTagCmd_WriteSingleBlock_Click(object sender, EventArgs e)
        {
            // Any WriteMode other than Text takes the binary branch.
            if (m_xmlTR3CFManager.Application.WriteMode == APL_WriteMode.Text)
            {
                using (TR3DlgWriteSingleBlock dlgWriteSingleBlock = new TR3DlgWriteSingleBlock())
                {
                    dlgWriteSingleBlock.ctrlDATA = m_xmlTR3CFManager.WriteInput;
                    if (dlgWriteSingleBlock.ShowDialog() == DialogResult.OK)
                    {
                        m_xmlTR3CFManager.WriteInput = dlgWriteSingleBlock.ctrlDATA;
                        ISO15693WriteOption option = new ISO15693WriteOption();
                        option.UIDOption = m_xmlTR3CFManager.Application.OptionFlag.UIDOption;
                        option.SelectTag = m_xmlTR3CFManager.Application.OptionFlag.SelectTag;
                        // TagType comes from the write input, not from the application option
                        // flags.
                        option.TagType = m_xmlTR3CFManager.WriteInput.WriteTagType;
                        option.AFIOption = m_xmlTR3CFManager.Application.OptionFlag.AFIOption;
                        option.NBSlot = m_xmlTR3CFManager.Application.OptionFlag.NBSlot;
                        // Text input is converted with SJIS encoding before it is written.
                        WriteSingleBlock(m_xmlTR3CFManager.WriteInput.StartBlock,
                            LanmeTix.functionGroup.SJISStringToByteArray(m_xmlTR3CFManager.WriteInput.Data), option,
                            LanmeTix.functionGroup.UIDStringToByteArray(m_xmlTR3CFManager.Application.UID, true));
                    }
                }
            }
            else
            {
                using (TR3DlgWriteSingleBlockBinary dlgWriteSingleBlockBinary = new TR3DlgWriteSingleBlockBinary())
                {
                    dlgWriteSingleBlockBinary.ctrlDATA = m_xmlTR3CFManager.WriteInputBinary;
                    if (dlgWriteSingleBlockBinary.ShowDialog() == DialogResult.OK)
                    {
                        m_xmlTR3CFManager.WriteInputBinary = dlgWriteSingleBlockBinary.ctrlDATA;
                        ISO15693WriteOption option = new ISO15693WriteOption();
                        option.UIDOption = m_xmlTR3CFManager.Application.OptionFlag.UIDOption;
                        option.SelectTag = m_xmlTR3CFManager.Application.OptionFlag.SelectTag;
                        option.TagType = m_xmlTR3CFManager.WriteInputBinary.WriteTagType;
                        option.AFIOption = m_xmlTR3CFManager.Application.OptionFlag.AFIOption;
                        option.NBSlot = m_xmlTR3CFManager.Application.OptionFlag.NBSlot;
                        // The binary input is trimmed of surrounding whitespace before hex
                        // conversion.
                        WriteSingleBlock(m_xmlTR3CFManager.WriteInputBinary.StartBlock,
                            LanmeTix.functionGroup.HexStringToByteArray(m_xmlTR3CFManager.WriteInputBinary.Data.Trim()), option,
                            LanmeTix.functionGroup.UIDStringToByteArray(m_xmlTR3CFManager.Application.UID, true));
                    }
                }
            }
        }

        private void menuRFTagCmd_ReadMultiBlock_Click(object sender, EventArgs e)
        {
            TR3DlgReadMultiBlock dlgReadMultiBlock = new TR3DlgReadMultiBlock();

            try
            {
                dlgReadMultiBlock.ctrlDATA = m_xmlTR3CFManager.ReadInput;
                if (dlgReadMultiBlock.ShowDialog() == DialogResult.OK)
                {
                    m_xmlTR3CFManager.ReadInput = dlgReadMultiBlock.ctrlDATA;
                    ISO15693ReadOption option = new ISO15693ReadOption();
                    option.UIDOption = m_xmlTR3CFManager.Application.OptionFlag.UIDOption;
                    option.SelectTag = m_xmlTR3CFManager.Application.OptionFlag.SelectTag;
                    option.ReadOption = (m_xmlTR3CFManager.ReadInput.LockInfo ? RFID_ReadOption.WithBlockSecurity : RFID_ReadOption.DataOnly);
                    option.AFIOption = m_xmlTR3CFManager.Application.OptionFlag.AFIOption;
                    option.NBSlot = m_xmlTR3CFManager.Application.OptionFlag.NBSlot;
                    // StartBlock and BlockLength both come from the ReadInput that the dialog just
                    // edited.
                    this.ReadMultiBlock(m_xmlTR3CFManager.ReadInput.StartBlock, m_xmlTR3CFManager.ReadInput.BlockLength, option,
                        LanmeTix.functionGroup.UIDStringToByteArray(m_xmlTR3CFManager.Application.UID, true));
                }
            }
            finally
            {
                // Disposal in the finally runs even if building the options or the read call
                // throws.
                if (dlgReadMultiBlock != null) dlgReadMultiBlock.Dispose();
            }
        }

        private void menuRFTagCmd_ResetToReady_Click(object sender, EventArgs e)
        {
            ResetToReady(m_xmlTR3CFManager.Application.OptionFlag,
                LanmeTix.functionGroup.UIDStringToByteArray(m_xmlTR3CFManager.Application.UID, true));
        }

        private void menuRFTagCmd_GetSystemInfo_Click(object sender, EventArgs e)
        {
            GetSystemInfo(m_xmlTR3CFManager.Application.OptionFlag,
                LanmeTix.functionGroup.UIDStringToByteArray(m_xmlTR3CFManager.Application.UID, true));
        }

        private void menuRFTagCmd_Inventory2_CountOnly_Click(object sender, EventArgs e)
        {
            // CountOnly and CountWithUID differ only in the Inventory2 type passed; both use the
            // same option flags.
            Inventory2(m_xmlTR3CFManager.Application.OptionFlag, TR3_Inventory2Type.CountOnly);
        }

        private void menuRFTagCmd_Inventory2_CountWithUID_Click(object sender, EventArgs e)
        {
            Inventory2(m_xmlTR3CFManager.Application.OptionFlag, TR3_Inventory2Type.CountWithUID);
        }

        private void menuRFTagCmd_ReadBytes_Click(object sender, EventArgs e)
        {
            TR3DlgReadBytes dlgReadBytes = new TR3DlgReadBytes();

            try
            {
                dlgReadBytes.ctrlDATA = m_xmlTR3CFManager.ReadInput;
                if (dlgReadBytes.ShowDialog() == DialogResult.OK)
                {
                    m_xmlTR3CFManager.ReadInput = dlgReadBytes.ctrlDATA;
                    // ReadBytes receives OptionFlag itself rather than a built ISO15693ReadOption,
                    // and it takes both StartBlock and BlockLength.
                    ReadBytes(m_xmlTR3CFManager.ReadInput.StartBlock, m_xmlTR3CFManager.ReadInput.BlockLength, m_xmlTR3CFManager.Application.OptionFlag,
                        LanmeTix.functionGroup.UIDStringToByteArray(m_xmlTR3CFManager.Application.UID, true));
                }
            }
            finally
            {
                if (dlgReadBytes != null) dlgReadBytes.Dispose();
            }
        }

        private void menuRFTagCmd_WriteBytes_Click(object sender, EventArgs e)
        {
            if (m_xmlTR3CFManager.Application.WriteMode == APL_WriteMode.Text)
            {
                using (TR3DlgWriteBytes dlgWriteBytes = new TR3DlgWriteBytes())
                {
                    dlgWriteBytes.ctrlDATA = m_xmlTR3CFManager.WriteInput;
                    if (dlgWriteBytes.ShowDialog() == DialogResult.OK)
                    {
                        m_xmlTR3CFManager.WriteInput = dlgWriteBytes.ctrlDATA;
                        // The bool from WriteBytes is discarded, so a failed write shows only
                        // through what WriteBytes logs.
                        WriteBytes(m_xmlTR3CFManager.WriteInput.StartBlock,
                            LanmeTix.functionGroup.SJISStringToByteArray(m_xmlTR3CFManager.WriteInput.Data),
                            m_xmlTR3CFManager.Application.OptionFlag,
                            LanmeTix.functionGroup.UIDStringToByteArray(m_xmlTR3CFManager.Application.UID, true));
                    }
                }
            }
            else
            {
                using (TR3DlgWriteBytesBinary dlgWriteBytesBinary = new TR3DlgWriteBytesBinary())
                {
                    dlgWriteBytesBinary.ctrlDATA = m_xmlTR3CFManager.WriteInputBinary;
                    if (dlgWriteBytesBinary.ShowDialog() == DialogResult.OK)
                    {
                        m_xmlTR3CFManager.WriteInputBinary = dlgWriteBytesBinary.ctrlDATA;
                        // StartBlock is passed as WriteBytes's BlockNo, and the hex text is
                        // converted as stored in WriteInputBinary.Data.
                        WriteBytes(m_xmlTR3CFManager.WriteInputBinary.StartBlock,
                            LanmeTix.functionGroup.HexStringToByteArray(m_xmlTR3CFManager.WriteInputBinary.Data),
                            m_xmlTR3CFManager.Application.OptionFlag,
                            LanmeTix.functionGroup.UIDStringToByteArray(m_xmlTR3CFManager.Application.UID, true));
                    }
                }
            }
        }

        private void menuRFTagCmd_SimpleWrite_Click(object sender, EventArgs e)
        {
            if (m_xmlTR3CFManager.Application.WriteMode == APL_WriteMode.Text)
            {
                using (TR3DlgSimpleWrite dlgSimpleWrite = new TR3DlgSimpleWrite())
                {
                    dlgSimpleWrite.ctrlDATA = m_xmlTR3CFManager.SimpleWrite;
                    if (dlgSimpleWrite.ShowDialog() == DialogResult.OK)
                    {
                        m_xmlTR3CFManager.SimpleWrite = dlgSimpleWrite.ctrlDATA;
                        // SimpleWrite takes only the data bytes, with no option flags or UID.
                        SimpleWrite(LanmeTix.functionGroup.SJISStringToByteArray(m_xmlTR3CFManager.SimpleWrite.Data));
                    }
                }
            }
            else
            {
                using (TR3DlgSimpleWriteBinary dlgSimpleWriteBinary = new TR3DlgSimpleWriteBinary())
                {
                    dlgSimpleWriteBinary.ctrlDATA = m_xmlTR3CFManager.SimpleWriteBinary;
                    if (dlgSimpleWriteBinary.ShowDialog() == DialogResult.OK)
                    {
                        m_xmlTR3CFManager.SimpleWriteBinary = dlgSimpleWriteBinary.ctrlDATA;
                        // Binary simple-write data is trimmed before hex conversion, as in the
                        // single-block binary write.
                        SimpleWrite(LanmeTix.functionGroup.HexStringToByteArray(m_xmlTR3CFManager.SimpleWriteBinary.Data.Trim()));
                    }
                }
            }
        }

        private void menuRFTagCmd_RDLOOPCmd_Click(object sender, EventArgs e)
        {
            // If GetActionMode reports failure, the handler returns before any dialog opens.
            if (!GetActionMode()) { return; }
            using (TR3DlgRDLoopCmd dlgLoopCmd = new TR3DlgRDLoopCmd())
            {
                dlgLoopCmd.ctrlDATA = m_xmlTR3CFManager.RDLoopCmd;
                if (dlgLoopCmd.ShowDialog() == DialogResult.OK)
                {
                    m_xmlTR3CFManager.RDLoopCmd = dlgLoopCmd.ctrlDATA;

                    // On ACK, RDLoopCmd stores the new scan mode and refreshes the display itself,
                    // so nothing more is done here.
                    RDLoopCmd(m_xmlTR3CFManager.RDLoopCmd);
                }
            }
        }
        #endregion
    }
}
