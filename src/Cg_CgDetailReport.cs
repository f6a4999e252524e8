/*
 * A purchase detail report form: the user picks a date range and optional from/to supplier and
 * material codes, runs a stored procedure, and sees its first result table in grdMain with totals
 * in grdSum. A query never runs straight from a click. The query button, or Enter in any control,
 * enables timer1, and its tick turns the timer off, shows a wait window and calls Display. Load
 * must run before any query, because it hands both grids to oSumGrid, which the totalling methods
 * use. Print and preview load a fixed template and fill it from grdMain through report events.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

namespace DravaVel
{
    public partial class Cg_CgDetailReport : Form
    {
        /// <summary>
        /// Built anew by Sub_SetReport on each print or preview; null until then, and read by the
        /// report event handlers.
        /// </summary>
        gregn6Lib.GridppReport Report;
        public string ModName = "";
        /// <summary>
        /// Becomes both the window title and the caption label in SetFormCaption.
        /// </summary>
        public string ModCaption = "采购明细表"; 

        public Cg_CgDetailReport()
        {
            InitializeComponent();
        }

        //设置 grdMain 属性
        private void initGrid()
        {
            // Runs on load and again before each query, so every query starts from the base grid
            // setup for this form's Name.
            DBUtility.Xt_BaseBillFun.initGridRpt(this.grdMain, this.Name);
            this.grdMain.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;  
        }
         
        //找到固定列的序号
        private int Fun_GetCol(string sCol)
        {
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, this.grdMain);
        }

        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// Only arms timer1; the query itself runs on the next tick.
        /// </summary>
        private void cx_Click(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        private void SetFormCaption()
        {
            this.Text = this.ModCaption;
            this.lblCaption.Text = this.Text;
            this.initGrid();//设置grdMain属性
            this.initHeadCaption();//设置条件区数据
        }

        /// <summary>
        /// The grids must be handed to oSumGrid here, before any query, because TotalAll and Total
        /// work through those references.
        /// </summary>
        private void Frm_EasyReport_Load(object sender, EventArgs e)
        {
            this.SetFormCaption();
            oSumGrid.ogrdMain = this.grdMain;
            oSumGrid.oGridsum = this.grdSum;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Turning the timer off first makes one enable give exactly one query; left on, it
            // would re-query on every interval.
            this.timer1.Enabled = false;

            if (Fun_AllowQuery())
            {
                initGrid();

                DBUtility.Xt_Wait oWait = new DBUtility.Xt_Wait();
                // DoEvents lets the wait window paint before Display blocks the UI thread.
                oWait.Show();
                Application.DoEvents();

                this.Display();
                Application.DoEvents();

                oWait.Close();
                oWait.Dispose();
            }
        }

        private void Cg_CgDetailReport_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so Enter in any control starts a query. That includes
            // the code boxes, which also run their lookup on Enter.
            if (e.KeyValue == (int)Keys.Return)
                this.timer1.Enabled = true;
        }

        /// <summary>
        /// Restores the default column layout stored under this form's Name; bclk_Click saves the
        /// current one under the same key.
        /// </summary>
        private void mrlk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
        }

        private void bclk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        private void dy_Click(object sender, EventArgs e)
        {
            // Sub_SetReport must come first, since Report is null until it has run once.
            Sub_SetReport();
            Report.Print(true);
        }

        private void view_Click(object sender, EventArgs e)
        {
            //设置报表参数
            Sub_SetReport();
            Report.PrintPreview(true);
        }

        private void initHeadCaption()
        {
            // Default range is the 30 days up to today; a reload resets any dates the user chose.
            dtpHBDate.Value = DateTime.Today.AddDays(-30);
            dtpHEDate.Value = DateTime.Today;

        }

        private bool Fun_AllowQuery()
        {
            // Always true, so every tick runs a query.
            return true;

        }

        /// <summary>
        /// 显示数据 
        /// </summary>
        private void Display()
        {
            // Builds the six procedure arguments in a fixed order: start date, end date, from/to
            // supplier, from/to material. Each value goes in single quotes with inner quotes
            // doubled.
            SQLHelper.ClsCN o = new SQLHelper.ClsCN();
            DataSet ds = new DataSet();
            string strExec = "";
            //初始化参数
            strExec = strExec + ",'" + this.dtpHBDate.Value.ToShortDateString() + "'";
            strExec = strExec + ",'" + this.dtpHEDate.Value.ToShortDateString() + "'";
            strExec = strExec + ",'" + this.txtHBSupID.Text.Trim().Replace("'", "''") + "'";
            strExec = strExec + ",'" + this.txtHESupID.Text.Trim().Replace("'", "''") + "'";
            strExec = strExec + ",'" + this.txtHBMaterID.Text.Trim().Replace("'", "''") + "'";
            strExec = strExec + ",'" + this.txtHEMaterID.Text.Trim().Replace("'", "''") + "'";
             
            // Six pieces are always appended, so this always holds; Substring drops only the
            // leading comma.
            if(strExec.Trim().Length>0)
            {
                strExec = strExec.Substring(1, strExec.Length-1);
            }

            // On failure the call returns null, and the message it writes into sExeReturnInfo is
            // appended to the warning below.
            ds = o.RunProcReturn("exec h_p_Cg_CgDetailReport " + strExec, "Gy_Czygl", ref Pub_Class.ClsPub.sExeReturnInfo);

            if (ds == null)
            {
                MessageBox.Show("没有返回任何结果,尝试再次查询！" + Pub_Class.ClsPub.sExeReturnInfo);

            }
            else
            {

                // Only the first result table is shown; any later tables are ignored.
                grdMain.DataSource = ds.Tables[0].DefaultView;
                string t_sTotalCols = "";//需要合计的列的名称。
                // The columns to total come from the result set as one comma-separated string and
                // are registered with oSumGrid before layout and totals.
                t_sTotalCols = DBUtility.Gy_BaseFun.GetTotalCols(ds);
                string[] st_sTotalCols = t_sTotalCols.Split(Convert.ToChar(","));
                oSumGrid.BuildTotalCols(st_sTotalCols);
                // Layout is applied first, then the saved column widths, then totals, so the sum
                // row lines up with the final column widths.
                DBUtility.Xt_BaseBillFun.DisplayGrid(grdMain, this.Name, "是", 100);//'设置 grddata的行列宽度等属性
                DBUtility.Xt_BaseBillFun.GetGrid(this.grdMain, this.Name);
                this.TotalAll();

            }

        }

        //设置报表：固定模板，表头取查询条件，明细取网格
        private void Sub_SetReport()
        {
            // A fresh instance each time keeps the handlers from being added twice to the same
            // report.
            Report = new gregn6Lib.GridppReport();
            Report.LoadFromFile(Pub_Class.ClsPub.AppPath + "/Template/采购明细表.grf");
            Report.BeforePostRecord += ReportBeforePostRecord;
            Report.FetchRecord += ReportFetchRecordByDataTable;
        }

        private void ReportBeforePostRecord()
        {
            // Read when the report is produced, so the header shows the pickers' current dates,
            // which may differ from those of the last query.
            Report.FieldByName("开始日期").AsString = this.dtpHBDate.Value.ToShortDateString();
            Report.FieldByName("结束日期").AsString = this.dtpHEDate.Value.ToShortDateString();
        }

        private void ReportFetchRecordByDataTable()
        {
            // Fills report records from the rows in grdMain, passing an empty table and the index
            // of the 单据号 column.
            BLL.Utility.FillRecordToReport(Report, this.grdMain, new DataTable(), Fun_GetCol("单据号"));
        }

        private void yc_Click(object sender, EventArgs e)
        {
            // Exports grdMain to Excel, using the window title as the name.
            DBUtility.Gy_BaseFun.DataToExcel(this.Text, this.grdMain);  
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // timer2 starts enabled, so this runs once shortly after start and only switches it
            // off.
            this.timer2.Enabled = false; 
        }

        #region 合计方法
        /// <summary>
        /// Shared by TotalAll and Total; it works on the grids given to it in the Load handler.
        /// </summary>
        Pub_Class.ClsGridListSum oSumGrid = new Pub_Class.ClsGridListSum();//合计类 

        private void TotalAll()
        {
            // An empty result clears the sum row, so no earlier totals stay under an empty grid.
            if (this.grdMain.Rows.Count > 0 && this.grdMain.ColumnCount > 0)//如果有数据
            {
                oSumGrid.SetGridsum();
                oSumGrid.TotalAll(); //合计(全部)
            }
            else
                oSumGrid.oGridsum.Rows.Clear();
        }

        /// <summary>
        /// Run by F7 in grdMain for grouped totals; unlike TotalAll, it leaves the sum row as it is
        /// when the grid is empty.
        /// </summary>
        private void Total()
        {
            if (this.grdMain.Rows.Count > 0 && this.grdMain.ColumnCount > 0)//如果有数据
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total(); //合计N次(分组)
            }
        }
        #endregion

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
        }



        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {

        }

        private void grdMain_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Enter runs a supplier code lookup positioned from the box's place within pPic. If the
        /// end box is empty, its code and Tag are copied over, so a single code gives a
        /// one-supplier range.
        /// </summary>
        private void txtHBSupID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int x = 0, y = 0;
                BLL.ClsPub_BLL.SetXY(this, pPic, this.txtHBSupID, ref x, ref y);
                BLL.ClsBaseDownSelect.SetTextBySupplierNum(txtHBSupID, x, y);
                if (this.txtHESupID.Text.Trim() == "")
                {
                    this.txtHESupID.Tag = this.txtHBSupID.Tag;
                    this.txtHESupID.Text = this.txtHBSupID.Text;
                }
            }

        }

        /// <summary>
        /// The end box only runs its own lookup and never copies back to the start box.
        /// </summary>
        private void txtHESupID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int x = 0, y = 0;
                BLL.ClsPub_BLL.SetXY(this, pPic, this.txtHESupID, ref x, ref y);
                BLL.ClsBaseDownSelect.SetTextBySupplierNum(txtHESupID, x, y);
            }

        }

        /// <summary>
        /// Same as the supplier pair, using the material lookup.
        /// </summary>
        private void txtHBMaterID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int x = 0, y = 0;
                BLL.ClsPub_BLL.SetXY(this, pPic, this.txtHBMaterID, ref x, ref y);
                BLL.ClsBaseDownSelect.SetTextByMaterNum(txtHBMaterID, x, y);
                if (this.txtHEMaterID.Text.Trim() == "")
                {
                    this.txtHEMaterID.Tag = this.txtHBMaterID.Tag;
                    this.txtHEMaterID.Text = this.txtHBMaterID.Text;
                }
            }

        }

        private void txtHEMaterID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int x = 0, y = 0;
                BLL.ClsPub_BLL.SetXY(this, pPic, this.txtHEMaterID, ref x, ref y);
                BLL.ClsBaseDownSelect.SetTextByMaterNum(txtHEMaterID, x, y);
            }

        }


        private void grdMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F7)
            {
                this.Total();//合计
            }
        }


        /// <summary>
        /// Picker button: copies only Text, not Tag, to the end box, and only when that box is
        /// exactly empty, untrimmed.
        /// </summary>
        private void cmdHBSupID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextBySupplier(this.txtHBSupID, true);
            if (this.txtHESupID.Text == "")
            {
                this.txtHESupID.Text = this.txtHBSupID.Text;
            }
        }

        private void cmdHESupID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextBySupplier(this.txtHESupID, true);
        }

        /// <summary>
        /// Copies the picked material code to the end box when it is blank after trimming.
        /// </summary>
        private void cmdHBMaterID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByMaterial(this.txtHBMaterID);
            if (this.txtHEMaterID.Text.Trim() == "")
            {
                this.txtHEMaterID.Text = this.txtHBMaterID.Text;
            }
        }

        private void cmdHEMaterID_Click(object sender, EventArgs e)
        {
            BLL.ClsBaseSelect.SetTextByMaterial(this.txtHEMaterID);
        }

         
    }
}
