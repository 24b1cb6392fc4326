using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UFIDA.U8.HR.Framework.Biz;
using UFIDA.U8.HR.Framework.Entity;
using UFIDA.U8.HR.Win.Common;
using UFIDA.U8.HR.Framework.EM;
using UFIDA.U8.HR.BeldeVia.Biz;
using U8EastRiver.DLLinterface;
using UFIDA.U8.HR.Framework.DbAccess;
using UFIDA.U8.HR.Framework.WinControls;
using System.Management;
using U8.HR.PR.MultiLan;

namespace UFIDA.U8.HR.BeldeVia.Win
{
    /// <summary>
    /// Reads and writes the work mode of the one device whose number is passed in: whether swipes
    /// are repeat-controlled, and the interval in minutes. The device record is looked up again on
    /// every button click rather than kept.
    /// </summary>
    public class EastRiverDeviceConfigFrm : BaseForm
    {
        private Permission _currPermission = null;

        UFIDA.U8.HR.BeldeVia.Biz.EastRiverDevice _Device;
        private String m_strTemp;
        string _deviceno;

        private System.Windows.Forms.GroupBox gbConfig;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tPageMode;
        private System.Windows.Forms.Button btSetconfig;
        private System.Windows.Forms.Button btRead;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbInterval;
        private System.Windows.Forms.CheckBox chbRepeat;
        private System.Windows.Forms.CheckBox chbIniDevice;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button button1;
        private bool nonNumberEntered = false;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// deviceno is the key later passed to GetDevice. The permission object is only stored
        /// here.
        /// </summary>
        public EastRiverDeviceConfigFrm(WinContext wtx, Permission _pss, string deviceno)
            : base(wtx)
        {
            _deviceno = deviceno;
            _Device = new UFIDA.U8.HR.BeldeVia.Biz.EastRiverDevice(base.WinContext.UserSession);
            _currPermission = _pss;
            InitializeComponent();
        }

        private void btRead_Click(object sender, EventArgs e)
        {
           
            hr_tm_device dv = _Device.GetDevice(_deviceno);
            DeviceOperateInterface dvOp = UFIDA.U8.HR.BeldeVia.Biz.EastRiverDevice.GetDeviceFromHr_TM_Device(dv);
            // If there is no operation object for the device, the click does nothing: no message
            // and no beep.
            if (dvOp != null)
            {
                bool b = false;
                // ReadWorkMode returns 0 on success, and only then are the flag and interval
                // copied to the form. The interval is shown only when repeat is on; otherwise the
                // box shows 0 and is disabled.
                Int32 ival=5;
                if (dvOp.ReadWorkMode(ref b,ref ival)==0)
                {
                    this.chbRepeat.Checked = b;
                    if (b)
                    {
                        this.tbInterval.Enabled = true;
                        this.tbInterval.Text = ival.ToString();
                    }
                    else   
                    {
                        this.tbInterval.Enabled = false;
                        this.tbInterval.Text = "0";
                    }
                    m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceConfigFrm.233");
                    MessageBoxEx.Show(m_strTemp);
                }
                else
                {                    
                    m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceConfigFrm.234");
                    MessageBoxEx.Show(m_strTemp);
                }
                // Beeps after every read that reached the device, whether it succeeded or failed.
                Console.Beep();
            }
        }

