/*
 * Runs the main window. Each menu handler creates a new instance of one purchasing or outsourcing
 * form and shows it modelessly. The handlers keep no reference to the forms they open and share no
 * state with one another, so each opened form lives on its own.
 */
using System;
using System.Windows.Forms;

namespace DravaVel
{
    /// <summary>
    /// The main window: its menu opens each module form.
    /// </summary>
    public partial class FrmMain : Form
    {
        /// <summary>
        /// InitializeComponent builds the menu tree and attaches each handler below to the Click
        /// event of its menu item.
        /// </summary>
        public FrmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every click constructs a fresh form, so choosing the same item twice opens two
        /// independent windows. Show returns at once, unlike ShowDialog, so the main window stays
        /// usable.
        /// </summary>
        private void mnuCg_PORequestBill_Click(object sender, EventArgs e)
        {
            new Cg_PORequestBill().Show();
        }

        private void mnuCg_POOrderBill_Click(object sender, EventArgs e)
        {
            new Cg_POOrderBill().Show();
        }

        private void mnuCg_POOrderBillList_Click(object sender, EventArgs e)
        {
            new Cg_POOrderBillList().Show();
        }

        private void mnuCg_POInStockBill_Click(object sender, EventArgs e)
        {
            new Cg_POInStockBill().Show();
        }

        private void mnuCg_POInStockBillList_Click(object sender, EventArgs e)
        {
            new Cg_POInStockBillList().Show();
        }

        private void mnuCg_POInStockBackBill_Click(object sender, EventArgs e)
        {
            new Cg_POInStockBackBill().Show();
        }

        private void mnuCg_InvoiceBill_Click(object sender, EventArgs e)
        {
            new Cg_InvoiceBill().Show();
        }

        private void mnuCg_InvoiceSpecBill_Click(object sender, EventArgs e)
        {
            new Cg_InvoiceSpecBill().Show();
        }

        private void mnuCg_CgDetailReport_Click(object sender, EventArgs e)
        {
            new Cg_CgDetailReport().Show();
        }

        private void mnuCg_CgPriceAnalyseReport_Click(object sender, EventArgs e)
        {
            new Cg_CgPriceAnalyseReport().Show();
        }

        private void mnuWW_EntrustOrderBill_Click(object sender, EventArgs e)
        {
            new WW_EntrustOrderBill().Show();
        }

        private void mnuWW_EntrustOrderBillList_Click(object sender, EventArgs e)
        {
            new WW_EntrustOrderBillList().Show();
        }
    }
}
