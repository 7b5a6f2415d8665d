using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LanmeTix;

namespace TR3CFManager.Tests
{
    /// <summary>
    /// The program's main window with its controller connected to the device stand-in
    /// (libcoredll.so beside the test assembly). Private members are reached by reflection, as
    /// the form keeps them private.
    /// </summary>
    internal sealed class Device : IDisposable
    {
        public readonly FrmMain Form = new FrmMain();

        public Device()
        {
            IntPtr handle = Form.Handle;
        }

        public object Field(string name)
        {
            return typeof(FrmMain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
        }

        public object Call(string name, params object[] args)
        {
            return typeof(FrmMain).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Form, args);
        }

        public xmlTR3CFManager Settings { get { return (xmlTR3CFManager)Field("m_xmlTR3CFManager"); } }
        public TR3RWController Ctrl { get { return (TR3RWController)Field("m_TR3Ctrl"); } }

        /// <summary>The on-screen log, after the form's update thread has shown what it queued.</summary>
        public string Log
        {
            get
            {
                for (int i = 0; i < 50; i++) { Application.DoEvents(); Thread.Sleep(2); }
                return ((Control)Field("txt_Log")).Text;
            }
        }

        /// <summary>Runs the start-up connection the form runs after its interface dialog.</summary>
        public bool Start(TR3_SerialSpd spd, TR3_RWAutoSearch search)
        {
            RWInterfaceInfo rwif = Settings.RWInterface;
            rwif.SerialPort = 1;
            rwif.SerialSpd = spd;
            rwif.RWAutoSearch = search;
            Settings.RWInterface = rwif;
            using (TR3DlgWait wait = new TR3DlgWait(false))
            {
                return (bool)Call("Connect_GetROMVersion_GetActionMode", true, wait);
            }
        }

        /// <summary>
        /// As the form's closing does, its update thread is stopped before the window goes, so no
        /// queued line is shown on a disposed window.
        /// </summary>
        public void Dispose()
        {
            typeof(FrmMain).GetField("UpdateWinFormRunning", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Form, false);
            Thread update = (Thread)Field("UpdateWinFormThread");
            while (update.IsAlive) { Application.DoEvents(); Thread.Sleep(1); }
            Ctrl.DisConnect();
            Form.Dispose();
        }
    }
}