        private void btSetconfig_Click(object sender, EventArgs e)
        {
            hr_tm_device dv = _Device.GetDevice(_deviceno);
            DeviceOperateInterface dvOp = UFIDA.U8.HR.BeldeVia.Biz.EastRiverDevice.GetDeviceFromHr_TM_Device(dv);
            string msg = "";
            // i records the last step reached. If i is 1, the interval text failed to parse; any
            // other error is shown with the exception text.
            int i = 100;
            try
            {
                if (dvOp != null)
                {
                    //开始初始化
                    bool b =chbRepeat.Checked;
                    i = 1;
                    // Blank or whitespace-only text counts as 0. The box takes up to three
                    // characters, so values up to 999, or a minus sign, can arrive here. The
                    // checks below accept only 0 to 255 minutes.
                    Int32 ival = int.Parse(tbInterval.Text.Trim()==""?"0": tbInterval.Text);
                    i = 2;
                    if (ival > 255)
                    {
                        m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceConfigFrm.235");
                        MessageBoxEx.Show(m_strTemp);
                        return;
                    }
                    if (ival < 0)
                    {

                        m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceConfigFrm.236");
                        MessageBoxEx.Show(m_strTemp);
                        return;
                    }
                    // When ticked, initialization runs before the work mode is written. Both
                    // outcomes go into one message joined by a comma; for example, a good init and
                    // a failed mode write give "<237 text>,<240 text>". A failed init does not
                    // stop the mode write.
                    if (chbIniDevice.Checked)
                    {
                        if (dvOp.IniDevice() == 0)
                        {
                            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceConfigFrm.237");
                            msg = m_strTemp;

                        }
                        else

                        {                           
                            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceConfigFrm.238");
                            msg = m_strTemp;
                          
                        }
                    }
                 
                    // Lets the form repaint between the two device calls.
                    Application.DoEvents();

                    if (dvOp.SetWorkMode(b, ival) == 0)
                    {
                        m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceConfigFrm.239");
                        msg += (msg.Length==0?"":",")+m_strTemp;
                       
                    }
                    else
                    {
                        m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceConfigFrm.240");
                        msg += (msg.Length == 0 ? "" : ",") + m_strTemp;

                        
                    }
                    Application.DoEvents();
                    Console.Beep();
                    MessageBoxEx.Show(msg);                   
                }
            }
            catch (Exception ee)
            {
                if (i == 1)
                {
                    m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceConfigFrm.241");
                    MessageBoxEx.Show(m_strTemp);
                }
                else
                {
                    MessageBoxEx.Show(ee.Message);
                }
            }
        }

        private void  tbInterval_KeyPress(object sender, KeyPressEventArgs e)
        {
           
        }

        private void  tbInterval_KeyDown(object sender, KeyEventArgs e)
        {
          

        }

