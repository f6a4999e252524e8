/*
 * Tests the purchase order form, its list form and the order data layer against a live test
 * database, driving forms through TestUtil helpers that open forms, click toolbar buttons by name,
 * call private handlers by name, answer or record dialogs and run SQL. The helpers at the top
 * build bills that the tests share: NewBill fills an unsaved form, SaveNew saves it and finds its
 * ID by bill number through OrderID, NewRequest and NewOrderDal create checked requests and orders
 * through the data layer. Every test uses its own bill numbers because all tests write to the same
 * tables and some queries read rows left by other tests.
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
    public class POOrderTests
    {
        /// <summary>
        /// Column indexes into the order form's main grid, used both to set values before saving
        /// and to read derived cells back; they must match the form's own column layout, while the
        /// remark column index is read from the form itself.
        /// </summary>
        private const int HMaterNumberCol = 2, HQtyCol = 9, HPriceCol = 10, HMoneyCol = 11, HTaxRateCol = 12, HlineTotalCol = 17, HlineTotalBBCol = 18,
            HSourceInterIDCol = 23, HSourceEntryIDCol = 24, HSourceQtyCol = 36, HUnitIDCol = 37, HMaterIDCol = 38;

        #region 辅助
        //新单据：表头已填，第一行物料 M001 数量 dQty 单价 2
        private static Cg_POOrderBill NewBill(string sBillNo, double dQty)
        {
            // The form is filled field by field; the picker helper sets the display name and the
            // ID, and after saving the tests read the name from Text and the ID from Tag.
            Cg_POOrderBill f = TestUtil.Open<Cg_POOrderBill>();
            Ctl<TextBox>(f, "txtHBillNo").Text = sBillNo;
            SetPick(f, "txtHSupID", "华东五金", 1);
            SetPick(f, "txtHDeptID", "采购部", 1);
            SetPick(f, "txtHCurID", "人民币", 1);
            Ctl<TextBox>(f, "txtHExRate").Text = "1";
            DataGridView g = Grid(f);
            // Only the hidden material and unit ID columns are set; after saving, the form shows
            // the material code looked up from ID 1.
            g.Rows[0].Cells[HMaterIDCol].Value = "1";
            g.Rows[0].Cells[HUnitIDCol].Value = "1";
            g.Rows[0].Cells[HQtyCol].Value = dQty.ToString();
            g.Rows[0].Cells[HPriceCol].Value = "2";
            // Sub_RowCount is called as if the quantity cell had been edited on row 0, so amounts
            // are recomputed; for quantity 5 at price 2 the saved HMoney is 10.
            TestUtil.Invoke(f, "Sub_RowCount", 0, HQtyCol);
            return f;
        }

        /// <summary>
        /// Saves a filled form with the bc button, closes it and returns the new order's HInterID
        /// by looking up its bill number.
        /// </summary>
        private static long SaveNew(string sBillNo, double dQty)
        {
            Cg_POOrderBill f = NewBill(sBillNo, dQty);
            TestUtil.Click(f, "bc");
            f.Close();
            return OrderID(sBillNo);
        }

        /// <summary>
        /// Returns 0 when no main row has that bill number, which lets the delete test prove the
        /// bill is gone.
        /// </summary>
        private static long OrderID(string sBillNo)
        {
            DataTable dt = TestUtil.Sql("select HInterID from Cg_POOrderBillMain where HBillNo='" + sBillNo + "'");
            return dt.Rows.Count == 0 ? 0 : ClsPub.isLong(dt.Rows[0][0]);
        }

        //已审核的采购申请单，每个数量一行，物料相同
        private static long NewRequest(string sBillNo, long lMater, params double[] aQty)
        {
            // Builds a purchase request through the data layer with one detail line per quantity,
            // numbered HEntryID 1, 2 and so on, all with the same material; for quantities 5 and 3
            // this gives entries 1 and 2.
            DAL.ClsCg_PORequestBill o = new DAL.ClsCg_PORequestBill();
            o.omodel.HBillNo = sBillNo;
            o.omodel.HYear = DateTime.Today.Year;
            o.omodel.HPeriod = DateTime.Today.Month;
            o.omodel.HSupID = 1;
            o.omodel.HDeptID = 1;
            for (int i = 0; i < aQty.Length; i++)
                o.DetailColl.Add(new Model.ClsCg_PORequestBillSub { HEntryID = i + 1, HMaterID = lMater, HUnitID = 1, HQty = aQty[i] });
            string s = "";
            // Each Assert passes the error text filled by AddBill or CheckBill, so a failing save
            // shows its reason; the request is checked so that it can be offered as a source bill.
            Assert.True(o.AddBill(ref s), s);
            Assert.True(o.CheckBill(o.omodel.HInterID, ref s), s);
            return o.omodel.HInterID;
        }

        private static double RequestRelQty(long lInterID, int iEntryID)
        {
            // Reads the quantity already linked to orders for one request line from the list view,
            // keyed by the request's main ID and entry ID.
            return ClsPub.isDoule(TestUtil.Sql("select 关联数量 from h_v_IF_PORequestBillList where hmainid=" + lInterID + " and hsubid=" + iEntryID).Rows[0][0]);
        }

        //订单经数据层保存：一行，源单为逗号列表
        private static DAL.ClsCg_POOrderBill NewOrderDal(string sBillNo, double dQty, string sSourceIDs, string sSourceEntryIDs, string sSourceQtys)
        {
            // Saves an order with a single line whose source fields hold comma lists, and adds one
            // DetailColl_Source record per listed source, each tied to entry 1.
            DAL.ClsCg_POOrderBill o = new DAL.ClsCg_POOrderBill();
            o.omodel.HBillNo = sBillNo;
            o.omodel.HSupID = 1;
            o.omodel.HCurID = 1;
            o.omodel.HExRate = 1;
            o.DetailColl.Add(new Model.ClsCg_POOrderBillSub { HEntryID = 1, HMaterID = 1, HUnitID = 1, HQty = dQty, HSourceInterID = sSourceIDs, HSourceEntryID = sSourceEntryIDs, HSourceQty = sSourceQtys });
            // The three lists are split in parallel and indexed by the ID list's length, so each
            // must have the same number of items; "0","0","0" yields one record of zeros.
            string[] aIDs = sSourceIDs.Split(','), aEntryIDs = sSourceEntryIDs.Split(','), aQtys = sSourceQtys.Split(',');
            for (int i = 0; i < aIDs.Length; i++)
                o.DetailColl_Source.Add(new Model.ClsCg_POOrderBillSub { HEntryID = 1, HSourceInterID = aIDs[i], HSourceEntryID = aEntryIDs[i], HSourceQty = aQtys[i] });
            string s = "";
            Assert.True(o.AddBill(ref s), s);
            return o;
        }

        #endregion

        #region 采购订单
        /// <summary>
        /// Saving a new bill must show the saved message with its number, write one line with money
        /// 5 × 2 = 10, return the form to browse status, restore the supplier name and ID, show the
        /// maker and the material code, and enable the check button.
        /// </summary>
        [Fact]
        public void NewBill_SavedThenShownWithNamesLinesAndMaker()
        {
            Cg_POOrderBill f = NewBill("POT-NEW", 5);
            TestUtil.Click(f, "bc");
            Assert.Contains("单据存盘完毕!单据号:POT-NEW", TestUtil.Seen);
            DataTable dt = TestUtil.Sql("select m.HSupID,m.HMaker,s.HQty,s.HMoney from Cg_POOrderBillMain m join Cg_POOrderBillSub s on s.HInterID=m.HInterID where m.HBillNo='POT-NEW'");
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal(10.0, ClsPub.isDoule(dt.Rows[0]["HMoney"]));
            Assert.Equal(ClsPub.Enum_BillStatus.bsBrowse, f.BillStatus);
            Assert.Equal("华东五金", Ctl<TextBox>(f, "txtHSupID").Text);
            Assert.Equal("1", Ctl<TextBox>(f, "txtHSupID").Tag);
            Assert.Equal("管理员", Ctl<Label>(f, "txtHMaker").Text);
            Assert.Equal("M001", Grid(f).Rows[0].Cells[HMaterNumberCol].Value);
            Assert.True(Ctl<ToolStripButton>(f, "sh").Enabled);
            f.Close();
        }

        [Fact]
        public void EditBill_SavesTheChangedQuantity()
        {
            SaveNew("POT-EDIT", 5);
            Cg_POOrderBill f = OpenBill<Cg_POOrderBill>(OrderID("POT-EDIT"));
            // xg switches the form into edit mode first; the quantity cell is then changed and bc
            // saves it, after which the updater label is filled.
            TestUtil.Click(f, "xg");
            Grid(f).Rows[0].Cells[HQtyCol].Value = "7";
            TestUtil.Click(f, "bc");
            Assert.Equal(7.0, ClsPub.isDoule(TestUtil.Sql("select s.HQty from Cg_POOrderBillSub s join Cg_POOrderBillMain m on m.HInterID=s.HInterID where m.HBillNo='POT-EDIT'").Rows[0][0]));
            Assert.Equal("管理员", Ctl<Label>(f, "txtHUpDater").Text);
            f.Close();
        }

        [Fact]
        public void DeleteBill_AfterConfirmRemovesItAndShowsANeighbour()
        {
            SaveNew("POT-DEL", 5);
            Cg_POOrderBill f = OpenBill<Cg_POOrderBill>(OrderID("POT-DEL"));
            // The confirm answer is registered before the delete click, so the prompt returns OK
            // without user input.
            TestUtil.Answer("确定要删除当前单据？", DialogResult.OK);
            TestUtil.Click(f, "sc");
            // After deletion the form moves to another bill: a different number, a non-zero
            // HInterID in BillOld and BillChange set.
            Assert.Equal(0, OrderID("POT-DEL"));
            Assert.NotEqual("POT-DEL", Ctl<TextBox>(f, "txtHBillNo").Text);
            Assert.NotEqual(0, f.BillOld.omodel.HInterID);
            Assert.True(f.BillChange);
            f.Close();
        }

        [Fact]
        public void Navigate_FirstLastPreviousNextByBillNumber()
        {
            SaveNew("POT-NAV1", 1);
            SaveNew("POT-NAV2", 2);
            // The full list is read after both saves and sorted by bill number; because other
            // tests' bills share the table, first and last are taken from this list rather than
            // assumed to be the two saved here.
            DataTable dt = TestUtil.Sql("select HBillNo from Cg_POOrderBillMain order by HBillNo");
            Cg_POOrderBill f = OpenBill<Cg_POOrderBill>(OrderID("POT-NAV1"));
            // xyz moves to the next bill number and syz back, sz to the first and mz to the last.
            TestUtil.Click(f, "xyz");
            Assert.Equal("POT-NAV2", Ctl<TextBox>(f, "txtHBillNo").Text);
            TestUtil.Click(f, "syz");
            Assert.Equal("POT-NAV1", Ctl<TextBox>(f, "txtHBillNo").Text);
            TestUtil.Click(f, "sz");
            Assert.Equal(dt.Rows[0][0], Ctl<TextBox>(f, "txtHBillNo").Text);
            TestUtil.Click(f, "mz");
            Assert.Equal(dt.Rows[dt.Rows.Count - 1][0], Ctl<TextBox>(f, "txtHBillNo").Text);
            f.Close();
        }

        [Fact]
        public void CheckUncheckCloseReopenVoidUnvoid_ThroughTheMenu()
        {
            long lID = SaveNew("POT-STATE", 5);
            Cg_POOrderBill f = OpenBill<Cg_POOrderBill>(lID);
            // Reads one main-table column for this bill; a null cleared by an undo comes back as
            // an empty string through isStrNull.
            Func<string, string> Col = c => ClsPub.isStrNull(TestUtil.Sql("select " + c + " from Cg_POOrderBillMain where HInterID=" + lID).Rows[0][0]);

            // Menu handlers are called by name with a null sender, in an order the states allow:
            // check, close, reopen, uncheck, void, a refused check, then unvoid; closing is tried
            // while checked, and voiding only after unchecking.
            TestUtil.Invoke(f, "审核ToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal("管理员", Col("HChecker"));
            Assert.Equal("管理员", Ctl<Label>(f, "txtHChecker").Text);
            Assert.False(Ctl<ToolStripButton>(f, "xg").Enabled);
            Assert.True(Ctl<PictureBox>(f, "pic1").Visible);
            TestUtil.Invoke(f, "关闭ToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal("管理员", Col("HCloseMan"));
            Assert.False(Ctl<ToolStripButton>(f, "qsh").Enabled);
            TestUtil.Invoke(f, "反关闭ToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal("", Col("HCloseMan"));
            TestUtil.Invoke(f, "反审核ToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal("", Col("HChecker"));
            TestUtil.Invoke(f, "作废ToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal("管理员", Col("HDeleteMan"));
            Assert.False(Ctl<ToolStripButton>(f, "sh").Enabled);
            // Seen is cleared so the next assertion matches only the refusal shown for a voided
            // bill.
            TestUtil.Seen.Clear();
            TestUtil.Invoke(f, "审核ToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Contains("单据已作废，不允许审核", TestUtil.Seen);
            TestUtil.Invoke(f, "撤销作废ToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal("", Col("HDeleteMan"));
            Assert.True(Ctl<ToolStripButton>(f, "sh").Enabled);
            f.Close();
        }

        [Fact]
        public void PrintAndPreview_ReportGetsHeaderAndLines()
        {
            long lID = SaveNew("POT-PRINT", 5);
            Cg_POOrderBill f = OpenBill<Cg_POOrderBill>(lID);
            // The printed text lands in a file named after the template; it is deleted first so
            // reading it proves this print wrote it.
            string sOut = ClsPub.AppPath + "/Template/1102采购订单.grf.txt";
            File.Delete(sOut);
            ChooseTemplate();
            TestUtil.Click(f, "dy");
            string sText = File.ReadAllText(sOut);
            Assert.Contains("单据号: POT-PRINT", sText);
            Assert.Contains("供应商: 华东五金", sText);
            Assert.Contains("M001", sText);

            // Preview returns text that starts with the preview marker and must include the bill
            // number.
            string sPreview = Preview(f);
            Assert.StartsWith("预览", sPreview);
            Assert.Contains("POT-PRINT", sPreview);
            f.Close();
        }

        [Fact]
        public void ColumnWidths_SavedOnExitAndDefaultDropsThem()
        {
            Cg_POOrderBill f = TestUtil.Open<Cg_POOrderBill>();
            // Column widths are kept in a file named after the form's Name; exiting with tc writes
            // lines of "index=width", opening again restores them, and mrlk deletes the file.
            string sFile = ClsPub.AppPath + "/GridLayout/" + f.Name + ".width";
            Grid(f).Columns[HMaterNumberCol].Width = 123;
            TestUtil.Click(f, "tc");
            // Exiting either disposes the form or hides it, so both count.
            Assert.True(f.IsDisposed || !f.Visible);
            Assert.Contains(HMaterNumberCol + "=123", File.ReadAllText(sFile));
            f = TestUtil.Open<Cg_POOrderBill>();
            Assert.Equal(123, Grid(f).Columns[HMaterNumberCol].Width);
            TestUtil.Click(f, "mrlk");
            Assert.False(File.Exists(sFile));
            f.Close();
        }

        [Fact]
        public void HideColumns_UncheckedColumnIsHiddenAndRemembered()
        {
            Cg_POOrderBill f = TestUtil.Open<Cg_POOrderBill>();
            string sFile = ClsPub.AppPath + "/GridLayout/" + f.Name + ".hide";
            // The handler runs when the hide-columns dialog opens: it unticks the remark column
            // and confirms, and the hidden column's index is then written as a line of the .hide
            // file.
            TestUtil.OnDialog<BLL.Gy_GridView_Hide>(h =>
            {
                CheckedListBox clb = Ctl<CheckedListBox>(h, "clbCol");
                clb.SetItemChecked(clb.Items.IndexOf("备注"), false);
                Ctl<Button>(h, "btnOK").PerformClick();
            });
            TestUtil.Invoke(f, "隐藏列设置ToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.False(Grid(f).Columns[Cg_POOrderBill.HRemarkCol].Visible);
            Assert.Contains(Cg_POOrderBill.HRemarkCol.ToString(), File.ReadAllLines(sFile));
            // The .hide file is deleted so later tests open the form with every column visible.
            File.Delete(sFile);
            f.Close();
        }

        [Fact]
        public void SupplierPicker_FillsCurrencyAndRate_RateChangeRecountsLines()
        {
            Cg_POOrderBill f = NewBill("POT-SUP", 10);
            // PickRows chooses the supplier row the picker will return; picking it fills a second
            // currency, its rate 7.1, and leaves the rate editable.
            PickRows("S003");
            TestUtil.Invoke(f, "cmdHSupID_Click", null, EventArgs.Empty);
            Assert.Equal("海外电子", Ctl<TextBox>(f, "txtHSupID").Text);
            Assert.Equal("美元", Ctl<TextBox>(f, "txtHCurID").Text);
            Assert.Equal("2", Ctl<TextBox>(f, "txtHCurID").Tag);
            Assert.Equal(7.1, ClsPub.isDoule(Ctl<TextBox>(f, "txtHExRate").Text));
            Assert.False(Ctl<TextBox>(f, "txtHExRate").ReadOnly);
            Ctl<TextBox>(f, "txtHExRate").Text = "2";
            DataGridViewRow r = Grid(f).Rows[0];
            // After the rate is set to 2, each line's base-currency total must equal the line
            // total times 2, compared to 4 decimal places.
            Assert.Equal(ClsPub.isDoule(r.Cells[HlineTotalCol].Value) * 2, ClsPub.isDoule(r.Cells[HlineTotalBBCol].Value), 4);
            f.Close();
        }

        [Fact]
        public void F7Material_FillsMaterialUnitSupplierPriceAndAmounts()
        {
            Cg_POOrderBill f = NewBill("POT-F7", 1);
            PickRows("M002");
            // F7 on row 1's material code cell opens the material picker; a new editing control is
            // passed as the key handler's last argument.
            TestUtil.Invoke(f, "Sub_GridKey", (int)Keys.F7, 1, HMaterNumberCol, new DataGridViewTextBoxEditingControl());
            DataGridViewRow r = Grid(f).Rows[1];
            Assert.Equal("M002", r.Cells[HMaterNumberCol].Value);
            Assert.Equal(1, ClsPub.isLong(r.Cells[HUnitIDCol].Value));
            Assert.Equal(0.2, ClsPub.isDoule(r.Cells[HPriceCol].Value), 4);
            Assert.Equal(13, ClsPub.isDoule(r.Cells[HTaxRateCol].Value), 4);
            // The picked material brings its unit, price 0.2 and tax rate 13, and the form then
            // fills money 0.2 and line total 0.23.
            Assert.Equal(0.2, ClsPub.isDoule(r.Cells[HMoneyCol].Value), 4);
            Assert.Equal(0.23, ClsPub.isDoule(r.Cells[HlineTotalCol].Value), 4);
            f.Close();
        }

        [Fact]
        public void SourceSelect_TwoRequestLinesOfOneMaterialMergeAndCountAsOrdered()
        {
            // The request has two lines of material 4 with quantities 5 and 3; choosing it as
            // source merges them into grid row 0 with quantity 8, both source IDs listed and
            // entries "1,2", leaving row 1 empty.
            long lReq = NewRequest("PRT-PO-SEL", 4, 5, 3);
            Cg_POOrderBill f = NewBill("POT-SEL", 1);
            ComboBox cmb = Ctl<ComboBox>(f, "cmbSourceBillType");
            cmb.SelectedIndex = cmb.Items.IndexOf("采购申请单");
            PickRows("PRT-PO-SEL");
            TestUtil.Invoke(f, "cmdSourceBillNo_Click", null, EventArgs.Empty);
            DataGridViewRow r = Grid(f).Rows[0];
            Assert.Equal(8.0, ClsPub.isDoule(r.Cells[HQtyCol].Value));
            Assert.Equal(lReq + "," + lReq, r.Cells[HSourceInterIDCol].Value);
            Assert.Equal("1,2", r.Cells[HSourceEntryIDCol].Value);
            Assert.Equal(0, ClsPub.isLong(Grid(f).Rows[1].Cells[HMaterIDCol].Value));
            // A price is set before saving; after the save each request line counts its own share
            // as linked, 5 and 3, and the line's source quantity list reads "5,3".
            Grid(f).Rows[0].Cells[HPriceCol].Value = "1";
            TestUtil.Click(f, "bc");
            Assert.Equal(5.0, RequestRelQty(lReq, 1));
            Assert.Equal(3.0, RequestRelQty(lReq, 2));
            Assert.Equal("5,3", Grid(f).Rows[0].Cells[HSourceQtyCol].Value);
            f.Close();
        }

        [Fact]
        public void F6_FillsTheSupplierPriceList_OtherKeysLeaveTheSumRowLive()
        {
            Cg_POOrderBill f = NewBill("POT-F6", 1);
            Pub_Class.ClsGridViewSum oSum = Ctl<Pub_Class.ClsGridViewSum>(f, "oSumGrid");
            // Neither an ordinary key nor F6 may leave the sum grid's Changelock set, or the sum
            // row would stop updating.
            TestUtil.Invoke(f, "Cg_POOrderBill_KeyDown", f, new KeyEventArgs(Keys.A));
            Assert.False(oSum.Changelock);
            TestUtil.Invoke(f, "Cg_POOrderBill_KeyDown", f, new KeyEventArgs(Keys.F6));
            Assert.False(oSum.Changelock);
            DataGridView g = Grid(f);
            // F6 fills three rows from the supplier's price list; row 2 gets price 12 and the sum
            // row's quantity is 3.
            Assert.Equal(new object[] { "M001", "M002", "M003" }, new[] { g.Rows[0].Cells[HMaterNumberCol].Value, g.Rows[1].Cells[HMaterNumberCol].Value, g.Rows[2].Cells[HMaterNumberCol].Value });
            Assert.Equal(12.0, ClsPub.isDoule(g.Rows[2].Cells[HPriceCol].Value));
            Assert.Equal(3.0, ClsPub.isDoule(Grid(f, "grdSum").Rows[0].Cells[HQtyCol].Value));
            f.Close();
        }

        [Fact]
        public void FKeys_OpenHistoryAndStockQueries_ClickShowsStockQty()
        {
            Cg_POOrderBill f = NewBill("POT-FKEY", 1);
            DataGridView g = Grid(f);
            g.CurrentCell = g.Rows[0].Cells[HMaterNumberCol];
            List<string> oSeen = new List<string>();
            // Each of F1, F2, F3 and F12 must open one report query; the handler records its
            // caption and row count and closes it, so four entries mean every key opened exactly
            // one.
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
            Assert.StartsWith("采购入库记录:", oSeen[0]);
            Assert.NotEqual("及时库存:0", oSeen[3]);
            // A left-button mouse up on the grid fills the stock quantity label for the current
            // line.
            TestUtil.Invoke(f, "grdMain_MouseUp", g, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.Contains("即时库存", Ctl<Label>(f, "lblHStockQty").Text);
            // every line deleted: no current line, and the keys open nothing
            g.Rows.Clear();
            // No dialog handler is registered for this call, and the test passes only if handling
            // F1 with no current row does not throw.
            TestUtil.Invoke(f, "grdMain_KeyDown", g, new KeyEventArgs(Keys.F1));
            f.Close();
        }

        [Fact]
        public void CopyBill_SavesANewBillWithTheCopiedLines()
        {
            long lID = SaveNew("POT-COPY", 6);
            Cg_POOrderBill f = OpenBill<Cg_POOrderBill>(lID);
            // Copying loads the lines into a new bill with a different number; saving it must
            // create a separate HInterID with the same quantity 6.
            TestUtil.Invoke(f, "复制单据ToolStripMenuItem_Click", null, EventArgs.Empty);
            string sNo = Ctl<TextBox>(f, "txtHBillNo").Text;
            Assert.NotEqual("POT-COPY", sNo);
            TestUtil.Click(f, "bc");
            long lCopy = OrderID(sNo);
            Assert.NotEqual(0, lCopy);
            Assert.NotEqual(lID, lCopy);
            Assert.Equal(6.0, ClsPub.isDoule(TestUtil.Sql("select HQty from Cg_POOrderBillSub where HInterID=" + lCopy).Rows[0][0]));
            f.Close();
        }

        [Fact]
        public void Delete_RefusedWhileAReceiptOrReturnNoticeUsesTheOrder()
        {
            // The first order is used by a receipt notice for quantity 2 and the second by a
            // return notice line pointing to its entry 1.
            long lID = SaveNew("POT-USED", 5), lOrder2 = SaveNew("POT-USED2", 5);
            POInStockTests.NewInStock("IST-PO-USED", lID, 2, false);
            DAL.ClsCg_POInStockBackBill oBack = new DAL.ClsCg_POInStockBackBill();
            oBack.omodel.HBillNo = "IBT-PO-USED";
            oBack.DetailColl.Add(new Model.ClsCg_POInStockBackBillSub { HEntryID = 1, HMaterID = 1, HUnitID = 1, HQty = 1, HPOOrderInterID = lOrder2, HPOOrderEntryID = 1 });
            string s = "";
            Assert.True(oBack.AddBill(ref s), s);
            TestUtil.Seen.Clear();
            foreach (long l in new[] { lID, lOrder2 })
            {
                Cg_POOrderBill f = OpenBill<Cg_POOrderBill>(l);
                TestUtil.Click(f, "sc");
                f.Close();
            }
            // Each delete click must be refused with its own message, in loop order, and both
            // bills must still exist afterwards.
            Assert.Equal(new[] { "此单据已被收料通知单引用，不允许删除", "此单据已被退料通知单引用，不允许删除" }, TestUtil.Seen);
            Assert.Equal(lID, OrderID("POT-USED"));
            Assert.Equal(lOrder2, OrderID("POT-USED2"));
        }
        #endregion

        #region 采购订单列表
        [Fact]
        public void List_QueryDialogOnOpenFillsTheGrid_RefreshSeesNewLines()
        {
            SaveNew("POT-LIST", 3);
            // OpenList with a bill number fills the query dialog on opening, so the grid and the
            // count label show just that bill.
            Cg_POOrderBillList l = OpenList<Cg_POOrderBillList>("POT-LIST");
            Assert.Equal(new[] { "POT-LIST" }, ListBillNos(l));
            Assert.Equal("查询出 1 张单据", Ctl<Label>(l, "lbldj").Text);
            // The bill is renamed directly in the database, so only a refresh that runs the query
            // again can show the new number.
            TestUtil.Exec("update Cg_POOrderBillMain set HBillNo='POT-LIST-X' where HBillNo='POT-LIST'");
            TestUtil.Click(l, "sx");
            TestUtil.Pump(300);
            Assert.Contains("POT-LIST-X", ListBillNos(l));   // the refresh runs the dialog's query again
            l.Close();
        }

        [Fact]
        public void List_QuickFilter_FindsTheBill_AndAsksForACondition()
        {
            SaveNew("POT-FAST", 3);
            Cg_POOrderBillList l = OpenList<Cg_POOrderBillList>();
            // The quick filter with a number and the unchecked status finds the bill; an empty
            // number with status all must ask for a condition instead.
            Ctl<TextBox>(l, "txtHBillNo").Text = "POT-FAST";
            Ctl<ComboBox>(l, "cmbHStatus").Text = "未审核";
            TestUtil.Click(l, "btnOK");
            Assert.Equal(new[] { "POT-FAST" }, ListBillNos(l));
            Ctl<TextBox>(l, "txtHBillNo").Text = "";
            Ctl<ComboBox>(l, "cmbHStatus").Text = "全部";
            TestUtil.Seen.Clear();
            TestUtil.Click(l, "btnOK");
            Assert.Contains("没有输入条件!", TestUtil.Seen);
            l.Close();
        }

        [Fact]
        public void List_OpenBill_ShowsTheChosenBill_AndReloadsAfterACheck()
        {
            SaveNew("POT-OPEN", 4);
            Cg_POOrderBillList l = OpenList<Cg_POOrderBillList>("POT-OPEN");
            string sShown = null;
            // The handler runs on the bill form opened from the list: it records the number and
            // quantity, checks the bill and closes it.
            TestUtil.OnDialog<Cg_POOrderBill>(b =>
            {
                TestUtil.Pump(300);
                sShown = Ctl<TextBox>(b, "txtHBillNo").Text + "/" + ClsPub.isDoule(Grid(b).Rows[0].Cells[HQtyCol].Value);
                TestUtil.Invoke(b, "审核ToolStripMenuItem_Click", null, EventArgs.Empty);
                b.Close();
            });
            TestUtil.Click(l, "dj");
            TestUtil.Pump(300);
            Assert.Equal("POT-OPEN/4", sShown);
            // After the check the list must reload, so the row joined as number and checker shows
            // the checker's name.
            Assert.Contains("POT-OPEN/管理员", ListBillNos(l, "单据号", "审核人"));
            l.Close();
        }

        [Fact]
        public void List_NewBillOpensBlank_PrintAndPreviewTheTickedRow()
        {
            SaveNew("POT-LPRN", 2);
            Cg_POOrderBillList l = OpenList<Cg_POOrderBillList>("POT-LPRN");
            // Starts as Browse so the add-status assertion fails if the handler never ran.
            ClsPub.Enum_BillStatus oStatus = ClsPub.Enum_BillStatus.Browse;
            TestUtil.OnDialog<Cg_POOrderBill>(b =>
            {
                TestUtil.Pump(300);
                oStatus = b.BillStatus;
                b.Close();
            });
            TestUtil.Click(l, "xz");
            Assert.Equal(ClsPub.Enum_BillStatus.bsAdd, oStatus);

            string sOut = ClsPub.AppPath + "/Template/1102采购订单.grf.txt";
            File.Delete(sOut);
            // The selected row is the one printed; its date cell must print without a time part.
            Grid(l).Rows[0].Selected = true;
            ChooseTemplate();
            TestUtil.Click(l, "dy");
            string sText = File.ReadAllText(sOut);
            Assert.Contains("单据号: POT-LPRN", sText);
            Assert.Contains("M001", sText);
            Assert.DoesNotContain("00:00:00", sText);   // a date cell prints as the grid shows it
            Assert.Contains("POT-LPRN", Preview(l));
            l.Close();
        }

        [Fact]
        public void List_PrintTheTickedRow_LinesComeFromThatBillNotTheCurrentRow()
        {
            // Bill A gets two lines, M001 quantity 2 and M002 quantity 3, and bill B one line of
            // 7, so the list filtered on the shared prefix holds rows of both.
            Cg_POOrderBill f = NewBill("POT-LPTA", 2);
            Grid(f).Rows[1].Cells[HMaterIDCol].Value = "2";   //第二行 M002 数量 3
            Grid(f).Rows[1].Cells[HUnitIDCol].Value = "1";
            Grid(f).Rows[1].Cells[HQtyCol].Value = "3";
            Grid(f).Rows[1].Cells[HPriceCol].Value = "2";
            TestUtil.Invoke(f, "Sub_RowCount", 1, HQtyCol);
            TestUtil.Click(f, "bc");
            f.Close();
            SaveNew("POT-LPTB", 7);
            Cg_POOrderBillList l = OpenList<Cg_POOrderBillList>("POT-LPT");
            // The list opens with a row of bill B current, so printing by current row would give
            // the wrong bill.
            Assert.Equal("POT-LPTB", Grid(l).CurrentRow.Cells["单据号"].Value);
            Grid(l).ClearSelection();
            // Only A's M002 row is selected; it is found by its joined number and material code.
            Grid(l).Rows[ListBillNos(l, "单据号", "物料代码").IndexOf("POT-LPTA/M002")].Selected = true;
            string sOut = ClsPub.AppPath + "/Template/1102采购订单.grf.txt";
            ChooseTemplate();
            TestUtil.Click(l, "dy");
            string sText = File.ReadAllText(sOut);
            Assert.Contains("单据号: POT-LPTA", sText);
            Assert.DoesNotContain("POT-LPTB", sText);
            //字段名一行，其后只一条记录：勾选行自己的物料与数量
            string[] aLines = sText.Replace("\r", "").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            // The first line with a tab holds the field names; exactly one record may follow, and
            // its material and quantity must be M002 and 3.
            int iNames = Array.FindIndex(aLines, r => r.Contains("\t"));
            Assert.Equal(iNames + 2, aLines.Length);
            List<string> oNames = new List<string>(aLines[iNames].Split('\t'));
            string[] aRecord = aLines[iNames + 1].Split('\t');
            Assert.Equal("M002/3", aRecord[oNames.IndexOf("物料代码")] + "/" + ClsPub.isDoule(aRecord[oNames.IndexOf("数量")]));
            l.Close();
        }

        [Fact]
        public void List_Resync_BringsTheSourceErpOrderIntoTheList()
        {
            Cg_POOrderBillList l = OpenList<Cg_POOrderBillList>();
            // The second number box names the ERP order that btnTB copies into local tables; after
            // the success message its M004 line must appear in the list.
            Ctl<TextBox>(l, "txtHBillNo2").Text = "ERP-PO-0003";
            TestUtil.Seen.Clear();
            TestUtil.Click(l, "btnTB");
            Assert.Contains("同步单据成功！", TestUtil.Seen);
            Assert.Contains("ERP-PO-0003/M004", ListBillNos(l, "单据号", "物料代码"));
            l.Close();
        }
        #endregion

        #region 数据层规则
        [Fact]
        public void Dal_SourceQuantityIsSplitPerRequestLine_DeletingTheOrderReleasesIt()
        {
            // The request lines hold 10 and 6 of material 1; the order's 9 is split 4 and 5, and
            // each request line counts only its own share.
            long lReq = NewRequest("PRT-PO-DAL", 1, 10, 6);
            DAL.ClsCg_POOrderBill o = NewOrderDal("POT-DAL-SRC", 9, lReq + "," + lReq, "1,2", "4,5");
            Assert.Equal(4.0, RequestRelQty(lReq, 1));
            Assert.Equal(5.0, RequestRelQty(lReq, 2));
            DAL.ClsCg_POOrderBill oShown = new DAL.ClsCg_POOrderBill();
            string s = "";
            // Reading the order back must rebuild the comma lists on the line from its source
            // rows.
            Assert.True(oShown.ShowBill(o.omodel.HInterID, ref s), s);
            Assert.Equal(lReq + "," + lReq, oShown.DetailColl[0].HSourceInterID);
            Assert.Equal("4,5", oShown.DetailColl[0].HSourceQty);

            // Deleting the order returns the linked quantity to 0 and removes every source row for
            // it.
            Assert.True(o.DeleteBill(o.omodel.HInterID, ref s), s);
            Assert.Equal(0.0, RequestRelQty(lReq, 1));
            Assert.Equal(0, TestUtil.Sql("select * from Cg_POOrderBillSub_Source where HInterID=" + o.omodel.HInterID).Rows.Count);
        }

        [Fact]
        public void Dal_HandEnteredLineWritesNoSourceRow()
        {
            // A line whose lists are all "0" is typed by hand and must write no source row.
            DAL.ClsCg_POOrderBill o = NewOrderDal("POT-DAL-HAND", 2, "0", "0", "0");
            Assert.Equal(0, TestUtil.Sql("select * from Cg_POOrderBillSub_Source where HInterID=" + o.omodel.HInterID).Rows.Count);
        }

        [Fact]
        public void Dal_OrderSelection_OffersOpenLinesForReceiptAndReceivedLinesForReturn()
        {
            DAL.ClsCg_POOrderBill o = NewOrderDal("POT-DAL-SEL", 5, "0", "0", "0");
            string s = "";
            // The order is checked so it can be offered for selection.
            Assert.True(o.CheckBill(o.omodel.HInterID, ref s), s);
            List<string> oOffered = null;
            // Any selection dialog is read for its number and unlinked quantity, then closed.
            TestUtil.OnDialog<BLL.Gy_SelectList>(f =>
            {
                oOffered = new List<string>();
                foreach (DataGridViewRow r in Grid(f).Rows)
                    oOffered.Add(ClsPub.isStrNull(r.Cells["单据号"].Value) + "/" + ClsPub.isDoule(r.Cells["未关联数量"].Value));
                f.Close();
            });
            // Before any receipt, the return selection must not offer the order, since nothing has
            // been received.
            new DAL.Cls_S_IF_POOrderBill().Refresh2("");
            Assert.DoesNotContain("POT-DAL-SEL/5", oOffered);
            // After a receipt of 2 against quantity 5, receipt selection returns the order as bill
            // type 1102 with 5 − 2 = 3 still unlinked.
            POInStockTests.NewInStock("IST-PO-SEL", o.omodel.HInterID, 2, false);
            PickRows("POT-DAL-SEL");
            DAL.Cls_S_IF_POOrderBill oSel = new DAL.Cls_S_IF_POOrderBill();
            Assert.True(oSel.Refresh(""));
            Assert.Equal("1102", oSel.oBillSelectColl[0].BillType);
            Assert.Equal(o.omodel.HInterID, oSel.oBillSelectColl[0].BillMainID);
            Assert.Equal(3.0, ClsPub.isDoule(TestUtil.Sql("select 未关联数量 from h_v_IF_POOrderBillList where hmainid=" + o.omodel.HInterID).Rows[0][0]));
            PickRows("POT-DAL-SEL");
            // After that receipt, return selection yields exactly one selected line.
            Assert.True(oSel.Refresh2(""));
            Assert.Equal(1, oSel.oBillSelectColl.Count);
        }

        [Fact]
        public void Dal_ResyncOfAnUnknownNumberAnswersBack2WithTheReason()
        {
            // An unknown ERP number makes the procedure answer one row with HBack "2" and a reason
            // naming the number; an unknown bill type also answers "2".
            DataTable dt = TestUtil.Sql("exec h_p_WMS_ERPSourceBillToLocal 'NO-SUCH-PO','1102'");
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal("2", dt.Rows[0]["HBack"]);
            Assert.Contains("NO-SUCH-PO", ClsPub.isStrNull(dt.Rows[0]["HBackRemark"]));
            Assert.Equal("2", TestUtil.Sql("exec h_p_WMS_ERPSourceBillToLocal 'x','9999'").Rows[0]["HBack"]);
        }
        #endregion
    }
}
