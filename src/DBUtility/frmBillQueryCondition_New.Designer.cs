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
            this.lblHComplete = new System.Windows.Forms.Label();
            this.cmbHComplete = new System.Windows.Forms.ComboBox();
            this.lblFrozenCol = new System.Windows.Forms.Label();
            this.txtFrozenCol = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnRestore = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblHComplete
            // 
            this.lblHComplete.Location = new System.Drawing.Point(20, 23);
            this.lblHComplete.Name = "lblHComplete";
            this.lblHComplete.Size = new System.Drawing.Size(80, 20);
            this.lblHComplete.Text = "完成状态";
            // 
            // cmbHComplete
            // 
            this.cmbHComplete.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHComplete.Items.AddRange(new object[] { "全部", "是", "否" });
            this.cmbHComplete.Location = new System.Drawing.Point(105, 20);
            this.cmbHComplete.Name = "cmbHComplete";
            this.cmbHComplete.Size = new System.Drawing.Size(160, 20);
            this.cmbHComplete.TabIndex = 0;
            // 
            // lblFrozenCol
            // 
            this.lblFrozenCol.Location = new System.Drawing.Point(20, 53);
            this.lblFrozenCol.Name = "lblFrozenCol";
            this.lblFrozenCol.Size = new System.Drawing.Size(80, 20);
            this.lblFrozenCol.Text = "冻结列数";
            // 
            // txtFrozenCol
            // 
            this.txtFrozenCol.Location = new System.Drawing.Point(105, 50);
            this.txtFrozenCol.Name = "txtFrozenCol";
            this.txtFrozenCol.Size = new System.Drawing.Size(160, 21);
            this.txtFrozenCol.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(20, 90);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(105, 90);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnRestore
            // 
            this.btnRestore.Location = new System.Drawing.Point(190, 90);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(75, 25);
            this.btnRestore.TabIndex = 4;
            this.btnRestore.Text = "恢复";
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // frmBillQueryCondition_New
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(290, 135);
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

        private System.Windows.Forms.Label lblHComplete;
        public System.Windows.Forms.ComboBox cmbHComplete;
        private System.Windows.Forms.Label lblFrozenCol;
        public System.Windows.Forms.TextBox txtFrozenCol;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnRestore;
    }
}
