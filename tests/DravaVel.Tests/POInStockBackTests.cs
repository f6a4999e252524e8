using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Pub_Class;
using Xunit;
using static DravaVel.Tests.TestUtil;

namespace DravaVel.Tests
{
    public class POInStockBackTests
    {
        /// <summary>
        /// Grid column indexes copied from the form's own constants, so every cell lookup below
        /// reads by role, and a change to the form's column layout reaches the tests without
        /// editing them.
        /// </summary>
        private const int MatNo = Cg_POInStockBackBill.HMaterNumberCol, MatName = Cg_POInStockBackBill.HMaterNameCol, UnitNo = Cg_POInStockBackBill.HUnitNumberCol,
            UnitName = Cg_POInStockBackBill.HUnitNameCol, Qty = Cg_POInStockBackBill.HQtyCol, QtyMust = Cg_POInStockBackBill.HQtyMustCol,
            Price = Cg_POInStockBackBill.HPriceCol, Money = Cg_POInStockBackBill.HMoneyCol, TaxPrice = Cg_POInStockBackBill.HTaxPriceCol,
            TaxMoney = Cg_POInStockBackBill.HTaxMoneyCol, WHNo = Cg_POInStockBackBill.HWHNumberCol, WHName = Cg_POInStockBackBill.HWHNameCol,
            WHID = Cg_POInStockBackBill.HWHIDCol, OrderID = Cg_POInStockBackBill.HPOOrderInterIDCol, SourceID = Cg_POInStockBackBill.HSourceInterIDCol,
            SourceType = Cg_POInStockBackBill.HSourceBillTypeCol, SourceNo = Cg_POInStockBackBill.HSourceBillNoCol, UnitID = Cg_POInStockBackBill.HUnitIDCol,
            MatID = Cg_POInStockBackBill.HMaterIDCol;

        //退料通知单（数据层），一行退收料通知单第一行
        internal static long NewBack(string sBillNo, long lInStockID, double dQty)
        {
            // Bypasses the form: the header uses id 1 for supplier, department and currency with
            // rate 1, and the single line uses material, unit and warehouse 1.
            DAL.ClsCg_POInStockBackBill o = new DAL.ClsCg_POInStockBackBill();
            o.omodel.HBillNo = sBillNo;
            o.omodel.HDate = DateTime.Today;
            o.omodel.HSupID = 1;
            o.omodel.HDeptID = 1;
            o.omodel.HCurID = 1;
            o.omodel.HExRate = 1;
            // HSourceInterID, HSourceEntryID 1 and source type "1103" tie the line to the first
            // line of receipt lInStockID, which is what moves that receipt's linked quantity by
            // dQty.
            o.DetailColl.Add(new Model.ClsCg_POInStockBackBillSub { HEntryID = 1, HMaterID = 1, HUnitID = 1, HQty = dQty, HWHID = 1,
                HSourceInterID = lInStockID, HSourceEntryID = 1, HSourceBillType = "1103" });
            string s = "";
            // AddBill reports failure through s, which becomes the assertion message; HInterID is
            // read only after the add has succeeded.
            Assert.True(o.AddBill(ref s), s);
            return o.omodel.HInterID;
        }

        private static double ReturnedQty(long lInStockID)
        {
            return POInStockTests.ViewValue("h_v_IF_POInStockBillList", "关联数量", lInStockID);
        }

