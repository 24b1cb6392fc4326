// Stand-in for part of the U8 HR client framework: the page navigator under a grid.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UFIDA.U8.HR.Framework.WinControls
{
    public class Pager : UserControl
    {
        private readonly Label lbInfo = new Label();
        private int _pageIndex = 1;
        private int _pageSize = 20;
        private int _recordTotal;

        public Pager()
        {
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Right;
            buttons.AutoSize = true;
            buttons.WrapContents = false;
            buttons.Controls.Add(CreateButton("btnFirst", "首页", delegate { return 1; }));
            buttons.Controls.Add(CreateButton("btnPrev", "上页", delegate { return PageIndex - 1; }));
            buttons.Controls.Add(CreateButton("btnNext", "下页", delegate { return PageIndex + 1; }));
            buttons.Controls.Add(CreateButton("btnLast", "末页", delegate { return PageCount; }));

            lbInfo.Name = "lbInfo";
            lbInfo.Dock = DockStyle.Fill;
            lbInfo.TextAlign = ContentAlignment.MiddleLeft;

            Controls.Add(lbInfo);
            Controls.Add(buttons);
            RefreshInfo();
        }

        public event EventHandler PageChanged;

        public bool Custom { get; set; }

        public int PageIndex
        {
            get { return _pageIndex; }
            set
            {
                _pageIndex = Math.Max(1, Math.Min(value, PageCount));
                RefreshInfo();
            }
        }

        public int PageSize
        {
            get { return _pageSize; }
            set
            {
                _pageSize = Math.Max(1, value);
                PageIndex = _pageIndex;
            }
        }

        public int RecordTotal
        {
            get { return _recordTotal; }
            set
            {
                _recordTotal = Math.Max(0, value);
                PageIndex = _pageIndex;
            }
        }

        private int PageCount
        {
            get { return Math.Max(1, (_recordTotal + _pageSize - 1) / _pageSize); }
        }

        public void Init()
        {
            PageIndex = 1;
        }

        private Button CreateButton(string name, string text, Func<int> target)
        {
            Button button = new Button();
            button.Name = name;
            button.Text = text;
            button.Size = new Size(50, 23);
            button.Click += delegate
            {
                int old = _pageIndex;
                PageIndex = target();
                if (_pageIndex != old && PageChanged != null)
                {
                    PageChanged(this, EventArgs.Empty);
                }
            };
            return button;
        }

        private void RefreshInfo()
        {
            lbInfo.Text = "第 " + _pageIndex + "/" + PageCount + " 页 共 " + _recordTotal + " 条";
        }
    }
}
