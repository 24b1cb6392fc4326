// Stand-in: the U8 portal's toolbar actions (UFIDA.U8.Portal.Framework.Actions) and the HR client's
// toolbar buttons made from them, routed to the screen's ToolBarClick.
using System.Drawing;
using UFIDA.U8.Portal.Framework.Actions;

namespace UFIDA.U8.Portal.Framework.Actions
{
    public interface IAction
    {
        string Id { get; }
    }
}

namespace UFIDA.U8.HR.Win.Common
{
    public enum VoucherActionType
    {
        none,
        UnLimited,
        Privilege,
        splitter
    }

    public class ActionDelegate
    {
        private readonly BaseControl _control;

        public ActionDelegate(BaseControl control)
        {
            _control = control;
        }

        public bool Invoke(IAction action)
        {
            return _control.ToolBarClick(action);
        }
    }

    public class VoucherActionEx : IAction
    {
        public VoucherActionEx(string caption, string toolTipText, string id, bool isChecked, string shortCut,
            string rightId, string authId, ActionDelegate actionDelegate, VoucherActionType type, object tag, int index)
        {
            Caption = caption;
            ToolTipText = toolTipText;
            Id = id;
            ShortCut = shortCut;
            Delegate = actionDelegate;
            IsEnabled = true;
        }

        public string Caption { get; private set; }
        public string ToolTipText { get; private set; }
        public string Id { get; private set; }
        public string ShortCut { get; private set; }
        public ActionDelegate Delegate { get; private set; }
        public Image Image { get; set; }
        public bool IsEnabled { get; set; }
    }
}
