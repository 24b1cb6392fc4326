// Stand-in for part of the U8 HR client framework: option enums of the WinControls widgets.
namespace UFIDA.U8.HR.Framework.WinControls
{
    public enum TreeLoadMode
    {
        All,
        Delay
    }

    public enum TextBoxType
    {
        Normal,
        Search,
        Ref
    }
}
