/*
 * Two static grid helpers. GetTotalCols picks the summable columns from a DataSet's first table.
 * DataToExcel writes a DataGridView's visible columns and rows to an .xls file through NPOI.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace DBUtility
{
    public static class Gy_BaseFun
    {
        /// <summary>
        /// 需要合计的列名(逗号分隔): 数值列, 除去内码列(英文列名)、单价和比率列
        /// </summary>
        public static string GetTotalCols(DataSet ds)
        {
            List<string> oCols = new List<string>();
            foreach (DataColumn oCol in ds.Tables[0].Columns)
            {
                Type t = oCol.DataType;
                bool bNum = t == typeof(decimal) || t == typeof(double) || t == typeof(float) || t == typeof(int) || t == typeof(long) || t == typeof(short);
                string s = oCol.ColumnName;
                // Only numeric columns whose names start with a non-ASCII character count, so
                // English ID columns drop out, along with names ending in 价 or containing 率; e.g.
                // int 数量 and decimal 金额 give "数量,金额", while HItemID and 单价 are left out.
                if (bNum && s.Length > 0 && s[0] >= 128 && !s.EndsWith("价") && !s.Contains("率"))
                    oCols.Add(s);
            }
            return string.Join(",", oCols.ToArray());
        }

        /// <summary>
        /// 表格的显示列和行写入用户选定的Excel文件(.xls)
        /// </summary>
        public static void DataToExcel(string sTitle, DataGridView grd)
        {
            SaveFileDialog oDlg = new SaveFileDialog();
            oDlg.Filter = "Excel文件(*.xls)|*.xls";
            oDlg.FileName = sTitle + ".xls";
            // Nothing is written if the dialog is cancelled.
            if (oDlg.ShowDialog() != DialogResult.OK) return;

            HSSFWorkbook oBook = new HSSFWorkbook();
            ISheet oSheet = oBook.CreateSheet(sTitle);
            IRow oHead = oSheet.CreateRow(0);
            // j counts only visible columns, so Excel cells stay contiguous when grid columns are
            // hidden.
            int j = 0;
            foreach (DataGridViewColumn oCol in grd.Columns)
                if (oCol.Visible) oHead.CreateCell(j++).SetCellValue(oCol.HeaderText);
            for (int i = 0; i < grd.RowCount; i++)
            {
                // Data rows start at index 1, under the header row.
                IRow oRow = oSheet.CreateRow(i + 1);
                j = 0;
                foreach (DataGridViewColumn oCol in grd.Columns)
                {
                    if (!oCol.Visible) continue;
                    object o = grd.Rows[i].Cells[oCol.Index].Value;
                    ICell oCell = oRow.CreateCell(j++);
                    // Numbers become numeric cells, dates become short-date text in the current
                    // culture, and everything else goes through ClsPub.isStrNull.
                    if (o is decimal || o is double || o is float || o is int || o is long || o is short)
                        oCell.SetCellValue(Convert.ToDouble(o));
                    else if (o is DateTime)
                        oCell.SetCellValue(((DateTime)o).ToShortDateString());
                    else
                        oCell.SetCellValue(Pub_Class.ClsPub.isStrNull(o));
                }
            }
            // FileMode.Create overwrites an existing file of the same name.
            using (FileStream fs = new FileStream(oDlg.FileName, FileMode.Create, FileAccess.Write))
                oBook.Write(fs);
            MessageBox.Show("已导出到 " + oDlg.FileName, "提示");
        }
    }
}
