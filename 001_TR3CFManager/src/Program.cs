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
            // Run returns, and the program ends, when FrmMain closes.
            Application.Run(new FrmMain());
        }
    }
}
