// Stand-in for the EastRiver device kit (U8EastRiver): a simulator whose hardware is files in a folder
// (Stubs.Settings DeviceFolder). Searches the terminals that answer (their folders; model.txt, com.txt) and lets one be chosen.
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using U8EastRiver.Commshare;
using UFIDA.U8.HR.Win.Common;

namespace U8EastRiver.Forms
{
    public class FrmSelectDevice : Form
    {
        public string fileName;
        public string funId;
        private readonly ListView lvDevices;
        private readonly Button btnOK;
        private readonly Button btnCancel;
        private readonly string _comSpeed;

        public string Comno { get; private set; }
        public string DeviceModel { get; private set; }
        public string Comspeed { get; private set; }
        public string Deviceaddress { get; private set; }

        public FrmSelectDevice(Hashtable models, string comSpeed, bool flag)
        {
            _comSpeed = comSpeed;
            Comno = DeviceModel = Comspeed = Deviceaddress = "";

            this.Text = "搜索设备";
            this.ClientSize = new Size(360, 260);
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;

            this.lvDevices = new ListView();
            this.lvDevices.Name = "lvDevices";
            this.lvDevices.View = View.Details;
            this.lvDevices.FullRowSelect = true;
            this.lvDevices.MultiSelect = false;
            this.lvDevices.HideSelection = false;
            this.lvDevices.Location = new Point(8, 8);
            this.lvDevices.Size = new Size(344, 206);
            this.lvDevices.Columns.Add("设备号", 70);
            this.lvDevices.Columns.Add("型号", 70);
            this.lvDevices.Columns.Add("串口", 70);
            this.lvDevices.Columns.Add("波特率", 100);
            this.lvDevices.DoubleClick += (s, e) => Choose();

            this.btnOK = new Button();
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "确定";
            this.btnOK.Location = new Point(196, 224);
            this.btnOK.Click += (s, e) => Choose();

            this.btnCancel = new Button();
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.Location = new Point(277, 224);
            this.btnCancel.DialogResult = DialogResult.Cancel;

            this.Controls.Add(this.lvDevices);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;

            Search(models);
        }

        /// <summary>
        /// Lists the terminals of the simulator folder whose model is one of the given ones
        /// </summary>
        private void Search(Hashtable models)
        {
            string[] dirs = Directory.GetDirectories(SimFiles.Root());
            System.Array.Sort(dirs);
            foreach (string dir in dirs)
            {
                string no = Path.GetFileName(dir);
                int n;
                if (no.Length != 2 || !int.TryParse(no, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out n) || no != n.ToString("X2"))
                    continue;
                string model = SimFiles.ReadText(Path.Combine(dir, "model.txt"), "890");
                if (models != null && !models.ContainsKey(model))
                    continue;
                ListViewItem item = this.lvDevices.Items.Add(no);
                item.SubItems.Add(model);
                item.SubItems.Add(SimFiles.ReadText(Path.Combine(dir, "com.txt"), "1"));
                item.SubItems.Add(_comSpeed ?? "");
            }
        }

        private void Choose()
        {
            if (this.lvDevices.SelectedItems.Count == 0)
            {
                MessageBoxEx.Show("请选择一台设备。");
                return;
            }
            ListViewItem item = this.lvDevices.SelectedItems[0];
            Deviceaddress = item.SubItems[0].Text;
            DeviceModel = item.SubItems[1].Text;
            Comno = item.SubItems[2].Text;
            Comspeed = _comSpeed ?? "";
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
