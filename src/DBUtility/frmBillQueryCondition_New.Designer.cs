namespace DBUtility
{
    partial class frmBillQueryCondition_New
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

        private void InitializeComponent()
        {
            this.lblHBDate = new System.Windows.Forms.Label();
            this.dtpHBDate = new System.Windows.Forms.DateTimePicker();
            this.lblHEDate = new System.Windows.Forms.Label();
            this.dtpHEDate = new System.Windows.Forms.DateTimePicker();
            this.lblHBillNo = new System.Windows.Forms.Label();
            this.txtHBillNo = new System.Windows.Forms.TextBox();
            this.lblHSupID = new System.Windows.Forms.Label();
            this.txtHSupID = new System.Windows.Forms.TextBox();
            this.lblHComplete = new System.Windows.Forms.Label();
            this.cmbHComplete = new System.Windows.Forms.ComboBox();
            this.lblFrozenCol = new System.Windows.Forms.Label();
            this.txtFrozenCol = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnRestore = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblHBDate
            // 
            this.lblHBDate.Location = new System.Drawing.Point(20, 23);
            this.lblHBDate.Name = "lblHBDate";
            this.lblHBDate.Size = new System.Drawing.Size(80, 20);
            this.lblHBDate.Text = "开始日期";
            // 
            // dtpHBDate
            // 
            this.dtpHBDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHBDate.Location = new System.Drawing.Point(105, 20);
            this.dtpHBDate.Name = "dtpHBDate";
            this.dtpHBDate.ShowCheckBox = true;
            this.dtpHBDate.Size = new System.Drawing.Size(160, 21);
            this.dtpHBDate.TabIndex = 0;
            // 
            // lblHEDate
            // 
            this.lblHEDate.Location = new System.Drawing.Point(20, 53);
            this.lblHEDate.Name = "lblHEDate";
            this.lblHEDate.Size = new System.Drawing.Size(80, 20);
            this.lblHEDate.Text = "结束日期";
            // 
            // dtpHEDate
            // 
            this.dtpHEDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHEDate.Location = new System.Drawing.Point(105, 50);
            this.dtpHEDate.Name = "dtpHEDate";
            this.dtpHEDate.ShowCheckBox = true;
            this.dtpHEDate.Size = new System.Drawing.Size(160, 21);
            this.dtpHEDate.TabIndex = 1;
            // 
            // lblHBillNo
            // 
            this.lblHBillNo.Location = new System.Drawing.Point(20, 83);
            this.lblHBillNo.Name = "lblHBillNo";
            this.lblHBillNo.Size = new System.Drawing.Size(80, 20);
            this.lblHBillNo.Text = "单据号";
            // 
            // txtHBillNo
            // 
            this.txtHBillNo.Location = new System.Drawing.Point(105, 80);
            this.txtHBillNo.Name = "txtHBillNo";
            this.txtHBillNo.Size = new System.Drawing.Size(160, 21);
            this.txtHBillNo.TabIndex = 2;
            // 
            // lblHSupID
            // 
            this.lblHSupID.Location = new System.Drawing.Point(20, 113);
            this.lblHSupID.Name = "lblHSupID";
            this.lblHSupID.Size = new System.Drawing.Size(80, 20);
            this.lblHSupID.Text = "供应商";
            // 
            // txtHSupID
            // 
            this.txtHSupID.Location = new System.Drawing.Point(105, 110);
            this.txtHSupID.Name = "txtHSupID";
            this.txtHSupID.Size = new System.Drawing.Size(160, 21);
            this.txtHSupID.TabIndex = 3;
            // 
            // lblHComplete
            // 
            this.lblHComplete.Location = new System.Drawing.Point(20, 143);
            this.lblHComplete.Name = "lblHComplete";
            this.lblHComplete.Size = new System.Drawing.Size(80, 20);
            this.lblHComplete.Text = "完成状态";
            // 
            // cmbHComplete
            // 
            this.cmbHComplete.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHComplete.Items.AddRange(new object[] { "全部", "是", "否" });
            this.cmbHComplete.Location = new System.Drawing.Point(105, 140);
            this.cmbHComplete.Name = "cmbHComplete";
            this.cmbHComplete.Size = new System.Drawing.Size(160, 20);
            this.cmbHComplete.TabIndex = 4;
            // 
            // lblFrozenCol
            // 
            this.lblFrozenCol.Location = new System.Drawing.Point(20, 173);
            this.lblFrozenCol.Name = "lblFrozenCol";
            this.lblFrozenCol.Size = new System.Drawing.Size(80, 20);
            this.lblFrozenCol.Text = "冻结列数";
            // 
            // txtFrozenCol
            // 
            this.txtFrozenCol.Location = new System.Drawing.Point(105, 170);
            this.txtFrozenCol.Name = "txtFrozenCol";
            this.txtFrozenCol.Size = new System.Drawing.Size(160, 21);
            this.txtFrozenCol.TabIndex = 5;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(20, 210);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(105, 210);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnRestore
            // 
            this.btnRestore.Location = new System.Drawing.Point(190, 210);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(75, 25);
            this.btnRestore.TabIndex = 8;
            this.btnRestore.Text = "恢复";
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // frmBillQueryCondition_New
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(290, 255);
            this.Controls.Add(this.lblHBDate);
            this.Controls.Add(this.dtpHBDate);
            this.Controls.Add(this.lblHEDate);
            this.Controls.Add(this.dtpHEDate);
            this.Controls.Add(this.lblHBillNo);
            this.Controls.Add(this.txtHBillNo);
            this.Controls.Add(this.lblHSupID);
            this.Controls.Add(this.txtHSupID);
            this.Controls.Add(this.lblHComplete);
            this.Controls.Add(this.cmbHComplete);
            this.Controls.Add(this.lblFrozenCol);
            this.Controls.Add(this.txtFrozenCol);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRestore);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBillQueryCondition_New";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "过滤条件";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblHBDate;
        private System.Windows.Forms.DateTimePicker dtpHBDate;
        private System.Windows.Forms.Label lblHEDate;
        private System.Windows.Forms.DateTimePicker dtpHEDate;
        private System.Windows.Forms.Label lblHBillNo;
        private System.Windows.Forms.TextBox txtHBillNo;
        private System.Windows.Forms.Label lblHSupID;
        private System.Windows.Forms.TextBox txtHSupID;
        private System.Windows.Forms.Label lblHComplete;
        public System.Windows.Forms.ComboBox cmbHComplete;
        private System.Windows.Forms.Label lblFrozenCol;
        public System.Windows.Forms.TextBox txtFrozenCol;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnRestore;
    }
}