        [Fact]
        public void NewBill_SaveEditDelete()
        {
            Cg_POInStockBackBill f = TestUtil.Open<Cg_POInStockBackBill>();
            POInStockTests.FillHeader(f, "IBT-NEW");
            DataGridView g = Grid(f);
            g.Rows[0].Cells[MatID].Value = "2";
            g.Rows[0].Cells[UnitID].Value = "1";
            g.Rows[0].Cells[Qty].Value = "6";
            g.Rows[0].Cells[Price].Value = "0.2";
            // Row 0 is recomputed on the quantity column before saving, so the amount exists: 6 ×
            // 0.2 gives the 1.2 expected in HMoney below.
            TestUtil.Invoke(f, "Sub_RowCount", 0, Qty);
            TestUtil.Click(f, "bc");
            DataTable dt = TestUtil.Sql("select m.HMaker, s.HMaterID, s.HQty, s.HMoney from Cg_POInStockBackBillMain m join Cg_POInStockBackBillSub s on s.HInterID=m.HInterID where m.HBillNo='IBT-NEW'");
            // Maker, material id, quantity and amount from the stored line are joined into one
            // string so a single comparison covers all four.
            Assert.Equal("管理员/2/6/1.2", dt.Rows[0][0] + "/" + dt.Rows[0][1] + "/" + ClsPub.isDoule(dt.Rows[0][2]) + "/" + ClsPub.isDoule(dt.Rows[0][3]));
            // Only the material id 2 was typed, so finding M002 in the number cell shows the form
            // filled the number in from the id.
            Assert.Equal("M002/华东五金", g.Rows[0].Cells[MatNo].Value + "/" + Ctl<TextBox>(f, "txtHSupID").Text);
            Assert.Equal(ClsPub.Enum_BillStatus.brwBrowse, f.BillStatus);

            TestUtil.Click(f, "xg");
            g.Rows[0].Cells[Qty].Value = "3";
            TestUtil.Click(f, "bc");
            // The edit cycle changes only the quantity, and the stored line must then hold 3
            // instead of 6.
            Assert.Equal(3.0, ClsPub.isDoule(TestUtil.Sql("select s.HQty from Cg_POInStockBackBillSub s join Cg_POInStockBackBillMain m on m.HInterID=s.HInterID where m.HBillNo='IBT-NEW'").Rows[0][0]));

            // The reply is registered before the click so the delete confirmation is answered with
            // OK; BillID returning 0 then shows the main row is gone.
            TestUtil.Answer("确定要删除当前单据？", DialogResult.OK);
            TestUtil.Click(f, "sc");
            Assert.Equal(0, POInStockTests.BillID("Cg_POInStockBackBillMain", "IBT-NEW"));
            f.Close();
        }

        [Fact]
        public void Navigate_CheckCloseVoid_StateShownAfterEachStep()
        {
            // One checked receipt of 9 feeds two returns of 1 and 2, giving the navigation clicks
            // two neighbouring return notices, IBT-NAV1 before IBT-NAV2.
            long lIn = POInStockTests.NewInStock("IST-IB-NAV", 0, 9, true);
            NewBack("IBT-NAV1", lIn, 1);
            long lID = NewBack("IBT-NAV2", lIn, 2);
            Cg_POInStockBackBill f = OpenBill<Cg_POInStockBackBill>(lID);
            TextBox tNo = Ctl<TextBox>(f, "txtHBillNo");
            // The opened return shows its number, the name of warehouse 1 that NewBack stored, and
            // the receipt id as the line's source.
            Assert.Equal("IBT-NAV2/原料仓/" + lIn, tNo.Text + "/" + Grid(f).Rows[0].Cells[WHName].Value + "/" + Grid(f).Rows[0].Cells[SourceID].Value);
            TestUtil.Click(f, "syz");
            Assert.Equal("IBT-NAV1", tNo.Text);
            TestUtil.Click(f, "xyz");
            Assert.Equal("IBT-NAV2", tNo.Text);
            TestUtil.Click(f, "sz");
            // Other facts leave their own return notices in the same table, so the first and last
            // bill numbers are queried rather than fixed.
            Assert.Equal(TestUtil.Sql("select min(HBillNo) from Cg_POInStockBackBillMain").Rows[0][0], tNo.Text);
            TestUtil.Click(f, "mz");
            Assert.Equal(TestUtil.Sql("select max(HBillNo) from Cg_POInStockBackBillMain").Rows[0][0], tNo.Text);

            // Navigation left the form on the last bill; resetting HInterID and reshowing brings
            // it back to IBT-NAV2, so the state steps act on lID.
            f.BillOld.omodel.HInterID = lID;
            TestUtil.Invoke(f, "Sub_ShowBill");
            List<string> oStates = POInStockTests.StateSteps(f, "Cg_POInStockBackBillMain", lID);
            // Each entry holds the database checker, closer and voider, then the form's three
            // fields and whether pic1 is visible; the six entries match the six steps of
            // StateSteps in order.
            Assert.Equal(new List<string> { "管理员,,/管理员,,,True", "管理员,管理员,/管理员,管理员,,True", "管理员,,/管理员,,,True", ",,/,,,False",
                ",,管理员/,,管理员,True", ",,/,,,False" }, oStates);
            f.Close();
        }

