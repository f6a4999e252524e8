namespace DravaVel
{
    partial class FrmMain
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
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.mnuCg = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWW = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCg_PORequestBill = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCg_POOrderBill = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCg_POOrderBillList = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCg_POInStockBill = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCg_POInStockBillList = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCg_POInStockBackBill = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCg_InvoiceBill = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCg_InvoiceSpecBill = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCg_CgDetailReport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCg_CgPriceAnalyseReport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWW_EntrustOrderBill = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWW_EntrustOrderBillList = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCg,
            this.mnuWW});
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.Name = "menuMain";
            this.menuMain.Size = new System.Drawing.Size(800, 25);
            this.menuMain.TabIndex = 0;
            // 
            // mnuCg
            // 
            this.mnuCg.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCg_PORequestBill,
            this.mnuCg_POOrderBill,
            this.mnuCg_POOrderBillList,
            this.mnuCg_POInStockBill,
            this.mnuCg_POInStockBillList,
            this.mnuCg_POInStockBackBill,
            this.mnuCg_InvoiceBill,
            this.mnuCg_InvoiceSpecBill,
            this.mnuCg_CgDetailReport,
            this.mnuCg_CgPriceAnalyseReport});
            this.mnuCg.Name = "mnuCg";
            this.mnuCg.Text = "采购";
            // 
            // mnuWW
            // 
            this.mnuWW.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuWW_EntrustOrderBill,
            this.mnuWW_EntrustOrderBillList});
            this.mnuWW.Name = "mnuWW";
            this.mnuWW.Text = "委外";
            // 
            // mnuCg_PORequestBill
            // 
            this.mnuCg_PORequestBill.Name = "mnuCg_PORequestBill";
            this.mnuCg_PORequestBill.Text = "采购申请单";
            this.mnuCg_PORequestBill.Click += new System.EventHandler(this.mnuCg_PORequestBill_Click);
            // 
            // mnuCg_POOrderBill
            // 
            this.mnuCg_POOrderBill.Name = "mnuCg_POOrderBill";
            this.mnuCg_POOrderBill.Text = "采购订单";
            this.mnuCg_POOrderBill.Click += new System.EventHandler(this.mnuCg_POOrderBill_Click);
            // 
            // mnuCg_POOrderBillList
            // 
            this.mnuCg_POOrderBillList.Name = "mnuCg_POOrderBillList";
            this.mnuCg_POOrderBillList.Text = "采购订单列表";
            this.mnuCg_POOrderBillList.Click += new System.EventHandler(this.mnuCg_POOrderBillList_Click);
            // 
            // mnuCg_POInStockBill
            // 
            this.mnuCg_POInStockBill.Name = "mnuCg_POInStockBill";
            this.mnuCg_POInStockBill.Text = "收料通知单";
            this.mnuCg_POInStockBill.Click += new System.EventHandler(this.mnuCg_POInStockBill_Click);
            // 
            // mnuCg_POInStockBillList
            // 
            this.mnuCg_POInStockBillList.Name = "mnuCg_POInStockBillList";
            this.mnuCg_POInStockBillList.Text = "收料通知单列表";
            this.mnuCg_POInStockBillList.Click += new System.EventHandler(this.mnuCg_POInStockBillList_Click);
            // 
            // mnuCg_POInStockBackBill
            // 
            this.mnuCg_POInStockBackBill.Name = "mnuCg_POInStockBackBill";
            this.mnuCg_POInStockBackBill.Text = "退料通知单";
            this.mnuCg_POInStockBackBill.Click += new System.EventHandler(this.mnuCg_POInStockBackBill_Click);
            // 
            // mnuCg_InvoiceBill
            // 
            this.mnuCg_InvoiceBill.Name = "mnuCg_InvoiceBill";
            this.mnuCg_InvoiceBill.Text = "采购发票";
            this.mnuCg_InvoiceBill.Click += new System.EventHandler(this.mnuCg_InvoiceBill_Click);
            // 
            // mnuCg_InvoiceSpecBill
            // 
            this.mnuCg_InvoiceSpecBill.Name = "mnuCg_InvoiceSpecBill";
            this.mnuCg_InvoiceSpecBill.Text = "采购专用发票";
            this.mnuCg_InvoiceSpecBill.Click += new System.EventHandler(this.mnuCg_InvoiceSpecBill_Click);
            // 
            // mnuCg_CgDetailReport
            // 
            this.mnuCg_CgDetailReport.Name = "mnuCg_CgDetailReport";
            this.mnuCg_CgDetailReport.Text = "采购明细表";
            this.mnuCg_CgDetailReport.Click += new System.EventHandler(this.mnuCg_CgDetailReport_Click);
            // 
            // mnuCg_CgPriceAnalyseReport
            // 
            this.mnuCg_CgPriceAnalyseReport.Name = "mnuCg_CgPriceAnalyseReport";
            this.mnuCg_CgPriceAnalyseReport.Text = "采购价格分析";
            this.mnuCg_CgPriceAnalyseReport.Click += new System.EventHandler(this.mnuCg_CgPriceAnalyseReport_Click);
            // 
            // mnuWW_EntrustOrderBill
            // 
            this.mnuWW_EntrustOrderBill.Name = "mnuWW_EntrustOrderBill";
            this.mnuWW_EntrustOrderBill.Text = "委外订单";
            this.mnuWW_EntrustOrderBill.Click += new System.EventHandler(this.mnuWW_EntrustOrderBill_Click);
            // 
            // mnuWW_EntrustOrderBillList
            // 
            this.mnuWW_EntrustOrderBillList.Name = "mnuWW_EntrustOrderBillList";
            this.mnuWW_EntrustOrderBillList.Text = "委外订单列表";
            this.mnuWW_EntrustOrderBillList.Click += new System.EventHandler(this.mnuWW_EntrustOrderBillList_Click);
            // 
            // FrmMain
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.menuMain);
            this.MainMenuStrip = this.menuMain;
            this.Name = "FrmMain";
            this.Text = "采购与委外";
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuMain;
        private System.Windows.Forms.ToolStripMenuItem mnuCg;
        private System.Windows.Forms.ToolStripMenuItem mnuWW;
        private System.Windows.Forms.ToolStripMenuItem mnuCg_PORequestBill;
        private System.Windows.Forms.ToolStripMenuItem mnuCg_POOrderBill;
        private System.Windows.Forms.ToolStripMenuItem mnuCg_POOrderBillList;
        private System.Windows.Forms.ToolStripMenuItem mnuCg_POInStockBill;
        private System.Windows.Forms.ToolStripMenuItem mnuCg_POInStockBillList;
        private System.Windows.Forms.ToolStripMenuItem mnuCg_POInStockBackBill;
        private System.Windows.Forms.ToolStripMenuItem mnuCg_InvoiceBill;
        private System.Windows.Forms.ToolStripMenuItem mnuCg_InvoiceSpecBill;
        private System.Windows.Forms.ToolStripMenuItem mnuCg_CgDetailReport;
        private System.Windows.Forms.ToolStripMenuItem mnuCg_CgPriceAnalyseReport;
        private System.Windows.Forms.ToolStripMenuItem mnuWW_EntrustOrderBill;
        private System.Windows.Forms.ToolStripMenuItem mnuWW_EntrustOrderBillList;
    }
}
