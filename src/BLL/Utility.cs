/*
 * Copies DataGridView rows into a GridppReport's detail recordset, one record per row, writing
 * each cell's formatted text to the report field named after its column. The FillRecordToReport
 * overloads keep only rows whose key column holds a real value, while FillRecordToReport_FstRow
 * adds a single chosen row.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Pub_Class;

namespace BLL
{
    public static class Utility
    {
        //每个关键列非空(非 0)的表格行一条明细；字段名取列的 DataPropertyName（列表）或 HeaderText（单据）
        public static void FillRecordToReport(gregn6Lib.GridppReport oReport, DataGridView grd, DataTable dt, int iKeyCol)
        {
            // The new-row placeholder is skipped, as is any row whose key cell is blank or numeric
            // zero.
            foreach (DataGridViewRow oRow in grd.Rows)
                if (!oRow.IsNewRow && Fun_IsKey(oRow.Cells[iKeyCol].Value))
                    Sub_AddRecord(oReport, grd, oRow);
        }

        //同上，第三个参数为打印用的隐藏表格（不用）
        public static void FillRecordToReport(gregn6Lib.GridppReport oReport, DataGridView grd, DataGridView grdPrint, int iKeyCol)
        {
            FillRecordToReport(oReport, grd, (DataTable)null, iKeyCol);
        }

        //列表打印：只第 iRow 行一条记录（表头由 BeforePostRecord 取同一行）
        public static void FillRecordToReport_FstRow(gregn6Lib.GridppReport oReport, DataGridView grd, DataTable dt, int iMainCol, int iRow)
        {
            // An index outside the grid adds no record and raises no error.
            if (iRow >= 0 && iRow < grd.Rows.Count)
                Sub_AddRecord(oReport, grd, grd.Rows[iRow]);
        }

        private static bool Fun_IsKey(object oValue)
        {
            string s = ClsPub.isStrNull(oValue).Trim();
            double d;
            // For example, "A01" counts as a key, while "0", "0.00" and a blank or null cell do
            // not.
            return s != "" && !(double.TryParse(s, out d) && d == 0);
        }

        private static string Fun_FieldName(DataGridViewColumn oCol)
        {
            // DataPropertyName is preferred, with HeaderText as the fallback. A column whose
            // chosen name trims to empty is left out of the record.
            return (oCol.DataPropertyName != "" ? oCol.DataPropertyName : oCol.HeaderText).Trim();
        }

        //一行一条记录：Append，逐字段赋值（同名列取第一列），Post
        private static void Sub_AddRecord(gregn6Lib.GridppReport oReport, DataGridView grd, DataGridViewRow oRow)
        {
            // Field names already written are remembered, so when two columns map to one field,
            // the leftmost column's value is kept.
            List<string> oDone = new List<string>();
            oReport.DetailGrid.Recordset.Append();
            foreach (DataGridViewColumn oCol in grd.Columns)
                if (Fun_FieldName(oCol) != "" && !oDone.Contains(Fun_FieldName(oCol)))
                {
                    oDone.Add(Fun_FieldName(oCol));
                    // FormattedValue is used, so the report receives the text as shown in the grid
                    // rather than the raw cell value.
                    oReport.FieldByName(Fun_FieldName(oCol)).AsString = ClsPub.isStrNull(oRow.Cells[oCol.Index].FormattedValue);
                }
            oReport.DetailGrid.Recordset.Post();
        }
    }
}
