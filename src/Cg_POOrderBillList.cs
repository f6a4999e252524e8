/*
 * Lists purchase order bills from a database view in grdMain, with a totals grid below it, and
 * lets the user open, check or uncheck, print, attach files to and resynchronise bills. Loading
 * runs through two one-shot timers: timer2 is enabled at startup and, unless sDlgWhere is already
 * set, shows the query dialog; it then enables timer1, whose tick calls Display. Display builds
 * the SQL either from the dialog's SqlStr or from the view plus sDlgWhere. It binds the result,
 * restores scroll and selection, and refreshes totals, row colouring and counts. Printing builds a
 * fresh report for each row, and the report's callbacks read the row index from CurRows.
 */
using System;
using System.Windows.Forms;
using System.Data;

using BLL;
using DAL;
using DBUtility;
using SQLHelper;
using gregn6Lib;
using Pub_Class;

namespace DravaVel
{
    public partial class Cg_POOrderBillList : Form
    {
        /// <summary>
        /// Display and GraphLine read SqlStr, txtFrozenCol and cmbHComplete from this dialog, so it
        /// is created in Load before any Display can run and is replaced each time the query dialog
        /// is opened.
        /// </summary>
        public frmBillQueryCondition_New frmCondition;
        /// <summary>
        /// Used as the FROM target of the quick-filter query, as the table name passed to
        /// RunProcReturn, and as the view handed to the query dialog.
        /// </summary>
        const string ViewName = "h_v_IF_POOrderBillList";
        const string ModCaption = "采购订单";
        /// <summary>
        /// Passed as the bill name to the print template dialog and as the bill type to the
        /// attachment form.
        /// </summary>
        public const string ModName = "1102";//编码最好不要相同重复
        public const string ModRightName = "Cg_POOrderBill";//权限字段名

        /// <summary>
        /// Sub_CheckBill and Sub_AbandonCheck both test ModRightNameCheck before doing anything
        /// else.
        /// </summary>
        public const string ModRightNameEdit = "Cg_POOrderBill_Edit";
        public const string ModRightNameCheck = "Cg_POOrderBill_Check";
        public const string ModRightNameClose = "Cg_POOrderBill_Close";
        public const string ModRightNameDelete = "Cg_POOrderBill_Delete";
        public const string ModRightNameMoney = "Cg_POOrderBill_Money";
        public const string ModRightNameQty = "Cg_POOrderBill_Qty";

        /// <summary>
        /// Holds the last bill form opened; Sub_ShowBill reads its BillChange after the modal
        /// dialog closes.
        /// </summary>
        public Cg_POOrderBill oFrm;
        ClsCg_POOrderBill oBill = new ClsCg_POOrderBill();

        /// <summary>
        /// When non-empty, Display ignores the dialog SQL and appends this text to a direct select
        /// on the view, so it must start with " and ".
        /// </summary>
        public string sDlgWhere = "";
        /// <summary>
        /// Must have ogrdMain and oGridsum set (done in Load) before Total can run.
        /// </summary>
        ClsGridListSum oSumGrid = new ClsGridListSum();

        #region 刷新按钮全局属性
        /// <summary>
        /// Both are updated only by vertical scrolling: iTopRow bounds the rows repainted, and
        /// _ScrollValue restores the first visible row after Display rebinds the grid.
        /// </summary>
        public int iTopRow = 0;
        int _ScrollValue = 0;
        #endregion

        public Cg_POOrderBillList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Calls the uncheck routine.
        /// </summary>
        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();//反审核
        }

        #region 操作界面
        /// <summary>
        /// Only rows iTopRow to iTopRow+50 are repainted; for example, scrolled to row 120, rows
        /// 120 through 170 are drawn.
        /// </summary>
        private void GraphicsGrid()
        {
            Xt_BaseBillFun.GraphicsGrid(grdMain);
            Xt_BaseBillFun.GraphicsRowGrid(grdMain, iTopRow, iTopRow + 50, Fun_GetCol("hmainid"));
        }

