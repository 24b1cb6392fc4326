/*
 * Edits one hr_tm_device record in a modal Windows Forms dialog, in add, edit or browse mode
 * chosen by the caller. The main constructor locks controls according to that mode and, for edit
 * and browse, fills them from the entity through ShowDeviceInfo. On Load, iniRes replaces captions
 * with localized text while keeping the two combo selections. Saving checks the input in add mode,
 * copies the controls back into the same entity through GetDeviceInfo, and passes it to the
 * EastRiverDevice object the caller supplied. The serial and TCP radio buttons decide which group
 * of connection settings can be edited.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UFIDA.U8.HR.Win.Common;
using UFIDA.U8.HR.Framework.Entity;
using UFIDA.U8.HR.Framework.Biz;
using UFIDA.U8.HR.BeldeVia.Biz;
using UFIDA.U8.HR.Framework.DbAccess;
using System.Collections;
using U8.HR.PR.MultiLan;

namespace UFIDA.U8.HR.BeldeVia.Win
{
    /// <summary>
    /// Dialog around one device entity; the caller reads DialogResult to learn whether a save
    /// succeeded, since OK is set only after SaveData returns true.
    /// </summary>
    public class EastRiverDeviceDialog : BaseForm
    {
        /// <summary>
        /// Entity shown and edited by the dialog; GetDeviceInfo writes into this same object, so in
        /// edit mode the caller's instance is changed in place.
        /// </summary>
        private hr_tm_device currentDevice;
        /// <summary>
        /// Business object used for the duplicate-number query and for saving, taken from the
        /// caller through the ref parameter.
        /// </summary>
        private EastRiverDevice erDevice;
        /// <summary>
        /// Mode that decides which controls are locked in the constructor and whether btSave_Click
        /// validates and creates a new entity.
        /// </summary>
        private WinState currentState;

        /// <summary>
        /// Lightweight constructor that sets only control defaults: use mode index 1 and a hidden
        /// search button; it sets no entity, business object or mode.
        /// </summary>
        public EastRiverDeviceDialog(WinContext wtx)
            : base(wtx)
        {
            InitializeComponent();
            tbUse.SelectedIndex = 1; 
            btSearch.Visible = false;
        }

        /// <summary>
        /// Main constructor; when the mode is Add it creates _Device first, because btSave_Click
        /// later asks it for a fresh entity.
        /// </summary>
        public EastRiverDeviceDialog(WinContext wtx, hr_tm_device _device, WinState _state,ref EastRiverDevice _ERDevice)
            : base(wtx)
        {
            if (_state == WinState.Add)
            {
                _Device = new EastRiverDevice(base.WinContext.UserSession);
                _Device.UserSession = base.WinContext.UserSession;
            }
            currentDevice = _device;
            erDevice = _ERDevice;
            currentState = _state;
            // Field assignments come before InitializeComponent, and the default selections that
            // follow must come after it, because the combo boxes exist only once it has run.
            InitializeComponent();
            tbUse.SelectedIndex = 1;
            tbBoaudRate.SelectedIndex = 0;
            tbCom.SelectedIndex = 0;
            tbModel.SelectedIndex = 0;

            switch (currentState)
            {
                case WinState.Add: 
                    tbNo.Text = "";
                    tbName.Text = "";
                    rdCom.Checked = true; 
                    break;
                // Edit keeps the device number read-only, so the key of an existing record cannot
                // change and the duplicate check is never needed.
                case WinState.Edit: 
                    ShowDeviceInfo();
                    btSearch.Visible = true;
                    tbNo.Enabled = false;
                    break;
                // Browse shows the data but disables every input and hides Save, so btSave_Click
                // cannot be reached from the button.
                case WinState.Browse: 
                    ShowDeviceInfo(); 
                    this.btSave.Visible = false; 
                    this.btSearch.Visible = false;
                    this.rdCom.Enabled = false;
                    this.rdTcp.Enabled = false;
                    this.tbBoaudRate.Enabled = false;
                    this.tbCom.Enabled = false;
                    this.tbIp.Enabled = false;
                    this.tbModel.Enabled = false;
                    this.tbName.Enabled = false;
                    this.tbNo.Enabled = false;
                    this.tbRemark.Enabled = false;
                    this.tbTcpModel.Enabled = false;
                    this.tbTcpPort.Enabled = false;
                    this.tbUse.Enabled = false;
                    break;
            }
        }
        
        //执行保存方法
        private void btSave_Click(object sender, EventArgs e)
        {
            switch (currentState)
            {
                case WinState.Add:
                case WinState.Edit:
                    // step records how far validation got, so the catch block can tell which parse
                    // failed; 100 means neither of the two tracked parses failed, for example an
                    // error inside GetDeviceInfo or SaveData.
                    int step = 100;
                    try
                    {
                        if (currentState == WinState.Add)
                        {
                            #region 验证机号
                            // A blank or whitespace-only device number stops the save with a
                            // message and skips the beep below, as every early return does.
                            if (this.tbNo.Text.Trim().Length == 0)
                            {
                                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceDialog.242");
                                MessageBoxEx.Show(m_strTemp);
                                return;
                            }
                            step = 1;
                            // Parses the number as hexadecimal only to check its format; with
                            // MaxLength 2 the accepted range is 00 to FF, for example "1A" gives
                            // 26 and "1G" throws while step is 1.
                            int no = int.Parse(this.tbNo.Text, System.Globalization.NumberStyles.AllowHexSpecifier);
                            
                            #endregion

                            #region 验证串口号
                            step = 2;
                            // The port text must be a decimal integer; a non-numeric entry throws
                            // here with step 2, and 0 or 300 fails the 1–256 range check below.
                            no = int.Parse(this.tbCom.Text);  
                            step = 3;
                            if (no < 1 || no > 256)
                            {
                                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceDialog.243");
                                MessageBoxEx.Show(m_strTemp);
                                return;
                            } 
                            #endregion

                            // Single quotes are doubled before the number is placed in the SQL
                            // literal, and right('0' + no, 2) pads it to two characters, so "1" is
                            // compared as "01"; a positive result means that number already
                            // exists.
                            if (erDevice.GetDatas(" deviceno = right( '0' + '" + this.tbNo.Text.Trim().Replace("'", "''") + "',2) ") > 0)
                            {
                                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceDialog.244");
                                MessageBoxEx.Show(m_strTemp);
                                return;
                            } 
                        }
                        // In add mode the entity is replaced with a fresh one, so each save in the
                        // same session writes a new record rather than the previous one.
                        if (currentState == WinState.Add)
                            currentDevice = _Device.GetNewDeviceEntity();

                        // GetDeviceInfo can throw if the baud rate, port or TCP port text is not
                        // an integer; in edit mode this reaches the catch with step still 100.
                        hr_tm_device _device = GetDeviceInfo();
                        if (erDevice.SaveData(_device))
                        {
                            if (currentState == WinState.Add)
                            {
                                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceDialog.245");
                                string Caption = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceDialog.246");
                                // After a successful add, OK keeps the dialog open for another
                                // device and Cancel closes it with DialogResult OK, so the caller
                                // still learns that a device was saved.
                                if (MessageBoxEx.Show(m_strTemp, Caption, MessageBoxButtons.OKCancel,
                                    MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                                {
                                    this.DialogResult = DialogResult.OK;
                                    this.Close();
                                }
                                else
                                {
                                    // Only number, name and use mode are reset; connection
                                    // settings stay as they were for the next entry.
                                    this.tbNo.Text = "";
                                    this.tbName.Text = "";
                                    this.tbUse.SelectedIndex = 1;
                                }
                            }
                            else
                            {
                                this.DialogResult = DialogResult.OK;
                                this.Close();
                            }
                        }
                        else
                        {
                            // A false result from SaveData shows a formatted message that includes
                            // the device name.
                            m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.EastRiver.EastRiverDeviceDialog.247", _device.devicename.Value.ToString());

                            MessageBoxEx.Show(m_strTemp);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Maps step to a message: 1 for a bad hexadecimal device number, 2 for a
                        // bad port number, and the raw exception text for anything else.
                        switch (step)
                        {
                            case 1:
                                m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.EastRiver.EastRiverDeviceDialog.248", ex.Message);
                                
                                MessageBoxEx.Show(m_strTemp);
                                break;
                            case 2:
                                m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.EastRiver.EastRiverDeviceDialog.249", ex.Message);

                                MessageBoxEx.Show(m_strTemp);
                                break;
                            default:
                                MessageBoxEx.Show(ex.Message);
                                break;
                        }
                    }
                    // Reached after success, failure or a caught exception, but not after the
                    // validation returns above.
                    Console.Beep();
                    break;
                case WinState.Browse:
                    return;
            }
        }

        private void ShowDeviceInfo()
        {
            // Each missing database value falls back to a default: port "1", model "890", and
            // index 0 for TCP mode and use mode.
            this.tbBoaudRate.Text = currentDevice.comspeed.Value == null ? "" : currentDevice.comspeed.Value.ToString();
            this.tbCom.Text = currentDevice.comport.Value == null ? "1" : currentDevice.comport.Value.ToString();
            this.tbIp.Text = currentDevice.ipaddress.Value == null ? "" : currentDevice.ipaddress.Value.ToString();
            this.tbModel.Text = currentDevice.devicemodel.Value == null ? "890" : currentDevice.devicemodel.Value.ToString();
            this.tbName.Text = currentDevice.devicename.Value == null ? "" : currentDevice.devicename.Value.ToString();
            this.tbNo.Text = currentDevice.deviceno.Value == null ? "" : currentDevice.deviceno.Value.ToString();
            this.tbTcpModel.SelectedIndex = int.Parse(currentDevice.TCPmode.Value == null ? "0" : currentDevice.TCPmode.Value.ToString());
            this.tbTcpPort.Text = currentDevice.ipport.Value == null ? "" : currentDevice.ipport.Value.ToString();
            // A connectType greater than 0 selects TCP; null or 0 selects serial, and the group
            // enables are set directly to match.
            this.rdCom.Checked = int.Parse(currentDevice.connectType.Value == null ? "0" : currentDevice.connectType.Value.ToString()) > 0 ? false : true;
            this.gbCOM.Enabled = this.rdCom.Checked;
            this.rdTcp.Checked = int.Parse(currentDevice.connectType.Value == null ? "0" : currentDevice.connectType.Value.ToString()) > 0 ? true : false;
            this.gbTCPIP.Enabled = this.rdTcp.Checked;
            this.tbUse.SelectedIndex = int.Parse(currentDevice.usemode.Value == null ? "0" : currentDevice.usemode.Value.ToString());
            this.tbRemark.Text = currentDevice.Remark.Value == null ? "" : currentDevice.Remark.Value.ToString();
        }

        /// <summary>
        /// Copies the controls into currentDevice and returns that same object instead of a copy;
        /// int.Parse on the baud rate, port and TCP port text throws on empty or non-numeric input.
        /// </summary>
        private hr_tm_device GetDeviceInfo()
        {
            currentDevice.comspeed.Value = int.Parse(tbBoaudRate.Text);
            currentDevice.comport.Value = int.Parse(tbCom.Text);
            currentDevice.ipaddress.Value = tbIp.Text;
            currentDevice.devicemodel.Value = tbModel.Text;
            currentDevice.devicename.Value = tbName.Text;
            currentDevice.deviceno.Value = tbNo.Text;
            // An unselected combo gives index -1, so TCP mode falls back to 0 and, two lines
            // below, use mode falls back to 1.
            currentDevice.TCPmode.Value = tbTcpModel.SelectedIndex < 0 ? 0 : tbTcpModel.SelectedIndex;
            currentDevice.ipport.Value = int.Parse(tbTcpPort.Text);
            currentDevice.TCPType.Value = 0;//上下班区分
            currentDevice.connectType.Value = rdCom.Checked ? 0 : 1; //0：串口，1：TCP
            currentDevice.usemode.Value = tbUse.SelectedIndex < 0 ? 1 : tbUse.SelectedIndex;//考勤
            currentDevice.version.Value = 1d;//版本号必填
            currentDevice.Remark.Value = tbRemark.Text;
            currentDevice.Outtype.Value = 0;//出力方式默认值为0
            // Serial devices store the local MAC address as their computer ID and TCP devices
            // store an empty string, so only serial devices are tied to this machine.
            currentDevice.ComputerID.Value = rdCom.Checked ? EastRiverLocalPara.LocalMacAddress.Trim() : "";//设备绑定计算机ID--串口设备绑定,网络设备不绑定
            return currentDevice;
        }        

        /// <summary>
        /// Also wired to double-clicks on the form and on the tab page in InitializeComponent.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Opens the device-search form with the three supported models and a "9600" argument, and
        /// picks its help file from the session language; zh-CN is used for every language not
        /// matched.
        /// </summary>
        private void btSearch_Click(object sender, EventArgs e)
        {
            Hashtable ht = new Hashtable();
            ht.Add("880","880");
            ht.Add("889", "889");
            ht.Add("890", "890");
            U8EastRiver.Forms.FrmSelectDevice ild = new U8EastRiver.Forms.FrmSelectDevice(ht, "9600", true);
           
            if(base.WinContext.UserSession.Language.ToUpper().Trim() == "ZH-TW")
            {
                 ild.fileName = "HR_TM_zh-TW.chm";
            }
            else if (base.WinContext.UserSession.Language.ToUpper().Trim() == "EN-US")
            {
                ild.fileName = "HR_TM_zh-US.chm"; 
            }
           else
            {
                ild.fileName = "HR_TM_zh-CN.chm";
            }
            ild.funId = "40000530";


            // Only on OK are the port, model, baud rate and address copied back, and serial mode
            // is forced, because the search finds only serial devices.
            if (ild.ShowDialog() == DialogResult.OK)
            {
                this.tbCom.Text = ild.Comno;
                this.tbModel.Text = ild.DeviceModel;
                this.tbBoaudRate.Text = ild.Comspeed;
                this.rdCom.Checked = true;
                this.tbNo.Text = ild.Deviceaddress;
            }

        }

        /// <summary>
        /// Both radio buttons sit on the same tab page, so checking one unchecks the other and both
        /// handlers run; they mirror each other and always leave the same enable state.
        /// </summary>
        private void rdCom_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdCom.Checked)
            {
                this.btSearch.Enabled = true;
                this.gbCOM.Enabled = true;
                this.tbBoaudRate.Enabled = true;
                this.gbTCPIP.Enabled = false;
            }
            else
            {
                this.btSearch.Enabled = false;
                this.gbCOM.Enabled = false;
                this.tbBoaudRate.Enabled = false;
                this.gbTCPIP.Enabled = true;
            }
        }

        private void rdTcp_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdTcp.Checked)
            {
                this.btSearch.Enabled = false;
                this.gbCOM.Enabled = false;
                this.tbBoaudRate.Enabled = false;
                this.gbTCPIP.Enabled = true;
            }
            else
            {
                this.btSearch.Enabled = true;
                this.gbCOM.Enabled = true;
                this.tbBoaudRate.Enabled = true;
                this.gbTCPIP.Enabled = false;
            }
        }
        //帮助
        private void EastRiverDeviceDialog_KeyDown(object sender, KeyEventArgs e)
        {
            // Compares the key name as a lower-case string; KeyPreview is set in
            // InitializeComponent, so F1 is seen here even when a child control has focus.
            if (e.KeyCode.ToString().ToLower() == "f1")
            {
                HelpContext.ShowHelp(this, TMFunction.EastRiverDeviceManage);
            }
        }

        #region 资源处理
        /// <summary>
        /// Sets each caption from the language resources and reuses the same text as its tooltip
        /// through the chained assignment to m_strTemp.
        /// </summary>
        private void iniRes()
        {
            this.tPagBaseInfo.Text = m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceDialog.tPagBaseInfo.Text");
            this.toolTip1.SetToolTip(this.tPagBaseInfo, m_strTemp);
            this.rdTcp.Text = m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceDialog.rdTcp.Text");
            this.toolTip1.SetToolTip(this.rdTcp, m_strTemp);
            this.rdCom.Text = m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceDialog.rdCom.Text");
            this.toolTip1.SetToolTip(this.rdCom, m_strTemp);
            this.btSearch.Text = m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceDialog.btSearch.Text");
            this.toolTip1.SetToolTip(this.btSearch, m_strTemp);
            // Clearing and refilling the TCP-mode and use-mode lists resets their selection, which
            // is why the Load handler saves and restores the indexes around this call.
            this.tbTcpModel.Items.Clear();
            this.tbTcpModel.Items.AddRange(new object[] { m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceDialog.tbTcpModel.Text.001"), 
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceDialog.tbTcpModel.Text.002")});
            this.tbTcpModel.Text = m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceDialog.tbTcpModel.Text");
            this.toolTip1.SetToolTip(this.tbTcpModel, m_strTemp);
            this.label13.Text = m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceDialog.label13.Text");
            this.toolTip1.SetToolTip(this.label13, m_strTemp);
            this.label11.Text = m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceDialog.label11.Text");
            this.toolTip1.SetToolTip(this.label11, m_strTemp);
            this.label10.Text = m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceDialog.label10.Text");
            this.toolTip1.SetToolTip(this.label10, m_strTemp);
            this.label15.Text = m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceDialog.label15.Text");
            this.toolTip1.SetToolTip(this.label15, m_strTemp);
            this.tbUse.Items.Clear();
            this.tbUse.Items.AddRange(new object[] { m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceDialog.tbUse.Text.001"), 
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceDialog.tbUse.Text.002"), 
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceDialog.tbUse.Text.003"), 
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceDialog.tbUse.Text.004")});
            this.label5.Text = m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceDialog.label5.Text");
            this.toolTip1.SetToolTip(this.label5, m_strTemp);
            this.label4.Text = m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceDialog.label4.Text");
            this.toolTip1.SetToolTip(this.label4, m_strTemp);
            this.label3.Text = m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceDialog.label3.Text");
            this.toolTip1.SetToolTip(this.label3, m_strTemp);
            this.label2.Text = m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceDialog.label2.Text");
            this.toolTip1.SetToolTip(this.label2, m_strTemp);
            this.lbInfo.Text = m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceDialog.lbInfo.Text");
            this.toolTip1.SetToolTip(this.lbInfo, m_strTemp);
            this.label8.Text = m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceDialog.label8.Text");
            this.toolTip1.SetToolTip(this.label8, m_strTemp);
            this.label1.Text = m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceDialog.label1.Text");
            this.toolTip1.SetToolTip(this.label1, m_strTemp);
            this.label7.Text = m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceDialog.label7.Text");
            this.toolTip1.SetToolTip(this.label7, m_strTemp);
            this.label6.Text = m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceDialog.label6.Text");
            this.toolTip1.SetToolTip(this.label6, m_strTemp);
            this.btSave.Text = m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceDialog.btSave.Text");
            this.toolTip1.SetToolTip(this.btSave, m_strTemp);
            this.btCancel.Text = m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceDialog.btCancel.Text");
            this.toolTip1.SetToolTip(this.btCancel, m_strTemp);
            this.Text = m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceDialog.Text.Text");
            
        }


        #endregion

        #region 成员变量
        /// <summary>
        /// Scratch buffer shared by every message and caption lookup; it holds no state between
        /// calls.
        /// </summary>
        string m_strTemp = "";
        /// <summary>
        /// Created only in add mode and used only to produce a fresh entity for each save; in other
        /// modes it stays null.
        /// </summary>
        EastRiverDevice _Device;
        #endregion

        /// <summary>
        /// Saves the selections made by the constructor, reloads the localized item lists, then
        /// restores them; TCP mode is restored only when an item had been selected.
        /// </summary>
        private void EastRiverDeviceDialog_Load(object sender, EventArgs e)
        {
            int use = tbUse.SelectedIndex, tcpModel = tbTcpModel.SelectedIndex;
            iniRes();
            tbUse.SelectedIndex = use;
            if (tcpModel >= 0) tbTcpModel.SelectedIndex = tcpModel;
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer's component container, which owns the tooltip, before the base
        /// form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-built layout; besides the controls, it wires double-clicks to cancel, disables
        /// the use-mode list, limits the device number to two characters, and sets KeyPreview so F1
        /// reaches the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tPagBaseInfo = new System.Windows.Forms.TabPage();
            this.rdTcp = new System.Windows.Forms.RadioButton();
            this.rdCom = new System.Windows.Forms.RadioButton();
            this.btSearch = new System.Windows.Forms.Button();
            this.gbTCPIP = new System.Windows.Forms.GroupBox();
            this.tbTcpModel = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbTcpPort = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tbIp = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tbRemark = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tbModel = new System.Windows.Forms.ComboBox();
            this.tbUse = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbNo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lbInfo = new System.Windows.Forms.Label();
            this.gbCOM = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbBoaudRate = new System.Windows.Forms.ComboBox();
            this.tbCom = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btSave = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl1.SuspendLayout();
            this.tPagBaseInfo.SuspendLayout();
            this.gbTCPIP.SuspendLayout();
            this.gbCOM.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tPagBaseInfo);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(361, 389);
            this.tabControl1.TabIndex = 0;
            // 
            // tPagBaseInfo
            // 
            this.tPagBaseInfo.Controls.Add(this.rdTcp);
            this.tPagBaseInfo.Controls.Add(this.rdCom);
            this.tPagBaseInfo.Controls.Add(this.btSearch);
            this.tPagBaseInfo.Controls.Add(this.gbTCPIP);
            this.tPagBaseInfo.Controls.Add(this.tbRemark);
            this.tPagBaseInfo.Controls.Add(this.label15);
            this.tPagBaseInfo.Controls.Add(this.tbModel);
            this.tPagBaseInfo.Controls.Add(this.tbUse);
            this.tPagBaseInfo.Controls.Add(this.label5);
            this.tPagBaseInfo.Controls.Add(this.label4);
            this.tPagBaseInfo.Controls.Add(this.tbName);
            this.tPagBaseInfo.Controls.Add(this.label3);
            this.tPagBaseInfo.Controls.Add(this.tbNo);
            this.tPagBaseInfo.Controls.Add(this.label2);
            this.tPagBaseInfo.Controls.Add(this.lbInfo);
            this.tPagBaseInfo.Controls.Add(this.gbCOM);
            this.tPagBaseInfo.Location = new System.Drawing.Point(4, 21);
            this.tPagBaseInfo.Name = "tPagBaseInfo";
            this.tPagBaseInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tPagBaseInfo.Size = new System.Drawing.Size(353, 364);
            this.tPagBaseInfo.TabIndex = 0;
            this.tPagBaseInfo.Text = "设备基本资料";
            this.tPagBaseInfo.UseVisualStyleBackColor = true;
            this.tPagBaseInfo.DoubleClick += new System.EventHandler(this.btCancel_Click);
            // 
            // rdTcp
            // 
            this.rdTcp.Location = new System.Drawing.Point(19, 286);
            this.rdTcp.Name = "rdTcp";
            this.rdTcp.Size = new System.Drawing.Size(146, 16);
            this.rdTcp.TabIndex = 20;
            this.rdTcp.TabStop = true;
            this.rdTcp.Text = "TCP通讯";
            this.rdTcp.UseVisualStyleBackColor = true;
            this.rdTcp.CheckedChanged += new System.EventHandler(this.rdTcp_CheckedChanged);
            // 
            // rdCom
            // 
            this.rdCom.Location = new System.Drawing.Point(23, 163);
            this.rdCom.Name = "rdCom";
            this.rdCom.Size = new System.Drawing.Size(86, 16);
            this.rdCom.TabIndex = 12;
            this.rdCom.TabStop = true;
            this.rdCom.Text = "串口通讯";
            this.rdCom.UseVisualStyleBackColor = true;
            this.rdCom.CheckedChanged += new System.EventHandler(this.rdCom_CheckedChanged);
            // 
            // btSearch
            // 
            this.btSearch.Location = new System.Drawing.Point(115, 158);
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new System.Drawing.Size(111, 23);
            this.btSearch.TabIndex = 13;
            this.btSearch.Text = "搜索串口设备";
            this.btSearch.UseVisualStyleBackColor = true;
            this.btSearch.Click += new System.EventHandler(this.btSearch_Click);
            // 
            // gbTCPIP
            // 
            this.gbTCPIP.Controls.Add(this.tbTcpModel);
            this.gbTCPIP.Controls.Add(this.label13);
            this.gbTCPIP.Controls.Add(this.tbTcpPort);
            this.gbTCPIP.Controls.Add(this.label11);
            this.gbTCPIP.Controls.Add(this.tbIp);
            this.gbTCPIP.Controls.Add(this.label10);
            this.gbTCPIP.Location = new System.Drawing.Point(13, 302);
            this.gbTCPIP.Name = "gbTCPIP";
            this.gbTCPIP.Size = new System.Drawing.Size(331, 53);
            this.gbTCPIP.TabIndex = 21;
            this.gbTCPIP.TabStop = false;
            // 
            // tbTcpModel
            // 
            this.tbTcpModel.FormattingEnabled = true;
            this.tbTcpModel.Items.AddRange(new object[] {
            "890T模块",
            "其他模块"});
            this.tbTcpModel.Location = new System.Drawing.Point(65, 53);
            this.tbTcpModel.Name = "tbTcpModel";
            this.tbTcpModel.Size = new System.Drawing.Size(86, 20);
            this.tbTcpModel.TabIndex = 34;
            this.tbTcpModel.Text = "其它模块";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(12, 56);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(47, 12);
            this.label13.TabIndex = 33;
            this.label13.Text = "TCP模块";
            // 
            // tbTcpPort
            // 
            this.tbTcpPort.Location = new System.Drawing.Point(225, 20);
            this.tbTcpPort.MaxLength = 6;
            this.tbTcpPort.Name = "tbTcpPort";
            this.tbTcpPort.Size = new System.Drawing.Size(94, 21);
            this.tbTcpPort.TabIndex = 25;
            this.tbTcpPort.Text = "4000";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(163, 23);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(60, 12);
            this.label11.TabIndex = 24;
            this.label11.Text = "端口号";
            // 
            // tbIp
            // 
            this.tbIp.Location = new System.Drawing.Point(65, 20);
            this.tbIp.MaxLength = 16;
            this.tbIp.Name = "tbIp";
            this.tbIp.Size = new System.Drawing.Size(86, 21);
            this.tbIp.TabIndex = 23;
            this.tbIp.Text = "192.168.0.1";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(13, 23);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(50, 12);
            this.label10.TabIndex = 22;
            this.label10.Text = "IP 地址";
            // 
            // tbRemark
            // 
            this.tbRemark.Location = new System.Drawing.Point(79, 123);
            this.tbRemark.Name = "tbRemark";
            this.tbRemark.Size = new System.Drawing.Size(254, 21);
            this.tbRemark.TabIndex = 11;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(20, 126);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 12);
            this.label15.TabIndex = 10;
            this.label15.Text = "备    注";
            // 
            // tbModel
            // 
            this.tbModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tbModel.FormattingEnabled = true;
            this.tbModel.Items.AddRange(new object[] {
            "880",
            "889",
            "890"});
            this.tbModel.Location = new System.Drawing.Point(239, 81);
            this.tbModel.Name = "tbModel";
            this.tbModel.Size = new System.Drawing.Size(94, 20);
            this.tbModel.TabIndex = 9;
            // 
            // tbUse
            // 
            this.tbUse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tbUse.Enabled = false;
            this.tbUse.FormattingEnabled = true;
            this.tbUse.Items.AddRange(new object[] {
            "发卡器",
            "考勤",
            "门禁",
            "消费"});
            this.tbUse.Location = new System.Drawing.Point(79, 81);
            this.tbUse.Name = "tbUse";
            this.tbUse.Size = new System.Drawing.Size(86, 20);
            this.tbUse.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(172, 84);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(61, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "设备型号";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(20, 84);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "使用模式";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(239, 43);
            this.tbName.MaxLength = 20;
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(94, 21);
            this.tbName.TabIndex = 5;
            this.tbName.Text = "01";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(172, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "设备名称";
            // 
            // tbNo
            // 
            this.tbNo.Location = new System.Drawing.Point(79, 43);
            this.tbNo.MaxLength = 2;
            this.tbNo.Name = "tbNo";
            this.tbNo.Size = new System.Drawing.Size(86, 21);
            this.tbNo.TabIndex = 3;
            this.tbNo.Text = "01";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(20, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "设备机号";
            // 
            // lbInfo
            // 
            this.lbInfo.ForeColor = System.Drawing.Color.Red;
            this.lbInfo.Location = new System.Drawing.Point(17, 12);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(329, 24);
            this.lbInfo.TabIndex = 1;
            this.lbInfo.Text = "系统中设备机号必须唯一，根据硬件设备信息设定设备机号，\r\n合法范围[00，FF]";
            // 
            // gbCOM
            // 
            this.gbCOM.Controls.Add(this.label8);
            this.gbCOM.Controls.Add(this.label1);
            this.gbCOM.Controls.Add(this.tbBoaudRate);
            this.gbCOM.Controls.Add(this.tbCom);
            this.gbCOM.Controls.Add(this.label7);
            this.gbCOM.Controls.Add(this.label6);
            this.gbCOM.Location = new System.Drawing.Point(14, 185);
            this.gbCOM.Name = "gbCOM";
            this.gbCOM.Size = new System.Drawing.Size(331, 95);
            this.gbCOM.TabIndex = 14;
            this.gbCOM.TabStop = false;
            // 
            // label8
            // 
            this.label8.ForeColor = System.Drawing.Color.Red;
            this.label8.Location = new System.Drawing.Point(12, 52);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(306, 12);
            this.label8.TabIndex = 20;
            this.label8.Text = "通讯端口：串口通讯的通讯端口，合法范围[1-256]";
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(12, 73);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(308, 12);
            this.label1.TabIndex = 19;
            this.label1.Text = "通讯速率：必须和设备的通信速率一致，默认值9600";
            // 
            // tbBoaudRate
            // 
            this.tbBoaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tbBoaudRate.FormattingEnabled = true;
            this.tbBoaudRate.Items.AddRange(new object[] {
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.tbBoaudRate.Location = new System.Drawing.Point(225, 20);
            this.tbBoaudRate.Name = "tbBoaudRate";
            this.tbBoaudRate.Size = new System.Drawing.Size(94, 20);
            this.tbBoaudRate.TabIndex = 18;
            // 
            // tbCom
            // 
            this.tbCom.FormattingEnabled = true;
            this.tbCom.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12"});
            this.tbCom.Location = new System.Drawing.Point(65, 20);
            this.tbCom.Name = "tbCom";
            this.tbCom.Size = new System.Drawing.Size(86, 20);
            this.tbCom.TabIndex = 16;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(158, 23);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(61, 12);
            this.label7.TabIndex = 17;
            this.label7.Text = "通讯速率";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(12, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 15;
            this.label6.Text = "通讯端口";
            // 
            // btSave
            // 
            this.btSave.Location = new System.Drawing.Point(192, 395);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(75, 23);
            this.btSave.TabIndex = 26;
            this.btSave.Text = "确定";
            this.btSave.UseVisualStyleBackColor = true;
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(273, 395);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 27;
            this.btCancel.Text = "取消";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // EastRiverDeviceDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(361, 425);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btSave);
            this.Controls.Add(this.tabControl1);
            this.KeyPreview = true;
            this.Name = "EastRiverDeviceDialog";
            this.Text = "设备";
            this.Load += new System.EventHandler(this.EastRiverDeviceDialog_Load);
            this.DoubleClick += new System.EventHandler(this.btCancel_Click);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EastRiverDeviceDialog_KeyDown);
            this.tabControl1.ResumeLayout(false);
            this.tPagBaseInfo.ResumeLayout(false);
            this.tPagBaseInfo.PerformLayout();
            this.gbTCPIP.ResumeLayout(false);
            this.gbTCPIP.PerformLayout();
            this.gbCOM.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tPagBaseInfo;
        private System.Windows.Forms.Label lbInfo;
        private System.Windows.Forms.Button btSave;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Device number box; its two-character limit, set in InitializeComponent, bounds the
        /// hexadecimal value checked on save.
        /// </summary>
        private System.Windows.Forms.TextBox tbNo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox tbModel;
        /// <summary>
        /// Use-mode list, disabled in InitializeComponent, so users can see it but cannot change
        /// it; its index is stored as usemode.
        /// </summary>
        private System.Windows.Forms.ComboBox tbUse;
        private System.Windows.Forms.TextBox tbRemark;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.GroupBox gbCOM;
        /// <summary>
        /// Baud-rate list, drop-down only, so the int.Parse on its text succeeds when an item is
        /// selected.
        /// </summary>
        private System.Windows.Forms.ComboBox tbBoaudRate;
        /// <summary>
        /// Editable port combo; free text is allowed, so the 1–256 range is checked in
        /// btSave_Click.
        /// </summary>
        private System.Windows.Forms.ComboBox tbCom;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// TCP settings group, enabled only in TCP mode by the radio-button handlers.
        /// </summary>
        private System.Windows.Forms.GroupBox gbTCPIP;
        private System.Windows.Forms.ComboBox tbTcpModel;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbTcpPort;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tbIp;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btSearch;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.RadioButton rdTcp;
        private System.Windows.Forms.RadioButton rdCom;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label8;
    }
}
