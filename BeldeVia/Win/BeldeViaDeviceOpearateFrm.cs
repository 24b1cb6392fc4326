/*
 * Shows the attendance devices this workstation may operate and runs device commands on the rows
 * the user selects. LoadData queries device records through EastRiverDevice and fills the grid.
 * Each device handler then reads every selected row's device number, looks the record up again,
 * converts it to a DeviceOperateInterface and calls one operation on it, writing the outcome into
 * that row's operateResult cell. Most handlers call Permission.Apply with a function code before
 * working, and call Realease on most of their paths. Read-data, get-time and mark apply the code
 * only when some selected row's hidden connect type is not "0". Collected record text files can
 * also be imported into the database, and screen texts are localized when the form loads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using UFIDA.U8.HR.Win.Common;
using UFIDA.U8.HR.Framework.Biz;
using UFIDA.U8.HR.Framework.Entity;
using UFIDA.U8.HR.BeldeVia.Biz;
using System.IO;

namespace UFIDA.U8.HR.BeldeVia.Win
{
    public partial class BeldeViaDeviceOpearateFrm : BaseForm
    {
        /// <summary>
        /// Devices gathered for the current collection run. The list is cleared at the start of
        /// each read-data click, and the list object is handed to CllRecordThread.
        /// </summary>
        private  List<U8EastRiver.DLLinterface.DeviceOperateInterface> currDeviceList = new List<U8EastRiver.DLLinterface.DeviceOperateInterface>(); //当前所选设备列表
        /// <summary>
        /// Permission received from the caller. It is used only to open the white-card dialog; the
        /// handlers here call Apply and Realease on the form's Permission member instead.
        /// </summary>
        private Permission _currPermission;
        /// <summary>
        /// Business object for device records. It must exist before LoadData runs, because both the
        /// grid fill and every handler's GetDevice lookup go through it.
        /// </summary>
        private EastRiverDevice _Device;
        /// <summary>
        /// Device records from the most recent LoadData, as hr_tm_device items; grid row i is
        /// filled from item i.
        /// </summary>
        ArrayList Devices;
        /// <summary>
        /// Scratch holder for localized strings, overwritten by every handler and by iniRes.
        /// </summary>
        string m_strTemp ;
        #region "方法"
        /// <summary>
        /// Builds the controls, creates the device business object from the session, keeps the
        /// passed permission and fills the grid. The rows therefore exist before the Load event
        /// localizes the headers.
        /// </summary>
        public BeldeViaDeviceOpearateFrm(UFIDA.U8.HR.Win.Common.WinContext wtx, Permission _pss)
            : base(wtx)
        {
            InitializeComponent();
            _Device = new EastRiverDevice(base.WinContext.UserSession);
            _currPermission = _pss;
            LoadData();
        }

        /// <summary>
        /// Reloads the grid from the database. Rows are cleared first, so a reload discards any
        /// operateResult text left by earlier operations.
        /// </summary>
        private void LoadData()
        {
            //只显示连接方式为U盘的设备，以及网络计算机为本机的COM口连接设备
            string strWhere = " connectType='1' or (connectType='0' and isnull(computerid,'') ='"+EastRiverLocalPara.LocalMacAddress.Trim().Replace("'", "''")+"') ";
            // Single quotes in the MAC address are doubled so the value stays inside the quoted
            // SQL literal. The filter keeps every type-1 device, and keeps a type-0 device only
            // when its computerid equals this machine's address.
            Devices = _Device.GetDatas(strWhere, 1000, 1);
            dGview.Rows.Clear();
            // A null or empty result leaves the grid with no rows.
            if(Devices!=null&&Devices.Count>0)
            {
                // Adds Devices.Count blank rows at once, then fills each row by index from
                // Devices[i]; for example, 3 records give rows 0 to 2.
                dGview.Rows.Add(Devices.Count);
                for(int i=0;i<Devices.Count;i++)
                {
                    hr_tm_device tempDevice = (hr_tm_device)Devices[i];
                    dGview.Rows[i].Cells["connectTypeID"].Value = tempDevice.connectType.Text.ToString().Trim(); //添加连接方式ID
                    m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaDeviceOpearateFrm.283");
                    string otherConnect = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaDeviceOpearateFrm.284");
                    // Only the text "0" gets the first label; any other connect type value shows
                    // the second.
                    dGview.Rows[i].Cells["connectType"].Value = (tempDevice.connectType.Text.ToString().Trim() == "0"?m_strTemp:otherConnect); 
                    dGview.Rows[i].Cells["devicemodel"].Value = tempDevice.devicemodel.Text.ToString();
                    dGview.Rows[i].Cells["devicename"].Value = tempDevice.devicename.Text.ToString();
                    dGview.Rows[i].Cells["deviceno"].Value = tempDevice.deviceno.Text.ToString();
                    dGview.Rows[i].Cells["usemode"].Value = tempDevice.usemode.Text.ToString();
                    // Clears the status column, which the handlers later fill for each device.
                    dGview.Rows[i].Cells["operateResult"].Value = "";
                }
                dGview.Refresh();
            }
        }
        #endregion

        #region "工具栏"
        /// <summary>
        /// Collects records from every selected device in one run through CllRecordThread, with a
        /// progress window.
        /// </summary>
        private void tbtReadData_Click(object sender, EventArgs e)
        {
            // Number of selected rows; with FullRowSelect, each selected row stands for one
            // device.
            int iRow = dGview.SelectedRows.Count;
            bool blnByU8Permission = false;
            for (int i = 0; i < iRow; i++)
            {
                // The hidden ConnectTypeID cell holds the trimmed connect type. Any value other
                // than "0" makes the function-code check below required. With no selection the
                // loop does not run and no check is made.
                if (dGview.SelectedRows[i].Cells["connectTypeID"].Value.ToString() != "0")
                    blnByU8Permission = true;
            }

            if (blnByU8Permission)
            {
                // If Apply fails, the error is shown and nothing else happens.
                if (!Permission.Apply("TM060410"))
                {
                    MessageBoxEx.Show(Permission.Err);
                    return;
                }
            }
            U8EastRiver.Commshare.PubShareInfo.SqlLinkInfo = this.WinContext.UserSession.ConnectionString; //链接信息，采用共享信息采集

            // No selection: show a prompt, then release TM060410.
            if (iRow <= 0)
            {
                m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaDeviceOpearateFrm.285");
                string strMsg = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaDeviceOpearateFrm.286");
                MessageBoxEx.Show(m_strTemp, strMsg,MessageBoxButtons.OK,MessageBoxIcon.Information);
                //释放锁
                if (!Permission.Realease("TM060410"))
                {
                    MessageBoxEx.Show(Permission.Err);
                }
            }
            else
            {//非空时
                // Starts from an empty list so devices from an earlier run are not collected
                // again.
                currDeviceList.Clear();

                for (int i = 0; i < iRow; i++)
                {
                    // Each row's device number is read from the grid and the record is fetched
                    // again, so device settings come from the database rather than from the grid
                    // text.
                    hr_tm_device C = _Device.GetDevice(dGview.SelectedRows[i].Cells["deviceno"].Value.ToString());
                    U8EastRiver.DLLinterface.DeviceOperateInterface Dilist = EastRiverDevice.GetDeviceFromHr_TM_Device(C);
                    // When conversion returns null, the device is dropped without a message and
                    // its row gets no status text.
                    if (Dilist != null)
                    {
                        currDeviceList.Add(Dilist);
                    }
                }

                //显示进度条
                if (currDeviceList.Count > 0)
                {
                    int currStreamCount = 1;
                    U8EastRiver.Forms.FrmProcess _monitor = new U8EastRiver.Forms.FrmProcess();
                    if (currStreamCount > 0)
                    {
                        _monitor.Show(this);
                        // The progress window is passed by ref and shown, owned by this form,
                        // before RunCollect starts. The collector also gets this form's Permission
                        // object, and this path calls no Realease here.
                        U8EastRiver.DLLinterface.CllRecordThread temp = new U8EastRiver.DLLinterface.CllRecordThread(currDeviceList, ref _monitor);
                        temp._currPermission = this.Permission;
                        temp.RunCollect();
                    }
                }
                else
                {
                    // None of the selected rows converted to a device: show a message, then
                    // release the code.
                    m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaDeviceOpearateFrm.289");
                    MessageBoxEx.Show(m_strTemp);
                    //释放锁
                    if (!Permission.Realease("TM060410"))
                    {
                        MessageBoxEx.Show(Permission.Err);
                    }
                }
                // Beeps once after either branch.
                Console.Beep();

            }
        }

        /// <summary>
        /// Reads each selected device's clock and writes it, formatted, into that row's status
        /// cell.
        /// </summary>
        private void tbtGetTime_Click(object sender, EventArgs e)
        {
            int iRow = dGview.SelectedRows.Count;
            bool blnByU8Permission = false;
            for (int i = 0; i < iRow; i++)
            {
                if (dGview.SelectedRows[i].Cells["connectTypeID"].Value.ToString() != "0")
                    blnByU8Permission = true;
            }

            if (blnByU8Permission)
            {
                if (!Permission.Apply("TM060420"))
                {
                    MessageBoxEx.Show(Permission.Err);
                    return;
                }
            }

            if (iRow <= 0)
            {
                m_strTemp=global::U8.HR.PR.MultiLan.MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaDeviceOpearateFrm.285");
                string strMsg = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaDeviceOpearateFrm.286");
                MessageBoxEx.Show(m_strTemp, strMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                //释放锁
                if (!Permission.Realease("TM060420"))
                {
                    MessageBoxEx.Show(Permission.Err);
                }
            }
            else
            {

                // Devices are handled one after another, and the code is released once after the
                // loop, not once per device.
                for (int i = 0; i < iRow; i++)
                {
                    hr_tm_device C = _Device.GetDevice(dGview.SelectedRows[i].Cells["deviceno"].Value.ToString());
                    U8EastRiver.DLLinterface.DeviceOperateInterface Dilist = EastRiverDevice.GetDeviceFromHr_TM_Device(C);
                    if (Dilist != null)
                    {
                        // A progress text goes into the cell before the call, so it shows while
                        // the device is being contacted.
                        m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaDeviceOpearateFrm.290");
                        dGview.SelectedRows[i].Cells["operateResult"].Value = m_strTemp;
                        // Buffer that the device fills with its time string; 50 is only the
                        // initial capacity.
                        StringBuilder str = new StringBuilder(50);
                        // A return value of 0 means success; any other value writes the failure
                        // text instead.
                        if (Dilist.ReadTime(ref str) == 0)
                        {
                            // The reply is read as yymmddhhmmss with the century prefixed. A reply
                            // '[YY][MM][DD][hh][mm][ss]' becomes '20YYMMDDhhmmss' and is cut at
                            // offsets 0, 4, 6, 8, 10 and 12. A reply shorter than 12 characters or
                            // containing non-digits makes Substring or int.Parse throw, and an
                            // out-of-range field makes the DateTime constructor throw.
                            string str1 = "20" + str;

                            DateTime _Times = new DateTime(int.Parse(str1.Substring(0, 4)), //年
                                int.Parse(str1.Substring(4, 2)), //月
                               int.Parse(str1.Substring(6, 2)), //日
                               int.Parse(str1.Substring(8, 2)), //时
                                int.Parse(str1.Substring(10, 2)),  //分
                               int.Parse(str1.Substring(12, 2)));//秒
                            dGview.SelectedRows[i].Cells["operateResult"].Value = _Times.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        else
                        {
                            m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaDeviceOpearateFrm.291");
                            dGview.SelectedRows[i].Cells["operateResult"].Value = m_strTemp;
                        }
                        // DoEvents lets the grid repaint this row's status before the next device
                        // is contacted, because the loop runs on the UI thread.
                        Console.Beep();
                        Application.DoEvents();
                    }
                }
                //释放锁
                if (!Permission.Realease("TM060420"))
                {
                    MessageBoxEx.Show(Permission.Err);
                }

            }
        }

        /// <summary>
        /// Sets each selected device's clock. Unlike get-time, this handler applies TM060430 before
        /// the selection is checked, whatever the connect types are.
        /// </summary>
        private void tbtSetTime_Click(object sender, EventArgs e)
        {
            int iRow = dGview.SelectedRows.Count;
            if (!Permission.Apply("TM060430"))
            {
                MessageBoxEx.Show(Permission.Err);
                return;
            }
            if (iRow <= 0)
            {
                m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaDeviceOpearateFrm.285");
                string strMsg = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaDeviceOpearateFrm.286");
                MessageBoxEx.Show(m_strTemp, strMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                //释放锁
                if (!Permission.Realease("TM060430"))
                {
                    MessageBoxEx.Show(Permission.Err);
                }
            }
            else
            {

                for (int i = 0; i < iRow; i++)
                {
                    
                    hr_tm_device C = _Device.GetDevice(dGview.SelectedRows[i].Cells["deviceno"].Value.ToString());
                    U8EastRiver.DLLinterface.DeviceOperateInterface Dilist = EastRiverDevice.GetDeviceFromHr_TM_Device(C);

                    if (Dilist != null)
                    {
                        m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaDeviceOpearateFrm.292");
                        dGview.SelectedRows[i].Cells["operateResult"].Value = m_strTemp;
                        // SetTime takes no argument, so the time written is chosen inside the
                        // device interface; 0 means success.
                        if (Dilist.SetTime() == 0)
                        {
                            m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaDeviceOpearateFrm.293");
                            dGview.SelectedRows[i].Cells["operateResult"].Value = m_strTemp;
                        }
                        else
                        {
                            m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaDeviceOpearateFrm.294");
                            dGview.SelectedRows[i].Cells["operateResult"].Value = m_strTemp;
                        }
                        Console.Beep();
                        Application.DoEvents();
                    }
                }
                //释放锁
                if (!Permission.Realease("TM060430"))
                {
                    MessageBoxEx.Show(Permission.Err);
                }
            }
        }

        /// <summary>
        /// Asks for a mark character for each selected device and writes it to that device.
        /// </summary>
        private void tbtMark_Click(object sender, EventArgs e)
        {
            int iRow = dGview.SelectedRows.Count;
            bool blnByU8Permission = false;
            for (int i = 0; i < iRow; i++)
            {
                if (dGview.SelectedRows[i].Cells["connectTypeID"].Value.ToString() != "0")
                    blnByU8Permission = true;
            }

            if (blnByU8Permission)
            {
                if (!Permission.Apply("TM060440"))
                {
                    MessageBoxEx.Show(Permission.Err);
                    return;
                }
            }

            if (iRow <= 0)
            {
                m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaDeviceOpearateFrm.285");
                string strMsg = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaDeviceOpearateFrm.286");
                MessageBoxEx.Show(m_strTemp, strMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                //释放锁
                if (!Permission.Realease("TM060440"))
                {
                    MessageBoxEx.Show(Permission.Err);
                }
            }
            else
            {

                for (int i = 0; i < iRow; i++)
                {
                    
                    hr_tm_device C = _Device.GetDevice(dGview.SelectedRows[i].Cells["deviceno"].Value.ToString());
                    U8EastRiver.DLLinterface.DeviceOperateInterface Dilist = EastRiverDevice.GetDeviceFromHr_TM_Device(C);

                    if (Dilist != null)
                    {
                        m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaDeviceOpearateFrm.295");
                        dGview.SelectedRows[i].Cells["operateResult"].Value = m_strTemp;
                        // A new dialog opens for each device, so marking several devices asks the
                        // user once per device. Cancelling skips only that device.
                        BeldeViaDeviceMarkFrm deviceMarkFrm = new BeldeViaDeviceMarkFrm(this.WinContext);
                        if (deviceMarkFrm.ShowDialog() == DialogResult.OK)
                        {
                            // Appending "0" keeps index 0 valid: an empty box gives '0', and "A5"
                            // gives 'A'. Only the first character is sent.
                            char mark = (deviceMarkFrm.tbMark.Text + "0")[0];
                            if (Dilist.SetMark(mark) == 0)
                            {
                                m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaDeviceOpearateFrm.296");
                                dGview.SelectedRows[i].Cells["operateResult"].Value = m_strTemp;
                            }
                            else
                            {
                                m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaDeviceOpearateFrm.297");
                                dGview.SelectedRows[i].Cells["operateResult"].Value = m_strTemp;
                            }
                        }
                        else
                        {
                            m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaDeviceOpearateFrm.298");
                            dGview.SelectedRows[i].Cells["operateResult"].Value = m_strTemp;
                        }
                        // Disposed here because a form shown with ShowDialog is not disposed when
                        // it closes.
                        deviceMarkFrm.Dispose();
                        Console.Beep();
                        Application.DoEvents();
                    }
                }
                //释放锁
                if (!Permission.Realease("TM060440"))
                {
                    MessageBoxEx.Show(Permission.Err);
                }
            }
        }

        /// <summary>
        /// Clears stored records on each selected device after asking for confirmation for each
        /// one.
        /// </summary>
        private void tbtdeleteData_Click(object sender, EventArgs e)
        {
            int iRow = dGview.SelectedRows.Count;
            if (!Permission.Apply("TM060450"))
            {
                MessageBoxEx.Show(Permission.Err);
                return;
            }
            if (iRow <= 0)
            {
                m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaDeviceOpearateFrm.285");
                string strMsg = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaDeviceOpearateFrm.286");
                MessageBoxEx.Show(m_strTemp, strMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                //释放锁
                if (!Permission.Realease("TM060450"))
                {
                    MessageBoxEx.Show(Permission.Err);
                }
            }
            else
            {

                for (int i = 0; i < iRow; i++)
                {
                    hr_tm_device C = _Device.GetDevice(dGview.SelectedRows[i].Cells["deviceno"].Value.ToString());
                    U8EastRiver.DLLinterface.DeviceOperateInterface Dilist = EastRiverDevice.GetDeviceFromHr_TM_Device(C);

                    if (Dilist != null)
                    {
                        // The confirmation text is formatted with the device's own number, so the
                        // user sees which device will be cleared.
                        m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadFormat("U8.HR.TM.BeldeVia.BeldeViaDeviceOpearateFrm.299",
                            new string[] { Dilist.Deviceno });
                        // Cancel skips the delete for that device and leaves its status cell
                        // unchanged; the loop still goes on to the next device.
                        if (MessageBoxEx.Show(m_strTemp,
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                        {
                            m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaDeviceOpearateFrm.300");
                            dGview.SelectedRows[i].Cells["operateResult"].Value = m_strTemp;
                            // DelRecord returns 0 on success; any other value shows the failure
                            // text.
                            if (Dilist.DelRecord() == 0)
                            {
                                m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaDeviceOpearateFrm.301");
                                dGview.SelectedRows[i].Cells["operateResult"].Value = m_strTemp;
                            }
                            else
                            {
                                m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaDeviceOpearateFrm.302");
                                dGview.SelectedRows[i].Cells["operateResult"].Value = m_strTemp;
                            }
                        }
                        Console.Beep();
                        Application.DoEvents();
                    }
                }
                //释放锁
                if (!Permission.Realease("TM060450"))
                {
                    MessageBoxEx.Show(Permission.Err);
                }
            }
        }
        #endregion

        /// <summary>
        /// Loads collected record text files from the shared attendance directory into the
        /// database. This handler neither checks nor applies any function code.
        /// </summary>
        private void tbImporTxt_Click(object sender, EventArgs e)
        {
            string [] directoryFiles;
            
            // Matches names that start with AttendFilename and end in .TXT; GetFiles throws if the
            // directory does not exist.
            directoryFiles = Directory.GetFiles(U8EastRiver.Commshare.PubShareInfo.AttendDirectory, U8EastRiver.Commshare.PubShareInfo.AttendFilename + "*.TXT");
            List<String> legalFileList = new List<string>();
            legalFileList.Clear();
            // Every matched file is copied into the list without filtering; this list is what the
            // importer receives.
            foreach (string legalFile in directoryFiles)
            {
                legalFileList.Add(legalFile);               
            }
            // When nothing matches, only a message is shown and nothing is imported.
            if (directoryFiles.Length > 0)
            {
                U8EastRiver.Forms.FrmProcess processFrm = new U8EastRiver.Forms.FrmProcess();
                // The connection string is set before the importer is constructed, so the import
                // uses the current session's database.
                U8EastRiver.Commshare.PubShareInfo.SqlLinkInfo = this.WinContext.UserSession.ConnectionString;
                // Here the progress window is shown without an owner, unlike on the collection
                // path.
                processFrm.Show();
                U8EastRiver.RfidSystem.WorkFlow.RecordToDataBase insertData =
                    new U8EastRiver.RfidSystem.WorkFlow.RecordToDataBase(ref processFrm, legalFileList);
                insertData.RunDealData();
            }
            else
            {
                m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaDeviceOpearateFrm.303");
                MessageBoxEx.Show(m_strTemp);
            }
        }

        #region "功能代码：TM060460，TM060461"
        /// <summary>
        /// Reloads the grid, which also clears every status cell.
        /// </summary>
        private void tbtrefresh_Click(object sender, EventArgs e)
        {
            LoadData();
        }

        private void btCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
        /// <summary>
        /// KeyPreview is on, so F1 reaches this handler whichever control has focus.
        /// </summary>
        private void BeldeViaDeviceOpearateFrm_KeyDown(object sender, KeyEventArgs e)
        {
            // Compares the key name in lower case, which matches only the F1 key.
            if (e.KeyCode.ToString().ToLower()=="f1")
            {
                HelpContext.ShowHelp(this, TMFunction.EastRiverDeviceOpearate);
            }
        }

        /// <summary>
        /// Replaces the fixed texts with localized strings. Each column header and toolbar button
        /// gets the same string as both its text and its tooltip, and the form title is set here as
        /// well.
        /// </summary>
        private void iniRes()
        {
            m_strTemp = 
            global::U8.HR.PR.MultiLan.MngMultiLan.LoadID(
                "U8.HR.TM.BeldeVia.Win.BeldeViaDeviceOpearateFrm.deviceno.Text");
            this.deviceno.HeaderText = m_strTemp;
            this.deviceno.ToolTipText = m_strTemp;
            m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID(
                "U8.HR.TM.BeldeVia.Win.BeldeViaDeviceOpearateFrm.devicename.Text");
            this.devicename.HeaderText = m_strTemp;
            this.devicename.ToolTipText = m_strTemp;
            m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID(
                "U8.HR.TM.BeldeVia.Win.BeldeViaDeviceOpearateFrm.usemode.Text");

            this.usemode.HeaderText = m_strTemp;
            this.usemode.ToolTipText = m_strTemp;
            m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID(
                "U8.HR.TM.BeldeVia.Win.BeldeViaDeviceOpearateFrm.devicemodel.Text");
            this.devicemodel.HeaderText = m_strTemp;
            this.devicemodel.ToolTipText = m_strTemp;
            m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID(
                "U8.HR.TM.BeldeVia.Win.BeldeViaDeviceOpearateFrm.connectType.Text");
            this.connectType.HeaderText = m_strTemp;
            this.connectType.ToolTipText = m_strTemp;
            m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID(
                "U8.HR.TM.BeldeVia.Win.BeldeViaDeviceOpearateFrm.operateResult.Text");
            this.operateResult.HeaderText = m_strTemp;
            this.operateResult.ToolTipText = m_strTemp;
            m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID(
                "U8.HR.TM.BeldeVia.Win.BeldeViaDeviceOpearateFrm.ConnectTypeID.Text");
            this.ConnectTypeID.HeaderText = m_strTemp;
            this.ConnectTypeID.ToolTipText = m_strTemp;
            m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID(
                "U8.HR.TM.BeldeVia.Win.BeldeViaDeviceOpearateFrm.tbtReadData.Text");
            this.tbtReadData.Text = m_strTemp;
            this.tbtReadData.ToolTipText = m_strTemp;
            m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID(
                "U8.HR.TM.BeldeVia.Win.BeldeViaDeviceOpearateFrm.tbtGetTime.Text");
            this.tbtGetTime.Text = m_strTemp;
            this.tbtGetTime.ToolTipText = m_strTemp;
            m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID(
                "U8.HR.TM.BeldeVia.Win.BeldeViaDeviceOpearateFrm.tbtSetTime.Text");
            this.tbtSetTime.Text = m_strTemp;
            this.tbtSetTime.ToolTipText = m_strTemp;
            m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID(
                "U8.HR.TM.BeldeVia.Win.BeldeViaDeviceOpearateFrm.tbtMark.Text");
            this.tbtMark.Text = m_strTemp;
            this.tbtMark.ToolTipText = m_strTemp;
            m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID(
                "U8.HR.TM.BeldeVia.Win.BeldeViaDeviceOpearateFrm.tbtdeleteData.Text");
            this.tbtdeleteData.Text = m_strTemp;
            this.tbtdeleteData.ToolTipText = m_strTemp;
            m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID(
                "U8.HR.TM.BeldeVia.Win.BeldeViaDeviceOpearateFrm.tbtrefresh.Text");
            this.tbtrefresh.Text = m_strTemp;
            this.tbtrefresh.ToolTipText = m_strTemp;
            m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID(
                "U8.HR.TM.BeldeVia.Win.BeldeViaDeviceOpearateFrm.tbImporTxt.Text");
            // This replaces the multi-line tooltip set in InitializeComponent with the button's
            // own text.
            this.tbImporTxt.Text = m_strTemp;
            this.tbImporTxt.ToolTipText = m_strTemp;
            m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID(
                "U8.HR.TM.BeldeVia.Win.BeldeViaDeviceOpearateFrm.btCancle.Text");
            this.btCancle.Text = m_strTemp;
            // A Button has no ToolTipText property, so the shared toolTip1 component carries the
            // exit button's tooltip.
            this.toolTip1.SetToolTip(this.btCancle, m_strTemp);
            m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID(
                "U8.HR.TM.BeldeVia.Win.BeldeViaDeviceOpearateFrm.Text.Text");
            this.Text = m_strTemp;
            m_strTemp = global::U8.HR.PR.MultiLan.MngMultiLan.LoadID(
                "U8.HR.TM.BeldeVia.Win.BeldeViaDeviceOpearateFrm.tbRegWhiteCard.Text");
            this.tbRegWhiteCard.Text = m_strTemp;
            this.tbRegWhiteCard.ToolTipText = m_strTemp;
        }

        /// <summary>
        /// Runs after the constructor has filled the grid. It localizes the texts, applies the
        /// session's colors, and enables the white-card button only when GetIsID returns true.
        /// </summary>
        private void BeldeViaDeviceOpearateFrm_Load(object sender, EventArgs e)
        {
            iniRes();
            this.dGview.ColumnHeadersDefaultCellStyle.BackColor = this.WinContext.WinStyle.TableHeaderColor;
            // Header height is twice the style's table header height; because the header style
            // wraps text, longer headers can use two lines.
            this.dGview.ColumnHeadersHeight = this.WinContext.WinStyle.TableHeaderHeight * 2;
            this.dGview.AutoGenerateColumns = false;  //关闭自动加载列机制:必须设置否则无法使数据绑定
            this.dGview.BackgroundColor = this.WinContext.WinStyle.BackColor;

            EastRiverBaseQuery beldeViaBaseQuery = new EastRiverBaseQuery(this.WinContext.UserSession);
            if (beldeViaBaseQuery.GetIsID())
            {
                this.tbRegWhiteCard.Enabled = true;
            }
            else
            {
                this.tbRegWhiteCard.Enabled = false;
            }
        }

        /// <summary>
        /// Opens the white-card dialog only when TM060460 can be applied, and releases the code
        /// after the dialog closes.
        /// </summary>
        private void tbRegWhiteCard_Click(object sender, EventArgs e)
        {
            if (Permission.Apply("TM060460"))
            {
                // The dialog gets the permission passed to this form's constructor, not this
                // form's Permission member.
                EastRiverRegWhiteCard beldeViaRegWhiteCard = new EastRiverRegWhiteCard(_currPermission);
                // ShowDialog blocks until the dialog closes, so the Realease below runs only after
                // the user has finished.
                beldeViaRegWhiteCard.ShowDialog();
                beldeViaRegWhiteCard.Dispose();

                Console.Beep();
                Application.DoEvents();

                //用完后释放锁
                if (!Permission.Realease("TM060460"))
                {
                    MessageBoxEx.Show(Permission.Err);
                }
            }
           else
            {
                MessageBoxEx.Show(Permission.Err);
            }
        }
    }
}