        [Fact]
        public void PrintPreviewTemplate_HideColumns_Widths_Exit()
        {
            long lIn = POInStockTests.NewInStock("IST-IB-PRN", 0, 9, true);
            Cg_POInStockBackBill f = OpenBill<Cg_POInStockBackBill>(NewBack("IBT-PRN", lIn, 5));
            string sOut = ClsPub.AppPath + "/Template/1105退料通知单.grf.txt";
            // The output file is deleted first, so the read below can only succeed on text written
            // by this print.
            File.Delete(sOut);
            ChooseTemplate();
            TestUtil.Click(f, "dy");
            string sText = File.ReadAllText(sOut);
            Assert.Contains("单据号: IBT-PRN", sText);
            Assert.Contains("仓库: ", sText);
            Assert.Contains("M001", sText);
            string sPreview = Preview(f);
            Assert.StartsWith("预览", sPreview);
            Assert.Contains("单据号: IBT-PRN", sPreview);

            // The helper ends with the form disposed, which is why this fact does not close it.
            POInStockTests.TemplateHideWidthsExit(f, "1105退料通知单.grf", Cg_POInStockBackBill.HRemarkCol, MatName);
        }

        [Fact]
        public void HeaderPickers_ButtonAndEnter_WarehouseCopiedToLines()
        {
            Cg_POInStockBackBill f = TestUtil.Open<Cg_POInStockBackBill>();
            PickRows("海外电子");
            TestUtil.Click(f, "cmdHSupID");
            // Picking the supplier through its button also fills the currency and exchange rate,
            // which are checked in the same string.
            Assert.Equal("海外电子/3/美元/7.1", Ctl<TextBox>(f, "txtHSupID").Text + "/" + Ctl<TextBox>(f, "txtHSupID").Tag + "/"
                + Ctl<TextBox>(f, "txtHCurID").Text + "/" + Ctl<TextBox>(f, "txtHExRate").Text);
            string[][] aButtons = { new[] { "cmdHCurID", "txtHCurID", "人民币", "1" }, new[] { "cmdHEmpID", "txtHEmpID", "李四", "2" },
                new[] { "cmdHMangerID", "txtHManagerID", "王五", "3" }, new[] { "cmdHDeptID", "txtHDeptID", "生产部", "2" } };
            foreach (string[] a in aButtons)
            {
                PickRows(a[2]);
                TestUtil.Click(f, a[0]);
                Assert.Equal(a[2] + "/" + a[3], Ctl<TextBox>(f, a[1]).Text + "/" + Ctl<TextBox>(f, a[1]).Tag);
            }
            // Each entry is the text box, a partial text typed into it, and the expected name and
            // id once that box's KeyDown handler has processed Return.
            string[][] aEnter = { new[] { "txtHSupID", "南方", "南方塑胶", "2" }, new[] { "txtHWHID", "成品", "成品仓", "2" }, new[] { "txtHEmpID", "张", "张三", "1" },
                new[] { "txtHManagerID", "E02", "李四", "2" }, new[] { "txtHDeptID", "采购", "采购部", "1" }, new[] { "txtHCurID", "美", "美元", "2" } };
            foreach (string[] a in aEnter)
            {
                TextBox t = Ctl<TextBox>(f, a[0]);
                t.Text = a[1];
                TestUtil.Invoke(f, a[0] + "_KeyDown", t, new KeyEventArgs(Keys.Return));
                Assert.Equal(a[2] + "/" + a[3], t.Text + "/" + t.Tag);
            }

            // Rows 0 and 2 get a material and row 1 stays blank; the expected string shows the
            // header warehouse 2/W02 copied only to the lines that have a material.
            DataGridView g = Grid(f);
            g.Rows[0].Cells[MatID].Value = "1";
            g.Rows[2].Cells[MatID].Value = "2";
            PickRows("成品仓");
            TestUtil.Click(f, "cmdHWHID");
            string sLines = "";
            for (int i = 0; i < 3; i++)
                sLines += g.Rows[i].Cells[WHID].Value + "/" + g.Rows[i].Cells[WHNo].Value + "/" + g.Rows[i].Cells[WHName].Value + "|";
            Assert.Equal("2/W02/成品仓|//|2/W02/成品仓|", sLines);
            f.Close();
        }

