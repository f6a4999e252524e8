/*
 * Adds bill-editing state to the inherited main and totals grids (row-number column, bulk-fill
 * lock, last current cell, editable columns), sets the main grid's text black or red, and scrolls
 * the totals grid with it.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Pub_Class
{
    /// <summary>
    /// 单据表格的合计行及其状态(可编辑列、序号列、批量填充锁、离开的单元格)
    /// </summary>
    public class ClsGridViewSum : ClsGridListSum
    {
        public int NoCol;                                  //序号列
        public bool Changelock;                            //批量填充时不刷新合计
        public bool EditStatus;
        public Cell OldCell = new Cell();                  //最后的当前单元格
        public List<int> EditColList = new List<int>();    //可编辑列

        public void SetGridMain()
        {
            ogrdMain.DefaultCellStyle.ForeColor = Color.Black;
        }

        //红字单据
        public void SetGridRedMain()
        {
            ogrdMain.DefaultCellStyle.ForeColor = Color.Red;
        }

        public void DisplayCurRow()
        {
            // Copies the main grid's offset as it is now, so call it after the main grid scrolls;
            // a totals grid with no columns is skipped.
            if (oGridsum.ColumnCount > 0) oGridsum.HorizontalScrollingOffset = ogrdMain.HorizontalScrollingOffset;
        }
    }
}
