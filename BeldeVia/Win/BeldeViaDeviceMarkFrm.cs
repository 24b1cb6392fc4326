using System;
using System.Windows.Forms;
using UFIDA.U8.HR.Win.Common;

namespace UFIDA.U8.HR.BeldeVia.Win
{
    /// <summary>
    /// 输入设备标识
    /// </summary>
    public class BeldeViaDeviceMarkFrm : BaseForm
    {
        public System.Windows.Forms.TextBox tbMark;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public BeldeViaDeviceMarkFrm(WinContext wtx)
            : base(wtx)
        {
            InitializeComponent();
        }

        private void tbMark_TextChanged(object sender, EventArgs e)
        {
            // OK stays disabled while the box is empty; with MaxLength 1 a confirmed mark is
            // always exactly one character.
            btnOK.Enabled = tbMark.Text.Length > 0;
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.tbMark = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Size = new System.Drawing.Size(70, 16);
            this.label1.Text = "设备标识";
            this.tbMark.Location = new System.Drawing.Point(88, 15);
            this.tbMark.MaxLength = 1;
            this.tbMark.Name = "tbMark";
            this.tbMark.Size = new System.Drawing.Size(60, 21);
            this.tbMark.TextChanged += new System.EventHandler(this.tbMark_TextChanged);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(40, 52);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "确定";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(125, 52);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(220, 90);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbMark);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BeldeViaDeviceMarkFrm";
            this.Text = "设置标识";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
