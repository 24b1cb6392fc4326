/*
 * A settings dialog that shows and edits the card-system parameters: IC or ID card type, card
 * number length, and the one-card switch. On load, the texts are localized, every editable control
 * is disabled and the length list is filled for the stored card type. The Edit button passes a
 * permission check and unlocks the controls. OK validates the length, warns when
 * GetErrCardAndPerson returns rows, asks for confirmation and then writes all four settings
 * through _BeldeViaBaseQuery. The check button lists the returned person and card pairs without
 * saving anything.
 */
using System.Data;
using System.Management;
using System.Windows.Forms;

using System;
using System.ComponentModel;
using System.Drawing;


using UFIDA.U8.HR.BeldeVia;
using UFIDA.U8.HR.BeldeVia.Biz;
using UFIDA.U8.HR.Win.Common;

using UFIDA.U8.HR.Framework;
using U8.HR.PR.MultiLan;

namespace UFIDA.U8.HR.BeldeVia.Win
{
    public class BeldeViaParaSetFrm : BaseForm
    {
        /// <summary>
        /// Created once in the constructor and used both to read the initial radio and checkbox
        /// states and to save them in btnOK_Click; the other handlers create their own
        /// EastRiverBaseQuery instances.
        /// </summary>
        EastRiverBaseQuery _BeldeViaBaseQuery;
        /// <summary>
        /// Scratch holder for the most recently loaded localized string, overwritten by every
        /// handler before each message box or text assignment.
        /// </summary>
        string m_strTemp;

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.RadioButton isIC;
        private System.Windows.Forms.RadioButton isID;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnModify;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbCardNoLen;
        private System.Windows.Forms.Button btnCheckCard;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox chkUseOneCard;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first because it creates the radio buttons and wires their
        /// CheckedChanged handlers. Setting isID or isIC below therefore already rebuilds
        /// cmbCardNoLen for the stored card type.
        /// </summary>
        public BeldeViaParaSetFrm(WinContext wtx)
            : base(wtx)
        {
            InitializeComponent();
            _BeldeViaBaseQuery = new EastRiverBaseQuery(base.WinContext.UserSession);
            if (_BeldeViaBaseQuery.GetIsID())
                isID.Checked = true;
            else
                isIC.Checked = true;
            chkUseOneCard.Checked = _BeldeViaBaseQuery.GetUseOneCard();
        }

        /// <summary>
        /// Validation runs in this order: permission, empty length, zero length, conflict rows,
        /// final confirmation. Any validation failure returns with the form still open. Declining
        /// either Yes/No prompt still falls through to Close without saving.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!Permission.Realease("TM060110"))
            {
                MessageBoxEx.Show(Permission.Err);
                return;
            }
            // Because cmbCardNoLen is a DropDownList, its text is empty only when no item is
            // selected.
            if (cmbCardNoLen.Text.Trim().Length == 0)
            {
                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaParaSetFrm.U890.0001");
                MessageBoxEx.Show(m_strTemp);
                return;
            }


            // The list holds only "1" to "7" or "10", so a selected value always converts to an
            // integer.
            if (Convert.ToInt32(cmbCardNoLen.Text) == 0)
            {
                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaParaSetFrm.U890.0002");
                MessageBoxEx.Show(m_strTemp);
                return;
            }

            bool i_alter = true;
            string s_CardAndPerson = "";

            EastRiverBaseQuery eToP = new EastRiverBaseQuery(base.WinContext.UserSession);
            // Any returned row triggers a warning. Answering anything but Yes clears i_alter,
            // which skips the save but not the close.
            DataTable dt = eToP.GetErrCardAndPerson(Convert.ToInt32(cmbCardNoLen.Text));
            if (dt.Rows.Count > 0)
            {
                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaParaSetFrm.U890.0003");

                DialogResult dr = MessageBoxEx.Show(m_strTemp, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (dr != DialogResult.Yes)
                    i_alter = false;
            }
            if (i_alter)
            {
                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaParaSetFrm.156");
                DialogResult result = MessageBoxEx.Show(m_strTemp, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result == DialogResult.Yes)
                {
                    // The four writes run in this order only after the second Yes. UpdateCardWith0
                    // receives the same length that SetCardNoLen has just stored.
                    _BeldeViaBaseQuery.SetIsID(isID.Checked);
                    _BeldeViaBaseQuery.SetCardNoLen(Convert.ToInt32(cmbCardNoLen.Text));
                    _BeldeViaBaseQuery.UpdateCardWith0(Convert.ToInt32(cmbCardNoLen.Text));
                    _BeldeViaBaseQuery.SetUseOneCard(chkUseOneCard.Checked);
                    m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaParaSetFrm.157");
                    MessageBoxEx.Show(m_strTemp);
                }
            }
            // Reached on every path past validation, whether or not anything was saved.
            this.Close();
        }

