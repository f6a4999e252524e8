/*
 * Bill-form helpers around the base-data pickers. They place the drop-down list under a text box,
 * keep a text box's ID tag in step with its text and fill the source-bill combo. They also
 * recalculate amount columns in a grid row, pull supplier prices and header warehouses into grid
 * rows, and let the user pick a date for a grid cell. The row calculations read and write cells by
 * column indexes the caller supplies. The column the user just edited is left as typed. Methods
 * that query through SQLHelper.ClsCN return without changes when the query yields no DataSet.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Pub_Class;

namespace BLL
{
    public static class ClsPub_BLL
    {
        //下拉列表的屏幕位置：文本框正下方
        public static void SetXY(Form oFrm, Panel oPanel, GroupBox oGroup, TextBox oTxt, ref int x, ref int y)
        {
            // (0, Height) in the text box's own coordinates is its bottom-left corner.
            // PointToScreen turns it into the absolute point where the list opens, whatever
            // containers the box sits in.
            Point oPoint = oTxt.PointToScreen(new Point(0, oTxt.Height));
            x = oPoint.X;
            y = oPoint.Y;
        }

        public static void SetXY(Form oFrm, Panel oPanel, TextBox oTxt, ref int x, ref int y)
        {
            SetXY(oFrm, oPanel, null, oTxt, ref x, ref y);
        }

        //文本清空时隐藏的内码归 0
        public static void Sub_ClearText(TextBox oTxt)
        {
            // Trim makes whitespace-only text count as empty; non-empty text leaves Tag alone.
            if (oTxt.Text.Trim() == "")
                oTxt.Tag = "0";
        }

        //各单据可选的源单类型
        public static void GetBillSource(string sModName, bool bRed, ComboBox cmb)
        {
            // Clearing first stops repeated calls from piling up items. 手工录入 is added last for
            // every module code, unknown ones included, so the combo is never empty.
            cmb.Items.Clear();
            switch (sModName)
            {
                case "1102":
                case "1601":
                    cmb.Items.Add("采购申请单");
                    break;
                case "1103":
                    cmb.Items.Add("采购订单");
                    break;
                case "1105":
                    cmb.Items.Add("收料通知单");
                    cmb.Items.Add("采购订单");
                    break;
                case "1106":
                case "1108":
                    cmb.Items.Add("采购入库单");
                    break;
            }
            cmb.Items.Add("手工录入");
        }

        //金额 = 数量 × 单价；改金额时反算单价
        public static void Sub_RowCount(DataGridView grd, int sRow, int sCol, int QtyCol, int PriceCol, int MoneyCol)
        {
            DataGridViewCellCollection oCells = grd.Rows[sRow].Cells;
            double dQty = ClsPub.isDoule(oCells[QtyCol].Value);
            // Example: with quantity 4, entering money 10 gives price 2.5 (rounded to 6 places).
            // Entering quantity or price instead gives money 4 × 2.5 = 10 (2 places). With zero
            // quantity, editing money leaves the price unchanged.
            if (sCol == MoneyCol)
            {
                if (dQty != 0)
                    oCells[PriceCol].Value = Math.Round(ClsPub.isDoule(oCells[MoneyCol].Value) / dQty, 6);
            }
            else
                oCells[MoneyCol].Value = Math.Round(dQty * ClsPub.isDoule(oCells[PriceCol].Value), 2);
        }

        //由所改的列反算单价，再推出其余各列：含税单价 = 单价×(1+税率%)，实际含税单价 = 含税单价×(1-折扣率%)，
        //价税合计 = 数量×实际含税单价，税额 = 价税合计-金额，本位币 = 原币×表头汇率(txtHExRate)
        public static void Sub_RowCount(DataGridView grd, int sRow, int sCol, int QtyCol, int PriceCol, int MoneyCol, int TaxRateCol, int TaxPriceCol, int DiscountRateCol, int RelTaxPriceCol, int TaxMoneyCol, int lineTotalCol, int lineTotalBBCol)
        {
            DataGridViewCellCollection oCells = grd.Rows[sRow].Cells;
            double dQty = ClsPub.isDoule(oCells[QtyCol].Value);
            // Both rates become multipliers: tax rate 13 gives 1.13, and discount rate 10 gives
            // 0.9.
            double dTax = 1 + ClsPub.isDoule(oCells[TaxRateCol].Value) / 100;
            double dDisc = 1 - ClsPub.isDoule(oCells[DiscountRateCol].Value) / 100;
            double dPrice = ClsPub.isDoule(oCells[PriceCol].Value);
            // The price is worked back from whichever column was edited. The zero checks skip
            // divisions by zero and keep the stored price. Editing quantity, tax rate or discount
            // rate also keeps the stored price, and only the columns below are recomputed.
            if (sCol == MoneyCol && dQty != 0)
                dPrice = ClsPub.isDoule(oCells[MoneyCol].Value) / dQty;
            else if (sCol == TaxPriceCol)
                dPrice = ClsPub.isDoule(oCells[TaxPriceCol].Value) / dTax;
            else if (sCol == RelTaxPriceCol && dDisc != 0)
                dPrice = ClsPub.isDoule(oCells[RelTaxPriceCol].Value) / dDisc / dTax;
            else if (sCol == lineTotalCol && dQty != 0 && dDisc != 0)
                dPrice = ClsPub.isDoule(oCells[lineTotalCol].Value) / dQty / dDisc / dTax;

            // The rate defaults to 1. It is read from the first control named txtHExRate found
            // anywhere in the owning form's control tree, and only when it parses to a positive
            // number.
            double dRate = 1;
            Form oFrm = grd.FindForm();
            Control[] oRateBox = oFrm == null ? new Control[0] : oFrm.Controls.Find("txtHExRate", true);
            if (oRateBox.Length > 0 && ClsPub.isDoule(oRateBox[0].Text) > 0)
                dRate = ClsPub.isDoule(oRateBox[0].Text);

            // An edited money or line-total cell keeps its typed value, so rounding in the
            // worked-back price cannot change it. Example: quantity 10, price 100, tax 13,
            // discount 10 gives money 1000, tax price 113 and real tax price 101.7. It also gives
            // line total 1017, tax 17 and base line total 1017 × rate.
            double dMoney = sCol == MoneyCol ? ClsPub.isDoule(oCells[MoneyCol].Value) : Math.Round(dQty * dPrice, 2);
            double dLineTotal = sCol == lineTotalCol ? ClsPub.isDoule(oCells[lineTotalCol].Value) : Math.Round(dQty * dPrice * dTax * dDisc, 2);
            Sub_SetCell(oCells, sCol, PriceCol, Math.Round(dPrice, 6));
            Sub_SetCell(oCells, sCol, MoneyCol, dMoney);
            Sub_SetCell(oCells, sCol, TaxPriceCol, Math.Round(dPrice * dTax, 6));
            Sub_SetCell(oCells, sCol, RelTaxPriceCol, Math.Round(dPrice * dTax * dDisc, 6));
            Sub_SetCell(oCells, sCol, lineTotalCol, dLineTotal);
            Sub_SetCell(oCells, sCol, TaxMoneyCol, Math.Round(dLineTotal - dMoney, 2));
            Sub_SetCell(oCells, sCol, lineTotalBBCol, Math.Round(dLineTotal * dRate, 2));
            //发票的本位币金额列不在参数中，按列标题找
            foreach (DataGridViewColumn oCol in grd.Columns)
                if (oCol.HeaderText == "本位币金额")
                    Sub_SetCell(oCells, sCol, oCol.Index, Math.Round(dMoney * dRate, 2));
        }

        //所改的列保留用户输入
        private static void Sub_SetCell(DataGridViewCellCollection oCells, int sCol, int iCol, double dValue)
        {
            if (iCol != sCol)
                oCells[iCol].Value = dValue;
        }

        //供应商在该日期有效的物料价格及税率；没有价格时不改
        public static void SetGridMaterProPrice(long lSupID, DateTime dDate, int QtyCol, DataGridView grd, int sRow, int MaterIDCol, int PriceCol, int TaxRateCol)
        {
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            // Several price records can cover the date. Sorting by HBeginDate descending makes row
            // 0 the one that started most recently. dDate.Date drops the time of day before the
            // comparison.
            DataSet Ds = oCn.RunProcReturn("select HPrice,HTaxRate from Gy_MatePriceSup where HSupID=@s and HMaterID=@m and HBeginDate<=@d and HEndDate>=@d order by HBeginDate desc", "Gy_MatePriceSup",
                ref ClsPub.sExeReturnInfo, oCn.Par("@s", lSupID), oCn.Par("@m", ClsPub.isLong(grd.Rows[sRow].Cells[MaterIDCol].Value)), oCn.Par("@d", dDate.Date));
            if (Ds == null || Ds.Tables[0].Rows.Count == 0)
                return;
            // Only price and tax rate are written; the money columns are not recalculated here.
            grd.Rows[sRow].Cells[PriceCol].Value = ClsPub.isDoule(Ds.Tables[0].Rows[0]["HPrice"]);
            grd.Rows[sRow].Cells[TaxRateCol].Value = ClsPub.isDoule(Ds.Tables[0].Rows[0]["HTaxRate"]);
        }

        //表头仓库带到每一有物料的行
        public static void SetGridWarehouse(long lWHID, DataGridView grd, int MaterIDCol, int WHIDCol, int WHNameCol, int WHNumberCol)
        {
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            DataSet Ds = oCn.RunProcReturn("select HNumber,HName from Gy_Warehouse where HItemID=@id", "Gy_Warehouse", ref ClsPub.sExeReturnInfo, oCn.Par("@id", lWHID));
            // If the query fails nothing changes. If the ID matches no warehouse, the ID is still
            // written and the name and code are blanked.
            if (Ds == null)
                return;
            DataRow oRow = Ds.Tables[0].Rows.Count == 0 ? null : Ds.Tables[0].Rows[0];
            foreach (DataGridViewRow oGrdRow in grd.Rows)
            {
                // Rows whose material ID reads as 0 are skipped.
                if (ClsPub.isLong(oGrdRow.Cells[MaterIDCol].Value) == 0)
                    continue;
                oGrdRow.Cells[WHIDCol].Value = lWHID.ToString();
                oGrdRow.Cells[WHNameCol].Value = oRow == null ? "" : ClsPub.isStrNull(oRow["HName"]);
                oGrdRow.Cells[WHNumberCol].Value = oRow == null ? "" : ClsPub.isStrNull(oRow["HNumber"]);
            }
        }

        //接口仓库与本地仓库同表
        public static void SetGridWarehouse_IF(long lWHID, DataGridView grd, int MaterIDCol, int WHIDCol, int WHNameCol, int WHNumberCol)
        {
            SetGridWarehouse(lWHID, grd, MaterIDCol, WHIDCol, WHNameCol, WHNumberCol);
        }

        //日历选日期，取消不改
        public static void Sub_SelectDate(DataGridView grd, int sRow, int DateCol)
        {
            using (Form oFrm = new Form())
            {
                MonthCalendar oCal = new MonthCalendar { Name = "calDate", MaxSelectionCount = 1 };
                DateTime dDate = ClsPub.isDate(grd.Rows[sRow].Cells[DateCol].Value);
                // Only a year after 1900 is taken as a stored date; otherwise the calendar opens
                // on its default date.
                if (dDate.Year > 1900)
                    oCal.SetDate(dDate);
                // Setting DialogResult closes the modal form, so clicking a date picks it and
                // closes at once. KeyPreview lets Enter and Escape do the same, since this form
                // has no accept or cancel button.
                oCal.DateSelected += (s, e) => { oFrm.DialogResult = DialogResult.OK; };
                oFrm.Text = "选择日期";
                oFrm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                oFrm.StartPosition = FormStartPosition.CenterScreen;
                oFrm.KeyPreview = true;
                oFrm.KeyDown += (s, e) =>
                {
                    if (e.KeyCode == Keys.Enter) oFrm.DialogResult = DialogResult.OK;
                    if (e.KeyCode == Keys.Escape) oFrm.DialogResult = DialogResult.Cancel;
                };
                oFrm.Controls.Add(oCal);
                //窗口随日历排好后的大小而定，整月可见
                oFrm.AutoSize = true;
                oFrm.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                if (oFrm.ShowDialog() == DialogResult.OK)
                    grd.Rows[sRow].Cells[DateCol].Value = oCal.SelectionStart.ToShortDateString();
            }
        }
    }
}
