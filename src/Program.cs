using System;
using System.Windows.Forms;

namespace AutoNumLock
{
    static class Program
    {
        /// <summary>
        /// The form reads its own command line (-S).
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new AutoNumLock());
        }
    }
}
