// Stand-in for part of the U8 HR client framework: one column of a user's grid layout.
namespace U8ColumnSet
{
    public class clsCol
    {
        public string cFld;
        public string cCaption;
        public int iWidth;
        public bool bShow;
    }
}