        /// <summary>
        /// Cancel is gated by the same permission code as OK, so a user without it cannot close the
        /// dialog with this button.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (!Permission.Realease("TM060110"))
            {
                MessageBoxEx.Show(Permission.Err);
                return;
            }

            this.Close();
        }

        /// <summary>
        /// Each control gets its Text and a tooltip from the same loaded string. The form title
        /// comes last and gets no tooltip.
        /// </summary>
        private void iniRes()
        {
            //用多语言替换控件上的文本显示
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaParaSetFrm.btnOK.Text");
            this.btnOK.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.btnOK, m_strTemp);

            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaParaSetFrm.btnCancel.Text");
            this.btnCancel.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.btnCancel, m_strTemp);


            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaParaSetFrm.isIC.Text");
            this.isIC.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.isIC, m_strTemp);


            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaParaSetFrm.isID.Text");
            this.isID.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.isID, m_strTemp);


            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaParaSetFrm.groupBox1.Text");
            this.groupBox1.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.groupBox1, m_strTemp);


            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaParaSetFrm.label1.Text");
            this.label1.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.label1, m_strTemp);


            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaParaSetFrm.btnModify.Text");
            this.btnModify.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.btnModify, m_strTemp);


            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaParaSetFrm.btnCheckCard.Text");
            this.btnCheckCard.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.btnCheckCard, m_strTemp);


            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaParaSetFrm.groupBox2.Text");
            this.groupBox2.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.groupBox2, m_strTemp);


            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaParaSetFrm.label2.Text");
            this.label2.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.label2, m_strTemp);


            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaParaSetFrm.label3.Text");
            this.label3.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.label3, m_strTemp);


            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaParaSetFrm.groupBox3.Text");
            this.groupBox3.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.groupBox3, m_strTemp);


            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaParaSetFrm.chkUseOneCard.Text");
            this.chkUseOneCard.Text = m_strTemp;
            this.toolTip1.SetToolTip(this.chkUseOneCard, m_strTemp);


            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaParaSetFrm.Text.Text");
            this.Text = m_strTemp;
        }


        /// <summary>
        /// iniRes runs here rather than in the constructor, after the designer texts are in place,
        /// so the localized strings replace them.
        /// </summary>
        private void BeldeViaParaSetFrm_Load(object sender, EventArgs e)
        {
            iniRes();


            // The controls stay locked until btnModify_Click passes its permission check.
            isIC.Enabled = false;
            isID.Enabled = false;
            btnOK.Enabled = false;
            btnCheckCard.Enabled = false;
            cmbCardNoLen.Enabled = false;
            chkUseOneCard.Enabled = false;

            EastRiverBaseQuery eToP = new EastRiverBaseQuery(base.WinContext.UserSession);

            bool m_isID = eToP.GetIsID();

            InitCmbCardNoLen(m_isID);
            // For an IC system the index is the stored length minus one; for example, a stored
            // length of 5 gives index 4, the item "5". An ID system keeps the single "10" that
            // InitCmbCardNoLen selected.
            if (!m_isID)
                cmbCardNoLen.SelectedIndex = eToP.GetCardNoLen() - 1;
        }

        /// <summary>
        /// Enabling the radios lets the user switch the card type. The length list is enabled only
        /// for IC, because an ID system has the single fixed entry "10".
        /// </summary>
        private void btnModify_Click(object sender, EventArgs e)
        {
            if (!Permission.Apply("TM060110"))
            {
                MessageBoxEx.Show(Permission.Err);
                return;
            }

            isIC.Enabled = true;
            isID.Enabled = true;

            btnOK.Enabled = true;
            btnCheckCard.Enabled = true;

            if (isIC.Checked)
                cmbCardNoLen.Enabled = true;
            else
                cmbCardNoLen.Enabled = false; 

            chkUseOneCard.Enabled = true;
        }

        /// <summary>
        /// KeyPreview is set to true in InitializeComponent, so F1 reaches this handler even while
        /// a child control has focus.
        /// </summary>
        private void BeldeViaParaSetFrm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.ToString().ToLower() == "f1")
            {
                HelpContext.ShowHelp(this, TMFunction.EastRiverParaSet);
            }
        }

        /// <summary>
        /// Switching the card type rebuilds the length list. Selecting IC reloads "1" to "7" with
        /// the stored length preselected, and selecting ID leaves only "10".
        /// </summary>
        private void isIC_CheckedChanged(object sender, EventArgs e)
        {
            if (isIC.Checked)
            {
                cmbCardNoLen.Enabled = true;
                InitCmbCardNoLen(false);
            }
            else
            {
                cmbCardNoLen.Enabled = false;
                InitCmbCardNoLen(true);
            }
        }

        /// <summary>
        /// Both radios sit in groupBox1, so one switch raises this handler and isIC_CheckedChanged.
        /// Both test isIC.Checked and end in the same state.
        /// </summary>
        private void isID_CheckedChanged(object sender, EventArgs e)
        {
            if (isIC.Checked)
            {
                cmbCardNoLen.Enabled = true;
                InitCmbCardNoLen(false);
            }
            else
            {
                cmbCardNoLen.Enabled = false;
                InitCmbCardNoLen(true);
            }
        }

        /// <summary>
        /// Applies the same two length checks as OK but only reports and saves nothing. Each
        /// returned row becomes one line of the form "cpsn_num, tab, ----, tab, vCardNo"; for
        /// example, two rows give two lines under the localized heading.
        /// </summary>
        private void btnCheckCard_Click(object sender, EventArgs e)
        {
            if (cmbCardNoLen.Text.Trim().Length == 0)
            {
                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaParaSetFrm.U890.0001");
                MessageBoxEx.Show(m_strTemp);
                return;
            }

            if (Convert.ToInt32(cmbCardNoLen.Text) == 0)
            {
                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaParaSetFrm.U890.0002");
                MessageBoxEx.Show(m_strTemp);
                return;
            }

            string s_CardAndPerson = "";

            EastRiverBaseQuery eToP = new EastRiverBaseQuery(base.WinContext.UserSession);
            DataTable dt = eToP.GetErrCardAndPerson(Convert.ToInt32(cmbCardNoLen.Text));
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    s_CardAndPerson = s_CardAndPerson + dr["cpsn_num"] + "\t----\t" + dr["vCardNo"] + "\n";
                }
                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaParaSetFrm.U890.0004");
                s_CardAndPerson = m_strTemp + s_CardAndPerson;

                MessageBoxEx.Show(s_CardAndPerson);
            }
            else
            {
                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaParaSetFrm.U890.0005");
                MessageBoxEx.Show(m_strTemp);
            }

        }

        /// <summary>
        /// Clears and refills the list for the given card type. A stored IC length outside 1 to 7,
        /// for example 0, falls back to index 6, the item "7".
        /// </summary>
        private void InitCmbCardNoLen(bool m_isID)
        {
            cmbCardNoLen.Items.Clear();
            if (m_isID)
            {
                cmbCardNoLen.Items.Add("10");
                cmbCardNoLen.SelectedIndex = 0;
            }
            else
            {
                cmbCardNoLen.Items.Add("1");
                cmbCardNoLen.Items.Add("2");
                cmbCardNoLen.Items.Add("3");
                cmbCardNoLen.Items.Add("4");
                cmbCardNoLen.Items.Add("5");
                cmbCardNoLen.Items.Add("6");
                cmbCardNoLen.Items.Add("7");

                // A fresh query object reads the currently stored length on each call, so a
                // rebuild after a radio switch still preselects the saved value.
                EastRiverBaseQuery eToP = new EastRiverBaseQuery(base.WinContext.UserSession);

                int i_CardNoLen = eToP.GetCardNoLen();
                if (i_CardNoLen >= 1 && i_CardNoLen <= 7)
                    cmbCardNoLen.SelectedIndex = i_CardNoLen - 1;
                else
                    cmbCardNoLen.SelectedIndex = 6;
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns toolTip1, before the base form disposes its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and positions the controls and wires every event handler. cmbCardNoLen is set to
        /// DropDownList so that only list items can be chosen. The form sets KeyPreview for the F1
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.isIC = new System.Windows.Forms.RadioButton();
            this.isID = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnModify = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbCardNoLen = new System.Windows.Forms.ComboBox();
            this.btnCheckCard = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkUseOneCard = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(200, 345);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(281, 345);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(74, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // isIC
            // 
            this.isIC.Location = new System.Drawing.Point(38, 53);
            this.isIC.Name = "isIC";
            this.isIC.Size = new System.Drawing.Size(71, 16);
            this.isIC.TabIndex = 2;
            this.isIC.TabStop = true;
            this.isIC.Text = "IC卡系统";
            this.isIC.UseVisualStyleBackColor = true;
            this.isIC.CheckedChanged += new System.EventHandler(this.isIC_CheckedChanged);
            // 
            // isID
            // 
            this.isID.Location = new System.Drawing.Point(38, 89);
            this.isID.Name = "isID";
            this.isID.Size = new System.Drawing.Size(71, 16);
            this.isID.TabIndex = 3;
            this.isID.TabStop = true;
            this.isID.Text = "ID卡系统";
            this.isID.UseVisualStyleBackColor = true;
            this.isID.CheckedChanged += new System.EventHandler(this.isID_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.isID);
            this.groupBox1.Controls.Add(this.isIC);
            this.groupBox1.Location = new System.Drawing.Point(12, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(343, 126);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "系统类型";
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(28, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(309, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "请根据硬件设备选择系统类型";
            // 
            // btnModify
            // 
            this.btnModify.Location = new System.Drawing.Point(38, 345);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(75, 23);
            this.btnModify.TabIndex = 4;
            this.btnModify.Text = "编辑";
            this.btnModify.UseVisualStyleBackColor = true;
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.cmbCardNoLen);
            this.groupBox2.Location = new System.Drawing.Point(13, 150);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(342, 100);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "卡号长度";
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label3.Location = new System.Drawing.Point(167, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(166, 65);
            this.label3.TabIndex = 2;
            this.label3.Text = "IC卡系统卡号长度在1-7之间\r\nID卡系统卡号长度固定是10";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 33);
            this.label2.TabIndex = 1;
            this.label2.Text = "卡号长度";
            // 
            // cmbCardNoLen
            // 
            this.cmbCardNoLen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCardNoLen.FormattingEnabled = true;
            this.cmbCardNoLen.Location = new System.Drawing.Point(99, 31);
            this.cmbCardNoLen.Name = "cmbCardNoLen";
            this.cmbCardNoLen.Size = new System.Drawing.Size(57, 20);
            this.cmbCardNoLen.TabIndex = 0;
            // 
            // btnCheckCard
            // 
            this.btnCheckCard.Location = new System.Drawing.Point(119, 345);
            this.btnCheckCard.Name = "btnCheckCard";
            this.btnCheckCard.Size = new System.Drawing.Size(75, 23);
            this.btnCheckCard.TabIndex = 8;
            this.btnCheckCard.Text = "检测卡号";
            this.btnCheckCard.UseVisualStyleBackColor = true;
            this.btnCheckCard.Click += new System.EventHandler(this.btnCheckCard_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkUseOneCard);
            this.groupBox3.Location = new System.Drawing.Point(13, 266);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(342, 58);
            this.groupBox3.TabIndex = 9;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "启用一卡通";
            // 
            // chkUseOneCard
            // 
            this.chkUseOneCard.AutoSize = true;
            this.chkUseOneCard.Location = new System.Drawing.Point(37, 25);
            this.chkUseOneCard.Name = "chkUseOneCard";
            this.chkUseOneCard.Size = new System.Drawing.Size(48, 16);
            this.chkUseOneCard.TabIndex = 0;
            this.chkUseOneCard.Text = "启用";
            this.chkUseOneCard.UseVisualStyleBackColor = true;
            // 
            // BeldeViaParaSetFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(388, 397);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.btnCheckCard);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnModify);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.KeyPreview = true;
            this.Name = "BeldeViaParaSetFrm";
            this.Text = "系统参数设置";
            this.Load += new System.EventHandler(this.BeldeViaParaSetFrm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BeldeViaParaSetFrm_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

    }
}
