/*
 * Static helpers behind bill, list and report grids. A bill grid is set up in two steps:
 * initGridFst resets it, and initGridLast, called later, hands editable and summed column numbers
 * to a ClsGridViewSum and refreshes its total row. AddRow, DelRow and SetSumGrid then keep row
 * numbers and totals in step. Column widths are kept per key in a text file under AppPath. State
 * checks read the bill object's omodel field by reflection and pass it to ClsBillRule.
 * Fun_AllowYearPeriod looks the bill date up in Gy_Period.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;

namespace DBUtility
{
    /// <summary>
    /// 单据、列表、报表表格的公用方法; 单据状态与会计期间检查
    /// </summary>
    public static class Xt_BaseBillFun
    {
        /// <summary>
        /// Number of blank rows initGridFst adds; users cannot add rows themselves, because
        /// AllowUserToAddRows is turned off.
        /// </summary>
        private const int BlankRows = 50;   //新单据表格预留空行数

        #region 单据表格
        /// <summary>
        /// 单据表格第一步: 清空行, 预留空行, 可编辑(由AllowEdit控制), 加载保存的列宽和隐藏列
        /// </summary>
        public static void initGridFst(DataGridView grd, string sKey)
        {
            // Existing rows are cleared before the blank rows are added, so calling this again
            // gives a fresh 50-row grid.
            grd.Rows.Clear();
            grd.ReadOnly = false;
            grd.AllowUserToAddRows = false;
            grd.AllowUserToDeleteRows = false;
            grd.SelectionMode = DataGridViewSelectionMode.CellSelect;
            // Sorting is disabled, so row order and the numbers written by Sub_SetRowNo stay as
            // entered.
            foreach (DataGridViewColumn oCol in grd.Columns)
                oCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            grd.Rows.Add(BlankRows);
            // Saved widths are applied first, then ClsPub.HideGridView applies the hidden-column
            // settings for the same key.
            GetGrid(grd, sKey);
            ClsPub.HideGridView(grd, sKey, ClsPub.AppPath);
        }

        /// <summary>
        /// 单据表格最后一步: 记下可编辑列和合计列(逗号分隔的列号), 编序号, 刷新合计行
        /// </summary>
        public static void initGridLast(string sEditCols, string sSumCols, ClsGridViewSum oSumGrid)
        {
            // AllowEdit reads EditColList, so an empty sEditCols leaves every column blocked for
            // editing.
            oSumGrid.EditColList = Fun_ColList(sEditCols);
            oSumGrid.SumColList = Fun_ColList(sSumCols);
            Sub_SetRowNo(oSumGrid);
            SetSumGrid(oSumGrid);
        }

        private static List<int> Fun_ColList(string sCols)
        {
            List<int> oList = new List<int>();
            // Splits on commas and drops empty parts; e.g. "3,5,,8" yields three entries.
            foreach (string s in sCols.Split(','))
                if (s.Trim() != "") oList.Add(ClsPub.isInt(s));
            return oList;
        }

        private static void Sub_SetRowNo(ClsGridViewSum oSumGrid)
        {
            DataGridView grd = oSumGrid.ogrdMain;
            // Writes 1-based numbers into NoCol of every row, blank ones included, which is why it
            // runs again after each insert or delete.
            for (int i = 0; i < grd.RowCount; i++)
                grd.Rows[i].Cells[oSumGrid.NoCol].Value = (i + 1).ToString();
        }

        /// <summary>
        /// 返回true表示不允许编辑(浏览状态或非可编辑列)
        /// </summary>
        public static bool AllowEdit(bool bGrdStatus, ClsGridViewSum oSumGrid, int iCol)
        {
            // Example: in edit mode, with EditColList holding 3 and 4, column 4 gives false
            // (editable), and column 6 gives true.
            return !bGrdStatus || !oSumGrid.EditColList.Contains(iCol);
        }

        public static bool IsNullRow(int iRow, int iKeyCol, DataGridView grd)
        {
            // A row counts as empty when its key column value parses to 0.
            return ClsPub.isLong(grd.Rows[iRow].Cells[iKeyCol].Value) == 0;
        }

        /// <summary>
        /// 合计行与表格对齐并重算合计; 批量填充(Changelock)时不做
        /// </summary>
        public static void SetSumGrid(ClsGridViewSum oSumGrid)
        {
            // OldCell is updated even when Changelock is set, so during bulk fills only the
            // recalculation is skipped.
            DataGridViewCell oCur = oSumGrid.ogrdMain.CurrentCell;
            if (oCur != null)
            {
                oSumGrid.OldCell.Row = oCur.RowIndex;
                oSumGrid.OldCell.Col = oCur.ColumnIndex;
            }
            if (oSumGrid.Changelock) return;
            oSumGrid.SetGridsum();
            oSumGrid.TotalAll();
        }

        /// <summary>
        /// 在当前行前插入空行(无当前行时加在最后)
        /// </summary>
        public static void AddRow(ClsGridViewSum oSumGrid)
        {
            DataGridView grd = oSumGrid.ogrdMain;
            // Rows.Insert puts the new row at the current index and pushes the current row down.
            if (grd.CurrentRow == null)
                grd.Rows.Add();
            else
                grd.Rows.Insert(grd.CurrentRow.Index, 1);
            Sub_SetRowNo(oSumGrid);
            SetSumGrid(oSumGrid);
        }

        public static void DelRow(ClsGridViewSum oSumGrid)
        {
            DataGridView grd = oSumGrid.ogrdMain;
            // Does nothing without a current row; otherwise only that one row is removed.
            if (grd.CurrentRow == null) return;
            grd.Rows.RemoveAt(grd.CurrentRow.Index);
            Sub_SetRowNo(oSumGrid);
            SetSumGrid(oSumGrid);
        }

        public static void SetDataGrid(DataGridView grd, int iRow1, int iCol1, int iRow2, int iCol2, string sValue)
        {
            // Both bounds are inclusive; e.g. rows 2..3 with columns 5..6 set four cells, and an
            // index out of range throws.
            for (int i = iRow1; i <= iRow2; i++)
                for (int j = iCol1; j <= iCol2; j++)
                    grd.Rows[i].Cells[j].Value = sValue;
        }

        /// <summary>
        /// 清空表头: 文本框清空且Tag="0"(未选), 日期为今天
        /// </summary>
        public static void Sub_ClearBill(Control oContainer)
        {
            // Recurses into child containers, so text boxes inside panels and group boxes are
            // cleared too.
            foreach (Control oCtl in oContainer.Controls)
            {
                if (oCtl is TextBox)
                {
                    oCtl.Text = "";
                    oCtl.Tag = "0";
                }
                else if (oCtl is DateTimePicker)
                    ((DateTimePicker)oCtl).Value = DateTime.Today;
                else if (oCtl.HasChildren)
                    Sub_ClearBill(oCtl);
            }
        }
        #endregion

        #region 列宽保存 (AppPath/GridLayout/<key>.width, 每行"列号=宽度")
        private static string Fun_WidthFile(string sKey)
        {
            return Path.Combine(Path.Combine(ClsPub.AppPath, "GridLayout"), sKey + ".width");
        }

        public static void SaveGrid(DataGridView grd, string sKey)
        {
            string sFile = Fun_WidthFile(sKey);
            // Creates the GridLayout folder on first save; CreateDirectory does nothing if it
            // already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(sFile));
            List<string> oLines = new List<string>();
            // Widths are stored by column index, not name, so reordering or inserting columns
            // moves saved widths onto other columns.
            for (int i = 0; i < grd.ColumnCount; i++)
                oLines.Add(i + "=" + grd.Columns[i].Width);
            File.WriteAllLines(sFile, oLines.ToArray());
        }

        public static void GetGrid(DataGridView grd, string sKey)
        {
            string sFile = Fun_WidthFile(sKey);
            if (!File.Exists(sFile)) return;
            foreach (string s in File.ReadAllLines(sFile))
            {
                string[] sPart = s.Split('=');
                // Malformed lines are skipped, and indexes past the current column count or
                // non-positive widths are ignored.
                if (sPart.Length != 2) continue;
                int i = ClsPub.isInt(sPart[0]);
                int iWidth = ClsPub.isInt(sPart[1]);
                if (i < grd.ColumnCount && iWidth > 0) grd.Columns[i].Width = iWidth;
            }
        }

        public static void DefaultGridView(DataGridView grd, string sKey)
        {
            string sFile = Fun_WidthFile(sKey);
            // After the file is deleted, the next GetGrid for this key changes nothing; all
            // columns are set to 100 now, and hidden-column settings are not touched.
            if (File.Exists(sFile)) File.Delete(sFile);
            foreach (DataGridViewColumn oCol in grd.Columns)
                oCol.Width = 100;
        }
        #endregion

        #region 列表、报表
        public static void initGridList(DataGridView grd, string sKey)
        {
            // List and report grids are read-only, with whole-row, multi-row selection; sKey is
            // not used here.
            grd.ReadOnly = true;
            grd.AllowUserToAddRows = false;
            grd.AllowUserToDeleteRows = false;
            grd.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grd.MultiSelect = true;
        }

        public static void initGridRpt(DataGridView grd, string sKey)
        {
            // Report grids get exactly the list grid settings.
            initGridList(grd, sKey);
        }

        public static void CancelFrozenCol(DataGridView grd)
        {
            // DisplayGrid only sets Frozen flags and never clears them, so call this first when
            // freezing a different number of columns.
            foreach (DataGridViewColumn oCol in grd.Columns)
                oCol.Frozen = false;
        }

        /// <summary>
        /// 绑定后: 隐藏内码列(英文列名), 应用保存的列宽和隐藏列, 冻结前iFrozenCol个可见列
        /// </summary>
        public static void DisplayGrid(DataGridView grd, string sKey, string sComplete, int iFrozenCol)
        {
            // Columns whose names start with an ASCII character are hidden before the saved widths
            // and hidden-column settings are applied.
            foreach (DataGridViewColumn oCol in grd.Columns)
                if (oCol.Name.Length > 0 && oCol.Name[0] < 128) oCol.Visible = false;
            GetGrid(grd, sKey);
            ClsPub.HideGridView(grd, sKey, ClsPub.AppPath);
            List<DataGridViewColumn> oCols = new List<DataGridViewColumn>();   //可见列，按显示顺序
            foreach (DataGridViewColumn oCol in grd.Columns)
                if (oCol.Visible) oCols.Add(oCol);
            // Sorted by DisplayIndex, because a frozen DataGridView column also freezes every
            // column displayed to its left.
            oCols.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
            // Clamped to the visible count; e.g. iFrozenCol 3 with only two visible columns
            // freezes the second, and 0 freezes nothing.
            int iFrozen = Math.Min(iFrozenCol, oCols.Count);
            if (iFrozen > 0) oCols[iFrozen - 1].Frozen = true;   //冻结该列及其左边各列
        }

        /// <summary>
        /// 按单据(iMainCol相同的行)交替白/橙底色, lBillCount返回单据张数
        /// </summary>
        public static void GraphLine(DataGridView grd, int iMainCol, int iSubCol, string sComplete, ref long lBillCount)
        {
            // Reports zero bills and colors nothing when iMainCol is negative.
            lBillCount = 0;
            if (iMainCol < 0) return;
            HashSet<string> oBills = new HashSet<string>();
            string sLast = null;
            // Starts true, so the first row's key change from null flips it, and the first bill is
            // white.
            bool bOrange = true;
            foreach (DataGridViewRow oRow in grd.Rows)
            {
                string sMain = ClsPub.isStrNull(oRow.Cells[iMainCol].Value);
                // The color flips on each key change between adjacent rows, while the set counts
                // distinct keys; e.g. keys A,A,B,A give White, White, Bisque, White and lBillCount
                // 2.
                if (sMain != sLast) bOrange = !bOrange;
                sLast = sMain;
                oBills.Add(sMain);
                oRow.DefaultCellStyle.BackColor = bOrange ? Color.Bisque : Color.White;
            }
            lBillCount = oBills.Count;
        }

        public static void GraphicsGrid(DataGridView grd)
        {
            // 单据分隔线由GraphicsRowGrid画, 底色由GraphLine设
        }

        /// <summary>
        /// 在iFromRow..iToRow中相邻两行单据不同处画分隔线
        /// </summary>
        public static void GraphicsRowGrid(DataGridView grd, int iFromRow, int iToRow, int iMainCol)
        {
            // At least two rows are needed for a boundary to exist.
            if (iMainCol < 0 || grd.RowCount < 2) return;
            // Drawn straight onto the control's surface, so the lines disappear at the next
            // repaint unless this is called again.
            using (Graphics g = grd.CreateGraphics())
            {
                // Clamped so i+1 stays in range, and iToRow is exclusive; e.g. 0..5 on a 10-row
                // grid compares pairs (0,1) through (4,5).
                for (int i = Math.Max(iFromRow, 0); i < Math.Min(iToRow, grd.RowCount - 1); i++)
                {
                    if (ClsPub.isStrNull(grd.Rows[i].Cells[iMainCol].Value) == ClsPub.isStrNull(grd.Rows[i + 1].Cells[iMainCol].Value)) continue;
                    // Rows scrolled out of view have zero height and are skipped.
                    Rectangle r = grd.GetRowDisplayRectangle(i, true);
                    if (r.Height > 0) g.DrawLine(Pens.SteelBlue, r.Left, r.Bottom - 1, r.Right, r.Bottom - 1);
                }
            }
        }

        /// <summary>
        /// 按列名(或绑定字段、标题)找列号, 不分大小写; 没有返回-1
        /// </summary>
        public static int Fun_GetCol(string sCol, DataGridView grd)
        {
            // Name and DataPropertyName are tried on all columns before any header text, so a
            // header equal to another column's name never wins.
            foreach (DataGridViewColumn oCol in grd.Columns)
                if (string.Equals(oCol.Name, sCol, StringComparison.OrdinalIgnoreCase) || string.Equals(oCol.DataPropertyName, sCol, StringComparison.OrdinalIgnoreCase))
                    return oCol.Index;
            foreach (DataGridViewColumn oCol in grd.Columns)
                if (string.Equals(oCol.HeaderText, sCol, StringComparison.OrdinalIgnoreCase))
                    return oCol.Index;
            return -1;
        }

        /// <summary>
        /// 列表的公共附加条件(数据权限): 本系统不设数据权限, 条件不变
        /// </summary>
        public static void Sub_SQLWhere(ref string sWhere)
        {
        }
        #endregion

        #region 单据状态检查
        private static bool Fun_AllowState(object oBill, string sAction, ref string sErr)
        {
            // The bill object needs a public field named omodel holding a ClsBillMainModel;
            // without one, GetField returns null and the call fails.
            Model.ClsBillMainModel oModel = (Model.ClsBillMainModel)oBill.GetType().GetField("omodel").GetValue(oBill);
            // Each wrapper below only supplies an action name; the rules themselves come from
            // ClsBillRule.
            return DAL.ClsBillRule.Fun_AllowState(oModel, sAction, ref sErr);
        }

        public static bool Fun_AllowEditBill(object oBill, ref string sErr)
        {
            return Fun_AllowState(oBill, "Edit", ref sErr);
        }

        public static bool Fun_AllowDeleteBill(object oBill, ref string sErr)
        {
            return Fun_AllowState(oBill, "Delete", ref sErr);
        }

        public static bool Fun_AllowCheckBill(object oBill, ref string sErr)
        {
            return Fun_AllowState(oBill, "Check", ref sErr);
        }

        public static bool Fun_AllowAbandonCheckBill(object oBill, ref string sErr)
        {
            return Fun_AllowState(oBill, "AbandonCheck", ref sErr);
        }

        public static bool Fun_AllowCloseBill(object oBill, ref string sErr)
        {
            return Fun_AllowState(oBill, "Close", ref sErr);
        }

        public static bool Fun_AllowCancelBill(object oBill, ref string sErr)
        {
            // Passes the action name CancelClose.
            return Fun_AllowState(oBill, "CancelClose", ref sErr);
        }

        public static bool Fun_AllowCancelltionBill(object oBill, ref string sErr)
        {
            return Fun_AllowState(oBill, "Cancelltion", ref sErr);
        }

        public static bool Fun_AllowAbandonCancelltionBill(object oBill, ref string sErr)
        {
            return Fun_AllowState(oBill, "AbandonCancelltion", ref sErr);
        }

        /// <summary>
        /// 单据日期所在的会计年度、期间; 期间未定义或已结账时不允许
        /// </summary>
        public static bool Fun_AllowYearPeriod(DateTime dDate, ref int iYear, ref int iPeriod, ref string sErr)
        {
            ClsCN oCn = new ClsCN();
            // Passes the date without its time part and takes the first period whose begin and end
            // dates enclose it.
            DataSet ds = oCn.RunProcReturn("select HYear,HPeriod,HClosed from Gy_Period where HBeginDate<=@d and HEndDate>=@d",
                "Gy_Period", ref sErr, oCn.Par("@d", dDate.Date));
            // A failed query returns false, with RunProcReturn's message in sErr.
            if (ds == null) return false;
            if (ds.Tables[0].Rows.Count == 0)
            {
                sErr = "单据日期" + dDate.ToShortDateString() + "不在任何会计期间内，请先设置会计期间！";
                return false;
            }
            DataRow oRow = ds.Tables[0].Rows[0];
            // Year and period are set before the closed check, so callers receive them even when a
            // closed period returns false.
            iYear = ClsPub.isInt(oRow["HYear"]);
            iPeriod = ClsPub.isInt(oRow["HPeriod"]);
            // Any non-zero HClosed counts as closed.
            if (ClsPub.isInt(oRow["HClosed"]) != 0)
            {
                sErr = "单据日期" + dDate.ToShortDateString() + "所在的会计期间(" + iYear + "年第" + iPeriod + "期)已结账，不允许保存！";
                return false;
            }
            return true;
        }
        #endregion
    }
}
