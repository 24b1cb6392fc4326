/*
 * A dialog that shows and edits the local settings of a card-issuing device, using the shared
 * state in Commshare.PubShareInfo. On load it localizes the captions, reads the stored
 * configuration into the fields and locks them. Modify, after a permission check, unlocks the
 * address, the port, Save and Search. Save parses the fields, puts a new IssueDevice into
 * PubShareInfo.MyIssueDevice and persists it through SaveReadCardConfig. Search opens a device
 * picker and copies its choice back into the fields, and the two radio handlers keep the serial
 * and TCP field sets mutually exclusive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UFIDA.U8.HR.Framework.Biz;
using UFIDA.U8.HR.Framework.DbAccess;
using UFIDA.U8.HR.Win.Common;
using UFIDA.U8.Portal.Framework;
using U8.HR.PR.MultiLan;
using Commshare = U8EastRiver.Commshare;


namespace UFIDA.U8.HR.BeldeVia.Win
{
    /// <summary>
    /// 发卡器本地设置
    /// </summary>
    public class EastRiverCardConfigFrm : UFIDA.U8.HR.Win.Common.BaseForm
    {
        ///<summary>
        ///资源临时变量
        ///</summary>
        private string m_strTemp;

        /// <summary>
        /// Device address as hexadecimal text; the designer's MaxLength of 2 limits it to two hex
        /// digits, so 0 to FF.
        /// </summary>
        private TextBox tbNO;
        private Label label20;
        private TextBox tbModel;
        private Label label1;
        private Button btSave;
        private Label label16;
        private Label label14;
        private Label label12;
        /// <summary>
        /// Offers ports 1 to 12 but also accepts typed text; Save checks the typed value against
        /// the range 1 to 256.
        /// </summary>
        private ComboBox cmbcomNO;
        private ComboBox cmbSpeed;
        private GroupBox gbCOM;
        private Label label9;
        private TextBox tbIP;
        private Label label8;
        private TextBox tbPort;
        private GroupBox gbTcp;
        private Button btCancel;
        private RadioButton rdCom;
        private RadioButton rdTCP;
        private Label label2;
        private Label label3;
        private Button btModify;
        private Button btSearch;
        private Label label4;
        /// <summary>
        /// iniRes sets each localized caption as a tooltip as well, so text cut off by a label's
        /// fixed size can still be read by hovering.
        /// </summary>
        private ToolTip toolTip1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="wtx">上下文</param>
        public EastRiverCardConfigFrm(WinContext wtx)
            : base(wtx)
        {
            //
            // Windows Form 设计器支持所必需的
            //
            InitializeComponent();

        }

        /// <summary>
        /// Loads every caption by key from MngMultiLan, writes it to its control and registers the
        /// same string as that control's tooltip; the window title gets no tooltip. m_strTemp is
        /// only scratch space reused between steps.
        /// </summary>
        private void iniRes()
        {
            //  "设备机号:"
            this.m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverCardConfigFrm.label20.Text");
            this.label20.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.label20, m_strTemp);

            //  "机   型:"
            this.m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverCardConfigFrm.label1.Text");
            this.label1.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.label1, m_strTemp);

            //  "确定"
            this.m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverCardConfigFrm.btSave.Text");
            this.btSave.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.btSave, m_strTemp);

            //  "ID模式下，请采用901发卡器 IC模式下，请采用900发卡器"
            this.m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverCardConfigFrm.label16.Text");
            this.label16.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.label16, m_strTemp);

            //  "通讯端口:"
            this.m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverCardConfigFrm.label14.Text");
            this.label14.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.label14, m_strTemp);

            //  "通讯速率:"
            this.m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverCardConfigFrm.label12.Text");
            this.label12.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.label12, m_strTemp);

            //  "通讯设置"
            this.m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverCardConfigFrm.gbCOM.Text");
            this.gbCOM.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.gbCOM, m_strTemp);

            //  "通讯端口合法范围[1-256]"
            this.m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverCardConfigFrm.label4.Text");
            this.label4.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.label4, m_strTemp);

            //  "通讯速率：建议IC卡系统设为9600，ID卡系统设为38400"
            this.m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverCardConfigFrm.label3.Text");
            this.label3.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.label3, m_strTemp);

            //  "串口通讯"
            this.m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverCardConfigFrm.rdCom.Text");
            this.rdCom.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.rdCom, m_strTemp);

            //  "IP 地址:"
            this.m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverCardConfigFrm.label9.Text");
            this.label9.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.label9, m_strTemp);

            //  "IP 端口:"
            this.m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverCardConfigFrm.label8.Text");
            this.label8.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.label8, m_strTemp);

            //  "TCP通讯"
            this.m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverCardConfigFrm.rdTCP.Text");
            this.rdTCP.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.rdTCP, m_strTemp);

            //  "取消"
            this.m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverCardConfigFrm.btCancel.Text");
            this.btCancel.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.btCancel, m_strTemp);

            //  "请根据发卡器设置设备机号，建议使用默认值0"
            this.m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverCardConfigFrm.label2.Text");
            this.label2.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.label2, m_strTemp);

            //  "修改"
            this.m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverCardConfigFrm.btModify.Text");
            this.btModify.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.btModify, m_strTemp);

            //  "搜索"
            this.m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverCardConfigFrm.btSearch.Text");
            this.btSearch.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.btSearch, m_strTemp);

            //  "发卡器本地设置"
            this.m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverCardConfigFrm.Text.Text");
            this.Text = m_strTemp;

        }

        /// <summary>
        /// 调入加载时执行初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EastRiverCardConfigFrm_Load(object sender, EventArgs e)
        {
            // Runs first so the designer's default captions are replaced before any data is shown.
            iniRes();

            // Must run before MyIssueDevice is read below, since every field is filled from the
            // state it loads.
            Commshare.PubShareInfo.ReadCardConfig();
            // Shown in hex so that Save's AllowHexSpecifier parse gets the same number back, e.g.
            // address 10 shows as "A" and saves as 10 again.
            tbNO.Text = (Commshare.PubShareInfo.MyIssueDevice.address).ToString("X");
            // Model and speed come from IsIC, not from the stored device: IC gives 900 and 9600,
            // otherwise 901 and 38400.
            tbModel.Text = Commshare.PubShareInfo.IsIC ? "900" : "901";
            // Setting Checked can raise rdCom_CheckedChanged, which sets rdTCP and toggles the
            // serial and TCP fields.
            this.rdCom.Checked = Commshare.PubShareInfo.MyIssueDevice.IsCom;
            this.rdTCP.Checked = !Commshare.PubShareInfo.MyIssueDevice.IsCom;
            this.cmbcomNO.Text = (Commshare.PubShareInfo.MyIssueDevice.comNo).ToString();
            this.cmbSpeed.Text = Commshare.PubShareInfo.IsIC ? "9600" : "38400";
            this.tbIP.Text = Commshare.PubShareInfo.MyIssueDevice.IP;
            this.tbPort.Text = (Commshare.PubShareInfo.MyIssueDevice.port).ToString();

            // Comes after the radio assignments because their handlers may re-enable cmbcomNO and
            // cmbSpeed; locking afterwards leaves the form read-only until Modify.
            this.tbNO.Enabled = false;
            this.cmbcomNO.Enabled = false;
            this.cmbSpeed.Enabled = false;
            this.btSave.Enabled = false;
            this.btSearch.Enabled = false;
            // A stored port of 0 is shown as 1 so the value falls inside the 1 to 256 range that
            // Save enforces.
            this.cmbcomNO.Text = this.cmbcomNO.Text.ToString() == "0" ? "1" : this.cmbcomNO.Text.ToString();
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btSave_Click(object sender, EventArgs e)
        {
            //应用权限检查
            if (!this.Permission.Realease("TM060210"))
            {
                // Save is refused here and nothing is parsed or changed.
                MessageBoxEx.Show(this.Permission.Err);
                return;
            }

            // Records which step is running so the catch block can pick its message: 1 means the
            // address parse failed, 2 the port parse, and 3 or later any other failure.
            int type = 100;
            try
            {
                type = 1;
                // Parsed only to trigger the step-1 message; "1F" gives 31, while "G" or an empty
                // box throws and reports case 1.
                int address = int.Parse(tbNO.Text, System.Globalization.NumberStyles.AllowHexSpecifier);
                type = 2;
                int no = int.Parse(cmbcomNO.Text);
                type = 3;
                // For example, typing 300 shows the range message and returns with nothing saved.
                if (no < 1 || no > 256)
                {
                    this.m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverCardConfigFrm.229");
                    MessageBoxEx.Show(m_strTemp);
                    return;
                }

                Commshare.PubShareInfo.MyIssueDevice = new Commshare.IssueDevice
                {
                    address = int.Parse(tbNO.Text, System.Globalization.NumberStyles.AllowHexSpecifier),
                    Model = tbModel.Text,
                    IsCom = true,
                    comNo = int.Parse(cmbcomNO.Text == "" ? "0" : cmbcomNO.Text),
                    boaudRate = int.Parse(cmbSpeed.Text == "" ? "9600" : cmbSpeed.Text),
                    IP = tbIP.Text == "" ? "192.168.0.1" : tbIP.Text,
                    port = int.Parse(tbPort.Text == "" ? "0" : tbPort.Text)
                };

                // The shared MyIssueDevice has already been replaced by this point, so a false
                // return leaves the in-memory setting changed while the form stays open with no
                // message.
                if (Commshare.PubShareInfo.SaveReadCardConfig())
                {
                    this.m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverCardConfigFrm.230");
                    MessageBoxEx.Show(m_strTemp);
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // Cases 1 and 2 wrap the exception text in a localized message naming the bad
                // field; every other failure shows the raw exception text.
                switch (type)
                {
                    case 1:
                        this.m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.EastRiver.EastRiverCardConfigFrm.231", ex.Message);
                        MessageBoxEx.Show(m_strTemp);
                        break;
                    case 2:
                        this.m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.EastRiver.EastRiverCardConfigFrm.232", ex.Message);
                        MessageBoxEx.Show(m_strTemp);
                        break;
                    default:
                        MessageBoxEx.Show(ex.Message);
                        break;
                }
            }
        }

        /// <summary>
        /// 取消并退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btCancel_Click(object sender, EventArgs e)
        {
            //应用权限检查
            if (!this.Permission.Realease("TM060210"))
            {
                // The same permission check as Save, so a user without it cannot close the form
                // through this button.
                MessageBoxEx.Show(this.Permission.Err);
                return;
            }

            // Closes without writing anything; only Save changes the shared device.
            this.Close();
        }

        /// <summary>
        /// COM选中时置可用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdCom_CheckedChanged(object sender, EventArgs e)
        {
            // The two radios live in different containers (the form and gbTcp), so WinForms does
            // not make them exclusive; each handler sets the other one by hand.
            if (rdCom.Checked)
            {
                // Setting rdTCP raises its handler, which sets rdCom to the state it already has;
                // assigning the current value raises no event, so the two handlers do not keep
                // calling each other.
                rdTCP.Checked = false;
                cmbcomNO.Enabled = true;
                cmbSpeed.Enabled = true;

                tbIP.Enabled = false;
                tbPort.Enabled = false;
            }
            else
            {
                // When COM is cleared, TCP is forced on, so exactly one of the two stays checked.
                rdTCP.Checked = true;
                cmbcomNO.Enabled = false;
                cmbSpeed.Enabled = false;

                tbIP.Enabled = true;
                tbPort.Enabled = true;
            }

        }

        /// <summary>
        /// TCP选中时置可用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdTCP_CheckedChanged(object sender, EventArgs e)
        {
            // Mirror of rdCom_CheckedChanged with the same enable pattern, so the final state
            // matches whichever radio raised the event first.
            if (rdTCP.Checked)
            {
                rdCom.Checked = false;
                cmbcomNO.Enabled = false;
                cmbSpeed.Enabled = false;

                tbIP.Enabled = true;
                tbPort.Enabled = true;
            }
            else
            {
                rdCom.Checked = true;
                cmbcomNO.Enabled = true;
                cmbSpeed.Enabled = true;

                tbIP.Enabled = false;
                tbPort.Enabled = false;
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btModify_Click(object sender, EventArgs e)
        {
            //应用权限检查
            if (!this.Permission.Apply("TM060210"))
            {
                // Uses Permission.Apply, while Save and Cancel use Realease.
                MessageBoxEx.Show(this.Permission.Err);
                return;
            }

            // cmbSpeed stays disabled, so the speed only changes through IsIC at load or through a
            // search result; tbIP and tbPort keep whatever state the radios left.
            tbNO.Enabled = true;
            cmbcomNO.Enabled = true;
            btSave.Enabled = true;
            btSearch.Enabled = true;
            btModify.Enabled = false;
        }

        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btSearch_Click(object sender, EventArgs e)
        {
            // The only entry uses the model string for both key and value: 900 when IsIC,
            // otherwise 901.
            Hashtable hashtableThread = new Hashtable();
            hashtableThread.Add(Commshare.PubShareInfo.IsIC ? "900" : "901", Commshare.PubShareInfo.IsIC ? "900" : "901");
            // The speed passed follows the same IsIC rule as at load.
            U8EastRiver.Forms.FrmSelectDevice frmSelectDi = new U8EastRiver.Forms.FrmSelectDevice(hashtableThread, Commshare.PubShareInfo.IsIC ? "9600" : "38400", false);
            // The session language, upper-cased and trimmed, chooses the help file name; any
            // language other than the two tested falls back to the zh-CN file.
            if (this.WinContext.UserSession.Language.ToUpper().Trim() == "ZH-TW")
            {
                frmSelectDi.fileName = "HR_TM_zh-TW.chm";
            }
            else if (this.WinContext.UserSession.Language.ToUpper().Trim() == "EN-US")
            {
                frmSelectDi.fileName = "HR_TM_zh-US.chm";
            }
            else
            {
                frmSelectDi.fileName = "HR_TM_zh-CN.chm";
            }
            frmSelectDi.funId = "40000520";

            // Only an OK result copies the picker's port, model, speed and address back;
            // cancelling leaves the fields as they were.
            if (frmSelectDi.ShowDialog() == DialogResult.OK)
            {
                this.cmbcomNO.Text = frmSelectDi.Comno;
                this.tbModel.Text = frmSelectDi.DeviceModel;
                this.cmbSpeed.Text = frmSelectDi.Comspeed;
                this.tbNO.Text = frmSelectDi.Deviceaddress;
                // Checking COM runs rdCom_CheckedChanged, which enables cmbSpeed along with the
                // port box.
                this.rdCom.Checked = true;
            }
            // Disables the speed box again whatever the dialog returned, undoing the enable made
            // by the radio handler.
            this.cmbSpeed.Enabled = false;
        }
        /// <summary>
        /// 通用帮助
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EastRiverCardConfigFrm_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 is caught here even when a child control has focus, because the designer sets
            // KeyPreview on the form.
            if (e.KeyCode.ToString().ToLower() == "f1")
            {
                HelpContext.ShowHelp(this, TMFunction.EastRiverCardConfig);
            }
        }

        #region "窗体设计器生成的代码"

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns toolTip1, so disposing it also releases the tooltip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tbNO = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.tbModel = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btSave = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.cmbcomNO = new System.Windows.Forms.ComboBox();
            this.cmbSpeed = new System.Windows.Forms.ComboBox();
            this.gbCOM = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.rdCom = new System.Windows.Forms.RadioButton();
            this.label9 = new System.Windows.Forms.Label();
            this.tbIP = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tbPort = new System.Windows.Forms.TextBox();
            this.gbTcp = new System.Windows.Forms.GroupBox();
            this.rdTCP = new System.Windows.Forms.RadioButton();
            this.btCancel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btModify = new System.Windows.Forms.Button();
            this.btSearch = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.gbCOM.SuspendLayout();
            this.gbTcp.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbNO
            // 
            this.tbNO.Location = new System.Drawing.Point(77, 12);
            this.tbNO.MaxLength = 2;
            this.tbNO.Name = "tbNO";
            this.tbNO.Size = new System.Drawing.Size(84, 21);
            this.tbNO.TabIndex = 1;
            this.tbNO.Text = "01";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(10, 15);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(61, 12);
            this.label20.TabIndex = 0;
            this.label20.Text = "设备机号";
            // 
            // tbModel
            // 
            this.tbModel.Enabled = false;
            this.tbModel.Location = new System.Drawing.Point(237, 12);
            this.tbModel.Name = "tbModel";
            this.tbModel.Size = new System.Drawing.Size(84, 21);
            this.tbModel.TabIndex = 3;
            this.tbModel.Text = "900";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(180, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "机   型";
            // 
            // btSave
            // 
            this.btSave.Location = new System.Drawing.Point(188, 155);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(75, 23);
            this.btSave.TabIndex = 12;
            this.btSave.Text = "确定";
            this.btSave.UseVisualStyleBackColor = true;
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.Lime;
            this.label16.Location = new System.Drawing.Point(18, 286);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(155, 24);
            this.label16.TabIndex = 63;
            this.label16.Text = "ID模式下，请采用901发卡器\r\nIC模式下，请采用900发卡器";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(6, 23);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(60, 12);
            this.label14.TabIndex = 6;
            this.label14.Text = "通讯端口";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(159, 23);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(60, 12);
            this.label12.TabIndex = 8;
            this.label12.Text = "通讯速率";
            // 
            // cmbcomNO
            // 
            this.cmbcomNO.FormattingEnabled = true;
            this.cmbcomNO.Items.AddRange(new object[] {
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
            this.cmbcomNO.Location = new System.Drawing.Point(72, 20);
            this.cmbcomNO.Name = "cmbcomNO";
            this.cmbcomNO.Size = new System.Drawing.Size(77, 20);
            this.cmbcomNO.TabIndex = 7;
            this.cmbcomNO.Text = "1";
            // 
            // cmbSpeed
            // 
            this.cmbSpeed.Enabled = false;
            this.cmbSpeed.FormattingEnabled = true;
            this.cmbSpeed.Items.AddRange(new object[] {
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cmbSpeed.Location = new System.Drawing.Point(225, 20);
            this.cmbSpeed.Name = "cmbSpeed";
            this.cmbSpeed.Size = new System.Drawing.Size(77, 20);
            this.cmbSpeed.TabIndex = 9;
            this.cmbSpeed.Text = "9600";
            // 
            // gbCOM
            // 
            this.gbCOM.Controls.Add(this.label4);
            this.gbCOM.Controls.Add(this.cmbSpeed);
            this.gbCOM.Controls.Add(this.cmbcomNO);
            this.gbCOM.Controls.Add(this.label12);
            this.gbCOM.Controls.Add(this.label14);
            this.gbCOM.Location = new System.Drawing.Point(4, 68);
            this.gbCOM.Name = "gbCOM";
            this.gbCOM.Size = new System.Drawing.Size(345, 76);
            this.gbCOM.TabIndex = 5;
            this.gbCOM.TabStop = false;
            this.gbCOM.Text = "通讯设置";
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(6, 52);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(333, 12);
            this.label4.TabIndex = 10;
            this.label4.Text = "通讯端口合法范围[1-256]";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(12, 268);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(299, 12);
            this.label3.TabIndex = 68;
            this.label3.Text = "通讯速率：建议IC卡系统设为9600，ID卡系统设为38400";
            // 
            // rdCom
            // 
            this.rdCom.AutoSize = true;
            this.rdCom.Location = new System.Drawing.Point(14, 249);
            this.rdCom.Name = "rdCom";
            this.rdCom.Size = new System.Drawing.Size(71, 16);
            this.rdCom.TabIndex = 65;
            this.rdCom.TabStop = true;
            this.rdCom.Text = "串口通讯";
            this.rdCom.UseVisualStyleBackColor = true;
            this.rdCom.CheckedChanged += new System.EventHandler(this.rdCom_CheckedChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 23);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(47, 12);
            this.label9.TabIndex = 23;
            this.label9.Text = "IP 地址";
            // 
            // tbIP
            // 
            this.tbIP.Location = new System.Drawing.Point(65, 20);
            this.tbIP.Name = "tbIP";
            this.tbIP.Size = new System.Drawing.Size(86, 21);
            this.tbIP.TabIndex = 24;
            this.tbIP.Text = "192.168.0.178";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(172, 23);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(47, 12);
            this.label8.TabIndex = 25;
            this.label8.Text = "IP 端口";
            // 
            // tbPort
            // 
            this.tbPort.Location = new System.Drawing.Point(225, 20);
            this.tbPort.Name = "tbPort";
            this.tbPort.Size = new System.Drawing.Size(94, 21);
            this.tbPort.TabIndex = 26;
            this.tbPort.Text = "4000";
            // 
            // gbTcp
            // 
            this.gbTcp.Controls.Add(this.tbPort);
            this.gbTcp.Controls.Add(this.rdTCP);
            this.gbTcp.Controls.Add(this.label8);
            this.gbTcp.Controls.Add(this.tbIP);
            this.gbTcp.Controls.Add(this.label9);
            this.gbTcp.Location = new System.Drawing.Point(12, 327);
            this.gbTcp.Name = "gbTcp";
            this.gbTcp.Size = new System.Drawing.Size(331, 55);
            this.gbTcp.TabIndex = 58;
            this.gbTcp.TabStop = false;
            // 
            // rdTCP
            // 
            this.rdTCP.AutoSize = true;
            this.rdTCP.Location = new System.Drawing.Point(8, 0);
            this.rdTCP.Name = "rdTCP";
            this.rdTCP.Size = new System.Drawing.Size(65, 16);
            this.rdTCP.TabIndex = 66;
            this.rdTCP.TabStop = true;
            this.rdTCP.Text = "TCP通讯";
            this.rdTCP.UseVisualStyleBackColor = true;
            this.rdTCP.CheckedChanged += new System.EventHandler(this.rdTCP_CheckedChanged);
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(268, 155);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 13;
            this.btCancel.Text = "取消";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(12, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(319, 29);
            this.label2.TabIndex = 4;
            this.label2.Text = "请根据发卡器设置设备机号，建议使用默认值0";
            // 
            // btModify
            // 
            this.btModify.Location = new System.Drawing.Point(107, 155);
            this.btModify.Name = "btModify";
            this.btModify.Size = new System.Drawing.Size(75, 23);
            this.btModify.TabIndex = 11;
            this.btModify.Text = "修改";
            this.btModify.UseVisualStyleBackColor = true;
            this.btModify.Click += new System.EventHandler(this.btModify_Click);
            // 
            // btSearch
            // 
            this.btSearch.Location = new System.Drawing.Point(12, 155);
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new System.Drawing.Size(75, 23);
            this.btSearch.TabIndex = 10;
            this.btSearch.Text = "搜索";
            this.btSearch.UseVisualStyleBackColor = true;
            this.btSearch.Click += new System.EventHandler(this.btSearch_Click);
            // 
            // EastRiverCardConfigFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(361, 187);
            this.Controls.Add(this.btSearch);
            this.Controls.Add(this.btModify);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.rdCom);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.btSave);
            this.Controls.Add(this.tbModel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbNO);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.gbCOM);
            this.Controls.Add(this.gbTcp);
            this.KeyPreview = true;
            this.Name = "EastRiverCardConfigFrm";
            this.Text = "发卡器本地设置";
            this.Load += new System.EventHandler(this.EastRiverCardConfigFrm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EastRiverCardConfigFrm_KeyDown);
            this.gbCOM.ResumeLayout(false);
            this.gbTcp.ResumeLayout(false);
            this.gbTcp.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }


}
