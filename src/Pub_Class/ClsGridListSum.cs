/*
 * Keeps a one-row sum grid aligned under a main grid and fills chosen columns with totals. The
 * caller sets ogrdMain and oGridsum, calls BuildTotalCols to pick the columns, calls SetGridsum to
 * match layout and create the sum row, and then calls Total or TotalAll. Sub_Total does nothing
 * until SetGridsum has added the row, so that call order matters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pub_Class
{
    /// <summary>
    /// 合计行: oGridsum(一行)跟随ogrdMain的列, 显示合计列的和
    /// </summary>
    public class ClsGridListSum
    {
        public DataGridView ogrdMain;
        public DataGridView oGridsum;
        /// <summary>
        /// These are column indexes in ogrdMain. The same indexes address oGridsum because
        /// SetGridsum gives both grids equal column counts.
        /// </summary>
        public List<int> SumColList = new List<int>();   //合计列的列号

        /// <summary>
        /// 按列名记下合计列(空名略过)
        /// </summary>
        public void BuildTotalCols(string[] sCols)
        {
            // A fresh list means each call replaces the previous choice instead of adding to it.
            SumColList = new List<int>();
            // Names are trimmed and compared ignoring case, against both the column Name and the
            // DataPropertyName. Blank names match nothing. A name listed twice adds its index
            // twice, which only rewrites the same total. For example, {"hqty", " "} adds just the
            // index of the column named HQty.
            foreach (string s in sCols)
                foreach (DataGridViewColumn oCol in ogrdMain.Columns)
                    if (s.Trim() != "" && (string.Equals(oCol.Name, s.Trim(), StringComparison.OrdinalIgnoreCase)
                        || string.Equals(oCol.DataPropertyName, s.Trim(), StringComparison.OrdinalIgnoreCase)))
                        SumColList.Add(oCol.Index);
        }

        /// <summary>
        /// 合计表格与主表格同列、同宽、同显示, 一行, 同水平位置
        /// </summary>
        public void SetGridsum()
        {
            oGridsum.ColumnHeadersVisible = false;
            oGridsum.AllowUserToAddRows = false;
            oGridsum.RowHeadersVisible = ogrdMain.RowHeadersVisible;
            oGridsum.RowHeadersWidth = ogrdMain.RowHeadersWidth;
            // Columns are reset only when the counts differ, because Rows.Clear also removes the
            // sum row and its values. Unchanged grids keep their totals across calls.
            if (oGridsum.ColumnCount != ogrdMain.ColumnCount)
            {
                oGridsum.Rows.Clear();
                oGridsum.ColumnCount = ogrdMain.ColumnCount;
            }
            // Width, visibility and freezing are copied on every call, so after a column resize in
            // the main grid this method must run again to keep the sum cells under their columns.
            for (int i = 0; i < ogrdMain.ColumnCount; i++)
            {
                oGridsum.Columns[i].Width = ogrdMain.Columns[i].Width;
                oGridsum.Columns[i].Visible = ogrdMain.Columns[i].Visible;
                oGridsum.Columns[i].Frozen = ogrdMain.Columns[i].Frozen;
            }
            // The single sum row can only be added once columns exist. An empty main grid
            // therefore leaves no row, and totals are skipped.
            if (oGridsum.RowCount == 0 && oGridsum.ColumnCount > 0) oGridsum.Rows.Add();
            // Copying the scroll offset keeps the sum cells under their columns after the main
            // grid scrolls horizontally.
            oGridsum.HorizontalScrollingOffset = ogrdMain.HorizontalScrollingOffset;
        }

        /// <summary>
        /// 选中多行时合计选中行(分组), 否则合计全部
        /// </summary>
        public void Total()
        {
            // SelectedRows counts only whole-row selections. One selected row, or a selection made
            // only of cells, falls back to totalling every row.
            List<DataGridViewRow> oRows = new List<DataGridViewRow>();
            foreach (DataGridViewRow oRow in ogrdMain.SelectedRows) oRows.Add(oRow);
            if (oRows.Count > 1)
                Sub_Total(oRows);
            else
                TotalAll();
        }

        /// <summary>
        /// Totals every row of ogrdMain, including the new-row placeholder when that grid shows
        /// one.
        /// </summary>
        public void TotalAll()
        {
            List<DataGridViewRow> oRows = new List<DataGridViewRow>();
            foreach (DataGridViewRow oRow in ogrdMain.Rows) oRows.Add(oRow);
            Sub_Total(oRows);
        }

        private void Sub_Total(List<DataGridViewRow> oRows)
        {
            // This returns without a sum row, which exists only after SetGridsum has added it.
            if (oGridsum.RowCount == 0) return;
            foreach (int iCol in SumColList)
            {
                decimal dSum = 0;
                foreach (DataGridViewRow oRow in oRows)
                    dSum += (decimal)ClsPub.isDoule(oRow.Cells[iCol].Value);
                // Decimal rounding to six places uses round-half-to-even, and the format drops
                // trailing zeros. For example, 1.5 + 2.25 shows "3.75", 10 shows "10", and
                // 0.0000015 shows "0.000002". The cell stores text, not a number.
                oGridsum.Rows[0].Cells[iCol].Value = Math.Round(dSum, 6).ToString("0.######");
            }
        }
    }
}
