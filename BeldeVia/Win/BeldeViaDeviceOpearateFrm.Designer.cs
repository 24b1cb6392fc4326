namespace UFIDA.U8.HR.BeldeVia.Win
{
    partial class BeldeViaDeviceOpearateFrm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BeldeViaDeviceOpearateFrm));
            this.dGview = new System.Windows.Forms.DataGridView();
            this.deviceno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.devicename = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.usemode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.devicemodel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.connectType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.operateResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ConnectTypeID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tstripList = new System.Windows.Forms.ToolStrip();
            this.tbtReadData = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tbtGetTime = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbtSetTime = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tbtMark = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tbtdeleteData = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tbtrefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbImporTxt = new System.Windows.Forms.ToolStripButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btCancle = new System.Windows.Forms.Button();
            this.tbRegWhiteCard = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.dGview)).BeginInit();
            this.tstripList.SuspendLayout();
            this.SuspendLayout();
            // 
            // dGview
            // 
            this.dGview.AllowUserToAddRows = false;
            this.dGview.AllowUserToDeleteRows = false;
            this.dGview.AllowUserToResizeRows = false;
            this.dGview.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGview.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dGview.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dGview.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.deviceno,
            this.devicename,
            this.usemode,
            this.devicemodel,
            this.connectType,
            this.operateResult,
            this.ConnectTypeID});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGview.DefaultCellStyle = dataGridViewCellStyle2;
            this.dGview.Location = new System.Drawing.Point(12, 9);
            this.dGview.Name = "dGview";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGview.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dGview.RowHeadersVisible = false;
            this.dGview.RowTemplate.Height = 23;
            this.dGview.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dGview.Size = new System.Drawing.Size(487, 353);
            this.dGview.TabIndex = 1;
            // 
            // deviceno
            // 
            this.deviceno.DataPropertyName = "deviceno";
            this.deviceno.FillWeight = 70F;
            this.deviceno.Frozen = true;
            this.deviceno.HeaderText = "设备机号";
            this.deviceno.Name = "deviceno";
            this.deviceno.ReadOnly = true;
            this.deviceno.Width = 70;
            // 
            // devicename
            // 
            this.devicename.DataPropertyName = "devicename";
            this.devicename.FillWeight = 70F;
            this.devicename.Frozen = true;
            this.devicename.HeaderText = "设备名称";
            this.devicename.Name = "devicename";
            this.devicename.ReadOnly = true;
            this.devicename.Width = 70;
            // 
            // usemode
            // 
            this.usemode.DataPropertyName = "usemode";
            this.usemode.FillWeight = 70F;
            this.usemode.HeaderText = "使用模式";
            this.usemode.Name = "usemode";
            this.usemode.ReadOnly = true;
            this.usemode.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.usemode.Width = 70;
            // 
            // devicemodel
            // 
            this.devicemodel.DataPropertyName = "devicemodel";
            this.devicemodel.FillWeight = 70F;
            this.devicemodel.HeaderText = "设备型号";
            this.devicemodel.Name = "devicemodel";
            this.devicemodel.ReadOnly = true;
            this.devicemodel.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.devicemodel.Width = 70;
            // 
            // connectType
            // 
            this.connectType.DataPropertyName = "connectType";
            this.connectType.FillWeight = 70F;
            this.connectType.HeaderText = "连接方式";
            this.connectType.Name = "connectType";
            this.connectType.ReadOnly = true;
            this.connectType.Width = 70;
            // 
            // operateResult
            // 
            this.operateResult.FillWeight = 130F;
            this.operateResult.HeaderText = "操作结果";
            this.operateResult.Name = "operateResult";
            this.operateResult.ReadOnly = true;
            this.operateResult.Width = 130;
            // 
            // ConnectTypeID
            // 
            this.ConnectTypeID.HeaderText = "连接方式ID";
            this.ConnectTypeID.Name = "ConnectTypeID";
            this.ConnectTypeID.ReadOnly = true;
            this.ConnectTypeID.Visible = false;
            // 
            // tstripList
            // 
            this.tstripList.AutoSize = false;
            this.tstripList.Dock = System.Windows.Forms.DockStyle.None;
            this.tstripList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbtReadData,
            this.toolStripSeparator4,
            this.tbtGetTime,
            this.toolStripSeparator2,
            this.tbtSetTime,
            this.toolStripSeparator3,
            this.tbtMark,
            this.toolStripSeparator5,
            this.tbtdeleteData,
            this.toolStripSeparator6,
            this.tbtrefresh,
            this.toolStripSeparator1,
            this.tbImporTxt,
            this.tbRegWhiteCard});
            this.tstripList.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.tstripList.Location = new System.Drawing.Point(502, 9);
            this.tstripList.Name = "tstripList";
            this.tstripList.Size = new System.Drawing.Size(101, 353);
            this.tstripList.TabIndex = 2;
            this.tstripList.Text = "toolStrip1";
            // 
            // tbtReadData
            // 
            this.tbtReadData.AutoSize = false;
            this.tbtReadData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tbtReadData.Image = ((System.Drawing.Image)(resources.GetObject("tbtReadData.Image")));
            this.tbtReadData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbtReadData.Name = "tbtReadData";
            this.tbtReadData.Size = new System.Drawing.Size(99, 16);
            this.tbtReadData.Text = "数据采集";
            this.tbtReadData.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tbtReadData.Click += new System.EventHandler(this.tbtReadData_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(99, 6);
            // 
            // tbtGetTime
            // 
            this.tbtGetTime.AutoSize = false;
            this.tbtGetTime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tbtGetTime.Image = ((System.Drawing.Image)(resources.GetObject("tbtGetTime.Image")));
            this.tbtGetTime.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbtGetTime.Name = "tbtGetTime";
            this.tbtGetTime.Size = new System.Drawing.Size(99, 16);
            this.tbtGetTime.Text = "取回时间";
            this.tbtGetTime.Click += new System.EventHandler(this.tbtGetTime_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(99, 6);
            // 
            // tbtSetTime
            // 
            this.tbtSetTime.AutoSize = false;
            this.tbtSetTime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tbtSetTime.Image = ((System.Drawing.Image)(resources.GetObject("tbtSetTime.Image")));
            this.tbtSetTime.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbtSetTime.Name = "tbtSetTime";
            this.tbtSetTime.Size = new System.Drawing.Size(99, 16);
            this.tbtSetTime.Text = "修正时间";
            this.tbtSetTime.Click += new System.EventHandler(this.tbtSetTime_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(99, 6);
            // 
            // tbtMark
            // 
            this.tbtMark.AutoSize = false;
            this.tbtMark.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tbtMark.Image = ((System.Drawing.Image)(resources.GetObject("tbtMark.Image")));
            this.tbtMark.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbtMark.Name = "tbtMark";
            this.tbtMark.Size = new System.Drawing.Size(99, 16);
            this.tbtMark.Text = "机器标识";
            this.tbtMark.Click += new System.EventHandler(this.tbtMark_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(99, 6);
            // 
            // tbtdeleteData
            // 
            this.tbtdeleteData.AutoSize = false;
            this.tbtdeleteData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tbtdeleteData.Image = ((System.Drawing.Image)(resources.GetObject("tbtdeleteData.Image")));
            this.tbtdeleteData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbtdeleteData.Name = "tbtdeleteData";
            this.tbtdeleteData.Size = new System.Drawing.Size(99, 16);
            this.tbtdeleteData.Text = "清除数据";
            this.tbtdeleteData.Click += new System.EventHandler(this.tbtdeleteData_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(99, 6);
            // 
            // tbtrefresh
            // 
            this.tbtrefresh.AutoSize = false;
            this.tbtrefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tbtrefresh.Image = ((System.Drawing.Image)(resources.GetObject("tbtrefresh.Image")));
            this.tbtrefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbtrefresh.Name = "tbtrefresh";
            this.tbtrefresh.Size = new System.Drawing.Size(99, 16);
            this.tbtrefresh.Text = "刷新列表";
            this.tbtrefresh.Click += new System.EventHandler(this.tbtrefresh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(99, 6);
            // 
            // tbImporTxt
            // 
            this.tbImporTxt.AutoSize = false;
            this.tbImporTxt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tbImporTxt.Image = ((System.Drawing.Image)(resources.GetObject("tbImporTxt.Image")));
            this.tbImporTxt.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbImporTxt.Name = "tbImporTxt";
            this.tbImporTxt.Size = new System.Drawing.Size(99, 16);
            this.tbImporTxt.Text = "数据导入";
            this.tbImporTxt.ToolTipText = "将记录文本导入到数据库\r\n可重复导入\r\n不要同时操作数据采集\r\n采集完毕后才能进行其它设备操作";
            this.tbImporTxt.Click += new System.EventHandler(this.tbImporTxt_Click);
            // 
            // btCancle
            // 
            this.btCancle.Location = new System.Drawing.Point(516, 339);
            this.btCancle.Name = "btCancle";
            this.btCancle.Size = new System.Drawing.Size(75, 23);
            this.btCancle.TabIndex = 3;
            this.btCancle.Text = "退出";
            this.btCancle.UseVisualStyleBackColor = true;
            this.btCancle.Click += new System.EventHandler(this.btCancle_Click);
            // 
            // tbRegWhiteCard
            // 
            this.tbRegWhiteCard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tbRegWhiteCard.Image = ((System.Drawing.Image)(resources.GetObject("tbRegWhiteCard.Image")));
            this.tbRegWhiteCard.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbRegWhiteCard.Name = "tbRegWhiteCard";
            this.tbRegWhiteCard.Size = new System.Drawing.Size(99, 16);
            this.tbRegWhiteCard.Text = "写白名单";
            this.tbRegWhiteCard.Click += new System.EventHandler(this.tbRegWhiteCard_Click);
            // 
            // BeldeViaDeviceOpearateFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(612, 375);
            this.Controls.Add(this.btCancle);
            this.Controls.Add(this.tstripList);
            this.Controls.Add(this.dGview);
            this.KeyPreview = true;
            this.Name = "BeldeViaDeviceOpearateFrm";
            this.Text = "设备联机操作";
            this.Load += new System.EventHandler(this.BeldeViaDeviceOpearateFrm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BeldeViaDeviceOpearateFrm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dGview)).EndInit();
            this.tstripList.ResumeLayout(false);
            this.tstripList.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dGview;
        private System.Windows.Forms.ToolStrip tstripList;
        private System.Windows.Forms.ToolStripButton tbtReadData;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tbtGetTime;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tbtSetTime;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tbtMark;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton tbtdeleteData;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tbImporTxt;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripButton tbtrefresh;
        private System.Windows.Forms.Button btCancle;
        private System.Windows.Forms.DataGridViewTextBoxColumn deviceno;
        private System.Windows.Forms.DataGridViewTextBoxColumn devicename;
        private System.Windows.Forms.DataGridViewTextBoxColumn usemode;
        private System.Windows.Forms.DataGridViewTextBoxColumn devicemodel;
        private System.Windows.Forms.DataGridViewTextBoxColumn connectType;
        private System.Windows.Forms.DataGridViewTextBoxColumn operateResult;
        private System.Windows.Forms.DataGridViewTextBoxColumn ConnectTypeID;
        private System.Windows.Forms.ToolStripButton tbRegWhiteCard;
    }
}
