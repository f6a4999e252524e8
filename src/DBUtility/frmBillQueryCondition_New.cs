using System;
using System.Windows.Forms;

namespace DBUtility
{
    /// <summary>
    /// 列表过滤条件: 调用者设ViewName、ModName; 确定后Tag="OK", SqlStr为查询语句(不含排序)
    /// </summary>
    public partial class frmBillQueryCondition_New : Form
    {
        public string ViewName = "";
        public string ModName = "";
        public string SqlStr = "";

        public frmBillQueryCondition_New()
        {
            InitializeComponent();
            Tag = "";
            Sub_Restore();
        }

        //恢复默认条件
        private void Sub_Restore()
        {
            dtpHBDate.Value = DateTime.Today.AddDays(-30);
            dtpHEDate.Value = DateTime.Today;
            dtpHBDate.Checked = false;
            dtpHEDate.Checked = false;
            txtHBillNo.Text = "";
            txtHSupID.Text = "";
            cmbHComplete.SelectedIndex = 0;
            txtFrozenCol.Text = "0";
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            Sub_Restore();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string sWhere = "";
            if (dtpHBDate.Checked)
                sWhere = sWhere + " and 日期>='" + dtpHBDate.Value.ToShortDateString() + "'";
            if (dtpHEDate.Checked)
                sWhere = sWhere + " and 日期<'" + dtpHEDate.Value.AddDays(1).ToShortDateString() + "'";
            if (txtHBillNo.Text.Trim() != "")
                sWhere = sWhere + " and 单据号 like '%" + txtHBillNo.Text.Trim().Replace("'", "''") + "%'";
            if (txtHSupID.Text.Trim() != "")
                sWhere = sWhere + " and 供应商 like '%" + txtHSupID.Text.Trim().Replace("'", "''") + "%'";
            // 完成状态: 是 = 已关闭, 否 = 未关闭
            if (cmbHComplete.Text == "是")
                sWhere = sWhere + " and 关闭人<>'' ";
            else if (cmbHComplete.Text == "否")
                sWhere = sWhere + " and 关闭人='' ";
            SqlStr = "select * from " + ViewName + " where 1=1 " + sWhere;
            Tag = "OK";
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
