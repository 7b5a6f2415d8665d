/*
 * Runs the main window's life cycle around a device reached over a serial port: loading settings,
 * opening the link, and saving state at shutdown. On load it reads the XML settings and shows the
 * interface dialog. If enabled, it opens a log file and points Console at it, then connects,
 * optionally trying each port at three speeds. Log and grid entries are not written to controls
 * here; they are queued on m_Queue under a Monitor lock for the code that drains it. Command
 * wrappers log a comment, call m_TR3Ctrl and turn its result into a bool with a logged reason.
 * Closing stops the update loop, records the active tab, saves settings and disposes the
 * controller.
 */
namespace TR3CFManager
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.IO.Ports;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Windows.Forms;
    using LanmeTix;

    public partial class FrmMain : Form
    {
        /// <summary>
        /// Builds two forms of one log entry. The screen form, a bracketed tag plus the message, is
        /// queued for display. The file form, comma-separated as MM/dd,HH:mm:ss.mmm,tag,message,
        /// goes to Console. Nothing is recorded while m_fLogStop is set or once
        /// UpdateWinFormRunning is false, so logging stops after closing begins.
        /// </summary>
        private void EnqueueLog(LogType type, string message)
        {
            try
            {
                UpdateLogData logData;
                string screenLine;
                string logDate;
                string logTime;
                string logMillisecond;
                string fileLine;
                if (!this.m_fLogStop && this.UpdateWinFormRunning)
                {
                    logData = new UpdateLogData();
                    logData.Target = UpdateTarget.Log;
                    // DateTime.Now is read separately for the date, the time and the millisecond,
                    // so each field takes its own reading of the clock.
                    logDate = DateTime.Now.ToString("MM/dd");
                    logTime = DateTime.Now.ToString("HH:mm:ss");
                    logMillisecond = DateTime.Now.Millisecond.ToString();
                    screenLine = "";
                    fileLine = logDate;
                    fileLine += ",";
                    // Millisecond has no leading zeros of its own, so it is padded to three
                    // digits: 42 becomes "042" and 7 becomes "007", giving a time field such as
                    // 14:07:09.042.
                    fileLine = fileLine + logTime + "." + logMillisecond.PadLeft(3, Convert.ToChar("0"));
                    fileLine += ",";
                    switch (type)
                    {
                        case LogType.send:
                            screenLine += "[send]";
                            fileLine += "send";
                            break;

                        case LogType.recv:
                            screenLine += "[recv]";
                            fileLine += "recv";
                            break;

                        case LogType.cmmt:
                            screenLine += "[cmt] ";
                            fileLine += "cmt";
                            break;

                        // An unlisted LogType gets a blank placeholder on screen and no tag in the
                        // file line, which leaves that CSV field empty, as in
                        // "...,14:07:09.042,,message".
                        default:
                            screenLine += " []     ";
                            break;
                    }
                    screenLine += " ";
                    screenLine += message;
                    fileLine += ",";
                    fileLine += message;
                    logData.Log = screenLine;
                    try
                    {
                        // m_Queue is shared with whatever dequeues it, so every Enqueue in this
                        // class takes the queue object itself as the Monitor lock; a consumer must
                        // lock the same object.
                        Monitor.Enter(this.m_Queue);
                        this.m_Queue.Enqueue(logData);
                    }
                    finally
                    {
                        Monitor.Exit(this.m_Queue);
                    }
                    // sw is set only when FrmMain_Load opens a log file, and that step also
                    // redirects Console into the file. A non-null sw therefore means this
                    // WriteLine lands in the log file.
                    if (this.sw != null)
                    {
                        Console.WriteLine(fileLine);
                    }
                }
            }
            catch (Exception exception)
            {
                // Any failure while building or queuing the entry is shown to the user and closes
                // the whole form rather than being ignored.
                MessageBox.Show(exception.ToString(), "Exception", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                this.Close();
            }
        }

        /// <summary>
        /// Queues a grid row whose user data is already text. Unlike EnqueueLog, it queues whatever
        /// the state of m_fLogStop and UpdateWinFormRunning.
        /// </summary>
        private void EnqueueGrid(int antno, string uid, string userdata)
        {
            try
            {
                UpdateLogData gridData = new UpdateLogData();
                gridData.Target = UpdateTarget.Grid;
                gridData.UID = uid;
                gridData.UserData = userdata;
                gridData.Addr = antno;
                try
                {
                    Monitor.Enter(this.m_Queue);
                    this.m_Queue.Enqueue(gridData);
                }
                finally
                {
                    Monitor.Exit(this.m_Queue);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), "Exception", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                this.Close();
            }
        }

        /// <summary>
        /// Queues a grid row from raw bytes. The bytes are turned into display text according to
        /// the DispRespData setting, with an empty string for null data.
        /// </summary>
        private void EnqueueGrid(int antno, string uid, byte[] userdata)
        {
            try
            {
                UpdateLogData gridData = new UpdateLogData();
                gridData.Target = UpdateTarget.Grid;
                gridData.UID = uid;
                if (userdata != null)
                {
                    // SJIS decodes the whole array as text; any other setting renders the bytes
                    // through ByteArrayToHexString, with true as its second argument.
                    if (this.m_xmlTR3CFManager.Application.DispRespData == APL_DispRespData.SJIS)
                    {
                        gridData.UserData = functionGroup.ByteArrayToSJISString(userdata, 0, userdata.Length);
                    }
                    else
                    {
                        gridData.UserData = functionGroup.ByteArrayToHexString(userdata, true);
                    }
                }
                else
                {
                    gridData.UserData = "";
                }
                // In continuous inventory mode the UID is appended to the shown data in brackets:
                // data text "ABCD" with UID "E004" becomes "ABCD[E004]". When the data is null
                // this leaves just "[E004]".
                if (this.m_xmlTR3CFManager.RWActionMode.ScanMode == TR3_ScanMode.InventoryContinue)
                {
                    gridData.UserData = gridData.UserData + "[" + uid + "]";
                }
                gridData.Addr = antno;
                try
                {
                    Monitor.Enter(this.m_Queue);
                    this.m_Queue.Enqueue(gridData);
                }
                finally
                {
                    Monitor.Exit(this.m_Queue);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), "Exception", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                this.Close();
            }
        }

        /// <summary>
        /// Shows the current scan mode as a label, then re-enables the mode buttons and sets the
        /// menus for that mode through UpdateFormEnable(true).
        /// </summary>
        private void UpdateCurrentActionMode()
        {
            string text = "";
            switch (this.m_xmlTR3CFManager.RWActionMode.ScanMode)
            {
                case TR3_ScanMode.CommandScanMode:
                    text = "ｺﾏﾝﾄﾞﾓｰﾄﾞ";
                    break;

                case TR3_ScanMode.AutoScanMode:
                    text = "ｵｰﾄｽｷｬﾝﾓｰﾄﾞ";
                    break;

                case TR3_ScanMode.TriggerScanMode:
                    text = "ﾄﾘｶﾞｰﾓｰﾄﾞ";
                    break;

                case TR3_ScanMode.PollingScanMode:
                    text = "ﾎﾟｰﾘﾝｸﾞﾓｰﾄﾞ";
                    break;

                case TR3_ScanMode.EASMode:
                    text = "EASﾓｰﾄﾞ";
                    break;

                case TR3_ScanMode.InventoryContinue:
                    text = "連続ｲﾝﾍﾞﾝﾄﾘﾓｰﾄﾞ";
                    break;

                case TR3_ScanMode.RDLOOPMode:
                    text = "RDLOOPﾓｰﾄﾞ";
                    break;
            }
            // A ScanMode value not listed above leaves the label empty rather than keeping the old
            // text.
            this.txt_mode.Text = text;
            this.UpdateFormEnable(true);
        }

        /// <summary>
        /// Enabled=true turns on the five action-mode buttons and allows the three command menus
        /// only in CommandScanMode. Enabled=false turns all eight controls off and replaces the
        /// mode label with a "cannot communicate" message. The true branch does not set the label;
        /// UpdateCurrentActionMode sets it just before calling here.
        /// </summary>
        private void UpdateFormEnable(bool Enabled)
        {
            if (Enabled)
            {
                // Each control is written only when its state differs, so calling this repeatedly
                // with the same argument changes no property.
                if (!this.bt_SetActionMode.Enabled)
                {
                    this.bt_SetActionMode.Enabled = true;
                }
                if (!this.bt_SetActionMode_Cmd.Enabled)
                {
                    this.bt_SetActionMode_Cmd.Enabled = true;
                }
                if (!this.bt_SetActionMode_InvContinue.Enabled)
                {
                    this.bt_SetActionMode_InvContinue.Enabled = true;
                }
                if (!this.bt_SetActionMode_RD.Enabled)
                {
                    this.bt_SetActionMode_RD.Enabled = true;
                }
                if (!this.bt_SetActionMode_Auto.Enabled)
                {
                    this.bt_SetActionMode_Auto.Enabled = true;
                }
                // Tag, extended and connection-setting commands are usable only in command mode;
                // any other scan mode disables those menus even if they were on.
                if (this.m_xmlTR3CFManager.RWActionMode.ScanMode == TR3_ScanMode.CommandScanMode)
                {
                    if (!this.menuRFTagCmd.Enabled)
                    {
                        this.menuRFTagCmd.Enabled = true;
                    }
                    if (!this.menuExtenCmd.Enabled)
                    {
                        this.menuExtenCmd.Enabled = true;
                    }
                    if (!this.menuConnConf.Enabled)
                    {
                        this.menuConnConf.Enabled = true;
                    }
                }
                else
                {
                    if (this.menuRFTagCmd.Enabled)
                    {
                        this.menuRFTagCmd.Enabled = false;
                    }
                    if (this.menuExtenCmd.Enabled)
                    {
                        this.menuExtenCmd.Enabled = false;
                    }
                    if (this.menuConnConf.Enabled)
                    {
                        this.menuConnConf.Enabled = false;
                    }
                }
            }
            else
            {
                this.txt_mode.Text = "通信できません";
                if (this.bt_SetActionMode.Enabled)
                {
                    this.bt_SetActionMode.Enabled = false;
                }
                if (this.bt_SetActionMode_Cmd.Enabled)
                {
                    this.bt_SetActionMode_Cmd.Enabled = false;
                }
                if (this.bt_SetActionMode_InvContinue.Enabled)
                {
                    this.bt_SetActionMode_InvContinue.Enabled = false;
                }
                if (this.bt_SetActionMode_RD.Enabled)
                {
                    this.bt_SetActionMode_RD.Enabled = false;
                }
                if (this.bt_SetActionMode_Auto.Enabled)
                {
                    this.bt_SetActionMode_Auto.Enabled = false;
                }
                if (this.menuRFTagCmd.Enabled)
                {
                    this.menuRFTagCmd.Enabled = false;
                }
                if (this.menuExtenCmd.Enabled)
                {
                    this.menuExtenCmd.Enabled = false;
                }
                if (this.menuConnConf.Enabled)
                {
                    this.menuConnConf.Enabled = false;
                }
            }
            // DoEvents lets the control changes repaint at once, and Activate brings the main form
            // back to the front, which matters after dialogs such as the wait window.
            global::System.Windows.Forms.Application.DoEvents();
            base.Activate();
        }

        /// <summary>
        /// Startup sequence: read the settings, or close on failure; prepare tabs, lists and menus;
        /// take interface settings from a dialog, closing if it is cancelled; open the optional log
        /// file; connect under a progress window; finally switch to the second tab. Any exception
        /// that escapes is reported and the form closes.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            string text = "";
            try
            {
                // Without settings the form cannot continue, so a read failure shows an error and
                // closes the form before anything else runs.
                if (!this.m_xmlTR3CFManager.ReadXmlFile())
                {
                    MessageBox.Show("設定ﾌｧｲﾙの読取りに失敗しました。", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    this.Close();
                }
                else
                {
                    this.InitializeForm();
                    bool cancelled = false;
                    // The dialog is seeded with the stored interface settings. Only OK copies its
                    // edited values back, and any other result counts as cancelled.
                    TR3DlgInterface dlgInterface = new TR3DlgInterface();
                    try
                    {
                        dlgInterface.ctrlDATA = this.m_xmlTR3CFManager.RWInterface;
                        if (dlgInterface.ShowDialog() == DialogResult.OK)
                        {
                            this.m_xmlTR3CFManager.RWInterface = dlgInterface.ctrlDATA;
                        }
                        else
                        {
                            cancelled = true;
                        }
                    }
                    finally
                    {
                        // The dialog is disposed in finally so it is released even if ShowDialog
                        // or the copy throws.
                        if (dlgInterface != null)
                        {
                            dlgInterface.Dispose();
                        }
                    }
                    if (cancelled)
                    {
                        this.Close();
                    }
                    else
                    {
                        DateTime now;
                        string logDate;
                        string logTime;
                        ApplicationInfo application;
                        // Logging is set up only when ActiveLog is enabled. Every failure path
                        // here switches ActiveLog to Disable and writes the Application settings
                        // back, so the change is kept and saved when the form closes.
                        if (this.m_xmlTR3CFManager.Application.ActiveLog == APL_ActiveLog.Enable)
                        {
                            application = this.m_xmlTR3CFManager.Application;
                            try
                            {
                                now = DateTime.Now;
                                logDate = now.ToString("yyyyMMdd");
                                now = DateTime.Now;
                                logTime = now.ToString("HHmmss");
                                string logPath = this.m_xmlTR3CFManager.Application.LogFolder;
                                // A missing folder is not created. Logging is turned off for this
                                // run and the user is told the configured path.
                                if (!Directory.Exists(logPath))
                                {
                                    application.ActiveLog = APL_ActiveLog.Disable;
                                    this.m_xmlTR3CFManager.Application = application;
                                    text = "ﾛｸﾞﾌｧｲﾙを出力する設定となっていますが、ﾛｸﾞﾌｧｲﾙ出力先ﾌｫﾙﾀﾞが存在しません。";
                                    text = text + "\r\n";
                                    text = text + logPath;
                                    text = text + "\r\n";
                                    text = text + "\r\n";
                                    text = text + "ﾛｸﾞﾌｧｲﾙ出力先ﾌｫﾙﾀﾞに、存在するﾊﾟｽを設定してください。";
                                    text = text + "\r\n";
                                    MessageBox.Show(text, "Information", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                                }
                                else
                                {
                                    // The file name is the folder plus a timestamp taken from two
                                    // separate clock readings, giving a path such as
                                    // folder\yyyyMMddHHmmss.log. A run started at 14:07:09 ends in
                                    // ...140709.log.
                                    logPath = logPath + "\\";
                                    logPath = logPath + logDate;
                                    logPath = logPath + logTime;
                                    logPath = logPath + ".log";
                                    // false opens the file in overwrite mode, and the encoding is
                                    // the code page numbered 0x3a4 rather than the default.
                                    // AutoFlush writes each line straight to disk.
                                    this.sw = new StreamWriter(logPath, false, Encoding.GetEncoding(0x3a4));
                                    this.sw.AutoFlush = true;
                                    // Console.SetOut sends every later Console write, including
                                    // the file lines from EnqueueLog, through a synchronized
                                    // wrapper into this file. The header names the four CSV
                                    // columns that EnqueueLog writes.
                                    this.tw = TextWriter.Synchronized(this.sw);
                                    Console.SetOut(this.tw);
                                    Console.Write("日付,時刻,区分,データ \r\n");
                                }
                            }
                            catch (UnauthorizedAccessException exception)
                            {
                                // Access denied while creating the file is reported separately,
                                // with a message that logging is cancelled; any other exception
                                // gets the generic error text. Both disable logging and let
                                // startup continue.
                                application.ActiveLog = APL_ActiveLog.Disable;
                                this.m_xmlTR3CFManager.Application = application;
                                text = "ﾛｸﾞﾌｧｲﾙの生成処理中にｴﾗｰが発生しました。";
                                text = text + "\r\n";
                                text = text + "ﾛｸﾞの出力処理をｷｬﾝｾﾙします。";
                                text = text + "\r\n";
                                text = text + "\r\n";
                                text = text + "[ｴﾗｰ詳細]";
                                text = text + "\r\n";
                                text = text + exception.ToString();
                                MessageBox.Show(text, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                            }
                            catch (Exception exception)
                            {
                                application.ActiveLog = APL_ActiveLog.Disable;
                                this.m_xmlTR3CFManager.Application = application;
                                text = "ｴﾗｰが発生しました。";
                                text = text + "\r\n";
                                text = text + "\r\n";
                                text = text + "[ｴﾗｰ詳細]";
                                text = text + "\r\n";
                                text = text + exception.ToString();
                                MessageBox.Show(text, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                            }
                        }
                        // The progress window is modeless (Show, not ShowDialog) so this method
                        // keeps running. The auto-search loop updates its percentage during the
                        // port and speed scan.
                        TR3DlgWait wait = new TR3DlgWait(false);
                        wait.Owner = this;
                        wait.MainMsg = "進行状況を表示しています……";
                        wait.ProgressMax = 100;
                        wait.ProgressMsg = "0%";
                        wait.Show();
                        try
                        {
                            global::System.Windows.Forms.Application.DoEvents();
                            // Timeout, address and block size are pushed into the controller
                            // before connecting, because the connect sequence sends commands that
                            // use them.
                            this.m_TR3Ctrl.CmdTimeout = this.m_xmlTR3CFManager.Application.CmdTimeout;
                            if (this.m_xmlTR3CFManager.Application.SendRWID == APL_SendRWID.Enable)
                            {
                                this.m_TR3Ctrl.CMD_ADDR = this.m_xmlTR3CFManager.Application.RWID;
                            }
                            else
                            {
                                // When sending the reader ID is disabled, address 0 is used in
                                // place of the configured RWID.
                                this.m_TR3Ctrl.CMD_ADDR = 0;
                            }
                            this.m_TR3Ctrl.BlockSize = this.m_xmlTR3CFManager.Application.BlockSize;
                            // true asks for auto-search, but the method still turns it off if the
                            // interface settings disable it. Either way the form is re-enabled,
                            // and only the control state shows whether the link succeeded.
                            if (this.Connect_GetROMVersion_GetActionMode(true, wait))
                            {
                                base.Enabled = true;
                                this.UpdateFormEnable(true);
                            }
                            else
                            {
                                base.Enabled = true;
                                this.UpdateFormEnable(false);
                            }
                        }
                        finally
                        {
                            // The wait window reports "interrupted" if its DialogResult is Abort,
                            // and otherwise forces 100%, whatever the search actually reached.
                            if (wait.DialogResult == DialogResult.Abort)
                            {
                                wait.ProgressMsg = "処理を中断しました。";
                            }
                            else
                            {
                                wait.ProgressMsg = "100%";
                                wait.ProgressValue = 100;
                            }
                            global::System.Windows.Forms.Application.DoEvents();
                            // The short sleep after DoEvents keeps the final progress text visible
                            // briefly before the window closes.
                            Thread.Sleep(100);
                            base.Activate();
                            wait.Close();
                        }
                        global::System.Windows.Forms.Application.DoEvents();
                        base.Activate();
                        // Selecting tab 1 here replaces the tab that InitializeForm chose from the
                        // saved ActivePage.
                        this.tabcnt_Display.SelectedIndex = 1;
                    }
                }
            }
            catch (Exception exception)
            {
                text = "ｴﾗｰが発生しました。";
                text = text + "\r\n";
                text = text + "\r\n";
                text = text + "[ｴﾗｰ詳細]";
                text = text + "\r\n";
                text = text + exception.ToString();
                MessageBox.Show(text, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                this.Close();
            }
        }

        /// <summary>
        /// Before the form closes, stops the update loop and stores which tab is showing, so the
        /// next start can restore it.
        /// </summary>
        private void FrmMain_Closing(object sender, CancelEventArgs e)
        {
            // TryEnter is polled with DoEvents so the UI keeps pumping messages while another
            // holder of lockobj finishes, rather than freezing on a blocking Enter.
            while (!Monitor.TryEnter(this.lockobj))
            {
                global::System.Windows.Forms.Application.DoEvents();
            }
            Monitor.Enter(this.lockobj);
            try
            {
                try
                {
                    // Clearing UpdateWinFormRunning also makes EnqueueLog stop queuing. The end
                    // waiter is reset and then waited on, with 0x1388 (5000) as its limit, for the
                    // update loop to signal that it has finished.
                    if (this.UpdateWinFormRunning)
                    {
                        this.UpdateWinFormRunning = false;
                        this.m_UpdateWinFormThreadEndWaiter.ExitTimer = false;
                        this.m_UpdateWinFormThreadEndWaiter.Wait(0x1388);
                    }
                    ApplicationInfo application = this.m_xmlTR3CFManager.Application;
                    // TabPageIndex is reset to 0, so the first tab is saved as Grid and any other
                    // tab as Log. InitializeForm reverses this mapping on the next start.
                    this.TabPageIndex = 0;
                    application.ActivePage = (this.tabcnt_Display.SelectedIndex == this.TabPageIndex) ? APL_ActivePage.Grid : APL_ActivePage.Log;
                    this.m_xmlTR3CFManager.Application = application;
                }
                catch (Exception exception)
                {
                    string text = "ｴﾗｰが発生しました。";
                    text = text + "\r\n";
                    text = text + "\r\n";
                    text = text + "[ｴﾗｰ詳細]";
                    text = text + "\r\n";
                    text = text + exception.ToString();
                    MessageBox.Show(text, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                }
            }
            finally
            {
                Monitor.Exit(this.lockobj);
            }
        }

        /// <summary>
        /// Runs after the form is gone. It saves settings, including any port and speed found by
        /// auto-search, the ActivePage and any disabled logging, then closes the port and disposes
        /// the controller.
        /// </summary>
        private void FrmMain_Closed(object sender, EventArgs e)
        {
            string text = "";
            try
            {
                // Settings are saved first, so they are kept even if disconnecting or disposing
                // throws into the catch below.
                this.m_xmlTR3CFManager.SaveXmlFile();
                this.DisConnect();
                if (this.m_TR3Ctrl != null)
                {
                    this.m_TR3Ctrl.Dispose();
                    this.m_TR3Ctrl = null;
                }
                // Dropping sw makes the check in EnqueueLog fail, so later calls no longer write
                // file lines to Console.
                if (this.sw != null)
                {
                    this.sw = null;
                }
            }
            catch (Exception exception)
            {
                text = "ｴﾗｰが発生しました。";
                text = text + "\r\n";
                text = text + "\r\n";
                text = text + "[ｴﾗｰ詳細]";
                text = text + "\r\n";
                text = text + exception.ToString();
                MessageBox.Show(text, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        private void InitializeForm()
        {
            // The saved page picks the starting tab: 1 for Log, 0 for anything else.
            // TabPageIndex is set to the same value.
            this.tabcnt_Display.SelectedIndex = (this.m_xmlTR3CFManager.Application.ActivePage == APL_ActivePage.Log) ? (this.TabPageIndex = 1) : (this.TabPageIndex = 0);
            this.InitializeGrid();
            this.UpdateMenu();
        }

        /// <summary>
        /// Empties the three list boxes that hold the counts, data and UIDs.
        /// </summary>
        private void InitializeGrid()
        {
            this.listb_DataCount.Items.Clear();
            this.listb_Data.Items.Clear();
            this.listb_UID.Items.Clear();
        }

        /// <summary>
        /// Opens the serial port named in the stored interface settings and logs the outcome with
        /// the port number and speed. It returns true only if the controller reports success, and
        /// false on failure or any exception.
        /// </summary>
        private bool Connect()
        {
            string text;
            try
            {
                text = "";
                // Any existing connection is closed first, so each attempt, including every port
                // and speed pair in auto-search, starts from a closed port.
                this.m_TR3Ctrl.DisConnect();
                this.EnqueueLog(LogType.cmmt, "/* COMﾎﾟｰﾄのｵｰﾌﾟﾝ */");
                if (!this.m_TR3Ctrl.Connect(this.m_xmlTR3CFManager.RWInterface.SerialPort, this.m_xmlTR3CFManager.RWInterface.SerialSpd))
                {
                    this.EnqueueLog(LogType.cmmt, "COMﾎﾟｰﾄのｵｰﾌﾟﾝに失敗");
                    this.EnqueueLog(LogType.cmmt, "COM       : " + Convert.ToString(this.m_xmlTR3CFManager.RWInterface.SerialPort));
                    text = "通信速度 : ";
                    // Only the three known speeds get a label. Another value logs just the "speed
                    // :" prefix; port 3 at Spd19200 logs "COM       : 3" followed by the speed
                    // line ending in 19200bps.
                    switch (this.m_xmlTR3CFManager.RWInterface.SerialSpd)
                    {
                        case TR3_SerialSpd.Spd9600:
                            text = text + "9600bps";
                            break;

                        case TR3_SerialSpd.Spd19200:
                            text = text + "19200bps";
                            break;

                        case TR3_SerialSpd.Spd38400:
                            text = text + "38400bps";
                            break;
                    }
                    this.EnqueueLog(LogType.cmmt, text);
                    return false;
                }
                this.EnqueueLog(LogType.cmmt, "COMﾎﾟｰﾄのｵｰﾌﾟﾝに成功");
                this.EnqueueLog(LogType.cmmt, "COM       : " + Convert.ToString(this.m_xmlTR3CFManager.RWInterface.SerialPort));
                text = "通信速度 : ";
                switch (this.m_xmlTR3CFManager.RWInterface.SerialSpd)
                {
                    case TR3_SerialSpd.Spd9600:
                        text = text + "9600bps";
                        break;

                    case TR3_SerialSpd.Spd19200:
                        text = text + "19200bps";
                        break;

                    case TR3_SerialSpd.Spd38400:
                        text = text + "38400bps";
                        break;
                }
                this.EnqueueLog(LogType.cmmt, text);
            }
            catch (Exception exception)
            {
                // Exceptions are swallowed and reported to the caller only as false, so the
                // failure details are not logged.
                if (exception != null)
                {
                    exception = null;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Establishes a working link and reads the firmware version and action mode. Success needs
        /// Connect, GetROMVersion and GetActionMode to succeed in that order. With auto-search it
        /// tries each port at each of three speeds until that chain succeeds. On success it queries
        /// the model name quietly and returns true; on failure it disconnects and returns false.
        /// </summary>
        private bool Connect_GetROMVersion_GetActionMode(bool AutoSearch, TR3DlgWait waitDlg)
        {
            bool connected;
            int portIndex;
            int speedIndex;
            try
            {
                connected = false;
                // The AutoSearch argument is only a request; the stored RWAutoSearch setting can
                // veto it.
                if (this.m_xmlTR3CFManager.RWInterface.RWAutoSearch == TR3_RWAutoSearch.Disable)
                {
                    AutoSearch = false;
                }
                if (!AutoSearch)
                {
                    // The chain stops at the first failing step, so later commands are not sent
                    // over a link that did not answer the earlier ones.
                    if (!this.Connect())
                    {
                        connected = false;
                    }
                    else if (!this.GetROMVersion())
                    {
                        connected = false;
                    }
                    else if (!this.GetActionMode())
                    {
                        connected = false;
                    }
                    else
                    {
                        connected = true;
                    }
                }
                else
                {
                    portIndex = 0;
                    speedIndex = 0;
                    // With no ports present, only a notice is logged. connected stays false, so
                    // the method disconnects and returns false below.
                    string[] portNames = SerialPort.GetPortNames();
                    if (portNames.Length == 0)
                    {
                        this.EnqueueLog(LogType.cmmt, "/* COMﾎﾟｰﾄのｵｰﾌﾟﾝ */");
                        this.EnqueueLog(LogType.cmmt, "使用可能なCOMﾎﾟｰﾄが検出されませんでした。");
                    }
                    else
                    {
                        RWInterfaceInfo interfaceDATA = this.m_xmlTR3CFManager.RWInterface;
                        // The default string sort is by text, not by number: "COM10" sorts before
                        // "COM2", so ports are tried in that order.
                        Array.Sort<string>(portNames);
                        for (portIndex = 0; portIndex < portNames.Length; portIndex++)
                        {
                            // The port is the number the name ends with: "COM12" gives port 12,
                            // "/dev/ttyS0" port 0.
                            interfaceDATA.SerialPort = int.Parse(Regex.Match(portNames[portIndex], @"\d+$").Value);
                            // Each port is tried at 9600, 19200 and 38400 in turn, giving
                            // portNames.Length × 3 attempts in all.
                            for (speedIndex = 0; speedIndex < 3; speedIndex++)
                            {
                                // Progress is the attempt number over the total attempts. With 2
                                // ports, port 0 at speed 1 shows 100/6 = 16% and port 1 at speed 2
                                // shows (3+2)×100/6 = 83%. The very first attempt is skipped
                                // because the window already shows 0%.
                                if (portIndex == 0)
                                {
                                    if (speedIndex != 0)
                                    {
                                        waitDlg.ProgressMsg = ((speedIndex * 100) / (portNames.Length * 3)).ToString() + "%";
                                        waitDlg.ProgressValue = (speedIndex * 100) / (portNames.Length * 3);
                                    }
                                }
                                else
                                {
                                    waitDlg.ProgressMsg = (((portIndex * 3) + speedIndex) * 100 / (portNames.Length * 3)).ToString() + "%";
                                    waitDlg.ProgressValue = ((portIndex * 3) + speedIndex) * 100 / (portNames.Length * 3);
                                }
                                // Each attempt pauses half a second and pumps messages, which
                                // keeps the window responsive and lets its progress repaint.
                                Thread.Sleep(500);
                                global::System.Windows.Forms.Application.DoEvents();
                                switch (speedIndex)
                                {
                                    case 0:
                                        interfaceDATA.SerialSpd = TR3_SerialSpd.Spd9600;
                                        break;

                                    case 1:
                                        interfaceDATA.SerialSpd = TR3_SerialSpd.Spd19200;
                                        break;

                                    case 2:
                                        interfaceDATA.SerialSpd = TR3_SerialSpd.Spd38400;
                                        break;
                                }
                                // Connect reads the port and speed from the stored settings, so
                                // each candidate must be written back before the call. On success
                                // the working pair stays in the settings and is saved at close; on
                                // failure the last pair tried is left there.
                                this.m_xmlTR3CFManager.RWInterface = interfaceDATA;
                                // A failed open or version read moves on to the next speed. A
                                // failed action-mode read leaves connected false, so the loop also
                                // continues.
                                if (!this.Connect())
                                {
                                    continue;
                                }
                                if (!this.GetROMVersion())
                                {
                                    continue;
                                }
                                if (this.GetActionMode())
                                {
                                    connected = true;
                                }
                                if (connected)
                                {
                                    break;
                                }
                            }
                            // The inner break only ends the speed loop, so this second check is
                            // needed to stop trying further ports.
                            if (connected)
                            {
                                break;
                            }
                        }
                    }
                }
                // Whatever the path, a failed search ends with the port closed, not left open on
                // the last candidate.
                if (!connected)
                {
                    this.DisConnect();
                    return false;
                }
                global::System.Windows.Forms.Application.DoEvents();
                // m_fLogStop makes EnqueueLog drop entries, so the model-name query runs without
                // adding lines to the log or the file. It is cleared again after the query.
                this.m_fLogStop = true;
                if (this.GetRWModelName())
                {
                    global::System.Windows.Forms.Application.DoEvents();
                    // A successful model-name reply marks the device as the CF type and rebuilds
                    // the menus for it. A failed reply still lets the connection count as
                    // successful.
                    this.m_xmlTR3CFManager.Application.RWType = APL_RWType.CFRW;
                    this.UpdateMenu();
                }
                Thread.Sleep(1);
                global::System.Windows.Forms.Application.DoEvents();
                this.m_fLogStop = false;
                return true;
            }
            catch (Exception exception)
            {
                if (exception != null)
                {
                    exception = null;
                    return false;
                }
                return false;
            }
        }

        /// <summary>
        /// Returns the controller's own result for closing the port, and false if it throws.
        /// </summary>
        private bool DisConnect()
        {
            try
            {
                if (!this.m_TR3Ctrl.DisConnect())
                {
                    return false;
                }
                return true;
            }
            catch (Exception exception)
            {
                if (exception != null)
                {
                    exception = null;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Logs a comment, then passes the caller's raw bytes to the controller. It returns the
        /// controller's result, or false on an exception.
        /// </summary>
        private bool DirectInput(byte[] InputData)
        {
            try
            {
                this.EnqueueLog(LogType.cmmt, "/* ｺﾏﾝﾄﾞの直接入力 */");
                return this.m_TR3Ctrl.DirectInput(InputData);
            }
            catch (Exception exception)
            {
                if (exception != null)
                {
                    exception = null;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// ACK counts as success, because the reader sends no reply to a restart.
        /// </summary>
        private bool Restart()
        {
            TR3_CommandResult cr = TR3_CommandResult.Fail;
            try
            {
                cr = TR3_CommandResult.Fail;
                this.EnqueueLog(LogType.cmmt, "/* ﾘｽﾀｰﾄ */");
                cr = this.m_TR3Ctrl.Restart();
                // An ACK is logged as "the reader/writer returns no response" and counts as
                // success.
                if (cr == TR3_CommandResult.ACK)
                {
                    this.EnqueueLog(LogType.recv, "ﾘｰﾀﾞﾗｲﾀはﾚｽﾎﾟﾝｽを返しません。");
                    return true;
                }
                switch (cr)
                {
                    case TR3_CommandResult.Fail:
                        this.EnqueueLog(LogType.recv, "ｺﾏﾝﾄﾞは送信されませんでした。");
                        break;

                    // NACK adds no log line here, while Fail, Timeout and Exception each log a
                    // reason. Every result other than ACK returns false.
                    case TR3_CommandResult.NACK:
                        break;

                    case TR3_CommandResult.Timeout:
                        this.EnqueueLog(LogType.recv, "ﾘｰﾀﾞﾗｲﾀは無応答です。");
                        break;

                    case TR3_CommandResult.Exception:
                        this.EnqueueLog(LogType.recv, "例外が発生しました。");
                        break;
                }
                return false;
            }
            catch (Exception exception)
            {
                if (exception != null)
                {
                    exception = null;
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Sends an RF transmit-signal command (OFF, ON or OFF then ON). Success needs both an ACK
        /// and every expected response within the time limit.
        /// </summary>
        private bool SetTransmitSignal(TR3_RFSignalType type)
        {
            TR3_CommandResult cr = TR3_CommandResult.Fail;
            try
            {
                cr = TR3_CommandResult.Fail;
                switch (type)
                {
                    case TR3_RFSignalType.OFF:
                        this.EnqueueLog(LogType.cmmt, "/* RF送信信号の制御 [OFF] */");
                        break;

                    case TR3_RFSignalType.ON:
                        this.EnqueueLog(LogType.cmmt, "/* RF送信信号の制御 [ON] */");
                        break;

                    case TR3_RFSignalType.OFF_ON:
                        this.EnqueueLog(LogType.cmmt, "/* RF送信信号の制御 [OFF→ON] */");
                        break;
                }
                // The response waiter is reset before the command goes out, so the Wait below
                // covers only this command's replies.
                this.m_chkWaiter.ExitTimer = false;
                cr = this.m_TR3Ctrl.SetTransmitSignal(type);
                if (cr != TR3_CommandResult.ACK)
                {
                    switch (cr)
                    {
                        case TR3_CommandResult.Fail:
                            this.EnqueueLog(LogType.recv, "ｺﾏﾝﾄﾞは送信されませんでした。");
                            break;

                        case TR3_CommandResult.NACK:
                            break;

                        case TR3_CommandResult.Timeout:
                            this.EnqueueLog(LogType.recv, "ﾘｰﾀﾞﾗｲﾀは無応答です。");
                            break;

                        case TR3_CommandResult.Exception:
                            this.EnqueueLog(LogType.recv, "例外が発生しました。");
                            break;
                    }
                    return false;
                }
                // After the ACK, the limit is CmdTimeout + 100: 1000 gives 1100. The ushort cast
                // keeps only the low 16 bits, so a sum of 65600 becomes 64.
                if (!this.m_chkWaiter.Wait((ushort)(this.m_TR3Ctrl.CmdTimeout + 100)))
                {
                    this.EnqueueLog(LogType.recv, "規定時間内にすべての応答を受信できませんでした。");
                    return false;
                }
                return true;
            }
            catch (Exception exception)
            {
                if (exception != null)
                {
                    exception = null;
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Requests the ROM version and reports success on ACK alone. Fail, Timeout and Exception
        /// log a reason, NACK logs nothing, and every result other than ACK returns false, as does
        /// an exception.
        /// </summary>
        private bool GetROMVersion()
        {
            TR3_CommandResult cr = TR3_CommandResult.Fail;
            try
            {
                cr = TR3_CommandResult.Fail;
                this.EnqueueLog(LogType.cmmt, "/* ROMﾊﾞｰｼﾞｮﾝの読取り */");
                // ExitTimer is reset as in SetTransmitSignal, but here the result is taken from
                // the ACK without waiting on m_chkWaiter.
                this.m_chkWaiter.ExitTimer = false;
                cr = this.m_TR3Ctrl.GetROMVersion();
                if (cr != TR3_CommandResult.ACK)
                {
                    switch (cr)
                    {
                        case TR3_CommandResult.Fail:
                            this.EnqueueLog(LogType.recv, "ｺﾏﾝﾄﾞは送信されませんでした。");
                            break;

                        case TR3_CommandResult.NACK:
                            break;

                        case TR3_CommandResult.Timeout:
                            this.EnqueueLog(LogType.recv, "ﾘｰﾀﾞﾗｲﾀは無応答です。");
                            break;

                        case TR3_CommandResult.Exception:
                            this.EnqueueLog(LogType.recv, "例外が発生しました。");
                            break;
                    }
                    return false;
                }
                return true;
            }
            catch (Exception exception)
            {
                if (exception != null)
                {
                    exception = null;
                    return false;
                }
            }
            return false;
        }
    }
}
