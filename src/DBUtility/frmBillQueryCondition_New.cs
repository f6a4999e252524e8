/*
 * Collects list filter options and, when OK is pressed, builds a select statement over ViewName
 * that is filtered by the completion choice. The constructor clears Tag and applies the defaults.
 * OK fills SqlStr and Tag before closing. Cancel, Escape or closing the window leaves Tag empty
 * and SqlStr at its last value.
 */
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
            // Starting Tag empty means that any way of closing other than OK leaves it unequal to
            // "OK".
            Tag = "";
            Sub_Restore();
        }

        //恢复默认条件
        private void Sub_Restore()
        {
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
            // 完成状态: 是 = 已关闭, 否 = 未关闭
            if (cmbHComplete.Text == "是")
                sWhere = sWhere + " and 关闭人<>'' ";
            else if (cmbHComplete.Text == "否")
                sWhere = sWhere + " and 关闭人='' ";
            // The 1=1 clause lets each filter begin with "and". For example, ViewName v with 否
            // gives "select * from v where 1=1  and 关闭人='' ", while 全部 adds no condition.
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
