/*
 * Lists 收料通知单 bills: rows from the view h_v_IF_POInStockBillList are loaded into grdMain, and
 * their totals go into grdSum through oSumGrid. After the form opens, timer2 fires once and shows
 * the query-condition dialog. Confirming it enables timer1, whose tick calls Display. Display
 * takes its SQL from the dialog's SqlStr, or from sDlgWhere when the quick filter or a caller has
 * set it. It then binds the grid, rebuilds the total columns, formats the grid, draws the bill
 * lines and sums. Each bill action reads hmainid from the current row, reloads the bill through
 * DAL.ClsCg_POInStockBill, and reports the outcome using the shared ClsPub.sExeReturnInfo text.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BLL;
using Pub_Class;

namespace DravaVel
{
    public partial class Cg_POInStockBillList : Form
    {
        /// <summary>
        /// Created in Load and recreated by each query; Display reads SqlStr, txtFrozenCol and
        /// cmbHComplete from it, so it has to exist before any Display call.
        /// </summary>
        public DBUtility.frmBillQueryCondition_New frmCondition = null;
        DAL.ClsCg_POInStockBill oBill = new DAL.ClsCg_POInStockBill();
        /// <summary>
        /// A where fragment whose parts each begin with " and ". When it is non-empty, Display
        /// queries the view directly instead of using the dialog SQL, and timer2 skips the
        /// condition dialog.
        /// </summary>
        public string sDlgWhere = "";                                     //external add where 
        /// <summary>
        /// Its two grids are assigned in Load; Display supplies its total columns and Total
        /// refreshes the sums.
        /// </summary>
        Pub_Class.ClsGridListSum oSumGrid = new ClsGridListSum();         //form summary class
        /// <summary>
        /// Start of the row range handed to GraphicsRowGrid on every paint; nothing in this form
        /// changes it from 0.
        /// </summary>
        public int iTopRow = 0;                           //当前显示页首行
        /// <summary>
        /// Given to the condition dialog and used as the table name for RunProcReturn; the
        /// quick-filter SQL in Display spells out the same view name.
        /// </summary>
        private const string ViewName = "h_v_IF_POInStockBillList";
        //此处输入单据描述
        private const string ModCaption = "收料通知单";
        //此处输入单据名称
        public const string ModName = "1103";
        /// <summary>
        /// Of these codes, this form only passes ModRightNameCheck (check and uncheck),
        /// ModRightNameClose (close and reopen) and ModRightNameDelete (void and unvoid) to
        /// Security_Log.
        /// </summary>
        public const string ModRightName = "Cg_POInStockBill";
        public const string ModRightNameEdit = "Cg_POInStockBill_Edit";            //修改单据对应的安全码
        public const string ModRightNameCheck = "Cg_POInStockBill_Check";          //审核单据对应的安全码
        public const string ModRightNameClose = "Cg_POInStockBill_Close";          //反关闭单据对应的安全码
        public const string ModRightNameDelete = "Cg_POInStockBill_Delete";        //删除单据对应的安全码
        public const string ModRightNameMoney = "Cg_POInStockBill_Money";          //金额单据对应的安全码
        public const string ModRightNameQty = "Cg_POInStockBill_Qty";              //数量单据对应的安全码
        /// <summary>
        /// Sub_ShowBill reads its BillChange after the modal dialog closes, to decide whether to
        /// refresh the list.
        /// </summary>
        public Cg_POInStockBill oFrm;
        public Cg_POInStockBillList()
        {
            InitializeComponent();
        }
        private void initGrid()
        {
           // The form's Name is the key shared with DisplayGrid, SaveGrid, DefaultGridView and
           // HideGridView, so the column setup stays tied to this list.
           DBUtility.Xt_BaseBillFun.initGridList(grdMain, Name);
        }
        /// <summary>
        /// Runs the current query and redraws everything; steps after the bind depend on grdMain
        /// already holding the new rows.
        /// </summary>
        private void Display()
        {
            SQLHelper.ClsCN oSqlHelper = new SQLHelper.ClsCN();
            DataSet ds;
            string sqlStr = "";
            string sWhere = "";
            // The common fragment filled here is appended in both branches below.
            DBUtility.Xt_BaseBillFun.Sub_SQLWhere(ref sWhere);
            if (sDlgWhere == "")
            {
                // With no dialog SQL yet, it returns without any message and leaves the grid as it
                // was.
                if (frmCondition.SqlStr.Trim().Length==0)
                { return; }
                
                 // Sorting by bill number descending, then hsubid, puts the newest bills first and
                 // keeps each bill's rows next to one another.
                 sqlStr = frmCondition.SqlStr +sWhere +" order by 单据号 desc,hsubid ";
            }
            else
            {
                // "1=1" lets every appended fragment start with " and "; e.g. sDlgWhere " and
                // 审核人='' " gives "... Where 1=1 <sWhere> and 审核人='' order by ...".
                sqlStr = "Select * from h_v_IF_POInStockBillList Where 1=1 " + sWhere + sDlgWhere + " order by 单据号 desc,hsubid ";
            }
            // A null result means the query failed, and the reason is left in
            // ClsPub.sExeReturnInfo.
            ds = oSqlHelper.RunProcReturn(sqlStr, ViewName, ref Pub_Class.ClsPub.sExeReturnInfo);
 
            if (ds == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + Pub_Class.ClsPub.sExeReturnInfo);
                return;
            }
            else
            {
                // Frozen columns are cleared before rebinding; DisplayGrid then freezes again
                // using the count typed in the dialog.
                DBUtility.Xt_BaseBillFun.CancelFrozenCol(grdMain);
                grdMain.DataSource= ds.Tables[0].DefaultView;
                string stotalCols = "";
                stotalCols = DBUtility.Gy_BaseFun.GetTotalCols(ds);
                // GetTotalCols returns a comma-separated list of column names, so "A,B" gives two
                // total columns for oSumGrid.
                string[] iNameCols = stotalCols.Split(Convert.ToChar(","));
                oSumGrid.BuildTotalCols(iNameCols);
                int iNum = Pub_Class.ClsPub.isInt(frmCondition.txtFrozenCol.Text);
                // Used on the quick-filter path too; the values then come from whichever dialog
                // instance is current.
                string sHComplete = frmCondition.cmbHComplete.Text;
                DBUtility.Xt_BaseBillFun.DisplayGrid(grdMain, Name, sHComplete, iNum);
                // GraphLine runs after DisplayGrid so the row and bill counts match the formatted
                // grid; Total runs last because it needs rows and columns.
                GraphLine();
                Total();
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabled first so each enable gives exactly one Display; enabling it works as a
            // deferred refresh that runs after the current handler or dialog has finished.
            timer1.Enabled = false;
            Display();
        }

        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void sx_Click(object sender, EventArgs e)
        {
            // Sub_FastQuery clears sDlgWhere after it runs, so a refresh repeats the dialog query
            // and not the quick filter.
            timer1.Enabled = true;
        }

        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        /// <summary>
        /// Opens the selected bill read-only; a missing current row or an hmainid of 0 returns
        /// silently.
        /// </summary>
        private void Sub_ShowBill()
        {
            long iHMainID = 0;
            if (grdMain.CurrentRow == null) { return; }
            // The column is found by name, so this works whatever order the columns are shown in.
            iHMainID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iHMainID == 0) { return; }
            DAL.ClsCg_POInStockBill oBill = new DAL.ClsCg_POInStockBill();
            // ShowBill fills oBill with the stored bill, and that object becomes BillOld of the
            // detail form.
            if (oBill.ShowBill(iHMainID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                oFrm = new Cg_POInStockBill();
                oFrm.BillStatus = Pub_Class.ClsPub.Enum_BillStatus.bsview;
                oFrm.BillOld = oBill;
                oFrm.ShowDialog();
                // Refreshes only when the detail form reports a change, through timer1, so the
                // query runs after ShowDialog has returned.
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
        private int Fun_GetCol(string sCol)
        {
            // Returns the index in grdMain of the column named sCol.
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }

        private void Cg_POInStockBillList_Load(object sender, EventArgs e)
        {
            // Creating the dialog here lets Display read its controls even before the user has run
            // a query.
            frmCondition = new DBUtility.frmBillQueryCondition_New();
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;
            initGrid();

            // The quick-filter dates default to the last 30 days but are unchecked, so
            // Sub_FastQuery ignores them until the user ticks one.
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

        private void cx_Click(object sender, EventArgs e)
        {
            // A fresh dialog each time replaces the previous condition; Display runs only when the
            // dialog leaves Tag as "OK".
            frmCondition = new DBUtility.frmBillQueryCondition_New();
            SetCondition(frmCondition, ViewName, Name);
            frmCondition.ShowDialog();
            if (frmCondition.Tag.ToString() == "OK")
            {
                Display();
            }
        }

        /// <summary>
        /// Tag is reset to "" so that a dialog closed without confirming does not compare equal to
        /// "OK"; the parameters hide the form's fields of the same names.
        /// </summary>
        public void SetCondition(DBUtility.frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            frmCondition.Tag = "";
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }

        private void xz_Click(object sender, EventArgs e)
        {
            // Opens a new bill; the list is not refreshed afterwards.
            oFrm = new Cg_POInStockBill();
            oFrm.ShowDialog();
        }

        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }

        /// <summary>
        /// Deletes the selected bill after status checks and a confirmation, then requeries
        /// directly.
        /// </summary>
        private void Sub_DeleteBill()
        {
            long iHMainID = 0;
            if (grdMain.CurrentRow == null) { return; }
            iHMainID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iHMainID == 0) { return; }
            DAL.ClsCg_POInStockBill oBill = new DAL.ClsCg_POInStockBill();
            if (oBill.ShowBill(iHMainID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                // Any status above 1 blocks deletion, e.g. 2 is refused while 0 or 1 continue.
                if (oBill.omodel.HBillStatus > 1)
                {
                    MessageBox.Show("单据当前处于不能删除状态,不能删除！", "提示");
                    return;
                }
                if (oBill.omodel.HChecker != "")
                {
                    MessageBox.Show("单据已经审核,不能删除！", "提示");
                    return;
                }
                if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                {
                    // The delete uses HInterID from the loaded model, not the grid's hmainid.
                    if (!oBill.DeleteBill(oBill.omodel.HInterID, ref Pub_Class.ClsPub.sExeReturnInfo))
                    {
                        MessageBox.Show(Pub_Class.ClsPub.sExeReturnInfo, "提示");
                        return;
                    }
                    else
                    {
                        Display();
                    }
                }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // Disabled before ShowDialog because the modal loop keeps dispatching timer ticks;
            // left enabled, it would open further dialogs.
            timer2.Enabled = false;

            // When a caller has already supplied sDlgWhere, the list loads at once without asking
            // for a condition.
            if (sDlgWhere == "")
            {
                frmCondition = new DBUtility.frmBillQueryCondition_New();
                SetCondition(frmCondition, ViewName, Name);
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

        private void bclk_Click(object sender, EventArgs e)
        {
            // Saves the current column widths under the form's Name.
            DBUtility.Xt_BaseBillFun.SaveGrid(grdMain, Name);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
         // Restores the default layout stored under the form's Name.
         DBUtility.Xt_BaseBillFun.DefaultGridView(grdMain, Name);;
        }
        private void GraphLine()
        {
            int iHmainCol = Fun_GetCol("hmainid");
            int iHsubCol = Fun_GetCol("hsubid");
            string sHComplete=frmCondition.cmbHComplete.Text;
            long  xCount= 0;
            // The count of distinct bills comes back through xCount; grdMain.RowCount counts
            // detail rows, and no new-row placeholder is included because adding rows is disabled.
            DBUtility.Xt_BaseBillFun.GraphLine(grdMain, iHmainCol, iHsubCol, sHComplete, ref xCount);
            lbldj.Text = "查询出 " + xCount.ToString() + " 张单据";
            lbljl.Text = "共有 " + grdMain.RowCount.ToString() + " 条记录";
        }

        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }
        /// <summary>
        /// Runs the rights check first, then the row lookup; the check is refused when a checker,
        /// closer or void user is already set (names are trimmed before comparison).
        /// </summary>
        private void Sub_CheckBill()      //审核按钮
        {

            if (!Pub_Class.ClsPub.Security_Log( ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            long iHMainID = 0;
            if (grdMain.CurrentRow == null) { return; }
            iHMainID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iHMainID == 0) { return; }
            DAL.ClsCg_POInStockBill oBill = new DAL.ClsCg_POInStockBill();
            if (oBill.ShowBill(iHMainID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                if (oBill.omodel.HChecker.Trim() != "")//审核人不为空
                {
                    MessageBox.Show("单据已审核!不能再次审核", "提示");
                    return;
                }
                if (oBill.omodel.HCloseMan.Trim() != "")//关闭人不为空
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if (oBill.omodel.HDeleteMan.Trim() != "")
                {
                    MessageBox.Show("单据已作废!不能再次审核", "提示");
                    return;
                }
             }/////判断当前单据状态
            else
            {
                 MessageBox.Show("单据不存在!原因:"+Pub_Class.ClsPub.sExeReturnInfo, "提示");
                 return;
            }
           // Reached only after ShowBill has succeeded; the grid is not refreshed after checking.
           if (oBill.CheckBill(iHMainID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:"+Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }
        /// <summary>
        /// The mirror of Sub_CheckBill, except that it requires a checker to be present; it is
        /// guarded by the same check right.
        /// </summary>
        private void Sub_AbandonCheck()      //反审核按钮
        {

            if (!Pub_Class.ClsPub.Security_Log(ModRightNameCheck, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            long iHMainID = 0;
            if (grdMain.CurrentRow == null) { return; }
            iHMainID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iHMainID == 0) { return; }
            DAL.ClsCg_POInStockBill oBill = new DAL.ClsCg_POInStockBill();
            if (oBill.ShowBill(iHMainID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                if (oBill.omodel.HChecker.Trim() == "")//审核人为空
                {
                    MessageBox.Show("单据未审核!不需要反审核!", "提示");
                    return;
                }
                if (oBill.omodel.HCloseMan.Trim() != "")//关闭人不为空
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if (oBill.omodel.HDeleteMan.Trim() != "")
                {
                    MessageBox.Show("单据已作废!不能再次审核", "提示");
                    return;
                }
            }/////判断当前单据状态
            else
            {
                MessageBox.Show("单据不存在!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
                return;
            }
          
            if (oBill.AbandonCheck(iHMainID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }
        private void GraphicsGrid()
        {

            // Called from every Paint; the row pass covers iTopRow to iTopRow + 50, i.e. rows 0 to
            // 50 while iTopRow stays 0.
            DBUtility.Xt_BaseBillFun.GraphicsGrid(grdMain);
            DBUtility.Xt_BaseBillFun.GraphicsRowGrid(grdMain, iTopRow, iTopRow + 50, Fun_GetCol("hmainid"));
           
         
        }

        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }
        private void Total()
        {
           // Skips summing when the grid has no rows or no columns, as after an empty query.
           if ((grdMain.Rows.Count > 0) && (grdMain.ColumnCount > 0))
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Re-summing on width changes and mouse-up keeps grdSum in step with grdMain's
            // columns.
            Total();
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }

        private void dc_Click(object sender, EventArgs e)
        {
            // The form's Text, set to ModCaption in Load, is the export title.
            DBUtility.Gy_BaseFun.DataToExcel(this.Text, grdMain);
        }

        private void set_Click(object sender, EventArgs e)
        {
          // Only opens the template dialog for this bill type; nothing is printed.
          BLL.Gy_OpenTmp oDlg = new BLL.Gy_OpenTmp();
            oDlg.sBillName=ModName;
            oDlg.sBillModel = ModCaption;
            oDlg.ShowDialog();
               
        }

        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oDlg = new BLL.Gy_OpenTmp();
            oDlg.sBillName = ModName;
            oDlg.sBillModel = ModCaption;
            oDlg.ShowDialog();
            // The report is built only after a template has been confirmed; sOpenTmp is the path
            // of the chosen template.
            if (oDlg.OKTag == ClsPub.Enum_OKTag.OK)
            {
                this.Sub_SetReport(oDlg.sOpenTmp); 
                Report.Print(true);
            }
          
        }

        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oDlg = new BLL.Gy_OpenTmp();
            oDlg.sBillName = ModName;
            oDlg.sBillModel = ModCaption;
            oDlg.ShowDialog();
            if (oDlg.OKTag == ClsPub.Enum_OKTag.OK)
            {
                this.Sub_SetReport(oDlg.sOpenTmp);
                Report.PrintPreview(true);
            }
        }
        /// <summary>
        /// The list has no header fields to fill, so only the detail handler is hooked.
        /// </summary>
        private void Sub_SetReport(string sPath)
        {
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(sPath);
            // Each call creates a new report and attaches the handler to it, so handlers never
            // pile up on one instance.
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }
        private void ReportFetchRecordByDataTable()
        {
            // Copies the grdMain rows into the report, using the hidden grdPrint grid from the
            // designer.
            BLL.Utility.FillRecordToReport(Report, grdMain, grdPrint, 0);
            
        }

        /// <summary>
        /// Unlike checking, it does no status pre-check here; CloseBill decides, and its reason is
        /// shown on failure.
        /// </summary>
        private void Sub_CloseBill()      //关闭按钮
        {

            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            long iHMainID = 0;
            if (grdMain.CurrentRow == null) { return; }
            iHMainID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iHMainID == 0) { return; }
            DAL.ClsCg_POInStockBill oBill = new DAL.ClsCg_POInStockBill();
           if (oBill.CloseBill(iHMainID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("关闭失败!原因:"+Pub_Class.ClsPub.sExeReturnInfo, "提示"); 
            }
        }
        private void Sub_Cancel()      //反关闭按钮
        {

            // Reopening is guarded by the same close right as closing.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameClose, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            long iHMainID = 0;
            if (grdMain.CurrentRow == null) { return; }
            iHMainID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iHMainID == 0) { return; }
            DAL.ClsCg_POInStockBill oBill = new DAL.ClsCg_POInStockBill();
            if (oBill.CancelClose(iHMainID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("反关闭失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }
        //作废按钮
        private void Sub_Cancelltion()      
        {

            // Voiding is guarded by the delete right; the DAL call makes all other status
            // decisions.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            long iHMainID = 0;
            if (grdMain.CurrentRow == null) { return; }
            iHMainID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iHMainID == 0) { return; }
            DAL.ClsCg_POInStockBill oBill = new DAL.ClsCg_POInStockBill();
            if (oBill.Cancelltion(iHMainID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }
        //撤销作废按钮
        private void Sub_AbandonCancelltion()      
        {

            // Undoing a void uses the same delete right as voiding.
            if (!Pub_Class.ClsPub.Security_Log(ModRightNameDelete, 1, true, Pub_Class.ClsPub.CurUserName))
            {
                return;
            }
            long iHMainID = 0;
            if (grdMain.CurrentRow == null) { return; }
            iHMainID = Pub_Class.ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (iHMainID == 0) { return; }
            DAL.ClsCg_POInStockBill oBill = new DAL.ClsCg_POInStockBill();
            if (oBill.AbandonCancelltion(iHMainID, ref Pub_Class.ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("反作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("反作废失败!原因:" + Pub_Class.ClsPub.sExeReturnInfo, "提示");
            }
        }

        private void shc_Click(object sender, EventArgs e)
        {

        }

        private void xc_Click(object sender, EventArgs e)
        {

        }

        private void yc_Click(object sender, EventArgs e)
        {
            // After the user picks the columns to hide, HideGridView applies the choice under the
            // form's Name and ClsPub.AppPath.
            BLL.Gy_GridView_Hide frmHide = new Gy_GridView_Hide();
            frmHide.KeyItem = Name;
            frmHide.oGrd = grdMain;
            frmHide.ShowDialog();
            Pub_Class.ClsPub.HideGridView(grdMain, Name, Pub_Class.ClsPub.AppPath );
        }

        /// <summary>
        /// These menu handlers only forward to the Sub_ routines, which do their own rights check
        /// and row lookup.
        /// </summary>
        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CloseBill();
        }

        private void 反关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_Cancel();
        }

        private void 审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

        private void 作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_Cancelltion();
        }

        private void 撤销作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCancelltion();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Sub_FastQuery();
        }
        /// <summary>
        /// Builds a where fragment from the filter bar and runs it once through Display.
        /// </summary>
        private void Sub_FastQuery()
        {
            string sWhere = "";
            // "全部" or an empty selection adds no status condition; each other choice adds exactly
            // one condition, on the checker or the closer column.
            if (cmbHStatus.Text != "全部" && cmbHStatus.Text != "")
            {
               if(cmbHStatus.Text=="未审核")
               {
                   sWhere = sWhere + " and 审核人='' ";
               }
                if(cmbHStatus.Text=="已审核")
                {
                    sWhere =sWhere+" and 审核人<>'' ";
                }
                if(cmbHStatus.Text=="未关闭")
                {
                    sWhere =sWhere+" and 关闭人='' ";
                }
                if(cmbHStatus.Text=="已关闭")
                {
                    sWhere =sWhere+" and 关闭人<>'' ";
                }
            }
            if (dtpHBDate.Checked == true)
            {
                // The date is written in the current culture's short date format inside quotes,
                // and the database has to be able to read that format.
                sWhere = sWhere + " and 日期>='" + dtpHBDate.Value.ToShortDateString() + "'";
            }
            if (dtpHEDate.Checked == true)
            {
                sWhere = sWhere + " and 日期<='" + dtpHEDate.Value.ToShortDateString() + "'";
            }
            if (txtHBillNo.Text.Trim() != "")
            {
                // A contains match; single quotes are doubled, so a'b becomes a''b inside the
                // literal.
                sWhere = sWhere + " and 单据号 like '%"+txtHBillNo.Text.Replace("'", "''")+"%'";
            }
            if (txtHSupID.Text.Trim() != "")
            {
                sWhere = sWhere + " and 供应商 like '%" + txtHSupID.Text.Replace("'", "''") + "%'";
            }
            // With no condition at all it stops, instead of listing the whole view.
            if (sWhere.Trim() == "")
            { 
                MessageBox.Show("没有输入条件!");
                return;
            }
           // Set only for this one Display and then cleared, so later refreshes fall back to the
           // dialog query.
           sDlgWhere=sWhere;
            Display();
            sDlgWhere = "";
        }

        private void btnTB_Click(object sender, EventArgs e)
        {
            SQLHelper.ClsCN oSqlHelper = new SQLHelper.ClsCN();
            DataSet ds;
            // Passes the trimmed bill number from the second box, with quotes doubled, together
            // with the ModName literal.
            ds = oSqlHelper.RunProcReturn("exec h_p_WMS_ERPSourceBillToLocal '" + txtHBillNo2.Text.Trim().Replace("'", "''") + "','1103'", "h_p_WMS_ERPSourceBillToLocal");
            if (ds == null)
            {
                MessageBox.Show("同步单据失败！");
                return;
            }
            else
            {
                // The first row of the first result table carries the outcome; an HBack of "2"
                // shows HBackRemark and skips the refresh.
                if (ClsPub.isStrNull(ds.Tables[0].Rows[0]["HBack"]) == "2")
                {
                    MessageBox.Show(ClsPub.isStrNull(ds.Tables[0].Rows[0]["HBackRemark"]));
                    return;
                }
                MessageBox.Show("同步单据成功！");
                // Display uses the dialog SQL here; if none has been set, the list stays
                // unchanged.
                Display();
            }
        }

    }

}
