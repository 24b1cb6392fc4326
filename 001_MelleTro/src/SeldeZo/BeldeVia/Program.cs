using System;
using System.Windows.Forms;
using UFIDA.U8.HR.BeldeVia.Win;

namespace UFIDA.U8.HR.BeldeVia.Win
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

        }
    }
}
