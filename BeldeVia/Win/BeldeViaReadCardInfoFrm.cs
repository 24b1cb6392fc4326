/*
 * Reads one card from the attached reader and shows it beside the HR person record found by card
 * number, with a pass or fail verdict. The constructor creates the person accessor and loads the
 * configured card-number length. On load, the form localizes its captions and shows the
 * card-holder name field only in IC mode. Each press of the read button clears the fields, calls
 * the reader and passes a successful read to ShowCardInfo. ShowCardInfo fills the system fields,
 * sets the verdict and, in IC mode, shortens the displayed card number. F1 opens help.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using UFIDA.U8.HR.Win.Common;
using UFIDA.U8.HR.Framework.EM;
using UFIDA.U8.HR.Framework.Entity;
using U8.HR.PR.MultiLan;
using UFIDA.U8.HR.BeldeVia.Biz;

namespace UFIDA.U8.HR.BeldeVia.Win
{
    public class BeldeViaReadCardInfoFrm : BaseForm//Form
    {
        #region variable

        private Button btReadCard;
        private Button btClose;
        private Label lbResult;
        private GroupBox groupBox1;
        private TextBox tbName;
        private Label label3;
        private TextBox tbCard;
        private Label label1;
        private GroupBox groupBox2;
        private TextBox tbSysName;
        private Label label6;
        private TextBox tbGonghao;
        private Label label2;
        private Label label4;
        private TextBox tbDepartment;
        private ToolTip toolTip1;
        private TextBox tbJobNumber;
        private Label label5;
        /// <summary>
        /// Scratch holder for each localized string before it is assigned to a control.
        /// </summary>
        string m_strTemp;
        /// <summary>
        /// Person accessor created once per form and used to look up the HR record by card number.
        /// </summary>
        private EastRiverPerson _person;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. tbName and label3 start hidden and are shown by the Load handler in IC
        /// mode. lbResult starts empty in red. Every caption set here except label5's is replaced
        /// by iniRes on load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btReadCard = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            this.lbResult = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbCard = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbDepartment = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbSysName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbGonghao = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tbJobNumber = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btReadCard
            // 
            this.btReadCard.Location = new System.Drawing.Point(211, 201);
            this.btReadCard.Name = "btReadCard";
            this.btReadCard.Size = new System.Drawing.Size(92, 24);
            this.btReadCard.TabIndex = 12;
            this.btReadCard.Text = "读卡";
            this.btReadCard.UseVisualStyleBackColor = true;
            this.btReadCard.Click += new System.EventHandler(this.btReadCard_Click);
            // 
            // btClose
            // 
            this.btClose.Location = new System.Drawing.Point(326, 201);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(92, 24);
            this.btClose.TabIndex = 13;
            this.btClose.Text = "取消";
            this.btClose.UseVisualStyleBackColor = true;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // lbResult
            // 
            this.lbResult.AutoSize = true;
            this.lbResult.ForeColor = System.Drawing.Color.Red;
            this.lbResult.Location = new System.Drawing.Point(200, 127);
            this.lbResult.Name = "lbResult";
            this.lbResult.Size = new System.Drawing.Size(0, 12);
            this.lbResult.TabIndex = 14;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbName);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.tbCard);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(406, 61);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "卡信息";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(283, 24);
            this.tbName.Name = "tbName";
            this.tbName.ReadOnly = true;
            this.tbName.Size = new System.Drawing.Size(106, 21);
            this.tbName.TabIndex = 4;
            this.tbName.Visible = false;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(197, 27);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "人员姓名";
            this.label3.Visible = false;
            // 
            // tbCard
            // 
            this.tbCard.Location = new System.Drawing.Point(82, 24);
            this.tbCard.Name = "tbCard";
            this.tbCard.ReadOnly = true;
            this.tbCard.Size = new System.Drawing.Size(109, 21);
            this.tbCard.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "卡    号";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tbJobNumber);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.tbDepartment);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.tbSysName);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.tbGonghao);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Location = new System.Drawing.Point(12, 88);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(406, 97);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "系统信息";
            // 
            // tbDepartment
            // 
            this.tbDepartment.BackColor = System.Drawing.SystemColors.Control;
            this.tbDepartment.Location = new System.Drawing.Point(82, 60);
            this.tbDepartment.Name = "tbDepartment";
            this.tbDepartment.ReadOnly = true;
            this.tbDepartment.Size = new System.Drawing.Size(105, 21);
            this.tbDepartment.TabIndex = 11;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(6, 63);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(70, 12);
            this.label4.TabIndex = 10;
            this.label4.Text = "部    门";
            // 
            // tbSysName
            // 
            this.tbSysName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbSysName.Location = new System.Drawing.Point(283, 25);
            this.tbSysName.Name = "tbSysName";
            this.tbSysName.ReadOnly = true;
            this.tbSysName.Size = new System.Drawing.Size(106, 21);
            this.tbSysName.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label6.Location = new System.Drawing.Point(197, 28);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 12);
            this.label6.TabIndex = 8;
            this.label6.Text = "人员姓名";
            // 
            // tbGonghao
            // 
            this.tbGonghao.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbGonghao.Location = new System.Drawing.Point(82, 25);
            this.tbGonghao.Name = "tbGonghao";
            this.tbGonghao.ReadOnly = true;
            this.tbGonghao.Size = new System.Drawing.Size(105, 21);
            this.tbGonghao.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label2.Location = new System.Drawing.Point(6, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "人员编码";
            // 
            // tbJobNumber
            // 
            this.tbJobNumber.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbJobNumber.Location = new System.Drawing.Point(283, 60);
            this.tbJobNumber.Name = "tbJobNumber";
            this.tbJobNumber.ReadOnly = true;
            this.tbJobNumber.Size = new System.Drawing.Size(106, 21);
            this.tbJobNumber.TabIndex = 13;
            // 
            // label5
            // 
            this.label5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label5.Location = new System.Drawing.Point(197, 63);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 12);
            this.label5.TabIndex = 12;
            this.label5.Text = "工号";
            // 
            // BeldeViaReadCardInfoFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(430, 237);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.lbResult);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.btReadCard);
            this.Controls.Add(this.groupBox1);
            this.KeyPreview = true;
            this.Name = "BeldeViaReadCardInfoFrm";
            this.Text = "卡信息浏览";
            this.Load += new System.EventHandler(this.BeldeViaReadCardInfoFrm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BeldeViaReadCardInfoFrm_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

         }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Number of trailing card-number characters kept for display in IC mode. It is read once
        /// in the constructor, so a configuration change is not seen until the form is reopened.
        /// </summary>
        private int CardNoLen = 0;

        #endregion

        #region 构造函数
        public BeldeViaReadCardInfoFrm(WinContext wtx) : base(wtx)
        {
            // The person accessor is created before InitializeComponent; both it and the
            // card-length query use the session held by the WinContext passed in.
            _person = new EastRiverPerson(WinContext.UserSession);
            InitializeComponent();
            EastRiverBaseQuery eastBaseQuery = new EastRiverBaseQuery(WinContext.UserSession);
            CardNoLen = eastBaseQuery.GetCardNoLen();
        }
        #endregion

        #region main method
        //读卡
        private void btReadCard_Click(object sender, EventArgs e)
        {
            // Clearing every field first keeps a failed read from leaving the previous card's
            // details on screen.
            tbCard.Text = "";
            tbName.Text = "";
            tbGonghao.Text = "";
            tbSysName.Text = "";
            tbDepartment.Text = "";
            tbJobNumber.Text = "";

            U8EastRiver.RfidSystem.CardClass.Card cardInfo = new U8EastRiver.RfidSystem.CardClass.Card();
            // A reader handle is obtained on each click rather than kept on the form.
            U8EastRiver.DLLinterface.CardOperateInterFace cardClassHandle = U8EastRiver.DLLinterface.GetDeviceClass.GetCardClassByParam();
            // The old verdict is cleared before the read; Invalidate requests a repaint of the
            // emptied label.
            lbResult.Text = "";
            lbResult.Invalidate();
            // A return code of 0 is treated as success. Any other code, or a null card object,
            // shows the reader connection message.
            if (cardClassHandle.ReadCard(ref cardInfo) == 0)
            {
                if (cardInfo != null)
                {
                    // In IC mode, a card number that parses to 0 (for example "0000") is treated
                    // as a reader fault, and nothing is displayed.
                    if (U8EastRiver.Commshare.PubShareInfo.IsIC && uint.Parse(cardInfo.Cardno.ToString().Trim()) == 0)//为了兼容不同的CPU卡
                    {
                        m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaReadCardInfoFrm.224");
                        MessageBoxEx.Show(m_strTemp); //"读卡器连接错误，请重新读卡或连接读卡器！"
                        return;
                    }
                    ShowCardInfo(cardInfo);
                }
                else
                {
                    m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaReadCardInfoFrm.225");
                    MessageBoxEx.Show(m_strTemp); //"读卡器连接错误，请重新读卡或连接读卡器！"
                }
            }
            else
            {
                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaReadCardInfoFrm.225");
                MessageBoxEx.Show(m_strTemp); //"读卡器连接错误，请重新读卡或连接读卡器！"
            }

        }
        //显示卡资料
        private void ShowCardInfo(U8EastRiver.RfidSystem.CardClass.Card cardInfo)
        {
            // The lookup uses the raw card number as read, before any IC-mode shortening below.
            hr_hi_person person = _person.GetPersonByCardNo(cardInfo.Cardno);

            tbCard.Text = cardInfo.Cardno;
            tbName.Text = cardInfo.Name;
            if (person != null)
            {
                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaReadCardInfoFrm.226");
                // Each system field shows placeholder text (message 226) when the person's value
                // is null or empty. Otherwise the field's Text is shown.
                tbGonghao.Text = person.cPsn_Num.Value == null || person.cPsn_Num.Value.ToString() == "" ? m_strTemp : person.cPsn_Num.Text.ToString();
                tbSysName.Text = person.cPsn_Name.Value == null || person.cPsn_Name.Value.ToString() == "" ? m_strTemp : person.cPsn_Name.Text.ToString();
                tbDepartment.Text = person.cDept_num.Value == null || person.cDept_num.Value.ToString() == "" ? m_strTemp : person.cDept_num.Text.ToString();
                tbJobNumber.Text = person["Jobnumber"].Value == null || person["jobnumber"].Value.ToString() == "" ? m_strTemp : person["jobnumber"].Text.ToString();
            }
            if (U8EastRiver.Commshare.PubShareInfo.IsIC)//如果是IC卡系统，则判断读卡出来的姓名是否在HR系统中存在
            {
                // IC mode passes only when a person was found, the card carries a name and that
                // name equals the HR name after trimming. The placeholder text never equals a real
                // card name unless the two strings match.
                if (person != null && tbName.Text.Trim() != "" && tbSysName.Text.Trim() == tbName.Text.Trim())
                {
                    m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaReadCardInfoFrm.227");
                    lbResult.Text = m_strTemp;//"验证通过！"
                }
                else
                {
                    m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaReadCardInfoFrm.228");
                    lbResult.Text = m_strTemp;//"验证失败！"
                }
                //只有IC卡的时候，截取后面指定长度的卡号
                if (tbCard.Text.Trim().Length > 0)
                {
                    string tmpValue = tbCard.Text.Trim();
                    // Only the last CardNoLen characters are kept. With CardNoLen 8, "1234567890"
                    // becomes "34567890". Shorter numbers are shown trimmed but otherwise
                    // unchanged.
                    if (tmpValue.Length > CardNoLen)
                    {
                        tmpValue = tmpValue.Substring(tmpValue.Length - CardNoLen, CardNoLen);
                    }
                    tbCard.Text = tmpValue;
                }
            }
            else
            {
                // Outside IC mode, the card carries no name to compare, so a found person with a
                // non-null code is enough to pass.
                if (person == null || person.cPsn_Num.Value == null)
                {
                    m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaReadCardInfoFrm.228");
                    lbResult.Text = m_strTemp;//"验证失败！"
                }
                else
                {
                    m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaReadCardInfoFrm.227");
                    lbResult.Text = m_strTemp;//"验证通过！"
                }
            }
        }

        /// <summary>
        /// Closes the form without reading or saving anything.
        /// </summary>
        private void btClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 初始化资源
        /// </summary>
        private void iniRes()
        {
            // Replaces each designer caption with its localized text and reuses the same text as
            // the control's tooltip.
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaReadCardInfoFrm.btReadCard.Text");
            this.btReadCard.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.btReadCard, m_strTemp);
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaReadCardInfoFrm.btClose.Text");
            this.btClose.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.btClose, m_strTemp);
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaReadCardInfoFrm.groupBox1.Text");
            this.groupBox1.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.groupBox1, m_strTemp);
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaReadCardInfoFrm.label3.Text");
            this.label3.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.label3, m_strTemp);
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaReadCardInfoFrm.label1.Text");
            this.label1.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.label1, m_strTemp);
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaReadCardInfoFrm.groupBox2.Text");
            this.groupBox2.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.groupBox2, m_strTemp);
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaReadCardInfoFrm.label4.Text");
            this.label4.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.label4, m_strTemp);
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaReadCardInfoFrm.label6.Text");
            this.label6.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.label6, m_strTemp);
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaReadCardInfoFrm.label2.Text");
            this.label2.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.label2, m_strTemp);
            // label5 keeps a literal caption instead of a resource lookup, so it is not localized.
            m_strTemp = "工号";
            this.label5.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.label5, m_strTemp);
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaReadCardInfoFrm.Text.Text");
            this.Text = m_strTemp;
        }
        private void BeldeViaReadCardInfoFrm_Load(object sender, EventArgs e)
        {
            // Captions are localized before the IC check. The hidden card-name controls appear
            // only when the reader system is in IC mode.
            iniRes();
            if (U8EastRiver.Commshare.PubShareInfo.IsIC)
            {
                label3.Visible = true;
                tbName.Visible = true;
            }
        }
        private void BeldeViaReadCardInfoFrm_KeyDown(object sender, KeyEventArgs e)
        {
            // Compares the key by name; KeyPreview, set in the designer, lets the form see F1 even
            // when a text box has focus.
            if (e.KeyCode.ToString().ToLower() == "f1")
            {
                HelpContext.ShowHelp(this, TMFunction.EastRiverReadCardInfo);
            }
        }
        #endregion
    }
}
