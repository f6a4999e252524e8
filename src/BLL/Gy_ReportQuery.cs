/*
 * Read-only result window. On load it runs sSQL followed directly by sDlgWhere and binds the first
 * table to the grid. It then passes the grid to Gy_SelectList.Sub_HideIDCol.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Pub_Class;

namespace BLL
{
    //F1/F2/F3/F12 查询结果（只读）；sDlgWhere 接在 sSQL 后（exec 时为参数）
    public partial class Gy_ReportQuery : Form
    {
        public string sSQL = "";
        public string sDlgWhere = "";
        public string ModCaption = "";

        public Gy_ReportQuery()
        {
            InitializeComponent();
        }

        private void Gy_ReportQuery_Load(object sender, EventArgs e)
        {
            Text = ModCaption;
            // sDlgWhere is joined with no separator, so it must carry its own leading space.
            DataSet Ds = new SQLHelper.ClsCN().RunProcReturn(sSQL + sDlgWhere, "ReportQuery", ref ClsPub.sExeReturnInfo);
            if (Ds == null)
            {
                MessageBox.Show("查询失败,原因:" + ClsPub.sExeReturnInfo, "提示");
                // After the message the window stays open with an empty grid.
                return;
            }
            grdMain.DataSource = Ds.Tables[0];
            Gy_SelectList.Sub_HideIDCol(grdMain);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