        [Fact]
        public void Lines_F7MultiSelectAndEnterLookups_AmountsFollowQuantityAndPrice()
        {
            Cg_POInStockBackBill f = TestUtil.Open<Cg_POInStockBackBill>();
            DataGridView g = Grid(f);
            DataGridViewTextBoxEditingControl oEdit = new DataGridViewTextBoxEditingControl();
            oEdit.Text = "M00";
            PickRows("M002", "M003");
            // With two rows picked for one F7 on row 0, row 0 and the row after it are filled,
            // each with its unit name and a quantity of 1.
            TestUtil.Invoke(f, "Sub_GridKey", (int)Keys.F7, 0, MatNo, oEdit);
            Assert.Equal("M002/个/1|M003/千克/1", g.Rows[0].Cells[MatNo].Value + "/" + g.Rows[0].Cells[UnitName].Value + "/" + g.Rows[0].Cells[Qty].Value + "|"
                + g.Rows[1].Cells[MatNo].Value + "/" + g.Rows[1].Cells[UnitName].Value + "/" + g.Rows[1].Cells[Qty].Value);
            PickRows("U01");
            TestUtil.Invoke(f, "Sub_GridKey", (int)Keys.F7, 1, UnitNo, oEdit);
            Assert.Equal("1/个", g.Rows[1].Cells[UnitID].Value + "/" + g.Rows[1].Cells[UnitName].Value);
            PickRows("W02");
            TestUtil.Invoke(f, "Sub_GridKey", (int)Keys.F7, 1, WHNo, oEdit);
            Assert.Equal("2/成品仓", g.Rows[1].Cells[WHID].Value + "/" + g.Rows[1].Cells[WHName].Value);

            // A real edit session on row 2 is opened, so that ProcessCmdKey sees Return while the
            // form's EditingControl holds the typed M004.
            g.Focus();
            g.CurrentCell = g.Rows[2].Cells[MatNo];
            g.BeginEdit(true);
            TestUtil.Pump(100);
            Ctl<DataGridViewTextBoxEditingControl>(f, "EditingControl").Text = "M004";
            // ProcessCmdKey must report Return as handled and resolve M004 to its name and unit on
            // row 2.
            Assert.True((bool)TestUtil.Invoke(f, "ProcessCmdKey", new Message(), Keys.Return));
            Assert.Equal("M004/电路板/个", g.Rows[2].Cells[MatNo].Value + "/" + g.Rows[2].Cells[MatName].Value + "/" + g.Rows[2].Cells[UnitName].Value);
            g.EndEdit();

            g.Rows[0].Cells[Qty].Value = "5";
            g.Rows[0].Cells[Price].Value = "1.5";
            g.Rows[0].Cells[TaxPrice].Value = "2";
            // The end of an edit on the price column recomputes both amounts: 5 × 1.5 gives 7.5,
            // and 5 × 2 gives 10.
            TestUtil.Invoke(f, "grdMain_CellEndEdit", g, new DataGridViewCellEventArgs(Price, 0));
            Assert.Equal(7.5, ClsPub.isDoule(g.Rows[0].Cells[Money].Value));
            Assert.Equal(10.0, ClsPub.isDoule(g.Rows[0].Cells[TaxMoney].Value));
            f.Close();
        }

