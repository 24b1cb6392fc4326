// Stand-in for part of the U8 HR client framework: a text box with a search / reference button.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace UFIDA.U8.HR.Framework.WinControls
{
    public class TextBoxRef : UserControl
    {
        // Field initializers run before the base constructor, so Text is usable at once.
        private readonly TextBox _textBox = new TextBox();
        private readonly Button btnSearch = new Button();
        private TextBoxType _textBoxType = TextBoxType.Search;

        public TextBoxRef()
        {
            btnSearch.Name = "btnSearch";
            btnSearch.Dock = DockStyle.Right;
            btnSearch.Width = 40;
            btnSearch.Font = new Font(btnSearch.Font.FontFamily, 7f); // fits the 21 px high box on Mono too
            btnSearch.Text = "查找";
            btnSearch.Click += delegate
            {
                if (ButtonClick != null)
                {
                    ButtonClick(this, EventArgs.Empty);
                }
            };
            _textBox.Dock = DockStyle.Fill;
            Controls.Add(_textBox);
            Controls.Add(btnSearch);
        }

        public event EventHandler ButtonClick;

        public TextBox TextBox
        {
            get { return _textBox; }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return _textBox.Text; }
            set { _textBox.Text = value; }
        }

        public string Value
        {
            get { return Text; }
            set { Text = value; }
        }

        // Normal hides the button; Search shows "查找", Ref shows "…".
        public TextBoxType TextBoxType
        {
            get { return _textBoxType; }
            set
            {
                _textBoxType = value;
                btnSearch.Visible = value != TextBoxType.Normal;
                btnSearch.Text = value == TextBoxType.Ref ? "…" : "查找";
            }
        }
    }
}
