/*
 * Tests the receipt form Cg_POInStockBill, its list form Cg_POInStockBillList and the receipt data
 * class, and holds helpers that POInStockBackTests also calls. The helpers build checked orders
 * and receipts through the data layer and read a bill id or a line value from the database. They
 * also walk a bill through its approval, close and void steps, and record what a selection dialog
 * offers. Form facts drive controls and handlers by name, then compare database rows and on-screen
 * values joined into single strings. The data-layer facts check how receipts change what orders
 * offer for selection, and when a receipt may be deleted.
 */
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
    public class POInStockTests
    {
        /// <summary>
        /// Receipt grid column indexes taken from this form's constants; each test class keeps its
        /// own set because the indexes come from different forms.
        /// </summary>
        private const int MatNo = Cg_POInStockBill.HMaterNumberCol, MatName = Cg_POInStockBill.HMaterNameCol, UnitNo = Cg_POInStockBill.HUnitNumberCol,
            Qty = Cg_POInStockBill.HQtyCol, Price = Cg_POInStockBill.HPriceCol, Money = Cg_POInStockBill.HMoneyCol, TaxPrice = Cg_POInStockBill.HTaxPriceCol,
            TaxMoney = Cg_POInStockBill.HTaxMoneyCol, WHNo = Cg_POInStockBill.HWHNumberCol, WHName = Cg_POInStockBill.HWHNameCol, WHID = Cg_POInStockBill.HWHIDCol,
            OrderID = Cg_POInStockBill.HPOOrderInterIDCol, SourceType = Cg_POInStockBill.HSourceBillTypeCol, UnitID = Cg_POInStockBill.HUnitIDCol,
            MatID = Cg_POInStockBill.HMaterIDCol;

        #region 辅助（退料通知单的测试也用）
        //设置列出的模板、隐藏列设置、保存/默认列宽、退出（退料通知单的测试也用）
        internal static void TemplateHideWidthsExit(Form f, string sTemplate, int iRemarkCol, int iWidthCol)
        {
            // Expects exactly one template, sTemplate, in the template dialog; the handler
            // cancels, so no template is loaded.
            List<string> oTemplates = new List<string>();
            TestUtil.OnDialog<BLL.Gy_OpenTmp>(d =>
            {
                foreach (object o in Ctl<ListBox>(d, "lstTmp").Items) oTemplates.Add(o.ToString());
                Ctl<Button>(d, "btnCancel").PerformClick();
            });
            TestUtil.Click(f, "set");
            Assert.Equal(new List<string> { sTemplate }, oTemplates);

            TestUtil.OnDialog<BLL.Gy_GridView_Hide>(d =>
            {
                CheckedListBox c = Ctl<CheckedListBox>(d, "clbCol");
                // Unchecks the column titled 备注; if that title is absent, IndexOf returns -1 and
                // SetItemChecked throws, so the grid must have such a column.
                c.SetItemChecked(c.Items.IndexOf("备注"), false);
                Ctl<Button>(d, "btnOK").PerformClick();
            });
            TestUtil.Click(f, "隐藏列设置ToolStripMenuItem");
            Assert.False(Grid(f).Columns[iRemarkCol].Visible);
            // The hide file written for this form is removed, so the hidden column does not
            // persist past this fact.
            File.Delete(ClsPub.AppPath + "/GridLayout/" + f.Name + ".hide");

            string sWidth = ClsPub.AppPath + "/GridLayout/" + f.Name + ".width";
            // A width of 233 is set, saved and then expected in the width file as index=233; after
            // mrlk the column width must differ from 233 again.
            Grid(f).Columns[iWidthCol].Width = 233;
            TestUtil.Click(f, "bclk");
            Assert.Contains(iWidthCol + "=233", File.ReadAllText(sWidth));
            TestUtil.Click(f, "mrlk");
            Assert.NotEqual(233, Grid(f).Columns[iWidthCol].Width);
            // The form must be disposed at this point, which is why callers do not close it; the
            // width file is deleted last.
            TestUtil.Click(f, "tc");
            Assert.True(f.IsDisposed);
            File.Delete(sWidth);
        }

        //审核、关闭、反关闭、反审核、作废、撤销作废：每步之后库中与界面上的审核人/关闭人/作废人及印章
        internal static List<string> StateSteps(Form f, string sMainTable, long lID)
        {
            // Order matters: each step starts from the state the previous step left, and the
            // sequence ends with the bill neither checked nor voided.
            string[] aSteps = { "sh", "关闭ToolStripMenuItem", "反关闭ToolStripMenuItem", "qsh", "作废ToolStripMenuItem", "撤销作废ToolStripMenuItem" };
            List<string> oStates = new List<string>();
            foreach (string sStep in aSteps)
            {
                TestUtil.Click(f, sStep);
                // Rows[0] requires the bill to stay in the main table through every step,
                // including the void.
                DataRow r = TestUtil.Sql("select HChecker, HCloseMan, HDeleteMan from " + sMainTable + " where HInterID=" + lID).Rows[0];
                // Each entry joins the three database names with the form's three fields and
                // pic1's visibility, so the stored state and the displayed state are checked
                // together.
                oStates.Add(r[0] + "," + r[1] + "," + r[2] + "/" + Ctl<Control>(f, "txtHChecker").Text + "," + Ctl<Control>(f, "txtHCloseMan").Text + ","
                    + Ctl<Control>(f, "txtHDeleteMan").Text + "," + Ctl<Control>(f, "pic1").Visible);
            }
            return oStates;
        }

        //表头：供应商 1、部门 1、币别 1，汇率 1
        internal static void FillHeader(Form f, string sBillNo)
        {
            Ctl<TextBox>(f, "txtHBillNo").Text = sBillNo;
            // Each header box is filled through SetPick with id 1, with the text as the shown
            // name.
            foreach (string[] a in new[] { new[] { "txtHSupID", "华东五金" }, new[] { "txtHDeptID", "采购部" }, new[] { "txtHCurID", "人民币" } })
                SetPick(f, a[0], a[1], 1);
            Ctl<TextBox>(f, "txtHExRate").Text = "1";
        }

        //下一个选择列表：记下某列的全部值后取消
        internal static List<string> Offered(Action oOpen, string sColumn)
        {
            List<string> oValues = new List<string>();
            // The handler is registered before oOpen runs; it reads sColumn and hsubid from every
            // grid row, then cancels, so nothing is chosen.
            TestUtil.OnDialog<BLL.Gy_SelectList>(d =>
            {
                foreach (DataGridViewRow r in Grid(d).Rows)
                    oValues.Add(Convert.ToString(r.Cells[sColumn].Value) + "/" + Convert.ToString(r.Cells["hsubid"].Value));
                Ctl<Button>(d, "btnCancel").PerformClick();
            });
            oOpen();
            return oValues;
        }

        //已审核的采购订单，一行物料 M001
        internal static long NewOrder(string sBillNo, double dQty)
        {
            // The order is added and then checked; either failure stops the test with the message
            // left in s.
            DAL.ClsCg_POOrderBill o = new DAL.ClsCg_POOrderBill();
            o.omodel.HBillNo = sBillNo;
            o.omodel.HDate = DateTime.Today;
            o.omodel.HSupID = 2;
            o.omodel.HDeptID = 1;
            o.omodel.HEmpID = 2;
            o.omodel.HCurID = 1;
            o.omodel.HExRate = 1;
            o.DetailColl.Add(new Model.ClsCg_POOrderBillSub { HEntryID = 1, HMaterID = 1, HUnitID = 1, HQty = dQty, HPrice = 0.5, HTaxPrice = 0.565 });
            string s = "";
            Assert.True(o.AddBill(ref s), s);
            Assert.True(o.CheckBill(o.omodel.HInterID, ref s), s);
            return o.omodel.HInterID;
        }

        //收料通知单（数据层），一行 M001，可引用订单第一行
        internal static long NewInStock(string sBillNo, long lOrderID, double dQty, bool bCheck)
        {
            DAL.ClsCg_POInStockBill o = new DAL.ClsCg_POInStockBill();
            o.omodel.HBillNo = sBillNo;
            o.omodel.HDate = DateTime.Today;
            o.omodel.HSupID = 1;
            o.omodel.HDeptID = 1;
            o.omodel.HCurID = 1;
            o.omodel.HExRate = 1;
            // HMoney is 0.5 × dQty, for example 4.5 for 9; the order entry id is 1 when lOrderID
            // names an order and 0 when lOrderID is 0, so a receipt without an order carries no
            // order line link.
            o.DetailColl.Add(new Model.ClsCg_POInStockBillSub { HEntryID = 1, HMaterID = 1, HUnitID = 1, HQty = dQty, HPrice = 0.5, HMoney = 0.5 * dQty, HWHID = 1,
                HPOOrderInterID = lOrderID, HPOOrderEntryID = lOrderID == 0 ? 0 : 1 });
            string s = "";
            Assert.True(o.AddBill(ref s), s);
            // Passing false leaves the receipt unchecked; the receipt facts that run the state
            // steps or filter on 未审核 need it that way.
            if (bCheck) Assert.True(o.CheckBill(o.omodel.HInterID, ref s), s);
            return o.omodel.HInterID;
        }

        internal static long BillID(string sTable, string sBillNo)
        {
            DataTable dt = TestUtil.Sql("select HInterID from " + sTable + " where HBillNo='" + sBillNo + "'");
            // Returns 0 when no bill has that number, which the delete facts use as proof of
            // removal.
            return dt.Rows.Count == 0 ? 0 : ClsPub.isLong(dt.Rows[0][0]);
        }

        internal static double ViewValue(string sView, string sColumn, long lID)
        {
            return ClsPub.isDoule(TestUtil.Sql("select " + sColumn + " from " + sView + " where hmainid=" + lID + " and hsubid=1").Rows[0][0]);
        }

        #endregion

        #region 收料通知单
        [Fact]
        public void NewBill_SaveEditDelete()
        {
            Cg_POInStockBill f = TestUtil.Open<Cg_POInStockBill>();
            FillHeader(f, "IST-NEW");
            DataGridView g = Grid(f);
            g.Rows[0].Cells[MatID].Value = "1";
            g.Rows[0].Cells[UnitID].Value = "1";
            g.Rows[0].Cells[Qty].Value = "10";
            g.Rows[0].Cells[Price].Value = "0.5";
            g.Rows[0].Cells[Cg_POInStockBill.HCheckQtyCol].Value = "10";
            g.Rows[0].Cells[Cg_POInStockBill.HPassQtyCol].Value = "9";
            g.Rows[0].Cells[Cg_POInStockBill.HBadQtyCol].Value = "1";
            // Row 0's amount is computed before saving: 10 × 0.5 gives the 5 expected below.
            TestUtil.Invoke(f, "Sub_RowCount", 0, Qty);
            TestUtil.Click(f, "bc");
            DataTable dt = TestUtil.Sql("select m.HMaker, s.HQty, s.HMoney, s.HCheckQty, s.HPassQty, s.HBadQty from Cg_POInStockBillMain m join Cg_POInStockBillSub s on s.HInterID=m.HInterID where m.HBillNo='IST-NEW'");
            // Values that isDoule reads as 0 are written as text, so the maker name stays
            // readable, while numbers print through double.ToString: 10|5|10|9|1.
            Assert.Equal("管理员|10|5|10|9|1", string.Join("|", Array.ConvertAll(dt.Rows[0].ItemArray, o => ClsPub.isDoule(o) == 0 ? ClsPub.isStrNull(o) : ClsPub.isDoule(o).ToString())));
            Assert.Equal("华东五金", Ctl<TextBox>(f, "txtHSupID").Text);
            Assert.Equal("M001", g.Rows[0].Cells[MatNo].Value);
            // After the save, the bc button is expected to be disabled.
            Assert.False(Ctl<ToolStripButton>(f, "bc").Enabled);

            TestUtil.Click(f, "xg");
            g.Rows[0].Cells[Qty].Value = "20";
            TestUtil.Click(f, "bc");
            Assert.Equal(20.0, ClsPub.isDoule(TestUtil.Sql("select s.HQty from Cg_POInStockBillSub s join Cg_POInStockBillMain m on m.HInterID=s.HInterID where m.HBillNo='IST-NEW'").Rows[0][0]));

            TestUtil.Answer("确定要删除当前单据？", DialogResult.OK);
            TestUtil.Click(f, "sc");
            Assert.Equal(0, BillID("Cg_POInStockBillMain", "IST-NEW"));
            f.Close();
        }

        [Fact]
        public void Navigate_CheckCloseVoid_StateShownAfterEachStep()
        {
            // Two unchecked receipts: the state steps start from an unchecked bill, and the syz
            // click has an earlier bill to move to.
            NewInStock("IST-NAV1", 0, 3, false);
            long lID = NewInStock("IST-NAV2", 0, 4, false);
            Cg_POInStockBill f = OpenBill<Cg_POInStockBill>(lID);
            TextBox tNo = Ctl<TextBox>(f, "txtHBillNo");
            Assert.Equal("IST-NAV2", tNo.Text);
            Assert.Equal("M001", Grid(f).Rows[0].Cells[MatNo].Value);
            Assert.Equal("原料仓", Grid(f).Rows[0].Cells[WHName].Value);
            TestUtil.Click(f, "syz");
            Assert.Equal("IST-NAV1", tNo.Text);
            TestUtil.Click(f, "xyz");
            Assert.Equal("IST-NAV2", tNo.Text);
            TestUtil.Click(f, "sz");
            Assert.Equal(TestUtil.Sql("select min(HBillNo) from Cg_POInStockBillMain").Rows[0][0], tNo.Text);
            TestUtil.Click(f, "mz");
            Assert.Equal(TestUtil.Sql("select max(HBillNo) from Cg_POInStockBillMain").Rows[0][0], tNo.Text);

            // Brings the form back to lID after navigation moved it to the last bill.
            f.BillOld.omodel.HInterID = lID;
            TestUtil.Invoke(f, "Sub_ShowBill");
            List<string> oStates = StateSteps(f, "Cg_POInStockBillMain", lID);
            // Expected pattern: checker set, closer added, closer cleared, checker cleared, voider
            // set, voider cleared, with pic1 visible while the bill is checked or voided.
            Assert.Equal(new List<string> { "管理员,,/管理员,,,True", "管理员,管理员,/管理员,管理员,,True", "管理员,,/管理员,,,True", ",,/,,,False",
                ",,管理员/,,管理员,True", ",,/,,,False" }, oStates);
            f.Close();
        }

        [Fact]
        public void PrintPreviewTemplate_HideColumns_Widths_Exit()
        {
            Cg_POInStockBill f = OpenBill<Cg_POInStockBill>(NewInStock("IST-PRN", 0, 6, false));
            string sOut = ClsPub.AppPath + "/Template/1103收料通知单.grf.txt";
            File.Delete(sOut);
            ChooseTemplate();
            TestUtil.Click(f, "dy");
            string sText = File.ReadAllText(sOut);
            Assert.Contains("单据号: IST-PRN", sText);
            // The print text must carry the bill number, the supplier name after the label 客户, and
            // the material number.
            Assert.Contains("客户: 华东五金", sText);
            Assert.Contains("M001", sText);
            string sPreview = Preview(f);
            Assert.StartsWith("预览", sPreview);
            Assert.Contains("单据号: IST-PRN", sPreview);

            TemplateHideWidthsExit(f, "1103收料通知单.grf", Cg_POInStockBill.HRemarkCol, MatName);
        }

        [Fact]
        public void HeaderPickers_ButtonAndEnter_WarehouseCopiedToLines()
        {
            Cg_POInStockBill f = TestUtil.Open<Cg_POInStockBill>();
            PickRows("海外电子");
            TestUtil.Click(f, "cmdHSupID");
            Assert.Equal("海外电子/3", Ctl<TextBox>(f, "txtHSupID").Text + "/" + Ctl<TextBox>(f, "txtHSupID").Tag);
            // Picking the supplier also sets its currency, id 2, and an exchange rate of 7.1, and
            // leaves the rate box editable.
            Assert.Equal("美元/2/7.1/False", Ctl<TextBox>(f, "txtHCurID").Text + "/" + Ctl<TextBox>(f, "txtHCurID").Tag + "/"
                + Ctl<TextBox>(f, "txtHExRate").Text + "/" + Ctl<TextBox>(f, "txtHExRate").ReadOnly);
            PickRows("人民币");
            TestUtil.Click(f, "cmdHCurID");
            // Picking the currency with id 1 resets the exchange rate to 1.
            Assert.Equal("人民币/1", Ctl<TextBox>(f, "txtHCurID").Text + "/" + Ctl<TextBox>(f, "txtHExRate").Text);
            string[][] aButtons = { new[] { "cmdHEmpID", "txtHEmpID", "李四", "2" }, new[] { "cmdHMangerID", "txtHManagerID", "王五", "3" }, new[] { "cmdHDeptID", "txtHDeptID", "生产部", "2" } };
            foreach (string[] a in aButtons)
            {
                PickRows(a[2]);
                TestUtil.Click(f, a[0]);
                Assert.Equal(a[2] + "/" + a[3], Ctl<TextBox>(f, a[1]).Text + "/" + Ctl<TextBox>(f, a[1]).Tag);
            }
            string[][] aEnter = { new[] { "txtHSupID", "南方", "南方塑胶", "2" }, new[] { "txtHEmpID", "张", "张三", "1" }, new[] { "txtHManagerID", "E02", "李四", "2" },
                new[] { "txtHDeptID", "采购", "采购部", "1" }, new[] { "txtHCurID", "美", "美元", "2" }, new[] { "txtHWHID", "成品", "成品仓", "2" } };
            foreach (string[] a in aEnter)
            {
                TextBox t = Ctl<TextBox>(f, a[0]);
                t.Text = a[1];
                TestUtil.Invoke(f, a[0] + "_KeyDown", t, new KeyEventArgs(Keys.Return));
                Assert.Equal(a[2] + "/" + a[3], t.Text + "/" + t.Tag);
            }

            DataGridView g = Grid(f);
            g.Rows[0].Cells[MatID].Value = "1";
            g.Rows[2].Cells[MatID].Value = "2";
            PickRows("原料仓");
            TestUtil.Click(f, "cmdHWHID");
            string sLines = "";
            for (int i = 0; i < 3; i++)
                sLines += g.Rows[i].Cells[WHID].Value + "/" + g.Rows[i].Cells[WHNo].Value + "/" + g.Rows[i].Cells[WHName].Value + "|";
            // Warehouse 1/W01 is copied to rows 0 and 2, which have materials, while row 1 stays
            // blank.
            Assert.Equal("1/W01/原料仓|//|1/W01/原料仓|", sLines);
            f.Close();
        }

        [Fact]
        public void Lines_F7AndEnterLookups_AmountsFollowQuantityAndPrice()
        {
            Cg_POInStockBill f = TestUtil.Open<Cg_POInStockBill>();
            DataGridView g = Grid(f);
            DataGridViewTextBoxEditingControl oEdit = new DataGridViewTextBoxEditingControl();
            PickRows("M003");
            // A single picked row fills only row 0, with material, unit id 2, unit number U02 and
            // quantity 1, and writes M003 back into the editing control.
            TestUtil.Invoke(f, "Sub_GridKey", (int)Keys.F7, 0, MatNo, oEdit);
            Assert.Equal("M003/塑料粒/2/U02/1", g.Rows[0].Cells[MatNo].Value + "/" + g.Rows[0].Cells[MatName].Value + "/" + g.Rows[0].Cells[UnitID].Value + "/"
                + g.Rows[0].Cells[UnitNo].Value + "/" + g.Rows[0].Cells[Qty].Value);
            Assert.Equal("M003", oEdit.Text);
            PickRows("U01");
            TestUtil.Invoke(f, "Sub_GridKey", (int)Keys.F7, 0, UnitNo, oEdit);
            Assert.Equal("1/个", g.Rows[0].Cells[UnitID].Value + "/" + g.Rows[0].Cells[Cg_POInStockBill.HUnitNameCol].Value);
            PickRows("W02");
            TestUtil.Invoke(f, "Sub_GridKey", (int)Keys.F7, 0, WHNo, oEdit);
            Assert.Equal("2/成品仓", g.Rows[0].Cells[WHID].Value + "/" + g.Rows[0].Cells[WHName].Value);

            g.Focus();
            g.CurrentCell = g.Rows[1].Cells[MatNo];
            g.BeginEdit(true);
            TestUtil.Pump(100);
            Ctl<DataGridViewTextBoxEditingControl>(f, "EditingControl").Text = "M005";
            Assert.True((bool)TestUtil.Invoke(f, "ProcessCmdKey", new Message(), Keys.Return));
            Assert.Equal("M005/外壳/个", g.Rows[1].Cells[MatNo].Value + "/" + g.Rows[1].Cells[MatName].Value + "/" + g.Rows[1].Cells[Cg_POInStockBill.HUnitNameCol].Value);
            g.EndEdit();

            g.Rows[0].Cells[Qty].Value = "4";
            g.Rows[0].Cells[Price].Value = "2.5";
            g.Rows[0].Cells[TaxPrice].Value = "3";
            // The end of an edit on the tax price column recomputes both amounts: 4 × 2.5 = 10 and
            // 4 × 3 = 12.
            TestUtil.Invoke(f, "grdMain_CellEndEdit", g, new DataGridViewCellEventArgs(TaxPrice, 0));
            Assert.Equal(10.0, ClsPub.isDoule(g.Rows[0].Cells[Money].Value));
            Assert.Equal(12.0, ClsPub.isDoule(g.Rows[0].Cells[TaxMoney].Value));
            f.Close();
        }

        [Fact]
        public void SourceOrder_LineWrittenWithLinks_OrderReceivedQtyFollowsSaveAndDelete()
        {
            // Order of 50; the source pick copies the full 50 onto the line together with the
            // order id, type 1102 and the order number, and puts the order's supplier into the
            // header.
            long lOrder = NewOrder("POT-IS-SRC", 50);
            Cg_POInStockBill f = TestUtil.Open<Cg_POInStockBill>();
            Ctl<TextBox>(f, "txtHBillNo").Text = "IST-SRC";
            PickRows("POT-IS-SRC");
            TestUtil.Click(f, "cmdSourceBillNo");
            DataGridView g = Grid(f);
            Assert.Equal(lOrder + "/1102/50.00/M001/POT-IS-SRC", g.Rows[0].Cells[OrderID].Value + "/" + g.Rows[0].Cells[SourceType].Value + "/"
                + g.Rows[0].Cells[Qty].Value + "/" + g.Rows[0].Cells[MatNo].Value + "/" + g.Rows[0].Cells[Cg_POInStockBill.HPOOrderBillNoCol].Value);
            Assert.Equal("南方塑胶/2", Ctl<TextBox>(f, "txtHSupID").Text + "/" + Ctl<TextBox>(f, "txtHSupID").Tag);
            Assert.False(Ctl<ComboBox>(f, "cmbSourceBillType").Enabled);
            TestUtil.Click(f, "bc");
            // Saving links all 50, leaving 0 open on the order; deleting the receipt takes the
            // linked quantity back to 0.
            Assert.Equal(50.0, ViewValue("h_v_IF_POOrderBillList", "关联数量", lOrder));
            Assert.Equal(0.0, ViewValue("h_v_IF_POOrderBillList", "未关联数量", lOrder));
            // After the save, the source type box shows the order type name.
            Assert.Equal("采购订单", Ctl<ComboBox>(f, "cmbSourceBillType").Text);

            TestUtil.Answer("确定要删除当前单据？", DialogResult.OK);
            TestUtil.Click(f, "sc");
            Assert.Equal(0.0, ViewValue("h_v_IF_POOrderBillList", "关联数量", lOrder));
            f.Close();
        }

        [Fact]
        public void FKeys_OpenHistoryAndStockQueries_ClickShowsStockQty()
        {
            Cg_POInStockBill f = OpenBill<Cg_POInStockBill>(NewInStock("IST-FKEY", 0, 1, false));
            DataGridView g = Grid(f);
            g.CurrentCell = g.Rows[0].Cells[MatNo];
            List<string> oSeen = new List<string>();
            foreach (Keys k in new[] { Keys.F1, Keys.F2, Keys.F3, Keys.F12 })
            {
                TestUtil.OnDialog<BLL.Gy_ReportQuery>(q =>
                {
                    oSeen.Add(q.ModCaption + ":" + Grid(q).Rows.Count);
                    q.Close();
                });
                TestUtil.Invoke(f, "grdMain_KeyDown", g, new KeyEventArgs(k));
            }
            Assert.Equal(4, oSeen.Count);
            // Only the first caption is checked here; the return-notice fact checks all four in
            // order.
            Assert.Equal("采购入库记录", oSeen[0].Split(':')[0]);
            Assert.NotEqual("及时库存:0", oSeen[3]);
            TestUtil.Invoke(f, "grdMain_MouseUp", g, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.Equal("即时库存：900", Ctl<Label>(f, "lblHStockQty").Text);
            // every line deleted: no current line, and the keys open nothing
            g.Rows.Clear();
            TestUtil.Invoke(f, "grdMain_KeyDown", g, new KeyEventArgs(Keys.F1));
            f.Close();
        }
        #endregion

        #region 收料通知单列表
        [Fact]
        public void List_QueryOnOpenAndQuery_Refresh_QuickFilter()
        {
            NewInStock("ISL-QRY", 0, 2, false);
            // OpenList is given the bill number, so the list holds only this bill, and the label
            // reports one bill.
            Cg_POInStockBillList l = OpenList<Cg_POInStockBillList>("ISL-QRY");
            Assert.Equal(new[] { "ISL-QRY" }, ListBillNos(l));
            Assert.Equal("查询出 1 张单据", Ctl<Label>(l, "lbldj").Text);
            long lID = BillID("Cg_POInStockBillMain", "ISL-QRY");
            // Both changes go straight to the database, so the list can show quantity 7 and the
            // closer only by rereading after the sx click.
            TestUtil.Exec("update Cg_POInStockBillSub set HQty=7 where HInterID=" + lID);
            TestUtil.Exec("update Cg_POInStockBillMain set HCloseMan='管理员' where HInterID=" + lID);
            TestUtil.Click(l, "sx");
            TestUtil.Pump(300);
            // The row is found by the bill number's position in ListBillNos, so that order must
            // match the grid's row order.
            Assert.Equal(7.0, ClsPub.isDoule(Grid(l).Rows[ListBillNos(l).IndexOf("ISL-QRY")].Cells["数量"].Value));

            TestUtil.OnDialog<DBUtility.frmBillQueryCondition_New>(q =>
            {
                Ctl<ComboBox>(q, "cmbHComplete").Text = "是";   // closed bills only
                Ctl<TextBox>(q, "txtFrozenCol").Text = "2";
                Ctl<Button>(q, "btnOK").PerformClick();
            });
            TestUtil.Click(l, "cx");
            Assert.Contains("ISL-QRY", ListBillNos(l));
            // After the closed-only condition, every listed row must have a non-empty 关闭人.
            Assert.DoesNotContain("", ListBillNos(l, "关闭人"));
            // 冻结列数 counts the visible columns in display order
            List<DataGridViewColumn> oShown = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn c in Grid(l).Columns)
                if (c.Visible) oShown.Add(c);
            // Sorting by DisplayIndex gives screen order; with a frozen count of 2, positions 0
            // and 1 are frozen and position 2 is not.
            oShown.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
            Assert.True(oShown[1].Frozen);
            Assert.False(oShown[2].Frozen);

            // The bill number box still holds ISL-QRY, so filtering on 未审核 returns just that
            // unchecked bill.
            Ctl<ComboBox>(l, "cmbHStatus").Text = "未审核";
            TestUtil.Click(l, "btnOK");
            Assert.Equal(new[] { "ISL-QRY" }, ListBillNos(l));
            // With the bill number cleared and status 全部, no condition remains; Seen is emptied
            // first, so only this click's message is matched.
            Ctl<TextBox>(l, "txtHBillNo").Text = "";
            Ctl<ComboBox>(l, "cmbHStatus").Text = "全部";
            TestUtil.Seen.Clear();
            TestUtil.Click(l, "btnOK");
            Assert.Contains("没有输入条件!", TestUtil.Seen);
            l.Close();
        }

        [Fact]
        public void List_OpenBill_ShowsTheChosenBill()
        {
            NewInStock("ISL-OPEN", 0, 4, false);
            Cg_POInStockBillList l = OpenList<Cg_POInStockBillList>("ISL-OPEN");
            string sShown = null;
            TestUtil.OnDialog<Cg_POInStockBill>(b =>
            {
                TestUtil.Pump(300);
                // The opened bill must show its number, a quantity of 4 and the bsview status.
                sShown = Ctl<TextBox>(b, "txtHBillNo").Text + "/" + ClsPub.isDoule(Grid(b).Rows[0].Cells[Qty].Value) + "/" + (b.BillStatus == ClsPub.Enum_BillStatus.bsview);
                b.Close();
            });
            // The double-click handler is called directly, with a null sender and the row left
            // current by OpenList.
            TestUtil.Invoke(l, "grdMain_DblClick", null, EventArgs.Empty);
            Assert.Equal("ISL-OPEN/4/True", sShown);
            l.Close();
        }

        [Fact]
        public void List_NewBill_PrintPreview_Template_Export_Widths_Exit()
        {
            NewInStock("ISL-PRN", 0, 2, false);
            Cg_POInStockBillList l = OpenList<Cg_POInStockBillList>("ISL-PRN");
            // Starts as Browse, so the check below shows the handler ran and read bsadd from the
            // opened form.
            ClsPub.Enum_BillStatus oStatus = ClsPub.Enum_BillStatus.Browse;
            TestUtil.OnDialog<Cg_POInStockBill>(b =>
            {
                TestUtil.Pump(300);
                oStatus = b.BillStatus;
                b.Close();
            });
            TestUtil.Click(l, "xz");
            Assert.Equal(ClsPub.Enum_BillStatus.bsadd, oStatus);

            string sOut = ClsPub.AppPath + "/Template/1103收料通知单.grf.txt";
            File.Delete(sOut);
            // Row 0 is selected before the print, whose text must then contain the bill number and
            // M001.
            Grid(l).Rows[0].Selected = true;
            ChooseTemplate();
            TestUtil.Click(l, "dy");
            string sText = File.ReadAllText(sOut);
            Assert.Contains("ISL-PRN", sText);
            Assert.Contains("M001", sText);
            Assert.Contains("ISL-PRN", Preview(l));

            List<string> oTemplates = new List<string>();
            TestUtil.OnDialog<BLL.Gy_OpenTmp>(d =>
            {
                foreach (object o in Ctl<ListBox>(d, "lstTmp").Items) oTemplates.Add(o.ToString());
                Ctl<Button>(d, "btnCancel").PerformClick();
            });
            TestUtil.Click(l, "set");
            Assert.Equal(new List<string> { "1103收料通知单.grf" }, oTemplates);

            // A unique temporary name keeps a file from an earlier run from satisfying
            // File.Exists.
            string sFile = Path.Combine(Path.GetTempPath(), "isl_export_" + Guid.NewGuid().ToString("N") + ".xls");
            TestUtil.OnDialog<SaveFileDialog>(d => d.FileName = sFile);
            TestUtil.Click(l, "dc");
            Assert.True(File.Exists(sFile));

            // Saving the layout creates the list's width file, and mrlk removes it again.
            string sWidth = ClsPub.AppPath + "/GridLayout/Cg_POInStockBillList.width";
            TestUtil.Click(l, "bclk");
            Assert.True(File.Exists(sWidth));
            TestUtil.Click(l, "mrlk");
            Assert.False(File.Exists(sWidth));
            TestUtil.Click(l, "tc");
            Assert.True(l.IsDisposed);
        }

        [Fact]
        public void List_Resync_BringsTheSourceErpReceiptIntoTheList()
        {
            Cg_POInStockBillList l = OpenList<Cg_POInStockBillList>();
            // A number known to the source system gives the success message and lists the bill
            // with material M003; an unknown number gives a message that names it.
            Ctl<TextBox>(l, "txtHBillNo2").Text = "ERPIS0002";
            TestUtil.Seen.Clear();
            TestUtil.Click(l, "btnTB");
            Assert.Contains("同步单据成功！", TestUtil.Seen);
            Assert.Contains("ERPIS0002/M003", ListBillNos(l, "单据号", "物料代码"));
            Ctl<TextBox>(l, "txtHBillNo2").Text = "ERPIS-NONE";
            TestUtil.Seen.Clear();
            TestUtil.Click(l, "btnTB");
            Assert.Contains("源系统中没有收料通知单ERPIS-NONE", TestUtil.Seen);
            l.Close();
        }
        #endregion

        #region 数据层规则
        [Fact]
        public void OrderSelection_FullyReceivedLineLeaves_DeletingTheReceiptGivesItBack()
        {
            // An order of 30 received in full by one receipt leaves the order selection, even
            // though the receipt is unchecked, and returns once the receipt is deleted.
            long lOrder = NewOrder("POT-IS-FULL", 30);
            DAL.Cls_S_IF_POOrderBill oSel = new DAL.Cls_S_IF_POOrderBill();
            Assert.Contains("POT-IS-FULL/1", Offered(() => oSel.Refresh(""), "单据号"));
            long lIn = NewInStock("IST-FULL", lOrder, 30, false);
            Assert.DoesNotContain("POT-IS-FULL/1", Offered(() => oSel.Refresh(""), "单据号"));
            string s = "";
            Assert.True(new DAL.ClsCg_POInStockBill().DeleteBill(lIn, ref s), s);
            Assert.Contains("POT-IS-FULL/1", Offered(() => oSel.Refresh(""), "单据号"));
        }

        [Fact]
        public void Delete_RefusedWhileAReturnNoticeUsesTheReceipt()
        {
            // A return of 2 against the receipt blocks the receipt's deletion with the message in
            // s; once the return is deleted, the receipt delete succeeds.
            long lIn = NewInStock("IST-USED", 0, 8, false);
            long lBack = POInStockBackTests.NewBack("IBT-USES", lIn, 2);
            string s = "";
            Assert.False(new DAL.ClsCg_POInStockBill().DeleteBill(lIn, ref s));
            Assert.Equal("此单据已被退料通知单引用", s);
            Assert.True(new DAL.ClsCg_POInStockBackBill().DeleteBill(lBack, ref s), s);
            Assert.True(new DAL.ClsCg_POInStockBill().DeleteBill(lIn, ref s), s);
        }
        #endregion
    }
}