        /// <summary>
        /// Runs on every repaint, so grid styling is reapplied after each scroll or resize.
        /// </summary>
        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }

        private void Total()
        {
            // Skips summing when the grid has no rows or no columns, for example before the first
            // query.
            if (grdMain.Rows.Count > 0 && grdMain.ColumnCount > 0)
            {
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

        private void dc_Click(object sender, EventArgs e)//导出
        {
            Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        private void initGrid() //初始化列表
        {
            Xt_BaseBillFun.initGridList(grdMain, this.Name);
        }

        /// <summary>
        /// Requires frmCondition to be non-null, because it reads the dialog's SQL and settings.
        /// </summary>
        private void Display()//显示主表值
        {
            ClsCN oCN = new ClsCN();
            DataSet ds;
            String sSQL = "", sWhere = "";
            // sWhere is filled by reference and is appended in both branches below.
            Xt_BaseBillFun.Sub_SQLWhere(ref sWhere);

            if (this.sDlgWhere == "")
            {
                // With no quick filter and no SQL from the dialog, nothing is queried and the grid
                // keeps its rows.
                if (frmCondition.SqlStr.Trim().Length == 0) return;

                // Sorting by bill number and then hsubid keeps each bill's detail rows next to
                // each other and in order.
                sSQL = frmCondition.SqlStr + sWhere + " order by 单据号 desc,hsubid ";
            }
            else
            {
                // "Where 1=1" lets sWhere and sDlgWhere each begin with " and ".
                sSQL = @"Select * from " + ViewName + @" Where 1=1 " + sWhere + this.sDlgWhere + " order by 单据号 desc,hsubid ";
            }

            ds = oCN.RunProcReturn(sSQL, Cg_POOrderBillList.ViewName, ref ClsPub.sExeReturnInfo);

            // A null dataset means the query failed; the message includes the text returned in
            // ClsPub.sExeReturnInfo.
            if (ds == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
            }
            else
            {
                // Columns are unfrozen before rebinding; DisplayGrid below freezes them again
                // using the dialog's frozen-column count.
                Xt_BaseBillFun.CancelFrozenCol(grdMain);
                // The current row index is saved before rebinding and reselected only if it still
                // exists; if row 7 was current and the new result has 5 rows, no row is selected.
                int iCurRow = 0;
                if (grdMain.CurrentRow != null)
                {
                    iCurRow = grdMain.CurrentRow.Index;
                }
                grdMain.DataSource = ds.Tables[0].DefaultView;
                // The saved scroll offset is restored only while the result still has more rows
                // than the offset.
                if (grdMain.Rows.Count > _ScrollValue)
                {
                    grdMain.FirstDisplayedScrollingRowIndex = _ScrollValue;
                }
                if (grdMain.Rows.Count > 0 && grdMain.Rows.Count > iCurRow)
                {
                    grdMain.Rows[iCurRow].Selected = true; //自动选中当前行
                }

                // GetTotalCols returns a comma-separated list that the sum grid uses to decide
                // which columns are totalled.
                string totaltruecol = "";
                totaltruecol = Gy_BaseFun.GetTotalCols(ds);
                string[] sTotaltruecol = totaltruecol.Split(Convert.ToChar(","));   //各列可以设定是否计算
                oSumGrid.BuildTotalCols(sTotaltruecol);  //新接口，各列可以设定是否计算

                //冻结列
                int iFrozenCol = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
                //完成状态
                string sCompleteState = frmCondition.cmbHComplete.Text;
                //显示
                Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, sCompleteState, iFrozenCol);
                // Colouring and counts run first, then the totals row.
                GraphLine();//标色显示
                Total();
            }
        }
        /// <summary>
        /// timer1 disables itself first, so each enable causes exactly one Display; refresh, bill
        /// edits, startup and the condition dialog all reload this way.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Display();
        }
        #endregion

        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void sx_Click(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        /// <summary>
        /// Reads hmainid from the current row; a missing current row or an id of 0 stops before any
        /// database call.
        /// </summary>
        private void Sub_ShowBill()
        {
            long lHMainID = 0;

            if (grdMain.CurrentRow == null) return;
            lHMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lHMainID == 0) return;

            ClsCg_POOrderBill oBill = new ClsCg_POOrderBill();

            if (oBill.ShowBill(lHMainID, ref ClsPub.sExeReturnInfo))
            {
                oFrm = new Cg_POOrderBill();
                // The bill opens in browse status. The list reloads only if the bill form reports
                // BillChange.
                oFrm.BillStatus = ClsPub.Enum_BillStatus.bsBrowse;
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
        /// Returns the index of the grdMain column with the given name.
        /// </summary>
        private int Fun_GetCol(String sCol)
        {
            return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }

        /// <summary>
        /// The date pickers default to the last 30 days but start unchecked, so the quick filter
        /// ignores dates until the user ticks a box.
        /// </summary>
        private void Cg_POOrderBillList_Load(object sender, EventArgs e)
        {
            //这里预保存一个
            frmCondition = new frmBillQueryCondition_New();
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;

            // Binds the sum helper to both grids before any Total call.
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            initGrid();

            dtpHBDate.Value = DateTime.Today.AddDays(-30);
            dtpHEDate.Value = DateTime.Today;
            dtpHBDate.Checked = false;
            dtpHEDate.Checked = false;
            cmbHStatus.Text = "全部";
        }

        private void grdMain_DblClick(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        /// <summary>
        /// Builds a new dialog each time; Display runs only if the dialog sets its Tag to "OK".
        /// </summary>
        private void cx_Click(object sender, EventArgs e)
        {
            frmCondition = new frmBillQueryCondition_New();
            SetCondition(frmCondition, ViewName, this.Name);

            frmCondition.ShowDialog();

            if (frmCondition.Tag.ToString() == "OK")
            {
                Display();
            }
        }

        /// <summary>
        /// Resetting Tag to "" means that closing the dialog without confirming leaves a non-OK
        /// value, so callers do not reload.
        /// </summary>
        public void SetCondition(frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }

        /// <summary>
        /// Opens the bill form modally without setting a bill status.
        /// </summary>
        private void xz_Click(object sender, EventArgs e)
        {
            oFrm = new Cg_POOrderBill();
            oFrm.ShowDialog();
        }

        /// <summary>
        /// Runs once after the form appears, because timer2 is enabled at design time; a preset
        /// sDlgWhere skips the dialog and loads straight away.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;

            if (this.sDlgWhere == "")
            {
                frmCondition = new frmBillQueryCondition_New();
                SetCondition(frmCondition, ViewName, this.Name);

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
        /// Saves grdMain's current column widths under this form's name; mrlk_Click restores the
        /// defaults for the same name.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
        }
        private void mrlk_Click(object sender, EventArgs e)
        {
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
        }

        /// <summary>
        /// Xt_BaseBillFun.GraphLine colours rows by bill and completion state and returns through
        /// lSingle the figure shown as the bill count; lbljl shows the raw row count, so 3 bills
        /// with 10 detail lines would read 3 and 10.
        /// </summary>
        private void GraphLine()
        {
            int iCol_hmainid = Fun_GetCol("hmainid");
            int iCol_hsubid = Fun_GetCol("hsubid");
            string sCompleteState = frmCondition.cmbHComplete.Text;//完成状态
            long lSingle = 0;

            Xt_BaseBillFun.GraphLine(grdMain, iCol_hmainid, iCol_hsubid, sCompleteState, ref lSingle);
            lbldj.Text = "查询出 " + lSingle.ToString() + " 张单据";
            lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";
        }

        /// <summary>
        /// Calls the check routine.
        /// </summary>
        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        /// <summary>
        /// The permission test comes first; the bill is then reloaded from the database so its
        /// status is read fresh rather than from the grid.
        /// </summary>
        private void Sub_CheckBill()
        {
            //权限
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            long lHMainID = 0;
            if (grdMain.CurrentRow == null) return;
            lHMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lHMainID == 0) return;

            ClsCg_POOrderBill oBill = new ClsCg_POOrderBill();

            if (oBill.ShowBill(lHMainID, ref ClsPub.sExeReturnInfo))
            {
                // Checking is refused if the bill already has a checker, a closer or a deleter;
                // the tests run in that order, so only the first matching message is shown.
                if ((oBill.omodel.HChecker.Trim() != ""))
                {
                    MessageBox.Show("单据已审核!不能再次审核", "提示");
                    return;
                }
                if ((oBill.omodel.HCloseMan.Trim() != ""))
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if ((oBill.omodel.HDeleteMan.Trim() != ""))
                {
                    MessageBox.Show("单据已作废!不能再次审核", "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }

            if (oBill.CheckBill(lHMainID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// Mirrors Sub_CheckBill with the same permission, but it requires the bill to be checked
        /// already before calling AbandonCheck.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            //权限
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            {
                return;
            }

            long lHMainID = 0;
            if (grdMain.CurrentRow == null) return;
            lHMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lHMainID == 0) return;

            ClsCg_POOrderBill oBill = new ClsCg_POOrderBill();

            if (oBill.ShowBill(lHMainID, ref ClsPub.sExeReturnInfo))
            {
                if ((oBill.omodel.HChecker.Trim() == ""))
                {
                    MessageBox.Show("单据未审核!不需要反审核!", "提示");
                    return;
                }
                if ((oBill.omodel.HCloseMan.Trim() != ""))
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if ((oBill.omodel.HDeleteMan.Trim() != ""))
                {
                    MessageBox.Show("单据已作废!不能再次审核", "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }

            if (oBill.AbandonCheck(lHMainID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Horizontal scrolling is ignored, so column scrolling does not move the paint range
            // or the saved offset.
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                iTopRow = e.NewValue;
                _ScrollValue = e.NewValue;
            }
        }
        #region 打印部份
        /// <summary>
        /// Only the current row is previewed; CurRows is set before Sub_SetReport because the
        /// report callbacks read it.
        /// </summary>
        private void yl_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oFrm = new Gy_OpenTmp();
            oFrm.sBillName = Cg_POOrderBillList.ModName;
            oFrm.sBillModel = Cg_POOrderBillList.ModCaption;
            oFrm.ShowDialog();
            if (oFrm.OKTag == ClsPub.Enum_OKTag.OK)
            {
                if (grdMain.CurrentRow == null) return;
                CurRows = grdMain.CurrentRow.Index;
                Sub_SetReport(oFrm.sOpenTmp);
                Report.PrintPreview(true);
                System.Threading.Thread.Sleep(1000);
            }
        }
        /// <summary>
        /// Fills the report header from the CurRows row, by column name; a null cell value throws
        /// on ToString, and that exception is caught and shown as a print failure.
        /// </summary>
        private void ReportBeforePostRecord()
        {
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
            catch (Exception e)
            {
                MessageBox.Show("打印失败!表头：" + e.Message);
            }
        }

        /// <summary>
        /// Hands the report, the grid, an empty table, the hmainid column and CurRows to Utility to
        /// fill the detail records.
        /// </summary>
        private void ReportFetchRecordByDataTable()//datatable形式
        {
            try
            {
                DataTable dt = new DataTable();
                Utility.FillRecordToReport_FstRow(Report, grdMain, dt, Fun_GetCol("hmainid"), CurRows);
            }
            catch (Exception e)
            {
                MessageBox.Show("打印失败!" + e.Message);
            }
        }
        /// <summary>
        /// Prints each selected row as its own report, setting CurRows before each build and
        /// pausing one second between jobs; with no selected rows nothing prints.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oFrm = new Gy_OpenTmp();
            oFrm.sBillName = Cg_POOrderBillList.ModName;
            oFrm.sBillModel = Cg_POOrderBillList.ModCaption;
            oFrm.ShowDialog();
            if (oFrm.OKTag == ClsPub.Enum_OKTag.OK)
            {
                
                for (int i = 0; i <= grdMain.SelectedRows.Count - 1; i++)
                {
                    CurRows = grdMain.SelectedRows[i].Index;
                    Sub_SetReport(oFrm.sOpenTmp);
                    Report.Print(false);
                    System.Threading.Thread.Sleep(1000);
                }
            }
        }
        /// <summary>
        /// Shared between the print loops and the report callbacks, which run during Print or
        /// PrintPreview.
        /// </summary>
        int CurRows = 0;

        //每次打印新建报表，载入模板并挂接表头、明细回调
        private void Sub_SetReport(string sPath)
        {
            // A new report object is created on each call, so handlers attached for an earlier
            // print do not accumulate.
            Report = new GridppReport();
            Report.LoadFromFile(sPath);
            Report.BeforePostRecord += ReportBeforePostRecord;
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }
        #endregion

        /// <summary>
        /// Opens the template dialog for this module; its result is not used here.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            Gy_OpenTmp oFrm = new Gy_OpenTmp();
            oFrm.sBillName = Cg_POOrderBillList.ModName;
            oFrm.sBillModel = Cg_POOrderBillList.ModCaption;
            oFrm.ShowDialog();
        }

        //附件
        private void fj_Click(object sender, EventArgs e)
        {
            // Attachments are keyed by module code and bill number; a blank bill number opens
            // nothing.
            if (grdMain.CurrentRow == null) return;

            string sBillNo = ClsPub.isStrNull(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("单据号")].Value);
            if (sBillNo.Trim() != "")
            {
                Xt_File oFrm = new Xt_File();
                oFrm.HBillType = Cg_POOrderBillList.ModName;
                oFrm.HBillNo = sBillNo;
                oFrm.ShowDialog();
            }
        }

        private void shc_Click(object sender, EventArgs e)
        {

        }

        private void xc_Click(object sender, EventArgs e)
        {

        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Sub_FastQuery();
        }

        /// <summary>
        /// Builds " and ..." clauses from the status, the checked dates, the bill number and the
        /// supplier; for example, status 已审核 with bill number A'1 gives " and 审核人&lt;&gt;''  and
        /// 单据号 like '%A''1%'". Dates use ToShortDateString, so their text follows the current
        /// culture.
        /// </summary>
        private void Sub_FastQuery()
        {
            string sSql = "";

            if (cmbHStatus.Text != "全部" && cmbHStatus.Text != "")
            {
                if (cmbHStatus.Text == "未审核")
                {
                    sSql += " and 审核人='' ";
                }
                if (cmbHStatus.Text == "已审核")
                {
                    sSql += " and 审核人<>'' ";
                }
                if (cmbHStatus.Text == "未关闭")
                {
                    sSql += " and 关闭人='' ";
                }
                if (cmbHStatus.Text == "已关闭")
                {
                    sSql += " and 关闭人<>'' ";
                }
            }

            if (dtpHBDate.Checked)
            {
                sSql += " and 日期>='" + dtpHBDate.Value.ToShortDateString() + "'";
            }
            if (dtpHEDate.Checked)
            {
                sSql += " and 日期<='" + dtpHEDate.Value.ToShortDateString() + "'";
            }

            if (txtHBillNo.Text.Trim() != "")
            {
                sSql += " and 单据号 like '%" + txtHBillNo.Text.Replace("'", "''") + "%'";
            }

            if (txtHSupID.Text.Trim() != "")
            {
                sSql += " and 供应商 like '%" + txtHSupID.Text.Replace("'", "''") + "%'";
            }

            // With no condition at all the query is refused, so the full view is never loaded from
            // this path.
            if (sSql.Trim() == "")
            {
                MessageBox.Show("没有输入条件!");
                return;
            }
            // sDlgWhere is set only for this Display and then cleared, so a later refresh goes
            // back to the dialog SQL.
            sDlgWhere = sSql;
            Display();
            sDlgWhere = "";
        }

        /// <summary>
        /// Runs the synchronisation procedure with the trimmed bill number, single quotes doubled,
        /// and module code 1102; a null result, or an HBack value of "2" in the first row (whose
        /// HBackRemark is then shown), stops before the grid is reloaded.
        /// </summary>
        private void btnTB_Click(object sender, EventArgs e)
        {
            ClsCN oCN = new ClsCN();
            DataSet oDS;
            oDS = oCN.RunProcReturn("exec h_p_WMS_ERPSourceBillToLocal '" + txtHBillNo2.Text.Trim().Replace("'", "''") + "','1102'", "h_p_WMS_ERPSourceBillToLocal");
            if (oDS == null)
            {
                MessageBox.Show("同步单据失败！");
                return;
            }
            if (ClsPub.isStrNull(oDS.Tables[0].Rows[0]["HBack"]) == "2")
            {
                MessageBox.Show(ClsPub.isStrNull(oDS.Tables[0].Rows[0]["HBackRemark"]));
                return;
            }
            MessageBox.Show("同步单据成功！");
            Display();
        }

    }
}