        /// <summary>
        /// Replaces every designer caption with the localized resource text and uses the same text
        /// as that control's tooltip. It runs from Load, before the defaults are applied.
        /// </summary>
        private void  iniRes()
        {
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceConfigFrm.button1.Text");
            this.button1.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.button1, m_strTemp);

            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceConfigFrm.btSetconfig.Text");
            this.btSetconfig.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.btSetconfig, m_strTemp);
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceConfigFrm.btRead.Text");
            this.btRead.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.btRead, m_strTemp);
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceConfigFrm.tPageMode.Text");
            this.tPageMode.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.tPageMode, m_strTemp);
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceConfigFrm.label2.Text");
            this.label2.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.label2, m_strTemp);
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceConfigFrm.chbIniDevice.Text");
            this.chbIniDevice.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.chbIniDevice, m_strTemp);
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceConfigFrm.label1.Text");
            this.label1.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.label1, m_strTemp);
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceConfigFrm.chbRepeat.Text");
            this.chbRepeat.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.chbRepeat, m_strTemp);
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceConfigFrm.Text.Text");
            this.Text = m_strTemp;
        }
      

        /// <summary>
        /// Overrides the designer defaults (repeat ticked, interval 10). The form always opens with
        /// repeat off and interval 0 until Read is pressed.
        /// </summary>
        private void EastRiverDeviceConfigFrm_Load(object sender, EventArgs e)
        {
            iniRes();
           
            chbRepeat.Checked = false;
            tbInterval.Enabled = false;
            tbInterval.Text = "0";
           
            
        }

        /// <summary>
        /// The interval stays in the box when repeat is unticked. It is still validated and sent
        /// along with the flag set off.
        /// </summary>
        private void chbRepeat_CheckedChanged(object sender, EventArgs e)
        {
            tbInterval.Enabled = chbRepeat.Checked;
         
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so F1 reaches this handler even when a child
        /// control has focus.
        /// </summary>
        private void EastRiverDeviceConfigFrm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.ToString().ToLower() == "f1")
            {

                HelpContext.ShowHelp(this, TMFunction.EastRiverDeviceManage);
            }
        }





        private void chbIniDevice_CheckedChanged(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbConfig = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.btSetconfig = new System.Windows.Forms.Button();
            this.btRead = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tPageMode = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.chbIniDevice = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbInterval = new System.Windows.Forms.TextBox();
            this.chbRepeat = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.gbConfig.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tPageMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbConfig
            // 
            this.gbConfig.Controls.Add(this.button1);
            this.gbConfig.Controls.Add(this.btSetconfig);
            this.gbConfig.Controls.Add(this.btRead);
            this.gbConfig.Controls.Add(this.tabControl1);
            this.gbConfig.Location = new System.Drawing.Point(10, 0);
            this.gbConfig.Name = "gbConfig";
            this.gbConfig.Size = new System.Drawing.Size(275, 235);
            this.gbConfig.TabIndex = 1;
            this.gbConfig.TabStop = false;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(183, 197);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 9;
            this.button1.Text = "取消";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btSetconfig
            // 
            this.btSetconfig.Location = new System.Drawing.Point(100, 197);
            this.btSetconfig.Name = "btSetconfig";
            this.btSetconfig.Size = new System.Drawing.Size(75, 23);
            this.btSetconfig.TabIndex = 8;
            this.btSetconfig.Text = "设置";
            this.btSetconfig.UseVisualStyleBackColor = true;
            this.btSetconfig.Click += new System.EventHandler(this.btSetconfig_Click);
            // 
            // btRead
            // 
            this.btRead.Location = new System.Drawing.Point(19, 197);
            this.btRead.Name = "btRead";
            this.btRead.Size = new System.Drawing.Size(75, 23);
            this.btRead.TabIndex = 7;
            this.btRead.Text = "读取";
            this.btRead.UseVisualStyleBackColor = true;
            this.btRead.Click += new System.EventHandler(this.btRead_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tPageMode);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl1.Location = new System.Drawing.Point(3, 17);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(269, 165);
            this.tabControl1.TabIndex = 1;
            // 
            // tPageMode
            // 
            this.tPageMode.Controls.Add(this.label2);
            this.tPageMode.Controls.Add(this.chbIniDevice);
            this.tPageMode.Controls.Add(this.label1);
            this.tPageMode.Controls.Add(this.tbInterval);
            this.tPageMode.Controls.Add(this.chbRepeat);
            this.tPageMode.Location = new System.Drawing.Point(4, 21);
            this.tPageMode.Name = "tPageMode";
            this.tPageMode.Padding = new System.Windows.Forms.Padding(3);
            this.tPageMode.Size = new System.Drawing.Size(261, 140);
            this.tPageMode.TabIndex = 0;
            this.tPageMode.Text = "运行模式";
            this.tPageMode.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 73);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(229, 56);
            this.label2.TabIndex = 6;
            this.label2.Text = "说明：\r\n  1 初次使用时需要初始化设备\r\n  2 刷卡最大间隔255分钟";
            // 
            // chbIniDevice
            // 
            this.chbIniDevice.Location = new System.Drawing.Point(12, 17);
            this.chbIniDevice.Name = "chbIniDevice";
            this.chbIniDevice.Size = new System.Drawing.Size(227, 16);
            this.chbIniDevice.TabIndex = 2;
            this.chbIniDevice.Text = "初始化设备";
            this.chbIniDevice.UseVisualStyleBackColor = true;
            this.chbIniDevice.CheckedChanged += new System.EventHandler(this.chbIniDevice_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(174, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "分钟";
            // 
            // tbInterval
            // 
            this.tbInterval.Location = new System.Drawing.Point(138, 37);
            this.tbInterval.MaxLength = 3;
            this.tbInterval.Name = "tbInterval";
            this.tbInterval.Size = new System.Drawing.Size(30, 21);
            this.tbInterval.TabIndex = 4;
            this.tbInterval.Text = "10";
            this.tbInterval.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbInterval_KeyDown);
            this.tbInterval.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbInterval_KeyPress);
            // 
            // chbRepeat
            // 
            this.chbRepeat.Checked = true;
            this.chbRepeat.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbRepeat.Location = new System.Drawing.Point(12, 39);
            this.chbRepeat.Name = "chbRepeat";
            this.chbRepeat.Size = new System.Drawing.Size(120, 16);
            this.chbRepeat.TabIndex = 3;
            this.chbRepeat.Text = "控制刷卡时间间隔";
            this.chbRepeat.UseVisualStyleBackColor = true;
            this.chbRepeat.CheckedChanged += new System.EventHandler(this.chbRepeat_CheckedChanged);
            // 
            // EastRiverDeviceConfigFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(296, 245);
            this.Controls.Add(this.gbConfig);
            this.KeyPreview = true;
            this.Name = "EastRiverDeviceConfigFrm";
            this.Text = "设备配置管理";
            this.Load += new System.EventHandler(this.EastRiverDeviceConfigFrm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EastRiverDeviceConfigFrm_KeyDown);
            this.gbConfig.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tPageMode.ResumeLayout(false);
            this.tPageMode.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
