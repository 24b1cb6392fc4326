using System;
using System.Windows.Forms;
using UFIDA.U8.HR.BeldeVia.Biz;
using UFIDA.U8.HR.Framework.Biz;
using UFIDA.U8.HR.Framework.Entity;
using UFIDA.U8.HR.Win.Common;

namespace UFIDA.U8.HR.BeldeVia.Win
{
    /// <summary>
    /// 选择已发卡人员（白名单）
    /// </summary>
    public class EastRiverEmpSelect : BaseForm
    {
        public System.Windows.Forms.ListView lvSelectEmps;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private Permission _currPermission;

        /// <summary>
        /// The list holds people with a non-empty vCardNo, fetched through GetDatas with 10000 and
        /// 1 as arguments. Sub-items are added in the header order: card number, name, person code.
        /// </summary>
        public EastRiverEmpSelect(Permission _pss)
        {
            InitializeComponent();
            _currPermission = _pss;
            EastRiverPerson person = new EastRiverPerson(this.WinContext.UserSession);
            foreach (hr_hi_person p in person.GetDatas("", "1", "isnull(hr_hi_person.vCardNo,'') <> ''", "", 10000, 1, ""))
            {
                ListViewItem item = lvSelectEmps.Items.Add(p.vCardNo.Text);
                item.SubItems.Add(p.cPsn_Name.Text);
                item.SubItems.Add(p.cPsn_Num.Text);
            }
        }

        /// <summary>
        /// 只保留勾选的人员
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Walks backwards so RemoveAt does not shift items not yet visited. After OK, the
            // public lvSelectEmps holds only the checked people.
            for (int i = lvSelectEmps.Items.Count - 1; i >= 0; i--)
            {
                if (!lvSelectEmps.Items[i].Checked)
                    lvSelectEmps.Items.RemoveAt(i);
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lvSelectEmps = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.columnHeader1.Text = "卡号";
            this.columnHeader1.Width = 100;
            this.columnHeader2.Text = "姓名";
            this.columnHeader2.Width = 100;
            this.columnHeader3.Text = "人员编码";
            this.columnHeader3.Width = 100;
            this.lvSelectEmps.CheckBoxes = true;
            this.lvSelectEmps.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lvSelectEmps.FullRowSelect = true;
            this.lvSelectEmps.Location = new System.Drawing.Point(12, 12);
            this.lvSelectEmps.Name = "lvSelectEmps";
            this.lvSelectEmps.Size = new System.Drawing.Size(330, 260);
            this.lvSelectEmps.View = System.Windows.Forms.View.Details;
            this.btnOK.Location = new System.Drawing.Point(186, 282);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(267, 282);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(354, 317);
            this.Controls.Add(this.lvSelectEmps);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EastRiverEmpSelect";
            this.Text = "选择人员";
            this.ResumeLayout(false);
        }
    }
}
