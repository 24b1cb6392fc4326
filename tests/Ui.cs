// Test helpers: a fresh stand-in database and device folder for each test, message boxes answered
// and recorded, and dialogs handled when they open.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using UFIDA.U8.HR.BeldeVia.Win;
using UFIDA.U8.HR.Framework.Biz;
using UFIDA.U8.HR.Framework.DbAccess;
using UFIDA.U8.HR.Win.Common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public static class Ui
    {
        /// <summary>The texts that message boxes showed</summary>
        public static readonly List<string> Messages = new List<string>();

        /// <summary>What questions (Yes/No, OK/Cancel) are answered</summary>
        public static bool Agree = true;

        /// <summary>
        /// A fresh database (card-number length set when given) and an empty device folder
        /// </summary>
        public static void Fresh(int cardNoLen = 0, bool isID = false)
        {
            // Deleting a missing file does not throw, so the first run needs no check here.
            File.Delete(Stubs.Settings.Path("Database"));
            if (Directory.Exists(Stubs.Settings.Path("DeviceFolder")))
                Directory.Delete(Stubs.Settings.Path("DeviceFolder"), true);
            Directory.CreateDirectory(Stubs.Settings.Path("DeviceFolder"));
            Messages.Clear();
            // Reset so that a No answer set by one test never carries into the next.
            Agree = true;
            // Every box is answered here instead of waiting on a user, so no test blocks on a
            // message.
            MessageBoxEx.Answer = (text, caption, buttons) =>
            {
                Messages.Add(text);
                if (buttons == MessageBoxButtons.YesNo)
                    return Agree ? DialogResult.Yes : DialogResult.No;
                if (buttons == MessageBoxButtons.OKCancel)
                    return Agree ? DialogResult.OK : DialogResult.Cancel;
                // Boxes with any other buttons are answered OK, whatever Agree says.
                return DialogResult.OK;
            };
            // With a length of 0 no row is written, which leaves the program with no card-number
            // length.
            if (cardNoLen > 0)
                Db.Exec("insert into hr_tm_EastRiverBasicSet(bIsID,vPassword,vOldPassword,iClientCode,iClientKuai,UseOneCard,CardNoLen) values("
                    + (isID ? 1 : 0) + ",'FFFFFFFFFFFF','FFFFFFFFFFFF',1,1,0," + cardNoLen + ")");
        }

        public static DbSession Db
        {
            // Each read opens a new session.
            get { return new DbSession(); }
        }

        /// <summary>
        /// Starts a menu as the program does; a screen that comes back is shown in its window
        /// </summary>
        public static BaseControl Start(string menuId)
        {
            WinContext wct = WinContext.Instance();
            Permission per = new Permission { UserSession = wct.UserSession };
            BaseControl control = null;
            // The control stays null when the menu is refused or opens its own form, and then
            // Start returns null.
            new SubStarter().CallMenu(wct, menuId, ref control, per);
            if (control != null)
                Program.Window(control, per).Show();
            Application.DoEvents();
            return control;
        }

        /// <summary>
        /// When a form of type T opens (a modal one included), act on it
        /// </summary>
        public static void When<T>(Action<T> act) where T : Form
        {
            // A Forms timer ticks on the UI thread, also inside a modal dialog's message loop.
            // That lets it reach a dialog that ShowDialog is blocking on, as long as it is set
            // before the call that opens it.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is T && form.Visible)
                    {
                        // It is stopped before act runs, so a tick during a modal loop that act
                        // starts cannot handle the form twice.
                        timer.Stop();
                        timer.Dispose();
                        act((T)form);
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>
        /// When a modal dialog holding such a control opens: fills the control and clicks the dialog's OK
        /// </summary>
        public static void Fill<T>(Func<T, bool> which, Action<T> fill) where T : Control
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // The list is copied first because clicking OK closes the form and changes
                // OpenForms.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                {
                    T control = All(form).OfType<T>().FirstOrDefault(which);
                    if (control == null)
                        continue;
                    timer.Stop();
                    fill(control);
                    ((Button)form.AcceptButton).PerformClick();
                    return;
                }
            };
            timer.Start();
        }

        private static IEnumerable<Control> All(Control root)
        {
            // Walks depth first, giving each control before its children.
            foreach (Control c in root.Controls)
                foreach (Control d in new[] { c }.Concat(All(c)))
                    yield return d;
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            // Searches nested controls too; it throws when nothing has this name.
            return (T)root.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Clicks a toolbar action of a screen, as the user does
        /// </summary>
        public static void Tool(BaseControl screen, string actionId)
        {
            // Every toolbar on the screen must carry this action, or the click fails.
            foreach (ToolStrip bar in screen.Controls.OfType<ToolStrip>())
                bar.Items[actionId].PerformClick();
            Application.DoEvents();
        }

        public static void Click(Control root, string name)
        {
            Find<Button>(root, name).PerformClick();
            Application.DoEvents();
        }
    }
}
