/*
 * A Windows form that manages card whitelists on attendance devices and keeps them in step with
 * the hr_tm_AssignEmp table (rows with Kind=1). The left list (lvClocks) holds devices loaded once
 * at construction, and checking devices there fills the right list (lvEmps) with their assigned
 * cards through reloadWhiteCard. Each device action rebuilds a Device object from the text of the
 * checked lvClocks row, opens it, works through the matching lvEmps rows, and writes each outcome
 * to the log box. lvEmps rows link to devices only through their fourth column, which holds the
 * device number shown in lvClocks. Delete and Clear first re-check the devices through checkClock,
 * with the ItemChecked handler detached, so that the selection in lvEmps is not wiped by a reload.
 */
namespace UFIDA.U8.HR.BeldeVia.Win
{
    using ADODB;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using global::U8.HR.PR.MultiLan;
    using U8EastRiver.RfidSystem;
    using U8EastRiver.RfidSystem.CardClass;
    using U8EastRiver.RfidSystem.DeviceClass;

    using UFIDA.U8.HR.BeldeVia.Biz;
    using UFIDA.U8.HR.Framework.Biz;
    using UFIDA.U8.HR.Framework.Entity;
    using UFIDA.U8.HR.Win.Common;

    /// <summary>
    /// Form for assigning, pushing and removing allowed cards per device; the Permission given to
    /// the constructor is passed on to the employee picker opened by Add.
    /// </summary>
    public class EastRiverRegWhiteCard : BaseForm
    {
        private ListView lvClocks;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ListView lvEmps;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private Button btnRegister;
        private Button btnAdd;
        private Button btnDelete;
        private Button btnClear;
        private TextBox tbLog;
        private Button btnClose;
        private Button btnSaveLog;
        private Button btnClearLog;
        private Label label2;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader9;
        private ColumnHeader columnHeader10;
        private ColumnHeader columnHeader11;
        private ColumnHeader columnHeader12;
        /// <summary>
        /// Permission handed to EastRiverEmpSelect in btnAdd_Click; it is not otherwise checked in
        /// this form.
        /// </summary>
        private Permission _currPermission;
        private ColumnHeader columnHeader7;
        private Button button1;
        private CheckBox cbSelectAll;
        private SaveFileDialog saveFileDialog1;
        private Button button2;
        /// <summary>
        /// Device records from LoadData, added to lvClocks in the same order, so index s in
        /// lvClocks and in this list refer to the same device.
        /// </summary>
        private ArrayList Devices;
        /// <summary>
        /// Data-access object built from the current user session; LoadData uses it to read the
        /// device records.
        /// </summary>
        private EastRiverDevice _Device;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Shared scratch field for localized strings; each handler overwrites it before use, so no
        /// value carries over between calls.
        /// </summary>
        private string m_strTemp;
        /// <summary>
        /// InitializeComponent must run before LoadData, because LoadData adds rows to lvClocks,
        /// which only exists once the designer code has run.
        /// </summary>
        public EastRiverRegWhiteCard(Permission _pss)
        {
            InitializeComponent();
            _Device = new EastRiverDevice(this.WinContext.UserSession);
            _currPermission = _pss;
            LoadData();
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' SQL literal, e.g. O'Neil becomes
        /// O''Neil; null stays null, and string.Format then inserts it as empty text.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private void LoadData()
        {
            // Selects devices with connectType '1', plus devices with connectType '0' whose
            // computerid matches this machine's MAC address; isnull makes a NULL computerid
            // compare as '' and so never match a real address.
            string wherestr = " connectType='1' or (connectType='0' and isnull(computerid,'') ='" + SqlText(EastRiverLocalPara.LocalMacAddress.Trim()) + "') ";
            Devices = this._Device.GetDatas(wherestr, 1000, 1);
            // A null or empty result leaves lvClocks empty, and every device action then stops at
            // the "no device checked" message.
            if (Devices != null && Devices.Count > 0)
            {
                for (int i = 0; i < Devices.Count; i++)
                {
                    m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.001");
                    string m_strTemp1 = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.002");
                    hr_tm_device Device = (hr_tm_device)Devices[i];
                    // Column order is device number, name, model, connection label, COM port, COM
                    // speed, IP address, TCP port; the handlers read these back by SubItems index
                    // 0 to 7, so the order must not change.
                    ListViewItem item = lvClocks.Items.Add(Device.deviceno.Text.ToString());
                    item.SubItems.Add(Device.devicename.Text.ToString());
                    item.SubItems.Add(Device.devicemodel.Text.ToString());
                    // Shows label 001 for connectType "0" and label 002 otherwise; the device
                    // handlers compare this text with label 001 to recover the type code 0 or 1,
                    // so both places must load the same resource.
                    item.SubItems.Add(Device.connectType.Text.ToString().Trim() == "0" ? m_strTemp : m_strTemp1);
                    item.SubItems.Add(Device.comport.Text.ToString());
                    item.SubItems.Add(Device.comspeed.Text.ToString());
                    item.SubItems.Add(Device.ipaddress.Text.ToString());
                    item.SubItems.Add(Device.ipport.Text.ToString());


                }
            }
        }



        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Disposes the designer component container, which owns the tooltip, then lets the base
        /// form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }



        /// <summary>
        /// Inserts one Kind=1 assignment for each pair of checked device and picked employee. It
        /// needs at least one checked device and an OK from the picker dialog before touching the
        /// database.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (SelectClocksCount() <= 0)
            {
                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.003");
                MessageBoxEx.Show(m_strTemp, "考勤管理",
                  MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            EastRiverEmpSelect Temp = new EastRiverEmpSelect(_currPermission);
            if (Temp.ShowDialog() != DialogResult.OK)
                return;

            // Each checked device gets its own transaction on the session connection, so a problem
            // on one device does not roll back inserts made for another.
            for (int s = 0; s < lvClocks.Items.Count; s++)
            {
                if (lvClocks.Items[s].Checked == true)
                {
                    string opuser = this.WinContext.UserSession.OperatorName.ToString();
                    ADODB.Connection df = this.WinContext.UserSession.GetADOConnection();
                    df.BeginTrans();
                    try
                    {
                        for (int i = 0; i < Temp.lvSelectEmps.Items.Count; i++)
                        {
                            try
                            {
                                // The "if not exists" guard makes the insert idempotent for a
                                // device and person: a second run for the same pair inserts
                                // nothing and reports zero affected rows. Placeholders are {0} the
                                // device number, {1} the card number from column 0 of the picked
                                // row, {2} the person number from its subitem 2, and {3} the
                                // operator name.
                                string sqlcommand = "if not exists(select top 1 1 from hr_tm_AssignEmp where Kind=1 and [deviceno]='{0}' and [cPsn_Num]='{2}') INSERT INTO [hr_tm_AssignEmp]([deviceno], [vCardNo], [cPsn_Num], [OpUser], [Kind], [OpDate]) values('{0}','{1}','{2}','{3}',1,GetDate())";
                                sqlcommand = string.Format(sqlcommand, SqlText(lvClocks.Items[s].Text), SqlText(Temp.lvSelectEmps.Items[i].Text), SqlText(Temp.lvSelectEmps.Items[i].SubItems[2].Text), SqlText(opuser));
                                int iRowsAffected = 0;
                                object oRowAffect = iRowsAffected;
                                df.Execute(sqlcommand, out oRowAffect, 1);
                                // Only a row that was really inserted is shown at once;
                                // reloadWhiteCard in the finally block rebuilds lvEmps from the
                                // table anyway.
                                if ((int)oRowAffect > 0)
                                {
                                    //插入lvEmps
                                    ListViewItem item = lvEmps.Items.Add(Temp.lvSelectEmps.Items[i].Text);
                                    item.SubItems.Add(Temp.lvSelectEmps.Items[i].SubItems[2].Text);
                                    item.SubItems.Add(Temp.lvSelectEmps.Items[i].SubItems[1].Text);
                                    item.SubItems.Add(lvClocks.Items[s].Text);
                                }
                            }
                            catch (Exception ex)
                            {

                                // A failed insert is logged and the loop goes on with the next
                                // employee, so one bad row does not stop the rest for this device.
                                m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.004", ex.Message, System.Environment.NewLine);
                                tbLog.AppendText(m_strTemp);
                            }
                        }
                    }
                    finally
                    {
                        // Commits the inserts that succeeded for this device, then reloads lvEmps
                        // from the table for all checked devices; this reload runs once per
                        // checked device.
                        df.CommitTrans();
                        reloadWhiteCard();
                    }
                }
            }
        }

        /// <summary>
        /// Writes each lvEmps row to its device's allowed-card list, for every checked device. The
        /// rows come from the grid as it stands, not from a fresh query.
        /// </summary>
        private void btnRegister_Click(object sender, EventArgs e)
        {
            if (SelectClocksCount() <= 0)
            {
                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.003");
                MessageBoxEx.Show(m_strTemp, "考勤管理", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            for (int s = 0; s < lvClocks.Items.Count; s++) {
                if (lvClocks.Items[s].Checked == true) {

                    hr_tm_device Device = (hr_tm_device)Devices[s];
                    U8EastRiver.RfidSystem.DeviceClass.Device U8Device = new U8EastRiver.RfidSystem.DeviceClass.Device();

                    // Connection settings are taken from the lvClocks cells rather than the device
                    // record; Convert.ToInt32 throws on a cell that is not an integer, which ends
                    // the handler before any later device is reached.
                    U8Device.Deviceno = lvClocks.Items[s].Text;
                    U8Device.Devicemodel = lvClocks.Items[s].SubItems[2].Text;
                    m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.001");
                    // Type 0 when the cell shows label 001, otherwise 1, mirroring how LoadData
                    // chose the label.
                    U8Device.Connecttype = lvClocks.Items[s].SubItems[3].Text == m_strTemp ? 0 : 1;
                    U8Device.Comport = Convert.ToInt32(lvClocks.Items[s].SubItems[4].Text);
                    U8Device.Comspeed = Convert.ToInt32(lvClocks.Items[s].SubItems[5].Text);
                    U8Device.Ipaddress = lvClocks.Items[s].SubItems[6].Text;
                    U8Device.Ipport = Convert.ToInt32(lvClocks.Items[s].SubItems[7].Text);
                    // Only a result of 0 goes on to card work; 1, 2 and 3 each log their own
                    // message naming the device, and any other value logs nothing.
                    int i = U8Device.OpenDevice();
                    if (i == 0) {
                        try
                        {
                            for (int t = 0; t < lvEmps.Items.Count; t++)
                            {
                                // Column 3 of an lvEmps row holds its device number, so only rows
                                // assigned to the open device are sent to it.
                                if (lvEmps.Items[t].SubItems[3].Text == lvClocks.Items[s].Text) {
                                    Card aCard = new Card();
                                    // The card is built from the lvEmps columns: card number,
                                    // person number, then name.
                                    aCard.Cardno = lvEmps.Items[t].Text;
                                    aCard.EmpNo = lvEmps.Items[t].SubItems[1].Text;
                                    aCard.Name = lvEmps.Items[t].SubItems[2].Text;
                                    // Both messages are formatted up front; 005 is logged when
                                    // SetAllowedCard returns false and 006 when it returns true.
                                    m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.005", aCard.Cardno, aCard.Name, lvClocks.Items[s].Text, System.Environment.NewLine);
                                    string m_strTemp1 = MngMultiLan.LoadFormat("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.006", aCard.Cardno, aCard.Name, lvClocks.Items[s].Text, System.Environment.NewLine);
                                    if (!U8Device.SetAllowedCard(aCard))
                                        tbLog.AppendText(m_strTemp);
                                    else
                                        tbLog.AppendText(m_strTemp1);
                                }
                            }
                        }
                        finally {
                            // Runs whenever OpenDevice returned 0, so the device is closed even if
                            // a card call throws.
                            U8Device.CloseDevice();
                        }
                    }
                    else if (i == 1)
                        tbLog.AppendText(MngMultiLan.LoadFormat("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.007", lvClocks.Items[s].Text, System.Environment.NewLine));
                    else if (i == 2)
                        tbLog.AppendText(MngMultiLan.LoadFormat("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.008", lvClocks.Items[s].Text, System.Environment.NewLine));
                    else if (i == 3)
                        tbLog.AppendText(MngMultiLan.LoadFormat("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.009", lvClocks.Items[s].Text, System.Environment.NewLine));
                }
            }
        }

        /// <summary>
        /// Counts checked devices; Add, Download and the device loops rely on a count above zero
        /// before doing anything.
        /// </summary>
        private int SelectClocksCount()
        {
            int Count = 0;
            for (int i = 0; i < lvClocks.Items.Count; i++)
            {
                if (lvClocks.Items[i].Checked == true)
                    Count++;
            }
            return Count;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            reloadWhiteCard();
        }

        /// <summary>
        /// Rebuilds lvEmps from hr_tm_AssignEmp for the checked devices. It clears the grid first,
        /// so with no device checked the grid ends up empty.
        /// </summary>
        private void reloadWhiteCard()
        {
            string clockID = "";
            int clockCount = 0;
            for (int i = 0; i < lvClocks.Items.Count; i++) {
                if (lvClocks.Items[i].Checked == true) {
                    // Builds a quoted list such as '1','3', for checked devices 1 and 3; the
                    // trailing '' added below turns it into '1','3','' so the IN clause is valid.
                    clockID += String.Format("'{0}',", SqlText(lvClocks.Items[i].Text));
                    clockCount++;
                }
            }
            this.lvEmps.Items.Clear();
            if (clockCount > 0) {
                clockID += "''";
                // The left join keeps assignments whose person is missing from hr_hi_person, with
                // an empty name; rows are sorted by device and then by card number.
                string sql = string.Format("select a.vCardNo,a.cPsn_Num,b.cPsn_Name,a.deviceno from hr_tm_AssignEmp a left join hr_hi_person b on a.cPsn_Num=b.cPsn_Num where a.Kind=1 and a.deviceno in ({0}) order by a.deviceno,a.vCardNo", clockID);
                ADODB.Connection df = this.WinContext.UserSession.GetADOConnection();
                int iRowsAffected = 0;
                object oRowAffect = iRowsAffected;
                // Reads the recordset forward until EOF, adding one grid row per record in the
                // same four-column layout as btnAdd_Click, then closes it.
                ADODB.Recordset ddr= df.Execute(sql, out oRowAffect, 1);
                while (!ddr.EOF) {
                    ListViewItem item = lvEmps.Items.Add(ddr.Fields[0].Value.ToString());
                    item.SubItems.Add(ddr.Fields[1].Value.ToString());
                    item.SubItems.Add(ddr.Fields[2].Value.ToString());
                    item.SubItems.Add(ddr.Fields[3].Value.ToString());
                    ddr.MoveNext();
                }
                ddr.Close();
            }
        }

        /// <summary>
        /// Sets every device's check box to match; each item whose state changes raises
        /// ItemChecked, which reloads lvEmps once per change.
        /// </summary>
        private void cbSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < lvClocks.Items.Count; i++) {
                lvClocks.Items[i].Checked = cbSelectAll.Checked;
            }
        }

        /// <summary>
        /// Removes the selected lvEmps rows from their devices and, for each device removal that
        /// succeeds, from the table as well. It needs a selection and a Yes answer first.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lvEmps.SelectedItems.Count <= 0)
            {
                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.010");
                MessageBoxEx.Show(m_strTemp, "考勤管理", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.011");
            if (MessageBoxEx.Show(m_strTemp, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) {
                return;
            }

            // Checks exactly the devices named by the selected rows and unchecks the rest, without
            // triggering a reload, so the selection in lvEmps is still there for the loop below.
            this.checkClock(true);
            // Rows to remove are collected here and taken out only after all devices are done,
            // because removing them inside the loop would shift the indexes of SelectedItems.
            ArrayList deleted = new ArrayList();
            for (int s = 0; s < lvClocks.Items.Count; s++)
            {
                if (lvClocks.Items[s].Checked == true)
                {
                    
                    hr_tm_device Device = (hr_tm_device)Devices[s];
                    U8EastRiver.RfidSystem.DeviceClass.Device U8Device = new U8EastRiver.RfidSystem.DeviceClass.Device();

                    U8Device.Deviceno = lvClocks.Items[s].Text;
                    U8Device.Devicemodel = lvClocks.Items[s].SubItems[2].Text;
                    m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.001");
                    U8Device.Connecttype = lvClocks.Items[s].SubItems[3].Text == m_strTemp ? 0 : 1;
                    U8Device.Comport = Convert.ToInt32(lvClocks.Items[s].SubItems[4].Text);
                    U8Device.Comspeed = Convert.ToInt32(lvClocks.Items[s].SubItems[5].Text);
                    U8Device.Ipaddress = lvClocks.Items[s].SubItems[6].Text;
                    U8Device.Ipport = Convert.ToInt32(lvClocks.Items[s].SubItems[7].Text);
                    int i = U8Device.OpenDevice();
                    if (i == 0)
                    {
                        string IOperator = this.WinContext.UserSession.OperatorName.ToString();
                        ADODB.Connection df = this.WinContext.UserSession.GetADOConnection();
                        df.BeginTrans();
                        try
                        {
                            for (int t = 0; t < lvEmps.SelectedItems.Count; t++) {
                                if (lvEmps.SelectedItems[t].SubItems[3].Text == lvClocks.Items[s].Text) {
                                    Card aCard = new Card();
                                    aCard.Cardno = lvEmps.SelectedItems[t].Text;
                                    aCard.EmpNo = lvEmps.SelectedItems[t].SubItems[1].Text;
                                    aCard.Name = lvEmps.SelectedItems[t].SubItems[2].Text;
                                    // The table row is deleted only after the device has removed
                                    // the card; if the device refuses, message 013 is logged and
                                    // both the row and the grid item stay.
                                    if (U8Device.DeleteAllowedCard(aCard)) {
                                        m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.012", lvClocks.Items[s].Text, aCard.Cardno, aCard.Name, System.Environment.NewLine);
                                        tbLog.AppendText(m_strTemp);
                                        try {
                                            string EmpID = lvEmps.SelectedItems[t].SubItems[1].Text;
                                            string clockID = lvEmps.SelectedItems[t].SubItems[3].Text;
                                            string sqlcommand = string.Format("delete hr_tm_AssignEmp where Kind=1 and deviceno='{0}' and cPsn_Num='{1}'", SqlText(clockID), SqlText(EmpID));
                                            int iRowsAffected = 0;
                                            object oRowAffect = iRowsAffected;
                                            df.Execute(sqlcommand, out oRowAffect, 1);
                                            // An item is queued for removal only if its delete
                                            // statement did not throw.
                                            deleted.Add(lvEmps.SelectedItems[t]);
                                        }
                                        catch (Exception ex)
                                        {
                                            m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.004", ex.Message, System.Environment.NewLine);
                                            tbLog.AppendText(m_strTemp);
                                        }
                                    }
                                    else {
                                        m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.013", lvClocks.Items[s].Text, aCard.Cardno, aCard.Name, System.Environment.NewLine);
                                        tbLog.AppendText(m_strTemp);
                                    }
                                }
                            }
                        }
                        finally {
                            // Commits the deletes made for this device, then closes the device in
                            // the same finally block.
                            df.CommitTrans();
                            U8Device.CloseDevice();
                        }
                    }
                    else if (i == 1) 
                        tbLog.AppendText(MngMultiLan.LoadFormat("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.007", lvClocks.Items[s].Text, System.Environment.NewLine));
                    else if (i == 2) 
                        tbLog.AppendText(MngMultiLan.LoadFormat("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.008", lvClocks.Items[s].Text, System.Environment.NewLine));
                    else if (i == 3) 
                        tbLog.AppendText(MngMultiLan.LoadFormat("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.009", lvClocks.Items[s].Text, System.Environment.NewLine));
                }
            }

            // Updates the grid directly instead of reloading it, so the rows that failed stay
            // visible.
            foreach (ListViewItem item in deleted)
                this.lvEmps.Items.Remove(item);
        }

        /// <summary>
        /// Works like btnDelete_Click but over every lvEmps row: after confirmation it checks each
        /// device that has at least one row, then removes each card from its device and, on
        /// success, from the table.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.014");
            if (MessageBoxEx.Show(m_strTemp, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // false makes checkClock gather device numbers from all rows, not only the
                // selected ones.
                this.checkClock(false);
                ArrayList deleted = new ArrayList();
                for (int s = 0; s < lvClocks.Items.Count; s++)
                {
                    if (lvClocks.Items[s].Checked == true)
                    {

                        hr_tm_device Device = (hr_tm_device)Devices[s];
                        U8EastRiver.RfidSystem.DeviceClass.Device U8Device = new U8EastRiver.RfidSystem.DeviceClass.Device();

                        U8Device.Deviceno = lvClocks.Items[s].Text;
                        U8Device.Devicemodel = lvClocks.Items[s].SubItems[2].Text;
                        m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.001");
                        U8Device.Connecttype = lvClocks.Items[s].SubItems[3].Text == m_strTemp ? 0 : 1;
                        U8Device.Comport = Convert.ToInt32(lvClocks.Items[s].SubItems[4].Text);
                        U8Device.Comspeed = Convert.ToInt32(lvClocks.Items[s].SubItems[5].Text);
                        U8Device.Ipaddress = lvClocks.Items[s].SubItems[6].Text;
                        U8Device.Ipport = Convert.ToInt32(lvClocks.Items[s].SubItems[7].Text);
                        int i = U8Device.OpenDevice();
                        if (i == 0)
                        {
                            string IOperator = this.WinContext.UserSession.OperatorName.ToString();
                            ADODB.Connection df = this.WinContext.UserSession.GetADOConnection();
                            df.BeginTrans();
                            try
                            {
                                // Walks all rows and picks those whose column 3 matches the open
                                // device; matches are only queued in deleted, so the indexes stay
                                // stable.
                                for (int t = 0; t < lvEmps.Items.Count; t++)
                                {
                                    if (lvEmps.Items[t].SubItems[3].Text == lvClocks.Items[s].Text) {
                                        Card aCard = new Card();
                                        aCard.Cardno = lvEmps.Items[t].Text;
                                        aCard.EmpNo = lvEmps.Items[t].SubItems[1].Text;
                                        aCard.Name = lvEmps.Items[t].SubItems[2].Text;
                                        // As in Delete, the database row goes only when the device
                                        // call succeeds; otherwise message 013 is logged and the
                                        // row is kept.
                                        if (U8Device.DeleteAllowedCard(aCard))
                                        {
                                            m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.012", lvClocks.Items[s].Text, aCard.Cardno, aCard.Name, System.Environment.NewLine);
                                            tbLog.AppendText(m_strTemp);
                                            try
                                            {
                                                string EmpID = lvEmps.Items[t].SubItems[1].Text;
                                                string clockID = lvEmps.Items[t].SubItems[3].Text;
                                                string sqlcommand = string.Format("delete hr_tm_AssignEmp where Kind=1 and deviceno='{0}' and cPsn_Num='{1}'", SqlText(clockID), SqlText(EmpID));
                                                int iRowsAffected = 0;
                                                object oRowAffect = iRowsAffected;
                                                df.Execute(sqlcommand, out oRowAffect, 1);
                                                deleted.Add(lvEmps.Items[t]);
                                            }
                                            catch (Exception ex)
                                            {
                                                m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.004", ex.Message, System.Environment.NewLine);
                                                tbLog.AppendText(m_strTemp);
                                            }
                                        }
                                        else
                                        {
                                            m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.013", lvClocks.Items[s].Text, aCard.Cardno, aCard.Name, System.Environment.NewLine);
                                            tbLog.AppendText(m_strTemp);
                                        }
                                    }
                                }
                            }
                            finally {
                                // Commits this device's deletes and closes the device whether or
                                // not the loop finished.
                                df.CommitTrans();
                                U8Device.CloseDevice();
                            }
                        }
                        else if (i == 1)
                            tbLog.AppendText(MngMultiLan.LoadFormat("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.007", lvClocks.Items[s].Text, System.Environment.NewLine));
                        else if (i == 2)
                            tbLog.AppendText(MngMultiLan.LoadFormat("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.008", lvClocks.Items[s].Text, System.Environment.NewLine));
                        else if (i == 3)
                            tbLog.AppendText(MngMultiLan.LoadFormat("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.009", lvClocks.Items[s].Text, System.Environment.NewLine));
                    }
                }
                // Removes only the rows whose device and database deletes both succeeded.
                foreach (ListViewItem item in deleted)
                    lvEmps.Items.Remove(item);
            }
        }

        /// <summary>
        /// Empties the on-screen log; a file already written by Save Log is not affected.
        /// </summary>
        private void btnClearLog_Click(object sender, EventArgs e)
        {
            tbLog.Text = "";
        }

        /// <summary>
        /// Writes the whole log text plus a line break to the chosen file, creating it when it does
        /// not exist and appending to it when it does, so repeated saves to one file add to it.
        /// </summary>
        private void btnSaveLog_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
                string Path = saveFileDialog1.FileName;
                if (!File.Exists(Path)) {
                    using (StreamWriter sw = new StreamWriter(Path))
                        sw.WriteLine(tbLog.Text);
                }
                else {
                    using (StreamWriter sw = File.AppendText(Path))
                        sw.WriteLine(tbLog.Text);
                }
            }

        }
        /// <summary>
        /// Checks the devices referenced by lvEmps rows (selected rows only when selectedItem is
        /// true) and unchecks all others. Ids go into a comma-framed string, e.g. ids 1, 3, 1 give
        /// ",1,3,", and a device matches by searching for ",3,". The framing keeps "1" from
        /// matching "11".
        /// </summary>
        private void checkClock(bool selectedItem) {
            string mm = ",";
            string id = "";
            if (selectedItem) {
                for (int i = 0; i < lvEmps.SelectedItems.Count; i++) {
                    id = lvEmps.SelectedItems[i].SubItems[3].Text;
                    if (mm.IndexOf("," + id + ",") < 0) {
                        mm += id + ",";
                    }
                }
            }
            else {
                for (int i = 0; i < lvEmps.Items.Count; i++) {
                    id = lvEmps.Items[i].SubItems[3].Text;
                    if (mm.IndexOf("," + id + ",") < 0) {
                        mm += id + ",";
                    }
                }
            }
            // The ItemChecked handler is detached so that changing check boxes here does not call
            // reloadWhiteCard, which would clear lvEmps and lose its selection.
            lvClocks.ItemChecked -= this.lvClocks_ItemChecked;
            for (int i = 0; i < lvClocks.Items.Count; i++) {
                if (mm.IndexOf("," + lvClocks.Items[i].Text + ",") >= 0)
                    lvClocks.Items[i].Checked = true;
                else
                    lvClocks.Items[i].Checked = false;
            }
            // Reattached after the loop, so later clicks by the user reload the card list again.
            lvClocks.ItemChecked += this.lvClocks_ItemChecked;
        }

        /// <summary>
        /// After confirmation, asks each checked device to delete all its allowed cards;
        /// hr_tm_AssignEmp and lvEmps are left unchanged, so Download can later push the stored
        /// list back.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {

            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.015");
            if (MessageBoxEx.Show(m_strTemp, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                for (int s = 0; s < lvClocks.Items.Count; s++)
                {
                    if (lvClocks.Items[s].Checked == true)
                    {

                        hr_tm_device Device = (hr_tm_device)Devices[s];
                        U8EastRiver.RfidSystem.DeviceClass.Device U8Device = new U8EastRiver.RfidSystem.DeviceClass.Device();

                        U8Device.Deviceno = lvClocks.Items[s].Text;
                        U8Device.Devicemodel = lvClocks.Items[s].SubItems[2].Text;
                        m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.001");
                        U8Device.Connecttype = lvClocks.Items[s].SubItems[3].Text == m_strTemp ? 0 : 1;
                        U8Device.Comport = Convert.ToInt32(lvClocks.Items[s].SubItems[4].Text);
                        U8Device.Comspeed = Convert.ToInt32(lvClocks.Items[s].SubItems[5].Text);
                        U8Device.Ipaddress = lvClocks.Items[s].SubItems[6].Text;
                        U8Device.Ipport = Convert.ToInt32(lvClocks.Items[s].SubItems[7].Text);
                        int i = U8Device.OpenDevice();
                        if (i == 0)
                        {
                            try
                            {
                                // Logs 016 when DeleteAllAllowedCard returns true and 017 when it
                                // returns false; the device is closed in the finally block either
                                // way.
                                if (U8Device.DeleteAllAllowedCard())
                                {
                                    tbLog.AppendText(MngMultiLan.LoadFormat("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.016", lvClocks.Items[s].Text, System.Environment.NewLine));
                                }
                                else
                                {
                                    tbLog.AppendText(MngMultiLan.LoadFormat("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.017", lvClocks.Items[s].Text, System.Environment.NewLine));
                                }
                            }
                            finally
                            {
                                U8Device.CloseDevice();
                            }
                        }
                        else if (i == 1)
                            tbLog.AppendText(MngMultiLan.LoadFormat("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.007", lvClocks.Items[s].Text, System.Environment.NewLine));
                        else if (i == 2)
                            tbLog.AppendText(MngMultiLan.LoadFormat("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.008", lvClocks.Items[s].Text, System.Environment.NewLine));
                        else if (i == 3)
                            tbLog.AppendText(MngMultiLan.LoadFormat("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.009", lvClocks.Items[s].Text, System.Environment.NewLine));
                    }
                }
            }
        }

        /// <summary>
        /// Applies the localized texts when the form loads, after the constructor has already
        /// filled lvClocks.
        /// </summary>
        private void EastRiverRegWhiteCard_Load(object sender, EventArgs e)
        {
            iniRes();
        }

        /// <summary>
        /// Replaces the designer texts with localized ones: column headers first, then buttons, the
        /// check box and the label, which also get a tooltip with the same text, and the window
        /// title last.
        /// </summary>
        private void iniRes()
        {
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.columnHeader1.Text");
            this.columnHeader1.Text = m_strTemp;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.columnHeader2.Text");
            this.columnHeader2.Text = m_strTemp;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.columnHeader3.Text");
            this.columnHeader3.Text = m_strTemp;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.columnHeader4.Text");
            this.columnHeader4.Text = m_strTemp;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.columnHeader5.Text");
            this.columnHeader5.Text = m_strTemp;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.columnHeader6.Text");
            this.columnHeader6.Text = m_strTemp;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.columnHeader7.Text");
            this.columnHeader7.Text = m_strTemp;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.columnHeader8.Text");
            this.columnHeader8.Text = m_strTemp;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.columnHeader9.Text");
            this.columnHeader9.Text = m_strTemp;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.columnHeader10.Text");
            this.columnHeader10.Text = m_strTemp;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.columnHeader11.Text");
            this.columnHeader11.Text = m_strTemp;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.columnHeader12.Text");
            this.columnHeader12.Text = m_strTemp;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.btnRegister.Text");
            this.btnRegister.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.btnRegister, m_strTemp);
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.btnAdd.Text");
            this.btnAdd.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.btnAdd, m_strTemp);
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.btnClear.Text");
            this.btnClear.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.btnClear, m_strTemp);
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.btnDelete.Text");
            this.btnDelete.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.btnDelete, m_strTemp);
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.btnClose.Text");
            this.btnClose.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.btnClose, m_strTemp);
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.btnSaveLog.Text");
            this.btnSaveLog.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.btnSaveLog, m_strTemp);
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.btnClearLog.Text");
            this.btnClearLog.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.btnClearLog, m_strTemp);
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.button1.Text");
            this.button1.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.button1, m_strTemp);
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.button2.Text");
            this.button2.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.button2, m_strTemp);
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.cbSelectAll.Text");
            this.cbSelectAll.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.cbSelectAll, m_strTemp);
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.label2.Text");
            this.label2.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.label2, m_strTemp);
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverRegWhiteCard.Text");
            this.Text = m_strTemp;


        }

        /// <summary>
        /// Any check change reloads lvEmps for the devices now checked; checkClock detaches this
        /// handler while it sets check boxes itself.
        /// </summary>
        private void lvClocks_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            this.reloadWhiteCard();
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.lvClocks = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.lvEmps = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.btnRegister = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.tbLog = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSaveLog = new System.Windows.Forms.Button();
            this.btnClearLog = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.cbSelectAll = new System.Windows.Forms.CheckBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.button2 = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // lvClocks
            // 
            this.lvClocks.CheckBoxes = true;
            this.lvClocks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader8,
            this.columnHeader3,
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader11,
            this.columnHeader12});
            this.lvClocks.Location = new System.Drawing.Point(12, 37);
            this.lvClocks.Name = "lvClocks";
            this.lvClocks.Size = new System.Drawing.Size(176, 283);
            this.lvClocks.TabIndex = 0;
            this.lvClocks.UseCompatibleStateImageBehavior = false;
            this.lvClocks.View = System.Windows.Forms.View.Details;
            this.lvClocks.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvClocks_ItemChecked);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "机号";
            this.columnHeader1.Width = 44;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "名称";
            this.columnHeader2.Width = 64;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "机型";
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "通讯方式";
            this.columnHeader3.Width = 56;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "通讯端口";
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "通讯速率";
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "IP地址";
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "TCP端口";
            // 
            // lvEmps
            // 
            this.lvEmps.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7});
            this.lvEmps.FullRowSelect = true;
            this.lvEmps.Location = new System.Drawing.Point(190, 37);
            this.lvEmps.Name = "lvEmps";
            this.lvEmps.Size = new System.Drawing.Size(318, 283);
            this.lvEmps.TabIndex = 2;
            this.lvEmps.UseCompatibleStateImageBehavior = false;
            this.lvEmps.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "卡号";
            this.columnHeader4.Width = 94;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "工号";
            this.columnHeader5.Width = 77;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "姓名";
            this.columnHeader6.Width = 90;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "机号";
            this.columnHeader7.Width = 49;
            // 
            // btnRegister
            // 
            this.btnRegister.Location = new System.Drawing.Point(96, 326);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(92, 23);
            this.btnRegister.TabIndex = 3;
            this.btnRegister.Text = "下载名单(&R)";
            this.btnRegister.UseVisualStyleBackColor = true;
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(276, 326);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(70, 23);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "添加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(352, 326);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(70, 23);
            this.btnDelete.TabIndex = 6;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(428, 326);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(70, 23);
            this.btnClear.TabIndex = 7;
            this.btnClear.Text = "清除";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // tbLog
            // 
            this.tbLog.Location = new System.Drawing.Point(12, 378);
            this.tbLog.Multiline = true;
            this.tbLog.Name = "tbLog";
            this.tbLog.ReadOnly = true;
            this.tbLog.Size = new System.Drawing.Size(496, 92);
            this.tbLog.TabIndex = 8;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(437, 476);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSaveLog
            // 
            this.btnSaveLog.Location = new System.Drawing.Point(20, 476);
            this.btnSaveLog.Name = "btnSaveLog";
            this.btnSaveLog.Size = new System.Drawing.Size(168, 23);
            this.btnSaveLog.TabIndex = 10;
            this.btnSaveLog.Text = "将日志存为文本";
            this.btnSaveLog.UseVisualStyleBackColor = true;
            this.btnSaveLog.Click += new System.EventHandler(this.btnSaveLog_Click);
            // 
            // btnClearLog
            // 
            this.btnClearLog.Location = new System.Drawing.Point(194, 476);
            this.btnClearLog.Name = "btnClearLog";
            this.btnClearLog.Size = new System.Drawing.Size(122, 23);
            this.btnClearLog.TabIndex = 11;
            this.btnClearLog.Text = "清除日志";
            this.btnClearLog.UseVisualStyleBackColor = true;
            this.btnClearLog.Click += new System.EventHandler(this.btnClearLog_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 363);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 12;
            this.label2.Text = "下载名单日志";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(13, 326);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(74, 23);
            this.button1.TabIndex = 13;
            this.button1.Text = "刷新(&F)";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // cbSelectAll
            // 
            this.cbSelectAll.AutoSize = true;
            this.cbSelectAll.Location = new System.Drawing.Point(14, 12);
            this.cbSelectAll.Name = "cbSelectAll";
            this.cbSelectAll.Size = new System.Drawing.Size(96, 16);
            this.cbSelectAll.TabIndex = 14;
            this.cbSelectAll.Text = "选定所有设备";
            this.cbSelectAll.UseVisualStyleBackColor = true;
            this.cbSelectAll.CheckedChanged += new System.EventHandler(this.cbSelectAll_CheckedChanged);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "文本文件|*.txt";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(139, 7);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(140, 23);
            this.button2.TabIndex = 15;
            this.button2.Text = "初始化机具白名单(&I)";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // EastRiverRegWhiteCard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(525, 505);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.cbSelectAll);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnClearLog);
            this.Controls.Add(this.btnSaveLog);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.tbLog);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnRegister);
            this.Controls.Add(this.lvEmps);
            this.Controls.Add(this.lvClocks);
            this.Name = "EastRiverRegWhiteCard";
            this.Text = "下载白名单";
            this.Load += new System.EventHandler(this.EastRiverRegWhiteCard_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
