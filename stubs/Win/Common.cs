// Stand-in: the U8 HR client framework (UFIDA.U8.HR.Win.Common) that hosts the plug-in's screens:
// the client context, the base form and the base control with its toolbar, message boxes and icons.
using System;
using System.Drawing;
using System.Windows.Forms;
using UFIDA.U8.HR.Framework.Biz;
using UFIDA.U8.Portal.Framework.Actions;

namespace UFIDA.U8.HR.Win.Common
{
    public class WinStyle
    {
        public Color TableReadOnlyColColor = Color.FromArgb(236, 236, 236);
        public Color TableHeaderColor = Color.FromArgb(220, 230, 244);
        public Color BackColor = Color.White;
        public int TableHeaderHeight = 24;
    }

    public class WinContext
    {
        private static WinContext _instance;

        public UserSession UserSession { get; set; }
        public WinStyle WinStyle { get; set; }
        public object U8Login { get; set; }

        /// <summary>
        /// The client's context, made from the stand-ins' settings
        /// </summary>
        public static WinContext Instance()
        {
            if (_instance == null)
            {
                _instance = new WinContext();
                _instance.WinStyle = new WinStyle();
                _instance.UserSession = new UserSession
                {
                    Language = Stubs.Settings.Get("Language"),
                    Operator = Stubs.Settings.Get("Operator"),
                    OperatorName = Stubs.Settings.Get("OperatorName"),
                    ConnectionString = Stubs.Settings.Get("ConnectionString")
                };
                _instance.U8Login = new U8Login.clsLogin { UfDbName = Stubs.Settings.Get("DbName"), cUserId = Stubs.Settings.Get("Operator") };
            }
            return _instance;
        }
    }

    public class BaseForm : Form
    {
        private Permission _permission;

        public BaseForm()
            : this(WinContext.Instance())
        {
        }

        public BaseForm(WinContext wtx)
        {
            WinContext = wtx;
            StartPosition = FormStartPosition.CenterScreen;
            // the client's small font: the forms' 12-pixel labels show their text under Mono
            Font = new Font(Font.FontFamily, 7.5F);
        }

        public WinContext WinContext { get; private set; }

        public Permission Permission
        {
            get { return _permission ?? (_permission = new Permission { UserSession = WinContext.UserSession }); }
            set { _permission = value; }
        }

        // Once closed, a form lets go of its owner and of the dialogs shown over it (message boxes, the kit's search):
        // Mono finalizes such undisposed dialogs at exit, after GDI+ is gone, and would lay out their owner then.
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            foreach (Form owned in OwnedForms)
                owned.Owner = null;
            Owner = null;
        }
    }

    /// <summary>
    /// A screen shown in the portal's window, with the toolbar of its actions above it
    /// </summary>
    public class BaseControl : UserControl
    {
        private Permission _permission;
        private string _title;
        private readonly ToolStrip _toolBar = new ToolStrip();
        protected VoucherActionEx[] VoucherActionExs;

        public BaseControl()
            : this(WinContext.Instance())
        {
        }

        public BaseControl(WinContext wtx)
        {
            WinContext = wtx;
            _toolBar.Dock = DockStyle.Top;
            Controls.Add(_toolBar);
        }

        public WinContext WinContext { get; private set; }

        public Permission Permission
        {
            get { return _permission ?? (_permission = new Permission { UserSession = WinContext.UserSession }); }
            set { _permission = value; }
        }

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                if (ParentForm != null)
                    ParentForm.Text = value;
            }
        }

        public virtual VoucherActionEx[] CreateToolbar()
        {
            return VoucherActionExs;
        }

        public virtual bool ToolBarClick(IAction action)
        {
            return true;
        }

        public virtual bool CloseEvent()
        {
            return true;
        }

        /// <summary>
        /// Shows the actions' enabled state on the toolbar
        /// </summary>
        public void RefreshToolBar()
        {
            foreach (ToolStripItem button in _toolBar.Items)
                button.Enabled = ((VoucherActionEx)button.Tag).IsEnabled;
        }

        protected override void OnLoad(EventArgs e)
        {
            foreach (VoucherActionEx action in CreateToolbar() ?? new VoucherActionEx[0])
            {
                if (action == null)
                    continue;
                ToolStripButton button = new ToolStripButton(action.Caption, action.Image);
                button.Name = action.Id;
                button.ToolTipText = action.ToolTipText;
                button.Tag = action;
                button.Click += (sender, args) => action.Delegate.Invoke(action);
                _toolBar.Items.Add(button);
            }
            RefreshToolBar();
            base.OnLoad(e);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            foreach (ToolStripItem button in _toolBar.Items)
            {
                VoucherActionEx action = (VoucherActionEx)button.Tag;
                if (button.Enabled && action.ShortCut.Length > 0
                    && (Keys)new KeysConverter().ConvertFromInvariantString(action.ShortCut) == keyData)
                    return action.Delegate.Invoke(action);
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }

    public static class MessageBoxEx
    {
        /// <summary>
        /// Set by tests only: answers in the user's place (text, caption, buttons)
        /// </summary>
        public static Func<string, string, MessageBoxButtons, DialogResult> Answer;

        public static DialogResult Show(string text)
        {
            return Show(text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult Show(string text, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(text, "提示", buttons, icon);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (Answer != null)
                return Answer(text, caption, buttons);
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }

    /// <summary>
    /// The client's toolbar images: blank ones here
    /// </summary>
    public static class Icons
    {
        private static Image Blank
        {
            get { return new Bitmap(16, 16); }
        }

        public static Image Print { get { return Blank; } }
        public static Image Preview { get { return Blank; } }
        public static Image Import { get { return Blank; } }
        public static Image Query { get { return Blank; } }
        public static Image Location { get { return Blank; } }
        public static Image Column { get { return Blank; } }
        public static Image SelectAll { get { return Blank; } }
        public static Image SelectNone { get { return Blank; } }
        public static Image Refresh { get { return Blank; } }
        public static Image Help { get { return Blank; } }
        public static Image Add { get { return Blank; } }
        public static Image Modify { get { return Blank; } }
        public static Image Delete { get { return Blank; } }
        public static Image Tool { get { return Blank; } }
        public static Image Lock { get { return Blank; } }
        public static Image Unlock { get { return Blank; } }
        public static Image Apply { get { return Blank; } }
        public static Image Cancel { get { return Blank; } }
    }
}