        [Fact]
        public void SourceReceiptOrOrder_LinesWrittenWithLinks_ReceiptReturnedQtyFollowsSaveAndDelete()
        {
            // An order of 40 feeds a checked receipt of 12, so the return can take its line either
            // from the receipt or from the order.
            long lOrder = POInStockTests.NewOrder("POT-IB-SRC", 40);
            long lIn = POInStockTests.NewInStock("IST-IB-SRC", lOrder, 12, true);
            Cg_POInStockBackBill f = TestUtil.Open<Cg_POInStockBackBill>();
            Ctl<TextBox>(f, "txtHBillNo").Text = "IBT-SRC";
            // A new return starts with the receipt as its source type, so the first pick searches
            // receipts.
            Assert.Equal("收料通知单", Ctl<ComboBox>(f, "cmbSourceBillType").Text);
            PickRows("IST-IB-SRC");
            TestUtil.Click(f, "cmdSourceBillNo");
            DataGridView g = Grid(f);
            // The line carries the receipt as its source with type 1103, the receipt's order link,
            // the receipt quantity 12 and the receipt's warehouse.
            Assert.Equal(lIn + "/1103/IST-IB-SRC/" + lOrder + "/12.00/原料仓", g.Rows[0].Cells[SourceID].Value + "/" + g.Rows[0].Cells[SourceType].Value + "/"
                + g.Rows[0].Cells[SourceNo].Value + "/" + g.Rows[0].Cells[OrderID].Value + "/" + g.Rows[0].Cells[Qty].Value + "/" + g.Rows[0].Cells[WHName].Value);
            // Once lines come from a source, the source type box is disabled.
            Assert.False(Ctl<ComboBox>(f, "cmbSourceBillType").Enabled);
            TestUtil.Click(f, "bc");
            // Saving the return of 12 links the whole receipt line, so linked reads 12 and open
            // reads 0; deleting the return takes linked back to 0.
            Assert.Equal(12.0, ReturnedQty(lIn));
            Assert.Equal(0.0, POInStockTests.ViewValue("h_v_IF_POInStockBillList", "未关联数量", lIn));
            TestUtil.Answer("确定要删除当前单据？", DialogResult.OK);
            TestUtil.Click(f, "sc");
            Assert.Equal(0.0, ReturnedQty(lIn));

            TestUtil.Click(f, "xz");
            Ctl<TextBox>(f, "txtHBillNo").Text = "IBT-SRC2";
            // Switching the source type to the order makes the same button search orders, and the
            // line then records type 1102.
            Ctl<ComboBox>(f, "cmbSourceBillType").Text = "采购订单";
            PickRows("POT-IB-SRC");
            TestUtil.Click(f, "cmdSourceBillNo");
            // Source id and order id are both lOrder here; quantity and required quantity read
            // 12.00, the receipt's figure, not the order's 40.
            Assert.Equal(lOrder + "/1102/POT-IB-SRC/" + lOrder + "/12.00/12.00", g.Rows[0].Cells[SourceID].Value + "/" + g.Rows[0].Cells[SourceType].Value + "/"
                + g.Rows[0].Cells[SourceNo].Value + "/" + g.Rows[0].Cells[OrderID].Value + "/" + g.Rows[0].Cells[Qty].Value + "/" + g.Rows[0].Cells[QtyMust].Value);
            Assert.Equal("南方塑胶", Ctl<TextBox>(f, "txtHSupID").Text);
            TestUtil.Click(f, "bc");
            long lID = POInStockTests.BillID("Cg_POInStockBackBillMain", "IBT-SRC2");
            // The stored line keeps type 1102 and the order link, and the header stores the source
            // type name.
            Assert.Equal("1102/" + lOrder, TestUtil.Sql("select HSourceBillType || '/' || HPOOrderInterID from Cg_POInStockBackBillSub where HInterID=" + lID).Rows[0][0]);
            Assert.Equal("采购订单", TestUtil.Sql("select HMainSourceBillType from Cg_POInStockBackBillMain where HInterID=" + lID).Rows[0][0]);
            // This return's line points at the order, not the receipt, so the receipt's linked
            // quantity stays 0.
            Assert.Equal(0.0, ReturnedQty(lIn));
            f.Close();
        }

