/*
 * Shared machinery for choosing base-data records from a pop-up list. Fun_SQL or sMaterSQL
 * supplies a query, and Fun_Pick runs it against the database and shows Gy_SelectList. The
 * Sub_Set* helpers copy the chosen row into a text box, a grid row or a currency/rate pair. Every
 * query here returns HItemID plus columns aliased 代码 and 名称, and the setters index by those names,
 * so a new query must keep them. The public methods here open the full list with no filter and no
 * position; ClsBaseDownSelect reuses the same helpers for the positioned, filtered form.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Pub_Class;

namespace BLL
{
    //基础资料选择（弹出列表）；表头写 Text=名称、Tag=内码，报表写代码
    public class ClsBaseSelect
    {
        /// <summary>
        /// The left join keeps materials that have no unit, with their unit columns coming back
        /// null. SetGridByMater reads HUnitID, 单位代码 and 单位 by these aliases.
        /// </summary>
        internal const string sMaterSQL = "select m.HItemID,m.HNumber as 代码,m.HName as 名称,m.HModel as 规格型号,m.HUnitID,u.HNumber as 单位代码,u.HName as 单位 from Gy_Material m left join Gy_Unit u on u.HItemID=m.HUnitID order by m.HNumber";

        //基础资料表的选择语句：内码、代码、名称(+附加列)
        internal static string Fun_SQL(string sTable, string sExtCols)
        {
            // Example: Fun_SQL("Gy_Currency", ",HExchangeRate as 汇率") gives "select
            // HItemID,HNumber as 代码,HName as 名称,HExchangeRate as 汇率 from Gy_Currency order by
            // HNumber".
            return "select HItemID,HNumber as 代码,HName as 名称" + sExtCols + " from " + sTable + " order by HNumber";
        }

        //弹出选择，取消返回 null；bDown 时为按文本过滤的下拉列表
        internal static DataRow Fun_Pick(string sSQL, string sCaption, bool bDown, string sFilter, int x, int y)
        {
            DataSet Ds = new SQLHelper.ClsCN().RunProcReturn(sSQL, "Gy", ref ClsPub.sExeReturnInfo);
            // A failed query returns null just as a cancel does, so callers cannot tell the two
            // apart.
            if (Ds == null)
                return null;
            List<DataRow> oRows = bDown ? Gy_SelectList.PickAt(sCaption, Ds.Tables[0], sFilter, x, y) : Gy_SelectList.Pick(sCaption, Ds.Tables[0], false);
            // Only the first returned row is used, and an empty list counts as a cancel.
            return oRows == null || oRows.Count == 0 ? null : oRows[0];
        }

        //先写 Text 再写 Tag（TextChanged 会清 Tag）
        internal static void Sub_SetText(TextBox oTxt, DataRow oRow, bool bNumber)
        {
            if (oRow == null)
                return;
            // bNumber chooses whether Text shows the code or the name. Tag always gets the
            // internal ID either way.
            oTxt.Text = ClsPub.isStrNull(oRow[bNumber ? "代码" : "名称"]);
            oTxt.Tag = ClsPub.isStrNull(oRow["HItemID"]);
        }

        /// <summary>
        /// Writes ID, code and name into the three given columns of row sRow. A null row leaves the
        /// cells as they were.
        /// </summary>
        internal static void Sub_SetGrid(DataGridView grd, int sRow, DataRow oRow, int IDCol, int NumberCol, int NameCol)
        {
            if (oRow == null)
                return;
            grd.Rows[sRow].Cells[IDCol].Value = ClsPub.isStrNull(oRow["HItemID"]);
            grd.Rows[sRow].Cells[NumberCol].Value = ClsPub.isStrNull(oRow["代码"]);
            grd.Rows[sRow].Cells[NameCol].Value = ClsPub.isStrNull(oRow["名称"]);
        }

        internal static void Sub_SetCur(TextBox oTxt, TextBox oRate, DataRow oRow)
        {
            // Sub_SetText already ignores a null row, so the rate box is only touched when a row
            // was picked. The query must include the 汇率 alias, or the DataRow indexer throws.
            Sub_SetText(oTxt, oRow, false);
            if (oRow != null)
                oRate.Text = ClsPub.isDoule(oRow["汇率"]).ToString();
        }

        public static void SetTextBySupplier(TextBox oTxt)
        {
            Sub_SetText(oTxt, Fun_Pick(Fun_SQL("Gy_Supplier", ""), "供应商", false, "", 0, 0), false);
        }

        //报表：bNumber 为真时写供应商代码
        public static void SetTextBySupplier(TextBox oTxt, bool bNumber)
        {
            Sub_SetText(oTxt, Fun_Pick(Fun_SQL("Gy_Supplier", ""), "供应商", false, "", 0, 0), bNumber);
        }

        //报表：写物料代码
        public static void SetTextByMaterial(TextBox oTxt)
        {
            Sub_SetText(oTxt, Fun_Pick(sMaterSQL, "物料", false, "", 0, 0), true);
        }

        public static void SetTextByWarehouse(TextBox oTxt)
        {
            Sub_SetText(oTxt, Fun_Pick(Fun_SQL("Gy_Warehouse", ""), "仓库", false, "", 0, 0), false);
        }

        public static void SetTextByCur(TextBox oTxt, TextBox oRate)
        {
            Sub_SetCur(oTxt, oRate, Fun_Pick(Fun_SQL("Gy_Currency", ",HExchangeRate as 汇率"), "币别", false, "", 0, 0));
        }

        public static void SetTextByEmp(TextBox oTxt)
        {
            Sub_SetText(oTxt, Fun_Pick(Fun_SQL("Gy_Employee", ""), "职员", false, "", 0, 0), false);
        }

        public static void SetTextByDept(TextBox oTxt)
        {
            Sub_SetText(oTxt, Fun_Pick(Fun_SQL("Gy_Department", ""), "部门", false, "", 0, 0), false);
        }

        public static void SetTextBySettleStyle(TextBox oTxt)
        {
            Sub_SetText(oTxt, Fun_Pick(Fun_SQL("Gy_SettleStyle", ""), "结算方式", false, "", 0, 0), false);
        }

        public static void SetTextByPoStockStyle(TextBox oTxt)
        {
            Sub_SetText(oTxt, Fun_Pick(Fun_SQL("Gy_PoStockStyle", ""), "采购方式", false, "", 0, 0), false);
        }

        public static void SetGridByUnit(DataGridView grd, int sRow, int UnitIDCol, int UnitNumberCol, int UnitNameCol)
        {
            Sub_SetGrid(grd, sRow, Fun_Pick(Fun_SQL("Gy_Unit", ""), "计量单位", false, "", 0, 0), UnitIDCol, UnitNumberCol, UnitNameCol);
        }

        public static void SetGridByWareHouse(DataGridView grd, int sRow, int WHIDCol, int WHNumberCol, int WHNameCol)
        {
            Sub_SetGrid(grd, sRow, Fun_Pick(Fun_SQL("Gy_Warehouse", ""), "仓库", false, "", 0, 0), WHIDCol, WHNumberCol, WHNameCol);
        }

        /// <summary>
        /// Same as SetGridByWareHouse; only the capitalisation of the name differs.
        /// </summary>
        public static void SetGridByWarehouse(DataGridView grd, int sRow, int WHIDCol, int WHNumberCol, int WHNameCol)
        {
            SetGridByWareHouse(grd, sRow, WHIDCol, WHNumberCol, WHNameCol);
        }

        //物料及其计量单位写入当前行
        public static void SetGridByMater(DataGridView grd, int sRow, int MaterIDCol, int MaterNumberCol, int MaterNameCol, int MaterModelCol, int UnitIDCol, int UnitNumberCol, int UnitNameCol)
        {
            DataRow oRow = Fun_Pick(sMaterSQL, "物料", false, "", 0, 0);
            // Returning here, before any cell is written, keeps the whole row intact on a cancel.
            if (oRow == null)
                return;
            Sub_SetGrid(grd, sRow, oRow, MaterIDCol, MaterNumberCol, MaterNameCol);
            grd.Rows[sRow].Cells[MaterModelCol].Value = ClsPub.isStrNull(oRow["规格型号"]);
            grd.Rows[sRow].Cells[UnitIDCol].Value = ClsPub.isStrNull(oRow["HUnitID"]);
            grd.Rows[sRow].Cells[UnitNumberCol].Value = ClsPub.isStrNull(oRow["单位代码"]);
            grd.Rows[sRow].Cells[UnitNameCol].Value = ClsPub.isStrNull(oRow["单位"]);
        }
    }
}
