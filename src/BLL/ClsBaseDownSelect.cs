/*
 * Drop-down versions of the base-data pickers. Each public method builds a query through
 * ClsBaseSelect and opens the list at the screen point (x, y), filtered by the text box's current
 * text. The chosen row is then written back through ClsBaseSelect's setters. For the text-box
 * methods a cancelled or empty pick leaves the control as it was, because the setters return on a
 * null row.
 */
using System.Data;
using System.Windows.Forms;
using Pub_Class;

namespace BLL
{
    //下拉选择：回车时按文本框内容过滤，列表显示在 (x,y)；Esc 不改变
    public class ClsBaseDownSelect
    {
        /// <summary>
        /// Sends the table-based pickers to ClsBaseSelect.Fun_Pick with bDown set to true, so the
        /// list opens at (x, y) already filtered by oTxt.Text. sExtCols is pasted right after the
        /// name column, so it must start with a comma.
        /// </summary>
        private static DataRow Fun_Pick(string sTable, string sExtCols, string sCaption, TextBox oTxt, int x, int y)
        {
            return ClsBaseSelect.Fun_Pick(ClsBaseSelect.Fun_SQL(sTable, sExtCols), sCaption, true, oTxt.Text, x, y);
        }

        public static void SetTextBySupplier(TextBox oTxt, int x, int y)
        {
            ClsBaseSelect.Sub_SetText(oTxt, Fun_Pick("Gy_Supplier", "", "供应商", oTxt, x, y), false);
        }

        //报表：写供应商代码
        public static void SetTextBySupplierNum(TextBox oTxt, int x, int y)
        {
            ClsBaseSelect.Sub_SetText(oTxt, Fun_Pick("Gy_Supplier", "", "供应商", oTxt, x, y), true);
        }

        //报表：写物料代码
        public static void SetTextByMaterNum(TextBox oTxt, int x, int y)
        {
            // Uses the fixed material query instead of Fun_SQL, so the list also shows model and
            // unit columns.
            ClsBaseSelect.Sub_SetText(oTxt, ClsBaseSelect.Fun_Pick(ClsBaseSelect.sMaterSQL, "物料", true, oTxt.Text, x, y), true);
        }

        public static void SetTextBySettleStyle(TextBox oTxt, int x, int y)
        {
            ClsBaseSelect.Sub_SetText(oTxt, Fun_Pick("Gy_SettleStyle", "", "结算方式", oTxt, x, y), false);
        }

        public static void SetTextByPoStockStyle(TextBox oTxt, int x, int y)
        {
            ClsBaseSelect.Sub_SetText(oTxt, Fun_Pick("Gy_PoStockStyle", "", "采购方式", oTxt, x, y), false);
        }

        public static void SetTextByCurrency(TextBox oTxt, TextBox oRate, int x, int y)
        {
            // The extra column aliased 汇率 is what Sub_SetCur reads to fill oRate.
            ClsBaseSelect.Sub_SetCur(oTxt, oRate, Fun_Pick("Gy_Currency", ",HExchangeRate as 汇率", "币别", oTxt, x, y));
        }

        public static void SetTextByEmployee(TextBox oTxt, int x, int y)
        {
            ClsBaseSelect.Sub_SetText(oTxt, Fun_Pick("Gy_Employee", "", "职员", oTxt, x, y), false);
        }

        public static void SetTextByDepartment(TextBox oTxt, int x, int y)
        {
            ClsBaseSelect.Sub_SetText(oTxt, Fun_Pick("Gy_Department", "", "部门", oTxt, x, y), false);
        }

        public static void SetTextByDept(TextBox oTxt, int x, int y)
        {
            SetTextByDepartment(oTxt, x, y);
        }

        public static void SetTextByWarehouse(TextBox oTxt, int x, int y)
        {
            ClsBaseSelect.Sub_SetText(oTxt, Fun_Pick("Gy_Warehouse", "", "仓库", oTxt, x, y), false);
        }

        //只写物料内码，调用方据此补其余列；未选中写 0
        public static void SetGridByMater(DataGridView grd, string sText, int sRow, int MaterIDCol, int x, int y)
        {
            DataRow oRow = ClsBaseSelect.Fun_Pick(ClsBaseSelect.sMaterSQL, "物料", true, sText, x, y);
            // Unlike the text-box setters, a cancelled pick here overwrites whatever ID the cell
            // already held.
            grd.Rows[sRow].Cells[MaterIDCol].Value = oRow == null ? "0" : ClsPub.isStrNull(oRow["HItemID"]);
        }
    }
}
