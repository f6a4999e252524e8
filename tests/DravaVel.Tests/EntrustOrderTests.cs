/*
 * Drives the outsourcing order form, its list form and the data-layer class against a database,
 * asserting on saved rows, on-screen controls and the messages gathered in TestUtil.Seen. The
 * helpers save bills and checked purchase requests straight through the data classes, so form
 * tests start from known rows. Dialog answers and picker rows are set up before the click that
 * raises them. Printing is checked through the text written beside the template. The last region
 * checks issue-list quantities and request linkage without any form.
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
    public class EntrustOrderTests
    {
        #region 辅助
        //委外订单：供应商 1，部门 2，人民币；一行 物料 M004 × dQty，可带 BOM 和采购申请单来源
        private static long MakeBill(string sNo, double dQty, long lBomID, long lReqID = 0)
        {
            DAL.ClsWW_EntrustOrderBill oBill = new DAL.ClsWW_EntrustOrderBill();
            oBill.omodel.HBillNo = sNo;
            oBill.omodel.HYear = DateTime.Today.Year;
            oBill.omodel.HPeriod = DateTime.Today.Month;
            oBill.omodel.HSupID = 1;
            oBill.omodel.HDeptID = 2;
            oBill.omodel.HCurID = 1;
            oBill.omodel.HExRate = 1;
            // With lReqID 0 the source lists are "0", which AfterSave skips, so no source row is
            // written. With a request, the line points to its entry 1, carries type 1101 and
            // claims the full quantity.
            oBill.DetailColl.Add(new Model.ClsWW_EntrustOrderBillSub
            {
                HEntryID = 1, HMaterID = 4, HUnitID = 1, HBomID = lBomID, HQty = dQty, HPrice = 8, HMoney = 8 * dQty,
                HSourceInterID = lReqID.ToString(), HSourceEntryID = lReqID == 0 ? "0" : "1", HSourceQty = dQty.ToString(), HSourceBillType = lReqID == 0 ? "" : "1101"
            });
            string s = "";
            // If saving fails, AddBill's message becomes the assert text. HInterID is read after
            // AddBill and used by callers as the saved bill's id.
            Assert.True(oBill.AddBill(ref s), s);
            return oBill.omodel.HInterID;
        }

        //已审核的采购申请单：一行 物料 M004 × dQty
        private static long MakeRequest(string sNo, double dQty)
        {
            DAL.ClsCg_PORequestBill oBill = new DAL.ClsCg_PORequestBill();
            oBill.omodel.HBillNo = sNo;
            oBill.omodel.HYear = DateTime.Today.Year;
            oBill.omodel.HPeriod = DateTime.Today.Month;
            oBill.omodel.HDeptID = 1;
            oBill.DetailColl.Add(new Model.ClsCg_PORequestBillSub { HEntryID = 1, HMaterID = 4, HUnitID = 1, HQty = dQty });
            string s = "";
            Assert.True(oBill.AddBill(ref s), s);
            // The request is checked after saving; the linkage tests then read its 关联数量 from
            // h_v_IF_PORequestBillList.
            Assert.True(oBill.CheckBill(oBill.omodel.HInterID, ref s), s);
            return oBill.omodel.HInterID;
        }

        private static DataRow Main(string sNo)
        {
            DataTable dt = TestUtil.Sql("select * from WW_EntrustOrderBillMain where HBillNo='" + sNo + "'");
            // Returns null when no header has that number, which the delete test relies on.
            return dt.Rows.Count == 0 ? null : dt.Rows[0];
        }

        private static string PrintFile()
        {
            // Print writes the rendered text to the template path plus ".txt", so the print tests
            // read their output here.
            return Path.Combine(ClsPub.AppPath, "Template", "1601委外订单.grf.txt");
        }

        //反射调用，不抽消息（在对话框处理中用）
        private static object Call(object o, string sMethod, params object[] oArgs)
        {
            // Finds instance methods of any visibility. A name that matches no method makes
            // GetMethod return null, and the Invoke call then throws.
            return o.GetType().GetMethod(sMethod, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).Invoke(o, oArgs);
        }
        #endregion

        #region 单据
        [Fact]
        public void Save_NewBill_StoresHeaderPurchaseStyleAndLines()
        {
            WW_EntrustOrderBill f = TestUtil.Open<WW_EntrustOrderBill>();
            Ctl<TextBox>(f, "txtHBillNo").Text = "WWT-SAVE";
            // Header fields get both a display name and an id, the id being what the saved header
            // must hold.
            SetPick(f, "txtHSupID", "华东五金", 1);
            SetPick(f, "txtHDeptID", "生产部", 2);
            SetPick(f, "txtHPSStyleID", "委外加工", 2);
            SetPick(f, "txtHCurID", "人民币", 1);
            Ctl<TextBox>(f, "txtHExRate").Text = "1";
            DataGridView g = Grid(f);
            g.Rows[0].Cells[WW_EntrustOrderBill.HMaterIDCol].Value = 4;
            g.Rows[0].Cells[WW_EntrustOrderBill.HUnitIDCol].Value = 1;
            g.Rows[0].Cells[WW_EntrustOrderBill.HBomIDCol].Value = 1;
            g.Rows[0].Cells[WW_EntrustOrderBill.HQtyCol].Value = 5;
            // After the bc click the test expects the save message, a header with type 1601 and
            // purchase style 2, and a line keeping qty 5 and BOM 1.
            TestUtil.Click(f, "bc");

            Assert.Contains("单据存盘完毕!单据号:WWT-SAVE", TestUtil.Seen);
            DataRow r = Main("WWT-SAVE");
            Assert.Equal(2L, ClsPub.isLong(r["HPSStyleID"]));
            Assert.Equal("1601", r["HBillType"].ToString());
            DataTable dt = TestUtil.Sql("select * from WW_EntrustOrderBillSub where HInterID=" + r["HInterID"]);
            Assert.Equal(5.0, ClsPub.isDoule(dt.Rows[0]["HQty"]));
            Assert.Equal(1L, ClsPub.isLong(dt.Rows[0]["HBomID"]));
            // reloaded through Sub_ShowBill: names, BOM number, browse mode
            Assert.Equal("委外加工", Ctl<TextBox>(f, "txtHPSStyleID").Text);
            Assert.Equal("BOM000001", g.Rows[0].Cells[WW_EntrustOrderBill.HBomCol].Value);
            Assert.Equal("M004", g.Rows[0].Cells[WW_EntrustOrderBill.HMaterNumberCol].Value);
            Assert.False(Ctl<ToolStripButton>(f, "bc").Enabled);
            f.Close();
        }

        [Fact]
        public void Edit_ChangedQuantityIsSaved()
        {
            // The bill is saved through the data layer with qty 3 and BOM 1. After the xg click
            // the quantity cell becomes 7, and HUpDater must show the test's user.
            long lID = MakeBill("WWT-EDIT", 3, 1);
            WW_EntrustOrderBill f = OpenBill<WW_EntrustOrderBill>(lID);
            TestUtil.Click(f, "xg");
            Grid(f).Rows[0].Cells[WW_EntrustOrderBill.HQtyCol].Value = 7;
            TestUtil.Click(f, "bc");
            Assert.Equal(7.0, ClsPub.isDoule(TestUtil.Sql("select HQty from WW_EntrustOrderBillSub where HInterID=" + lID).Rows[0][0]));
            Assert.Equal("管理员", Main("WWT-EDIT")["HUpDater"].ToString());
            f.Close();
        }

        [Fact]
        public void Delete_AskedAndConfirmed_RemovesBill()
        {
            long lID = MakeBill("WWT-DEL", 3, 1);
            WW_EntrustOrderBill f = OpenBill<WW_EntrustOrderBill>(lID);
            // The confirm answer is registered before the click so the prompt does not block.
            TestUtil.Answer("确定要删除当前单据？", DialogResult.OK);
            TestUtil.Click(f, "sc");
            Assert.Contains("删除成功", TestUtil.Seen);
            Assert.Null(Main("WWT-DEL"));
            // Besides the header, no detail row may remain for the deleted HInterID.
            Assert.Equal(0, TestUtil.Sql("select * from WW_EntrustOrderBillSub where HInterID=" + lID).Rows.Count);
            f.Close();
        }

        [Fact]
        public void Navigate_FirstNextPrevLast_FollowBillNumbers()
        {
            MakeBill("WWT-NAV1", 1, 1);
            MakeBill("WWT-NAV2", 1, 1);
            // The expected order comes from the table sorted by HBillNo, so bills already in the
            // database do not upset the test.
            DataTable dt = TestUtil.Sql("select HBillNo from WW_EntrustOrderBillMain order by HBillNo");
            WW_EntrustOrderBill f = TestUtil.Open<WW_EntrustOrderBill>();
            TextBox t = Ctl<TextBox>(f, "txtHBillNo");
            // The four clicks must show, in turn, the first, second, first and last number of that
            // order.
            TestUtil.Click(f, "sz");
            Assert.Equal(dt.Rows[0][0].ToString(), t.Text);
            TestUtil.Click(f, "xyz");
            Assert.Equal(dt.Rows[1][0].ToString(), t.Text);
            TestUtil.Click(f, "syz");
            Assert.Equal(dt.Rows[0][0].ToString(), t.Text);
            TestUtil.Click(f, "mz");
            Assert.Equal(dt.Rows[dt.Rows.Count - 1][0].ToString(), t.Text);
            f.Close();
        }

        [Fact]
        public void Check_GeneratesIssueList_UncheckClearsChecker_NoBomFails()
        {
            // Qty 10 with BOM 1: after the sh click the issue list holds two component rows. The
            // first is material 1 with 40, that is 10 × 4 per parent unit.
            long lID = MakeBill("WWT-CHK", 10, 1);
            WW_EntrustOrderBill f = OpenBill<WW_EntrustOrderBill>(lID);
            TestUtil.Click(f, "sh");
            Assert.Equal("管理员", Ctl<Label>(f, "txtHChecker").Text);
            DataTable dt = TestUtil.Sql("select HMaterID, HQty from WW_EntrustOrderBillPPBom where HInterID=" + lID + " order by HBomEntryID");
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal(1L, ClsPub.isLong(dt.Rows[0]["HMaterID"]));
            Assert.Equal(40.0, ClsPub.isDoule(dt.Rows[0]["HQty"]));
            Assert.Equal(2L, ClsPub.isLong(dt.Rows[1]["HMaterID"]));
            // After qsh, HChecker must be empty in the table, not only on screen.
            TestUtil.Click(f, "qsh");
            Assert.Equal("", Main("WWT-CHK")["HChecker"].ToString());
            f.Close();

            long lNoBom = MakeBill("WWT-CHK0", 10, 0);
            f = OpenBill<WW_EntrustOrderBill>(lNoBom);
            TestUtil.Click(f, "sh");
            Assert.Contains("生成投料单失败!原因:第1行没有BOM", TestUtil.Seen);
            Assert.Equal("管理员", Main("WWT-CHK0")["HChecker"].ToString());
            f.Close();
        }

        [Fact]
        public void Menu_CloseReopenVoidUnvoid()
        {
            long lID = MakeBill("WWT-STATE", 1, 1);
            string s = "";
            // The bill is checked through the data layer first, so the form opens on a checked
            // bill before the menu sequence.
            Assert.True(new DAL.ClsWW_EntrustOrderBill().CheckBill(lID, ref s), s);
            WW_EntrustOrderBill f = OpenBill<WW_EntrustOrderBill>(lID);
            Ctl<ToolStripMenuItem>(f, "关闭ToolStripMenuItem").PerformClick();
            Assert.Equal("管理员", Main("WWT-STATE")["HCloseMan"].ToString());
            Assert.Equal("管理员", Ctl<Label>(f, "txtHCloseMan").Text);
            Ctl<ToolStripMenuItem>(f, "反关闭ToolStripMenuItem").PerformClick();
            Assert.Equal("", Main("WWT-STATE")["HCloseMan"].ToString());
            // 反审核 runs before 作废 here. After voiding, HDeleteMan holds the user and xg is
            // disabled; 撤销作废 must clear it again.
            Ctl<ToolStripMenuItem>(f, "反审核ToolStripMenuItem").PerformClick();
            Ctl<ToolStripMenuItem>(f, "作废ToolStripMenuItem").PerformClick();
            Assert.Equal("管理员", Main("WWT-STATE")["HDeleteMan"].ToString());
            Assert.False(Ctl<ToolStripButton>(f, "xg").Enabled);
            Ctl<ToolStripMenuItem>(f, "撤销作废ToolStripMenuItem").PerformClick();
            Assert.Equal("", Main("WWT-STATE")["HDeleteMan"].ToString());
            f.Close();
        }

        [Fact]
        public void CopyBill_SavesSecondBillWithSameLines()
        {
            // Saved with qty 6 and BOM 2. The copy must show no checker, and once saved under a
            // new number it must get its own HInterID with the same line values.
            long lID = MakeBill("WWT-COPY", 6, 2);
            WW_EntrustOrderBill f = OpenBill<WW_EntrustOrderBill>(lID);
            Ctl<ToolStripMenuItem>(f, "复制单据ToolStripMenuItem").PerformClick();
            // Pending messages are processed before the checker label is read.
            TestUtil.Pump(100);
            Assert.Equal("", Ctl<Label>(f, "txtHChecker").Text);
            Ctl<TextBox>(f, "txtHBillNo").Text = "WWT-COPY2";
            TestUtil.Click(f, "bc");
            DataRow r = Main("WWT-COPY2");
            Assert.NotEqual(lID, ClsPub.isLong(r["HInterID"]));
            DataTable dt = TestUtil.Sql("select HQty, HBomID from WW_EntrustOrderBillSub where HInterID=" + r["HInterID"]);
            Assert.Equal(6.0, ClsPub.isDoule(dt.Rows[0]["HQty"]));
            Assert.Equal(2L, ClsPub.isLong(dt.Rows[0]["HBomID"]));
            f.Close();
        }

        [Fact]
        public void Exit_ClosesForm()
        {
            WW_EntrustOrderBill f = TestUtil.Open<WW_EntrustOrderBill>();
            TestUtil.Click(f, "tc");
            // The tc click must dispose the form, not merely hide it.
            Assert.True(f.IsDisposed);
        }

        [Fact]
        public void RateChange_RecomputesLines()
        {
            WW_EntrustOrderBill f = TestUtil.Open<WW_EntrustOrderBill>();
            DataGridView g = Grid(f);
            g.Rows[0].Cells[WW_EntrustOrderBill.HMaterIDCol].Value = 4;
            g.Rows[0].Cells[WW_EntrustOrderBill.HQtyCol].Value = 2;
            g.Rows[0].Cells[WW_EntrustOrderBill.HPriceCol].Value = 10;
            // Tax rate 0 keeps the sums plain: 2 × 10 = 20 in the bill currency, and 20 × rate 7 =
            // 140 in base currency.
            g.Rows[0].Cells[WW_EntrustOrderBill.HTaxRateCol].Value = 0;
            SetPick(f, "txtHCurID", "美元", 2);
            Ctl<TextBox>(f, "txtHExRate").Text = "7";
            // Lets the rate text change reach the line before its cells are read.
            TestUtil.Pump(100);
            Assert.Equal(20.0, ClsPub.isDoule(g.Rows[0].Cells[WW_EntrustOrderBill.HMoneyCol].Value));
            Assert.Equal(140.0, ClsPub.isDoule(g.Rows[0].Cells[WW_EntrustOrderBill.HlineTotalBBCol].Value));
            f.Close();
        }

        [Fact]
        public void F6_FillsSupplierPriceList_AndReleasesSumGrid()
        {
            WW_EntrustOrderBill f = TestUtil.Open<WW_EntrustOrderBill>();
            SetPick(f, "txtHSupID", "华东五金", 1);
            // F6 is sent to KeyDown directly. With supplier 1 chosen, the grid fills from that
            // supplier's price list: row 0 is M001 at 0.5 and row 2 is M003.
            TestUtil.Invoke(f, "WW_EntrustOrderBill_KeyDown", f, new KeyEventArgs(Keys.F6));
            DataGridView g = Grid(f);
            Assert.Equal("M001", g.Rows[0].Cells[WW_EntrustOrderBill.HMaterNumberCol].Value);
            Assert.Equal("M003", g.Rows[2].Cells[WW_EntrustOrderBill.HMaterNumberCol].Value);
            Assert.Equal(0.5, ClsPub.isDoule(g.Rows[0].Cells[WW_EntrustOrderBill.HPriceCol].Value));
            Assert.False(Ctl<ClsGridViewSum>(f, "oSumGrid").Changelock);
            // any other key leaves the sum grid free too
            TestUtil.Invoke(f, "WW_EntrustOrderBill_KeyDown", f, new KeyEventArgs(Keys.A));
            Assert.False(Ctl<ClsGridViewSum>(f, "oSumGrid").Changelock);
            f.Close();
        }

        [Fact]
        public void ClickedLine_ShowsStockQuantity()
        {
            WW_EntrustOrderBill f = OpenBill<WW_EntrustOrderBill>(MakeBill("WWT-STOCK", 1, 1));
            // ShowStockQty is called for row 0 directly, and the label must contain 15, the stock
            // of M004 in the test data.
            TestUtil.Invoke(f, "ShowStockQty", 0);
            Assert.Contains("15", Ctl<Label>(f, "lblHStockQty").Text);
            f.Close();
        }

        [Fact]
        public void PrintPreviewAndTemplateSetup_RenderHeaderAndLines()
        {
            WW_EntrustOrderBill f = OpenBill<WW_EntrustOrderBill>(MakeBill("WWT-PRINT", 12, 1));
            // ChooseTemplate runs before dy so a template is loaded. Header fields print as "name:
            // value" and the lines carry the material code.
            ChooseTemplate();
            TestUtil.Click(f, "dy");
            string sText = File.ReadAllText(PrintFile());
            Assert.Contains("单据号: WWT-PRINT", sText);
            Assert.Contains("部门: 生产部", sText);
            Assert.Contains("M004", sText);

            Assert.Contains("单据号: WWT-PRINT", Preview(f));

            bool bListed = false;
            // The set click opens the template dialog, whose list must hold the 1601 template. The
            // handler closes it so the test can go on.
            TestUtil.OnDialog<BLL.Gy_OpenTmp>(d => { bListed = Ctl<ListBox>(d, "lstTmp").Items.Contains("1601委外订单.grf"); d.Close(); });
            TestUtil.Click(f, "set");
            Assert.True(bListed);
            f.Close();
        }

        [Fact]
        public void Layout_HideColumnAndColumnWidths_AreStored()
        {
            WW_EntrustOrderBill f = TestUtil.Open<WW_EntrustOrderBill>();
            string sHide = Path.Combine(ClsPub.AppPath, "GridLayout", f.Name + ".hide");
            string sWidth = Path.Combine(ClsPub.AppPath, "GridLayout", f.Name + ".width");
            TestUtil.OnDialog<BLL.Gy_GridView_Hide>(d =>
            {
                CheckedListBox l = Ctl<CheckedListBox>(d, "clbCol");
                // Unchecking 备注 and confirming must hide HRemarkCol. The hide file is then deleted
                // so later opens start without it.
                l.SetItemChecked(l.Items.IndexOf("备注"), false);
                Ctl<Button>(d, "btnOK").PerformClick();
            });
            Ctl<ToolStripMenuItem>(f, "隐藏列设置ToolStripMenuItem").PerformClick();
            TestUtil.Pump(100);
            Assert.False(Grid(f).Columns[WW_EntrustOrderBill.HRemarkCol].Visible);
            File.Delete(sHide);

            Grid(f).Columns[WW_EntrustOrderBill.HQtyCol].Width = 123;
            TestUtil.Click(f, "bclk");
            // bclk stores widths as column=width lines, and mrlk must remove the file again.
            Assert.Contains(WW_EntrustOrderBill.HQtyCol + "=123", File.ReadAllText(sWidth));
            TestUtil.Click(f, "mrlk");
            Assert.False(File.Exists(sWidth));
            f.Close();
        }

        [Fact]
        public void HeaderPickers_FillNameAndId_SupplierBringsCurrencyAndRate()
        {
            WW_EntrustOrderBill f = TestUtil.Open<WW_EntrustOrderBill>();
            // PickRows is set before the click that opens each picker. Supplier S003 also brings
            // its currency and rate 7.1, and a foreign currency leaves the rate editable.
            PickRows("S003");
            TestUtil.Click(f, "cmdHSupID");
            Assert.Equal("海外电子", Ctl<TextBox>(f, "txtHSupID").Text);
            Assert.Equal("3", Ctl<TextBox>(f, "txtHSupID").Tag.ToString());
            Assert.Equal("美元", Ctl<TextBox>(f, "txtHCurID").Text);
            Assert.Equal(7.1, ClsPub.isDoule(Ctl<TextBox>(f, "txtHExRate").Text));
            Assert.False(Ctl<TextBox>(f, "txtHExRate").ReadOnly);

            PickRows("RMB");
            // Picking RMB, id 1, makes the rate read-only.
            TestUtil.Click(f, "cmdHCurID");
            Assert.Equal("1", Ctl<TextBox>(f, "txtHCurID").Tag.ToString());
            Assert.True(Ctl<TextBox>(f, "txtHExRate").ReadOnly);
            // Each row lists the button, the text box, the code to pick and the expected name.
            // Every picker must fill the name and a nonzero Tag id.
            string[,] oPickers = { { "cmdHEmpID", "txtHEmpID", "E01", "张三" }, { "cmdHMangerID", "txtHManagerID", "E02", "李四" },
                { "cmdHDeptID", "txtHDeptID", "D02", "生产部" }, { "cmdHSSID", "txtHSSID", "J02", "月结" }, { "cmdHPSStyleID", "txtHPSStyleID", "C02", "委外加工" } };
            for (int i = 0; i < oPickers.GetLength(0); i++)
            {
                PickRows(oPickers[i, 2]);
                TestUtil.Click(f, oPickers[i, 0]);
                Assert.Equal(oPickers[i, 3], Ctl<TextBox>(f, oPickers[i, 1]).Text);
                Assert.NotEqual("0", Ctl<TextBox>(f, oPickers[i, 1]).Tag.ToString());
            }

            // Enter: the typed text filters the drop-down; one match fills at once
            Ctl<TextBox>(f, "txtHSupID").Text = "南方";
            // Only supplier 2 matches the partial text, so Enter fills its name and id with no
            // dialog.
            TestUtil.Invoke(f, "txtHSupID_KeyDown", f, new KeyEventArgs(Keys.Enter));
            Assert.Equal("南方塑胶", Ctl<TextBox>(f, "txtHSupID").Text);
            Assert.Equal("2", Ctl<TextBox>(f, "txtHSupID").Tag.ToString());
            f.Close();
        }

        [Fact]
        public void GridF7AndEnter_FillMaterialUnitDateBomAndSupplierPrice()
        {
            WW_EntrustOrderBill f = TestUtil.Open<WW_EntrustOrderBill>();
            SetPick(f, "txtHSupID", "华东五金", 1);
            DataGridView g = Grid(f);
            DataGridViewTextBoxEditingControl oEdit = new DataGridViewTextBoxEditingControl();
            PickRows("M002");
            // Sub_GridKey takes the key, row, column and editing control. F7 on the material cell
            // with supplier 1 set fills the id, unit, supplier price 0.2 and tax 13, and echoes
            // the code into the editor.
            TestUtil.Invoke(f, "Sub_GridKey", (int)Keys.F7, 0, (int)WW_EntrustOrderBill.HMaterNumberCol, oEdit);
            Assert.Equal("2", g.Rows[0].Cells[WW_EntrustOrderBill.HMaterIDCol].Value.ToString());
            Assert.Equal("个", g.Rows[0].Cells[WW_EntrustOrderBill.HUnitNameCol].Value);
            Assert.Equal(0.2, ClsPub.isDoule(g.Rows[0].Cells[WW_EntrustOrderBill.HPriceCol].Value));
            Assert.Equal(13.0, ClsPub.isDoule(g.Rows[0].Cells[WW_EntrustOrderBill.HTaxRateCol].Value));
            Assert.Equal("M002", oEdit.Text);

            PickRows("U02");
            TestUtil.Invoke(f, "Sub_GridKey", (int)Keys.F7, 0, (int)WW_EntrustOrderBill.HUnitNumberCol, oEdit);
            Assert.Equal("2", g.Rows[0].Cells[WW_EntrustOrderBill.HUnitIDCol].Value.ToString());

            g.Rows[0].Cells[WW_EntrustOrderBill.HDateCol].Value = "";
            // Any dialog the date cell opens is accepted with OK, and the emptied date then reads
            // as today.
            TestUtil.OnDialog<Form>(d => d.DialogResult = DialogResult.OK);
            TestUtil.Invoke(f, "Sub_GridKey", (int)Keys.F7, 0, (int)WW_EntrustOrderBill.HDateCol, oEdit);
            Assert.Equal(DateTime.Today, ClsPub.isDate(g.Rows[0].Cells[WW_EntrustOrderBill.HDateCol].Value));

            PickRows("BOM000002");
            // The BOM pick must put id 2 in the hidden column and the number in both the cell and
            // the editor.
            TestUtil.Invoke(f, "Sub_GridKey", (int)Keys.F7, 0, (int)WW_EntrustOrderBill.HBomCol, oEdit);
            Assert.Equal(2L, ClsPub.isLong(g.Rows[0].Cells[WW_EntrustOrderBill.HBomIDCol].Value));
            Assert.Equal("BOM000002", g.Rows[0].Cells[WW_EntrustOrderBill.HBomCol].Value);
            Assert.Equal("BOM000002", oEdit.Text);

            // Enter in the material cell: typed code, one match
            g.CurrentCell = g.Rows[1].Cells[WW_EntrustOrderBill.HMaterNumberCol];
            // BeginEdit followed by Pump gives the grid a live EditingControl. ProcessCmdKey with
            // Return then reads the typed code for row 1.
            g.BeginEdit(true);
            TestUtil.Pump(100);
            g.EditingControl.Text = "M001";
            TestUtil.Invoke(f, "ProcessCmdKey", new Message(), Keys.Return);
            Assert.Equal("1", g.Rows[1].Cells[WW_EntrustOrderBill.HMaterIDCol].Value.ToString());
            Assert.Equal("螺钉", g.Rows[1].Cells[WW_EntrustOrderBill.HMaterNameCol].Value);
            Assert.Equal(0.5, ClsPub.isDoule(g.Rows[1].Cells[WW_EntrustOrderBill.HPriceCol].Value));
            f.Close();
        }

        [Fact]
        public void SourcePick_FromRequest_FillsLine_SavedLineCountsOrderedQty()
        {
            // Two checked requests, qty 9 and 4 and both for M004, are picked together from source
            // type 采购申请单.
            long lReq = MakeRequest("PRT-WW2", 9);
            long lReq2 = MakeRequest("PRT-WW3", 4);
            WW_EntrustOrderBill f = TestUtil.Open<WW_EntrustOrderBill>();
            Ctl<TextBox>(f, "txtHBillNo").Text = "WWT-SRC";
            Ctl<ComboBox>(f, "cmbSourceBillType").Text = "采购申请单";
            PickRows("PRT-WW2", "PRT-WW3");
            TestUtil.Click(f, "cmdSourceBillNo");
            DataGridView g = Grid(f);
            // both requests are for M004: one line holds both
            Assert.Equal("M004", g.Rows[0].Cells[WW_EntrustOrderBill.HMaterNumberCol].Value);
            // The same material merges into one line of 9 + 4 = 13, leaving row 1 empty. After
            // saving, each request must count only its own share as linked, which depends on the
            // comma lists that AfterSave splits.
            Assert.Equal(13.0, ClsPub.isDoule(g.Rows[0].Cells[WW_EntrustOrderBill.HQtyCol].Value));
            Assert.Equal("", ClsPub.isStrNull(g.Rows[1].Cells[WW_EntrustOrderBill.HMaterNumberCol].Value));
            Assert.Equal("1101", g.Rows[0].Cells[WW_EntrustOrderBill.HSourceBillTypeCol].Value);

            SetPick(f, "txtHSupID", "华东五金", 1);
            SetPick(f, "txtHDeptID", "生产部", 2);
            SetPick(f, "txtHCurID", "人民币", 1);
            Ctl<TextBox>(f, "txtHExRate").Text = "1";
            TestUtil.Click(f, "bc");
            Assert.Contains("单据存盘完毕!单据号:WWT-SRC", TestUtil.Seen);
            DataTable dt = TestUtil.Sql("select 关联数量 from h_v_IF_PORequestBillList where hmainid=" + lReq);
            Assert.Equal(9.0, ClsPub.isDoule(dt.Rows[0][0]));
            dt = TestUtil.Sql("select 关联数量 from h_v_IF_PORequestBillList where hmainid=" + lReq2);
            Assert.Equal(4.0, ClsPub.isDoule(dt.Rows[0][0]));
            f.Close();
        }

        [Fact]
        public void FKeys_OpenQueriesForLineMaterial()
        {
            WW_EntrustOrderBill f = OpenBill<WW_EntrustOrderBill>(MakeBill("WWT-FKEY", 1, 1));
            DataGridView g = Grid(f);
            g.CurrentCell = g.Rows[0].Cells[WW_EntrustOrderBill.HMaterNumberCol];
            // caption and each row's material; 出入库记录 shows bill numbers (XS000001 sold M004); M004 was never received
            string[] aCols = { "物料代码", "物料代码", "单据号", "物料代码" };
            Keys[] oKeys = { Keys.F1, Keys.F2, Keys.F3, Keys.F12 };
            List<string> oSeen = new List<string>();
            for (int i = 0; i < oKeys.Length; i++)
            {
                // The dialog opens during the same iteration, so the captured loop variable i
                // still holds that iteration's value.
                TestUtil.OnDialog<BLL.Gy_ReportQuery>(d => { oSeen.Add(d.Text + ":" + string.Join(",", ListBillNos(d, aCols[i]))); d.Close(); });
                TestUtil.Invoke(f, "grdMain_KeyDown", g, new KeyEventArgs(oKeys[i]));
            }
            Assert.Equal(new[] { "采购入库记录:", "销售出库记录:M004", "出入库记录:XS000001", "及时库存:M004" }, oSeen);
            // every line deleted: no current line, and the keys open nothing
            g.Rows.Clear();
            TestUtil.Invoke(f, "grdMain_KeyDown", g, new KeyEventArgs(Keys.F1));
            f.Close();
        }
        #endregion

        #region 列表
        [Fact]
        public void List_QueryOnOpen_RefreshAndQuickFilter()
        {
            MakeBill("WWT-LIST1", 2, 1);
            // Opening the list runs its query, so a bill made before opening is listed; one made
            // later appears only after sx.
            WW_EntrustOrderBillList f = OpenList<WW_EntrustOrderBillList>();
            Assert.Contains("WWT-LIST1", ListBillNos(f));
            MakeBill("WWT-LIST2", 2, 1);
            TestUtil.Click(f, "sx");
            TestUtil.Pump(300);
            Assert.Contains("WWT-LIST2", ListBillNos(f));

            Ctl<TextBox>(f, "txtHBillNo").Text = "WWT-LIST2";
            // btnOK with a bill number must narrow the list to exactly that bill.
            TestUtil.Click(f, "btnOK");
            Assert.Equal(new[] { "WWT-LIST2" }, ListBillNos(f));

            // The query dialog is confirmed unchanged, and cx must drop the quick filter.
            TestUtil.OnDialog<DBUtility.frmBillQueryCondition_New>(d => Ctl<Button>(d, "btnOK").PerformClick());
            TestUtil.Click(f, "cx");
            Assert.Contains("WWT-LIST1", ListBillNos(f));   // the query again: the quick filter no longer holds
            f.Close();
        }

        [Fact]
        public void List_OpenBill_ShowsChosenBill_NewOpensEmptyBill()
        {
            MakeBill("WWT-OPEN", 3, 2);
            WW_EntrustOrderBillList f = OpenList<WW_EntrustOrderBillList>("WWT-OPEN");
            string sNo = "", sBom = "";
            TestUtil.OnDialog<WW_EntrustOrderBill>(b =>
            {
                // timer1 cannot fire while this handler holds the dialog, so its tick is run
                // through Call to load the bill.
                if (Ctl<Timer>(b, "timer1").Enabled) Call(b, "timer1_Tick", b, EventArgs.Empty);
                sNo = Ctl<TextBox>(b, "txtHBillNo").Text;
                sBom = ClsPub.isStrNull(Grid(b).Rows[0].Cells[WW_EntrustOrderBill.HBomCol].Value);
                b.Close();
            });
            TestUtil.Click(f, "dj");
            Assert.Equal("WWT-OPEN", sNo);
            Assert.Equal("BOM000002", sBom);

            bool bSave = false;
            TestUtil.OnDialog<WW_EntrustOrderBill>(b =>
            {
                if (Ctl<Timer>(b, "timer1").Enabled) Call(b, "timer1_Tick", b, EventArgs.Empty);
                bSave = Ctl<ToolStripButton>(b, "bc").Enabled;
                b.Close();
            });
            // xz must open a bill whose bc button is enabled.
            TestUtil.Click(f, "xz");
            Assert.True(bSave);
            f.Close();
        }

        [Fact]
        public void List_PrintAndPreviewCurrentRow()
        {
            MakeBill("WWT-LPRN", 4, 1);
            WW_EntrustOrderBillList f = OpenList<WW_EntrustOrderBillList>("WWT-LPRN");
            // The selected row decides which bill dy and the preview print, here showing its
            // supplier.
            Grid(f).Rows[0].Selected = true;
            ChooseTemplate();
            TestUtil.Click(f, "dy");
            string sText = File.ReadAllText(PrintFile());
            Assert.Contains("单据号: WWT-LPRN", sText);
            Assert.Contains("供应商: 华东五金", sText);

            Assert.Contains("单据号: WWT-LPRN", Preview(f));
            f.Close();
        }

        [Fact]
        public void List_Resync_CopiesBillFromSourceErp()
        {
            WW_EntrustOrderBillList f = OpenList<WW_EntrustOrderBillList>();
            // btnTB copies ERPWW0001 with qty 20 and BOM 1. ERPWW0003 fails because its supplier
            // S009 has not been synced.
            Ctl<TextBox>(f, "txtHBillNo2").Text = "ERPWW0001";
            TestUtil.Click(f, "btnTB");
            Assert.Contains("同步单据成功！", TestUtil.Seen);
            DataRow r = Main("ERPWW0001");
            DataTable dt = TestUtil.Sql("select HMaterID, HQty, HBomID from WW_EntrustOrderBillSub where HInterID=" + r["HInterID"]);
            Assert.Equal(20.0, ClsPub.isDoule(dt.Rows[0]["HQty"]));
            Assert.Equal(1L, ClsPub.isLong(dt.Rows[0]["HBomID"]));

            Ctl<TextBox>(f, "txtHBillNo2").Text = "ERPWW0003";
            TestUtil.Click(f, "btnTB");
            Assert.Contains("基础资料未同步：S009", TestUtil.Seen);
            TestUtil.Click(f, "tc");
            Assert.True(f.IsDisposed);
        }
        #endregion

        #region 数据层规则
        [Fact]
        public void IssueList_IsBomTimesQuantity_RegeneratedOnRecheck()
        {
            long lID = MakeBill("WWT-PPBOM", 8, 2);
            string s = "";
            DAL.ClsWW_EntrustOrderBill oBill = new DAL.ClsWW_EntrustOrderBill();
            // The call is made twice: delete-then-insert must still leave one row. Qty 8 with BOM
            // 2 gives material 3, unit 2 and 2.0, a ratio of 0.25 per parent unit.
            Assert.True(oBill.GetWWOrderList(lID, ref s), s);
            Assert.True(oBill.GetWWOrderList(lID, ref s), s);
            DataTable dt = TestUtil.Sql("select HMaterID, HUnitID, HQty from WW_EntrustOrderBillPPBom where HInterID=" + lID);
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal(3L, ClsPub.isLong(dt.Rows[0]["HMaterID"]));
            Assert.Equal(2L, ClsPub.isLong(dt.Rows[0]["HUnitID"]));
            Assert.Equal(2.0, ClsPub.isDoule(dt.Rows[0]["HQty"]));

            // DeleteBill must leave no issue rows, the ones BeforeDelete deletes.
            Assert.True(oBill.DeleteBill(lID, ref s), s);
            Assert.Equal(0, TestUtil.Sql("select * from WW_EntrustOrderBillPPBom where HInterID=" + lID).Rows.Count);
        }

        [Fact]
        public void RequestLine_OrderedQuantityCountsOrder_ReleasedOnDelete()
        {
            long lReq = MakeRequest("PRT-WW1", 10);
            // Order qty 4 against request qty 10 through entry 1 gives linked 4 and unlinked 6.
            // Linked drops back to 0 once the order is deleted.
            long lID = MakeBill("WWT-REQ", 4, 1, lReq);
            string sSQL = "select 关联数量, 未关联数量 from h_v_IF_PORequestBillList where hmainid=" + lReq + " and hsubid=1";
            Assert.Equal(4.0, ClsPub.isDoule(TestUtil.Sql(sSQL).Rows[0][0]));
            Assert.Equal(6.0, ClsPub.isDoule(TestUtil.Sql(sSQL).Rows[0][1]));
            string s = "";
            Assert.True(new DAL.ClsWW_EntrustOrderBill().DeleteBill(lID, ref s), s);
            Assert.Equal(0.0, ClsPub.isDoule(TestUtil.Sql(sSQL).Rows[0][0]));
        }
        #endregion
    }
}
