using System;
using System.Windows.Forms;
using UFIDA.U8.HR.Framework.Biz;
using UFIDA.U8.HR.Win.Common;

namespace UFIDA.U8.HR.BeldeVia.Win
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            WinContext wct = WinContext.Instance();
            Permission per = new Permission();
            per.UserSession = wct.UserSession;
            BaseControl control = null;
            // The first argument is the menu id, or an empty id if none is given. Menus that run
            // as dialogs have already finished inside CallMenu and leave control null, so the
            // program exits.
            new SubStarter().CallMenu(wct, args.Length > 0 ? args[0] : "", ref control, per);
            if (control != null)
                Application.Run(Window(control, per));
        }

        /// <summary>
        /// 菜单返回的界面放入窗口，关闭时调用其CloseEvent
        /// </summary>
        internal static Form Window(BaseControl control, Permission per)
        {
            Form window = new Form();
            window.Size = new System.Drawing.Size(900, 600);
            window.StartPosition = FormStartPosition.CenterScreen;
            control.Permission = per;
            control.Dock = DockStyle.Fill;
            window.Controls.Add(control);
            // Closing is cancelled whenever CloseEvent returns false, so the hosted control can
            // veto it.
            window.FormClosing += delegate(object sender, FormClosingEventArgs e) { e.Cancel = !control.CloseEvent(); };
            return window;
        }
    }
}