        [Fact]
        public void FKeys_OpenHistoryAndStockQueries_ClickShowsStockQty()
        {
            long lIn = POInStockTests.NewInStock("IST-IB-FKEY", 0, 3, true);
            Cg_POInStockBackBill f = OpenBill<Cg_POInStockBackBill>(NewBack("IBT-FKEY", lIn, 1));
            DataGridView g = Grid(f);
            g.CurrentCell = g.Rows[0].Cells[MatNo];
            List<string> oSeen = new List<string>();
            foreach (Keys k in new[] { Keys.F1, Keys.F2, Keys.F3, Keys.F12 })
            {
                // Registered anew for each key before the KeyDown call; the handler records the
                // query window's caption and row count, then closes it.
                TestUtil.OnDialog<BLL.Gy_ReportQuery>(q =>
                {
                    oSeen.Add(q.ModCaption + ":" + Grid(q).Rows.Count);
                    q.Close();
                });
                TestUtil.Invoke(f, "grdMain_KeyDown", g, new KeyEventArgs(k));
            }
            Assert.Equal(4, oSeen.Count);
            // F1, F2, F3 and F12 must open four query windows with these captions, in this order.
            Assert.Equal("采购入库记录,销售出库记录,出入库记录,及时库存", string.Join(",", oSeen.ConvertAll(x => x.Split(':')[0]).ToArray()));
            // The stock query for the current line must return at least one row.
            Assert.NotEqual("及时库存:0", oSeen[3]);
            TestUtil.Invoke(f, "grdMain_MouseUp", g, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            // A left click on the grid must show the current line's stock in the label, expected
            // here as 900.
            Assert.Equal("即时库存：900", Ctl<Label>(f, "lblHStockQty").Text);
            // every line deleted: no current line, and the keys open nothing
            g.Rows.Clear();
            // Nothing is asserted; the fact fails only if this call throws.
            TestUtil.Invoke(f, "grdMain_KeyDown", g, new KeyEventArgs(Keys.F1));
            f.Close();
        }

        [Fact]
        public void ReceiptOpenQty_FollowsSaveAndDeleteOfTheReturn_FullyReturnedLineLeavesSelection()
        {
            long lIn = POInStockTests.NewInStock("IST-IB-RULE", 0, 10, true);
            DAL.Cls_S_IF_POInStockBill oSel = new DAL.Cls_S_IF_POInStockBill();
            Assert.Contains("IST-IB-RULE/1", POInStockTests.Offered(() => oSel.Refresh(""), "单据号"));
            // A return of 4 against the receipt of 10 leaves 6 open, and a partly returned line is
            // still offered.
            long lBack = NewBack("IBT-RULE", lIn, 4);
            Assert.Equal(6.0, POInStockTests.ViewValue("h_v_IF_POInStockBillList", "未关联数量", lIn));
            Assert.Contains("IST-IB-RULE/1", POInStockTests.Offered(() => oSel.Refresh(""), "单据号"));

            DAL.ClsCg_POInStockBackBill oBack = new DAL.ClsCg_POInStockBackBill();
            string s = "";
            Assert.True(oBack.ShowBill(lBack, ref s), s);
            // Raising the return to the full 10 leaves 0 open, and the fully returned line drops
            // out of the selection.
            oBack.DetailColl[0].HQty = 10;
            Assert.True(oBack.ModifyBill(lBack, ref s), s);
            Assert.Equal(0.0, POInStockTests.ViewValue("h_v_IF_POInStockBillList", "未关联数量", lIn));
            Assert.DoesNotContain("IST-IB-RULE/1", POInStockTests.Offered(() => oSel.Refresh(""), "单据号"));

            // Deleting the return restores the open quantity to 10, and the line is offered again.
            Assert.True(oBack.DeleteBill(lBack, ref s), s);
            Assert.Equal(10.0, POInStockTests.ViewValue("h_v_IF_POInStockBillList", "未关联数量", lIn));
            Assert.Contains("IST-IB-RULE/1", POInStockTests.Offered(() => oSel.Refresh(""), "单据号"));
        }
    }
}
