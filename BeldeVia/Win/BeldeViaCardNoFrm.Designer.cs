namespace UFIDA.U8.HR.BeldeVia.Win
{
    partial class BeldeViaCardNoFrm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tbName = new System.Windows.Forms.TextBox();
            this.lbMark = new System.Windows.Forms.Label();
            this.btClose = new System.Windows.Forms.Button();
            this.btSure = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbNo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbCard = new System.Windows.Forms.TextBox();
            this.btReadCard = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.tbjobnumber = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(93, 36);
            this.tbName.MaxLength = 1;
            this.tbName.Name = "tbName";
            this.tbName.ReadOnly = true;
            this.tbName.Size = new System.Drawing.Size(91, 21);
            this.tbName.TabIndex = 2;
            // 
            // lbMark
            // 
            this.lbMark.Location = new System.Drawing.Point(6, 9);
            this.lbMark.Name = "lbMark";
            this.lbMark.Size = new System.Drawing.Size(242, 12);
            this.lbMark.TabIndex = 0;
            this.lbMark.Text = "请确认如下卡信息";
            // 
            // btClose
            // 
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(138, 194);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(67, 23);
            this.btClose.TabIndex = 9;
            this.btClose.Text = "取消";
            this.btClose.UseVisualStyleBackColor = true;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // btSure
            // 
            this.btSure.Location = new System.Drawing.Point(29, 194);
            this.btSure.Name = "btSure";
            this.btSure.Size = new System.Drawing.Size(67, 23);
            this.btSure.TabIndex = 8;
            this.btSure.Text = "确定";
            this.btSure.UseVisualStyleBackColor = true;
            this.btSure.Click += new System.EventHandler(this.btSure_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "人员姓名";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 112);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "人员编码";
            // 
            // tbNo
            // 
            this.tbNo.Location = new System.Drawing.Point(93, 109);
            this.tbNo.MaxLength = 1;
            this.tbNo.Name = "tbNo";
            this.tbNo.ReadOnly = true;
            this.tbNo.Size = new System.Drawing.Size(91, 21);
            this.tbNo.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 149);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(81, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "卡    号";
            // 
            // tbCard
            // 
            this.tbCard.Location = new System.Drawing.Point(93, 146);
            this.tbCard.MaxLength = 10;
            this.tbCard.Name = "tbCard";
            this.tbCard.Size = new System.Drawing.Size(91, 21);
            this.tbCard.TabIndex = 6;
            this.tbCard.Text = "1";
            this.toolTip1.SetToolTip(this.tbCard, "IC模式下，会自动生成一个卡号\r\nID模式下，可以直接输入\r\n或者点读卡自动录入");
            // 
            // btReadCard
            // 
            this.btReadCard.Location = new System.Drawing.Point(190, 146);
            this.btReadCard.Name = "btReadCard";
            this.btReadCard.Size = new System.Drawing.Size(67, 23);
            this.btReadCard.TabIndex = 7;
            this.btReadCard.Text = "读卡";
            this.toolTip1.SetToolTip(this.btReadCard, "ID模式下，读取ID卡卡号");
            this.btReadCard.UseVisualStyleBackColor = true;
            this.btReadCard.Click += new System.EventHandler(this.btReadCard_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(6, 75);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(81, 12);
            this.label4.TabIndex = 10;
            this.label4.Text = "工号";
            // 
            // tbjobnumber
            // 
            this.tbjobnumber.Location = new System.Drawing.Point(93, 72);
            this.tbjobnumber.MaxLength = 1;
            this.tbjobnumber.Name = "tbjobnumber";
            this.tbjobnumber.ReadOnly = true;
            this.tbjobnumber.Size = new System.Drawing.Size(91, 21);
            this.tbjobnumber.TabIndex = 11;
            // 
            // BeldeViaCardNoFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(275, 229);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbjobnumber);
            this.Controls.Add(this.btReadCard);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbCard);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbNo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lbMark);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.btSure);
            this.KeyPreview = true;
            this.Name = "BeldeViaCardNoFrm";
            this.Text = "发卡";
            this.Load += new System.EventHandler(this.BeldeViaCardNoFrm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BeldeViaCardNoFrm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label lbMark;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.Button btSure;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox tbNo;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox tbCard;
        private System.Windows.Forms.Button btReadCard;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.TextBox tbjobnumber;
    }
}
