using U8.HR.PR.MultiLan;

namespace UFIDA.U8.HR.BeldeVia.Win
{
    partial class EastRiverDeviceManageFrm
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle cellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.dGview = new System.Windows.Forms.DataGridView();
            this.deviceno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.devicename = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.usemode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.devicemodel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.comport = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.comspeed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.connectType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ipaddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ipport = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Remark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkShowAll = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dGview)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dGview
            // 
            this.dGview.AllowUserToAddRows = false;
            this.dGview.AllowUserToDeleteRows = false;
            this.dGview.AllowUserToResizeRows = false;
            this.dGview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dGview.BackgroundColor = System.Drawing.Color.White;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = System.Drawing.SystemColors.Control;
            headerStyle.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGview.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dGview.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dGview.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.deviceno,
            this.devicename,
            this.usemode,
            this.devicemodel,
            this.comport,
            this.comspeed,
            this.connectType,
            this.ipaddress,
            this.ipport,
            this.Remark});
            cellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = System.Drawing.SystemColors.Window;
            cellStyle.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            cellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            cellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            cellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            cellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGview.DefaultCellStyle = cellStyle;
            this.dGview.Location = new System.Drawing.Point(3, 66);
            this.dGview.Name = "dGview";
            rowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeaderStyle.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            rowHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGview.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.dGview.RowHeadersVisible = false;
            this.dGview.RowTemplate.Height = 23;
            this.dGview.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dGview.Size = new System.Drawing.Size(482, 285);
            this.dGview.TabIndex = 2;
            this.dGview.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGview_CellDoubleClick);
            // 
            // deviceno
            // 
            this.deviceno.DataPropertyName = "deviceno";
            this.deviceno.Frozen = true;
            this.deviceno.HeaderText = "设备地址";
            this.deviceno.Name = "deviceno";
            // 
            // devicename
            // 
            this.devicename.DataPropertyName = "devicename";
            this.devicename.Frozen = true;
            this.devicename.HeaderText = "设备名称";
            this.devicename.Name = "devicename";
            // 
            // usemode
            // 
            this.usemode.DataPropertyName = "usemode";
            this.usemode.HeaderText = "设备用途";
            this.usemode.Name = "usemode";
            this.usemode.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // devicemodel
            // 
            this.devicemodel.DataPropertyName = "devicemodel";
            this.devicemodel.HeaderText = "设备型号";
            this.devicemodel.Name = "devicemodel";
            this.devicemodel.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // comport
            // 
            this.comport.DataPropertyName = "comport";
            this.comport.HeaderText = "串口端口";
            this.comport.Name = "comport";
            // 
            // comspeed
            // 
            this.comspeed.DataPropertyName = "comspeed";
            this.comspeed.HeaderText = "串口速率";
            this.comspeed.Name = "comspeed";
            // 
            // connectType
            // 
            this.connectType.DataPropertyName = "connectType";
            this.connectType.HeaderText = "连接类型";
            this.connectType.Name = "connectType";
            // 
            // ipaddress
            // 
            this.ipaddress.DataPropertyName = "ipaddress";
            this.ipaddress.HeaderText = "TCP地址";
            this.ipaddress.Name = "ipaddress";
            // 
            // ipport
            // 
            this.ipport.DataPropertyName = "ipport";
            this.ipport.HeaderText = "TCP端口";
            this.ipport.Name = "ipport";
            // 
            // Remark
            // 
            this.Remark.DataPropertyName = "Remark";
            this.Remark.HeaderText = "备注信息";
            this.Remark.Name = "Remark";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkShowAll);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 41);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(488, 25);
            this.panel1.TabIndex = 10;
            // 
            // chkShowAll
            // 
            this.chkShowAll.Location = new System.Drawing.Point(12, 3);
            this.chkShowAll.Name = "chkShowAll";
            this.chkShowAll.Size = new System.Drawing.Size(138, 16);
            this.chkShowAll.TabIndex = 1;
            this.chkShowAll.Text = "显示非本地COM口设备";
            this.chkShowAll.UseVisualStyleBackColor = true;
            this.chkShowAll.CheckedChanged += new System.EventHandler(this.chkShowAll_CheckedChanged);
            // 
            // EastRiverDeviceManageFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dGview);
            this.Name = "EastRiverDeviceManageFrm";
            this.Size = new System.Drawing.Size(488, 354);
            this.Title = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceManageFrm.Title.Text");
            this.Load += new System.EventHandler(this.EastRiverDeviceManageFrm_Load);
            this.Controls.SetChildIndex(this.dGview, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.dGview)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dGview;
        private System.Windows.Forms.DataGridViewTextBoxColumn deviceno;
        private System.Windows.Forms.DataGridViewTextBoxColumn devicename;
        private System.Windows.Forms.DataGridViewTextBoxColumn usemode;
        private System.Windows.Forms.DataGridViewTextBoxColumn devicemodel;
        private System.Windows.Forms.DataGridViewTextBoxColumn comport;
        private System.Windows.Forms.DataGridViewTextBoxColumn comspeed;
        private System.Windows.Forms.DataGridViewTextBoxColumn connectType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ipaddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn ipport;
        private System.Windows.Forms.DataGridViewTextBoxColumn Remark;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox chkShowAll;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
