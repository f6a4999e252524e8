/*
 * Lists entrust orders from a database view in grdMain, with column totals in grdSum, and drives
 * viewing, checking, printing and syncing of single bills from that list. Loading is deferred
 * through two timers: timer2 is enabled by the designer and ticks once after the form opens,
 * showing the query dialog unless sDlgWhere is already set, and then it enables timer1, whose tick
 * turns itself off and calls Display. Display builds its SQL either from the dialog's SqlStr or
 * from ViewName plus sDlgWhere, binds the result, and restores the scroll position and selection
 * before drawing lines and totals. The report handlers read the shared CurRows index, and the
 * quick filter hands its where clause to Display through sDlgWhere.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;
using BLL;
using System.Threading;
using DBUtility;

namespace DravaVel
{
    public partial class WW_EntrustOrderBillList : Form
    {
        /// <summary>
        /// 委外订单
        /// </summary>
        #region 变量定义

        DAL.ClsWW_EntrustOrderBill oBill = new DAL.ClsWW_EntrustOrderBill();
        /// <summary>
        /// Display queries this view directly when sDlgWhere is set, and SetCondition passes it to
        /// the query dialog.
        /// </summary>
        private const string ViewName = "h_v_IF_EntrustOrderBillList";   //视图名称
        /// <summary>
        /// Used as the form title, the caption label and the template model in the print template
        /// dialog.
        /// </summary>
        private const string ModCaption = "委外订单";      //模块名称
        /// <summary>
        /// 功能模块
        /// </summary>
        public const string ModName = "1601";
        /// <summary>
        /// Within this class only ModRightNameCheck is read, by both Sub_CheckBill and
        /// Sub_AbandonCheck.
        /// </summary>
        public const string ModRightName = "WW_EntrustOrderBill";           //权限代码
        public const string ModRightNameEdit = "WW_EntrustOrderBill_Edit";           //权限代码_修改
        public const string ModRightNameCheck = "WW_EntrustOrderBill_Check";           //权限代码_审核
        public const string ModRightNameClose = "WW_EntrustOrderBill_Close";           //权限代码_关闭
        public const string ModRightNameDelete = "WW_EntrustOrderBill_Delete";           //权限代码_作废
        public const string ModRightNameMoney = "WW_EntrustOrderBill_Money";           //权限代码_金额显示不显示
        public const string ModRightNameQty = "WW_EntrustOrderBill_Qty";           //权限代码_数量显示不显示        
        /// <summary>
        /// 用于查询过滤
        /// </summary>
        public DBUtility.frmBillQueryCondition_New frmCondition;//过滤条件
        /// <summary>
        /// When non-empty, Display queries ViewName with this text instead of the dialog SQL, and
        /// timer2 skips the dialog; each part it holds begins with " and ".
        /// </summary>
        public string sDlgWhere = "";
        /// <summary>
        /// Load links this to grdMain and grdSum, and Display passes it the total columns of each
        /// new result.
        /// </summary>
        private ClsGridListSum oSumGrid = new ClsGridListSum();   //合计类
        /// <summary>
        /// Holds the last bill form opened; Sub_ShowBill reads its BillChange after the dialog
        /// closes.
        /// </summary>
        public WW_EntrustOrderBill oFrm;
        /// <summary>
        /// Replaced by Sub_SetReport for every printed or previewed row, so its event handlers
        /// always read the current CurRows.
        /// </summary>
        private gregn6Lib.GridppReport Report;
        /// <summary>
        /// First visible row from the vertical scroll bar; GraphicsGrid repaints rows from here to
        /// 50 rows below.
        /// </summary>
        public int iTopRow = 0;//滚动条位置
        /// <summary>
        /// Lets Display scroll back to the same first row after the grid is rebound.
        /// </summary>
        private int _ScrollValue = 0;  //滚动条
        /// <summary>
        /// Grid row index that the report header and detail handlers copy into the report.
        /// </summary>
        private int CurRows = 0;
        #endregion
        public WW_EntrustOrderBillList()
        {
            // The designer enables timer2 here, so the first query starts on its first tick after
            // the form opens.
            InitializeComponent();
        }
        /// <summary>
        /// 取消检查
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qsh_Click(object sender, EventArgs e)
        {
            // Sub_AbandonCheck does its own permission and bill state checks.
            Sub_AbandonCheck();
        }
        /// <summary>
        /// 处理网格式
        /// </summary>
        private void GraphicsGrid()
        {
            DBUtility.Xt_BaseBillFun.GraphicsGrid(grdMain);
            // Example: scrolled to row 120, rows 120 to 170 are repainted, grouped by the hmainid
            // column.
            DBUtility.Xt_BaseBillFun.GraphicsRowGrid(grdMain, iTopRow, iTopRow + 50, Fun_GetCol("hmainid"));
        }
        /// <summary>
        /// 在表格绘图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            // Runs on every paint, so the row drawing follows scrolling and resizing.
            GraphicsGrid();
        }

        private void Total()
        {
            // Skips totals before the first query or when the result has no rows.
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
                // SetGridsum is called before Total on every column width change or mouse-up, so
                // grdSum is refreshed from the grid's current layout.
                oSumGrid.SetGridsum();
                oSumGrid.Total(); 
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Total();
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }
        /// <summary>
        /// Excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dc_Click(object sender, EventArgs e)
        {
            // The form's Text is passed as the export title.
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }
        /// <summary>
        /// 初始化
        /// </summary>
        private void initGrid()
        {
            // Column layout is keyed by this.Name, the same key that SaveGrid and DefaultGridView
            // use.
            DBUtility.Xt_BaseBillFun.initGridList(grdMain, this.Name);
        }
        /// <summary>
        /// 显示
        /// </summary>
        private void Display()
        {
            ClsCN Cn = new ClsCN();
            DataSet dsBill;
            string sql = "";
            string sPara = "";
            // sPara receives extra where text that is appended in both query branches below.
            DBUtility.Xt_BaseBillFun.Sub_SQLWhere(ref sPara);
            if (sDlgWhere == "")
            {
                // With no dialog query and no quick filter there is nothing to run, so the grid
                // stays as it is.
                if (frmCondition.SqlStr.Trim().Length == 0) return;
                // Ordering by bill number descending and then hsubid keeps the lines of one bill
                // together, highest bill numbers first.
                sql = frmCondition.SqlStr + sPara + " order by 单据号 desc,hsubid ";

            }
            else
            {
                // The "1=1" lets sDlgWhere, whose parts each start with " and ", be appended as it
                // is.
                sql = "Select * from " + ViewName + " Where 1=1 " + sPara + sDlgWhere + " order by 单据号 desc,hsubid ";
            }
            // A null result is treated as failure, and the text left in ClsPub.sExeReturnInfo is
            // shown to the user.
            dsBill = Cn.RunProcReturn(sql, ViewName, ref ClsPub.sExeReturnInfo);
            if (dsBill == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
            }
            else
            {
                // Frozen columns are released before rebinding; DisplayGrid applies the dialog's
                // frozen column count again afterwards.
                DBUtility.Xt_BaseBillFun.CancelFrozenCol(grdMain);
                //记录位置
                int iPosition = 0;
                // The row index, not the bill id, is saved, so after a reload the same row number
                // is selected even if the rows have moved.
                if (grdMain.CurrentRow != null) { iPosition = ClsPub.isInt(grdMain.CurrentRow.Index); }
                grdMain.DataSource = dsBill.Tables[0].DefaultView;

                // The saved scroll row is restored only if it still exists, e.g. _ScrollValue 40
                // with 30 rows is skipped.
                if (grdMain.Rows.Count > _ScrollValue)
                {
                    grdMain.FirstDisplayedScrollingRowIndex = _ScrollValue;
                }
                if (grdMain.Rows.Count > 0 && grdMain.Rows.Count > iPosition)
                {
                    grdMain.Rows[iPosition].Selected = true;
                }
                string iFstCols = "";
                // Returns the total columns as one comma-separated string, split here into the
                // list that oSumGrid totals.
                iFstCols = DBUtility.Gy_BaseFun.GetTotalCols(dsBill);
                string[] iCols = iFstCols.Split(Convert.ToChar(","));
                oSumGrid.BuildTotalCols(iCols);
                //显示方式
                int iFrozenCol = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
                string sCheckYes = frmCondition.cmbHComplete.Text;
                DBUtility.Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, sCheckYes, iFrozenCol);

                // Lines and record counts are drawn after DisplayGrid has laid out the columns,
                // then totals are computed.
                GraphLine();
                Total();
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Turning the timer off first makes each enable give exactly one Display, run after
            // the handler that enabled it has returned.
            timer1.Enabled = false;
            Display();
        }
        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sx_Click(object sender, EventArgs e)
        {
            // Reruns the current query; after a quick filter sDlgWhere is empty again, so this
            // repeats the dialog query, and if no dialog was ever confirmed Display does nothing.
            timer1.Enabled = true;
        }
        /// <summary>
        ///详细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }
        /// <summary>
        /// 弹出窗口
        /// </summary>
        private void Sub_ShowBill()
        {
            // Opens the selected order for browsing in a modal dialog. The id comes from the
            // hmainid column, and a missing row or an id of 0 does nothing. The list reloads only
            // when the edit form reports a change.
            long lHMainID;
            // This local hides the field of the same name; only the local is used in this method.
            DAL.ClsWW_EntrustOrderBill oBill;

            if (grdMain.CurrentRow == null) return;
            lHMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lHMainID == 0) return;
            oBill = new DAL.ClsWW_EntrustOrderBill();
            // The bill is loaded by id before the form opens, and that loaded object is handed to
            // the form as BillOld.
            if (oBill.ShowBill(lHMainID, ref ClsPub.sExeReturnInfo))
            {
                oFrm = new WW_EntrustOrderBill();
                oFrm.BillStatus = ClsPub.Enum_BillStatus.FBrowse;
                oFrm.BillOld = oBill;
                oFrm.ShowDialog();
                if (oFrm.BillChange)
                {
                    timer1.Enabled = true;
                }

            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }
            oBill = null;
        }

        /// <summary>
        /// Looks up a grid column index by name; used for the hmainid and hsubid keys and the
        /// report fields.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }

        private void WW_EntrustOrderBillList_Load(object sender, EventArgs e)
        {
            // Created here so Display and GraphLine can read its controls even before any query
            // dialog; cx_Click and timer2 replace it.
            frmCondition = new DBUtility.frmBillQueryCondition_New();
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
            //装载表格
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;    //实例化合计类
            //初始化网格控件
            initGrid();
            // The dates default to the last 30 days but start unchecked, so Sub_FastQuery ignores
            // them until the user ticks them.
            dtpHBDate.Value = DateTime.Today.AddDays(-30);
            dtpHEDate.Value = DateTime.Today;
            dtpHBDate.Checked = false;
            dtpHEDate.Checked = false;
            // "全部" adds no status filter in Sub_FastQuery.
            cmbHStatus.Text = "全部";
        }

        private void grdMain_DblClick(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        private void cx_Click(object sender, EventArgs e)
        {
            //查询条件
            frmCondition = new DBUtility.frmBillQueryCondition_New();
            // Tag is cleared first, so only an "OK" set by this dialog run calls Display, which
            // here runs at once rather than through timer1.
            SetCondition(frmCondition, WW_EntrustOrderBillList.ViewName, this.Name);
            frmCondition.ShowDialog();
            if (frmCondition.Tag.ToString() == "OK")
            {
                Display();
            }
        }
        public void SetCondition(DBUtility.frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            // Resetting Tag keeps an "OK" left from an earlier run from starting a reload.
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }
        private void xz_Click(object sender, EventArgs e)
        {
            // The new bill form gets no status or loaded bill, and the list is not reloaded when
            // it closes.
            oFrm = new WW_EntrustOrderBill();
            oFrm.ShowDialog();
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // Turned off on its first tick, so the startup query runs once.
            timer2.Enabled = false;
            // If a caller set sDlgWhere before the form opened, the dialog is skipped and that
            // filter loads at once.
            if (sDlgWhere == "")
            {
                //查询条件
                frmCondition = new DBUtility.frmBillQueryCondition_New();
                SetCondition(frmCondition, WW_EntrustOrderBillList.ViewName, this.Name);
                frmCondition.ShowDialog();
                if (frmCondition.Tag.ToString() == "OK")
                {
                    timer1.Enabled = true;
                }
            }
            else
            {
                timer1.Enabled = true;
            }
        }
        /// <summary>
        /// 保存列宽
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bclk_Click(object sender, EventArgs e)
        {
            // Stores the current column widths under this form's Name; mrlk_Click resets them
            // under the same key.
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        /// <summary>
        /// 默认列宽
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mrlk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }
        /// <summary>
        /// 表格线条与统计记录
        /// </summary>
        private void GraphLine()
        {
            // Both key columns are passed so rows can be grouped by bill; lCount comes back as the
            // number of bills.
            int iHMainCol = Fun_GetCol("hmainid");
            int iHSubCol = Fun_GetCol("hsubid");
            string sCheckYes = frmCondition.cmbHComplete.Text;
            long lCount = 0;
            DBUtility.Xt_BaseBillFun.GraphLine(grdMain, iHMainCol, iHSubCol, sCheckYes, ref lCount);

            lbldj.Text = "查询出 " + lCount.ToString() + " 张单据";
            // Example: 3 bills with 10 lines give "查询出 3 张单据" and "共有 10 条记录".
            lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";
        }
        /// <summary>
        /// 审核
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }
        /// <summary>
        /// 审核
        /// </summary>
        private void Sub_CheckBill()
        {
            // Stops without a message of its own when the user lacks the check permission.
            if (ClsPub.Security_Log(WW_EntrustOrderBillList.ModRightNameCheck, 1, true, ClsPub.CurUserName) == false) return;
            long lHMainID;
            DAL.ClsWW_EntrustOrderBill Bill;
            if (grdMain.CurrentRow == null) return;
            lHMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lHMainID == 0) return;
            Bill = new DAL.ClsWW_EntrustOrderBill();
            // The bill's state is read from the freshly loaded bill, not from the grid, which may
            // be stale.
            if (Bill.ShowBill(lHMainID, ref ClsPub.sExeReturnInfo))
            {
                //先判断是否已审核,已关闭,已作废
                if (Bill.omodel.HChecker.Trim() != "")
                {
                    MessageBox.Show("单据已审核!不能再次审核", "提示");
                    return;
                }
                if (Bill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if (Bill.omodel.HDeleteMan.Trim() != "")
                {
                    MessageBox.Show("单据已作废!不能再次审核", "提示");
                    return;
                }
                //审核
                if (Bill.CheckBill(lHMainID, ref ClsPub.sExeReturnInfo))
                {
                    MessageBox.Show("审核成功!", "提示");
                }
                else
                {
                    MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }
        private void Sub_AbandonCheck()
        {
            // Un-checking uses the same check permission code as checking.
            if (ClsPub.Security_Log(WW_EntrustOrderBillList.ModRightNameCheck, 1, true, ClsPub.CurUserName) == false) return;
            long lHMainID;
            DAL.ClsWW_EntrustOrderBill Bill;
            if (grdMain.CurrentRow == null) return;
            lHMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lHMainID == 0) return;
            Bill = new DAL.ClsWW_EntrustOrderBill();
            if (Bill.ShowBill(lHMainID, ref ClsPub.sExeReturnInfo))
            {
                //先判断是否已审核,已关闭,已作废
                if (Bill.omodel.HChecker.Trim() == "")
                {
                    MessageBox.Show("单据未审核!不需要反审核!", "提示");
                    return;
                }
                if (Bill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if (Bill.omodel.HDeleteMan.Trim() != "")
                {
                    MessageBox.Show("单据已作废!不能再次审核", "提示");
                    return;
                }
                //反审核
                if (Bill.AbandonCheck(lHMainID, ref ClsPub.sExeReturnInfo))
                {
                    MessageBox.Show("反审核成功!", "提示");
                }
                else
                {
                    MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Only vertical scrolling moves the line drawing and the saved scroll row.
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                iTopRow = e.NewValue;  //用于画线
                _ScrollValue = e.NewValue;
            }
        }
        /// <summary>
        /// 预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void yl_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp frmTmp = new Gy_OpenTmp();
            frmTmp.sBillName = ModName;
            frmTmp.sBillModel = ModCaption;
            // The chosen template path is used only when the dialog ends with OK.
            frmTmp.ShowDialog();
            if (frmTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                if (grdMain.CurrentRow == null) return;
                // Preview shows the current row only, while printing goes over every selected row.
                CurRows = grdMain.CurrentRow.Index;
                Sub_SetReport(frmTmp.sOpenTmp);
                Report.PrintPreview(true);
                // Blocks the UI thread for one second after the preview.
                Thread.Sleep(1000);
            }
        }      
        #region 报表
        /// <summary>
        /// 往报表中传递数据-报表的固定项目（表头）
        /// </summary>
        private void ReportBeforePostRecord()
        {
            // Any failure, such as a null cell value, shows one message, and fields after the
            // failing one are left unset.
            try
            {
                Report.FieldByName("单据号").AsString = grdMain.Rows[CurRows].Cells[Fun_GetCol("单据号")].Value.ToString();
                Report.FieldByName("数量").AsString = grdMain.Rows[CurRows].Cells[Fun_GetCol("数量")].Value.ToString();
                Report.FieldByName("计划跟踪号").AsString = grdMain.Rows[CurRows].Cells[Fun_GetCol("计划跟踪号")].Value.ToString();
                Report.FieldByName("物料代码").AsString = grdMain.Rows[CurRows].Cells[Fun_GetCol("物料代码")].Value.ToString();
                Report.FieldByName("物料名称").AsString = grdMain.Rows[CurRows].Cells[Fun_GetCol("物料名称")].Value.ToString();
                Report.FieldByName("规格型号").AsString = grdMain.Rows[CurRows].Cells[Fun_GetCol("规格型号")].Value.ToString();
                Report.FieldByName("供应商").AsString = grdMain.Rows[CurRows].Cells[Fun_GetCol("供应商")].Value.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show("打印失败!表头：" + ex.Message);
            }
        }
        /// <summary>
        /// 明细
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            try
            {
                // A new table is built on every fetch and filled from the single grid row at
                // CurRows.
                System.Data.DataTable DataTable = new DataTable();
                // Only the grid row at CurRows becomes the (single) detail record.
                Utility.FillRecordToReport_FstRow(Report, grdMain, DataTable, Fun_GetCol("hmainid"), CurRows);
            }
            catch (Exception exc)
            {
                MessageBox.Show("打印失败!" + exc.Message);
            }

        }
        /// <summary>
        /// 设置报表：每行打印都新建报表对象
        /// </summary>
        private void Sub_SetReport(string sPath)
        {
            // A fresh report object is created per call, so each row gets its own report and
            // handlers bound to it.
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sPath);
            Report.BeforePostRecord += ReportBeforePostRecord;
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }
        #endregion
        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp frmTmp = new Gy_OpenTmp();
            frmTmp.sBillName = ModName;
            frmTmp.sBillModel = ModCaption;
            frmTmp.ShowDialog();
            if (frmTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                // Each selected row becomes its own print job; e.g. 3 selected rows give 3 reports
                // and about 3 seconds of pauses.
                for (int i = 0; i <= grdMain.SelectedRows.Count - 1; i++)
                {
                    // CurRows must be set before Sub_SetReport and Print, because the report
                    // handlers read it while printing.
                    CurRows = grdMain.SelectedRows[i].Index;
                    Sub_SetReport(frmTmp.sOpenTmp);
                    Report.Print(false);
                    Thread.Sleep(1000);
                }
            }
        }
        /// <summary>
        /// 模块列表打印设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void set_Click(object sender, EventArgs e)
        {
            // Only opens the template dialog; its result is not used here.
            Gy_OpenTmp frmTmp = new Gy_OpenTmp();
            frmTmp.sBillName = ModName;
            frmTmp.sBillModel = ModCaption;
            frmTmp.ShowDialog();
        }
        /// <summary>
        /// 附件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fj_Click(object sender, EventArgs e)
        {
            // Attachments are keyed by ModName and the bill number, and a row with an empty bill
            // number opens nothing.
            if (grdMain.CurrentRow == null) return;
            string sBillNo = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("单据号")].Value);
            if (sBillNo.Trim() != "")
            {
                BLL.Xt_File frmFile = new Xt_File();
                frmFile.HBillType = ModName;
                frmFile.HBillNo = sBillNo;
                frmFile.ShowDialog();
            }
        }
        /// <summary>
        /// 上查
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void shc_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 下查
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xc_Click(object sender, EventArgs e)
        {

        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Sub_FastQuery();
        }
        private void Sub_FastQuery()
        {
            string sTmpWhere = "";
            // Only one status can be chosen; "全部" or an empty choice adds nothing, e.g. "已审核" adds
            // " and 审核人<>'' ".
            if (cmbHStatus.Text != "全部" && cmbHStatus.Text != "")
            {
                if (cmbHStatus.Text == "未审核")
                {
                    sTmpWhere += " and 审核人='' ";
                }
                if (cmbHStatus.Text == "已审核")
                {
                    sTmpWhere += " and 审核人<>'' ";
                }
                if (cmbHStatus.Text == "未关闭")
                {
                    sTmpWhere += " and 关闭人='' ";
                }
                if (cmbHStatus.Text == "已关闭")
                {
                    sTmpWhere += " and 关闭人<>'' ";
                }
            }
            if (dtpHBDate.Checked)
            {
                // The date text comes from ToShortDateString and so follows the current culture's
                // short date format.
                sTmpWhere += " and 日期>='" + dtpHBDate.Value.ToShortDateString() + "'";
            }
            if (dtpHEDate.Checked)
            {
                sTmpWhere += " and 日期<='" + dtpHEDate.Value.ToShortDateString() + "'";
            }
            if (txtHBillNo.Text.Trim() != "")
            {
                // Quotes are doubled and the text is matched anywhere in the bill number, e.g.
                // ab'c gives like '%ab''c%'.
                sTmpWhere += " and 单据号 like '%" + txtHBillNo.Text.Replace("'", "''") + "%'";
            }
            if (txtHSupID.Text.Trim() != "")
            {
                sTmpWhere += " and 供应商 like '%" + txtHSupID.Text.Replace("'", "''") + "%'";
            }
            // With no condition the grid is left as it was.
            if (sTmpWhere.Trim() == "")
            {
                MessageBox.Show("没有输入条件!");
                return;
            }
            // The filter is set only for this Display call and cleared afterwards, so later
            // refreshes go back to the dialog query.
            sDlgWhere = sTmpWhere;
            Display();
            sDlgWhere = "";
        }

        private void btnTB_Click(object sender, EventArgs e)
        {
            ClsCN Cn = new ClsCN();
            DataSet dsBill;
            // The procedure gets the bill number from txtHBillNo2 and the same code as ModName;
            // this overload takes no sExeReturnInfo.
            dsBill = Cn.RunProcReturn("exec h_p_WMS_ERPSourceBillToLocal '"+ txtHBillNo2.Text.Trim().Replace("'", "''")+"','1601'",
                "h_p_WMS_ERPSourceBillToLocal");
            if (dsBill == null)
            {
                MessageBox.Show("同步单据失败！");
            }
            else
            {
                // An HBack of "2" means the sync was refused and HBackRemark gives the reason; any
                // other value counts as success, and the first row is read without a row count
                // check.
                if (ClsPub.isStrNull(dsBill.Tables[0].Rows[0]["HBack"]) == "2")
                {
                    MessageBox.Show(ClsPub.isStrNull(dsBill.Tables[0].Rows[0]["HBackRemark"]));
                }
                else
                {
                    MessageBox.Show("同步单据成功！");
                    // Reloads with the current query; if neither the dialog nor sDlgWhere gives
                    // one, Display returns without reloading.
                    Display();
                }
            }
        }
    }
}
