using System;
using System.Windows.Forms;

namespace TR3CFManager
{
    static class Program
    {
        /// <summary>
        /// このアプリケーションのメインのエントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            FrmMain form = new FrmMain();
            // The handle is made before Run, so the form knows its thread when Load runs and the
            // update thread's Invoke calls come to this thread (under Mono Load runs while the
            // handle is being made, before the form records its thread).
            IntPtr handle = form.Handle;
            // Run returns, and the program ends, when FrmMain closes.
            Application.Run(form);
        }
    }
}
