/*
 * Drives both purchase invoice forms, one per Theory value of bSpec, end to end: stock-in lines
 * taken as source, red invoices, header pickers and F7 line lookups, copying, the state jobs from
 * edit to delete, print and preview, hidden columns and widths, and the source-selection lists.
 * Helpers seed stock-in bills straight into tables, save invoices through the DAL classes without
 * a form, read back the stored header-and-line join, and reach form internals by reflection.
 * PickRows and Answer queue the choice for the next picker or message box, so each is set before
 * the click that needs it.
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
    // Every form test runs on 采购发票 (bSpec false) and 采购专用发票 (bSpec true).
    public class InvoiceTests
    {
        #region helpers
        /// <summary>
        /// Header and line tables of each invoice kind, used to read stored rows back.
        /// </summary>
        private static string Main(bool bSpec) { return bSpec ? "Cg_InvoiceSpecBillMain" : "Cg_InvoiceBillMain"; }
        private static string Sub(bool bSpec) { return bSpec ? "Cg_InvoiceSpecBillSub" : "Cg_InvoiceBillSub"; }

        private static Form Open(bool bSpec)
        {
            return bSpec ? (Form)TestUtil.Open<Cg_InvoiceSpecBill>() : TestUtil.Open<Cg_InvoiceBill>();
        }

        private static Form OpenBill(bool bSpec, long lInterID)
        {
            return bSpec ? (Form)TestUtil.OpenBill<Cg_InvoiceSpecBill>(lInterID) : TestUtil.OpenBill<Cg_InvoiceBill>(lInterID);
        }

        /// <summary>
        /// Reads a public static field such as HQtyCol off the form's type; the unboxing cast needs
        /// the field to be exactly short, or it throws InvalidCastException.
        /// </summary>
        private static int Col(Form f, string sName) { return (short)f.GetType().GetField(sName).GetValue(null); }
        private static object Cell(Form f, int iRow, string sCol) { return Grid(f).Rows[iRow].Cells[Col(f, sCol)].Value; }
        private static double Num(object o) { return ClsPub.isDoule(o); }

        private static void EndEdit(Form f, int iRow, string sCol, object oValue)
        {
            DataGridView grd = Grid(f);
            grd.Rows[iRow].Cells[Col(f, sCol)].Value = oValue;
            // Calls the form's handler by name as a finished cell edit would, so the row's derived
            // columns recompute.
            TestUtil.Invoke(f, "grdMain_CellEndEdit", grd, new DataGridViewCellEventArgs(Col(f, sCol), iRow));
        }

        // a stock-in bill of supplier 1 with one line of material 1
        private static void StockIn(long lID, double dQty, double dPrice)
        {
            // A negative quantity sets the flag before the user name to true, as the red-invoice
            // tests need.
            TestUtil.Exec("insert into Kf_POStockInBillMain values (" + lID + ",'RKIV" + lID + "','2029-06-10',1,1,1,1,1," + (dQty < 0 ? "true" : "false") + ",'管理员')");
            TestUtil.Exec("insert into Kf_POStockInBillSub values (" + lID + ",1,1,1," + dQty + "," + dPrice + "," + dPrice + ",0," + dQty * dPrice + ",1,0,0,'')");
        }

        private static double Uninvoiced(long lStockIn)
        {
            // Reads the stock-in's uninvoiced quantity from its list view; Rows[0] throws if the
            // view has no row for it.
            return Num(TestUtil.Sql("select 未关联数量 from h_v_Kf_POStockInBillList where hmainid=" + lStockIn).Rows[0][0]);
        }

        private static long AddBill(bool bSpec, string sBillNo, long lStockIn, double dQty)
        {
            return bSpec ? AddBill(new DAL.ClsCg_InvoiceSpecBill(), sBillNo, lStockIn, dQty) : AddBill(new DAL.ClsCg_InvoiceBill(), sBillNo, lStockIn, dQty);
        }

        private static long AddBill<TMain, TSub>(DAL.ClsBillBase<TMain, TSub> oBill, string sBillNo, long lStockIn, double dQty)
            where TMain : Model.ClsCg_InvoiceBillMain, new() where TSub : Model.ClsCg_InvoiceBillSub, new()
        {
            oBill.omodel.HBillNo = sBillNo;
            oBill.omodel.HDate = new DateTime(2026, 12, 10);
            oBill.omodel.HSupID = 1;
            oBill.omodel.HDeptID = 1;
            oBill.omodel.HCurID = 1;
            oBill.omodel.HExRate = 1;
            TSub oSub = new TSub();
            oSub.HEntryID = 1;
            oSub.HMaterID = 1;
            oSub.HUnitID = 1;
            oSub.HQty = dQty;
            oSub.HPrice = 2;
            oSub.HMoney = oSub.HlineTotal = oSub.HMoneyBB = oSub.HlineTotalBB = dQty * 2;
            oSub.HSourceInterID = lStockIn;
            oSub.HSourceEntryID = 1;
            oSub.HSourceBillType = "1201";
            oBill.DetailColl.Add(oSub);
            string sErr = "";
            // sErr is the assertion message, so a failed save reports the DAL's reason; HInterID
            // is read only after AddBill has run.
            Assert.True(oBill.AddBill(ref sErr), sErr);
            return oBill.omodel.HInterID;
        }

        private static DataRow Stored(bool bSpec, string sBillNo)
        {
            DataTable dt = TestUtil.Sql("select * from " + Main(bSpec) + " m join " + Sub(bSpec) + " s on s.HInterID=m.HInterID where m.HBillNo='" + sBillNo + "'");
            // Exactly one joined row is expected, so this helper fits single-line bills only.
            Assert.Equal(1, dt.Rows.Count);
            return dt.Rows[0];
        }
        #endregion

        [Theory, InlineData(false), InlineData(true)]
        public void SelectStockIn_SaveAndCheck_InvoicedQuantityFollows(bool bSpec)
        {
            // Each kind gets its own stock-in ID so both theory runs can seed without clashing.
            long lStockIn = bSpec ? 9111 : 9101;
            StockIn(lStockIn, 10, 2);
            Form f = Open(bSpec);
            PickRows(lStockIn.ToString());
            // The queued stock-in ID answers the source picker; its line arrives with quantity 10
            // and line total 10×2 = 20.
            TestUtil.Click(f, "cmdSourceBillNo");
            Assert.Equal(10, Num(Cell(f, 0, "HQtyCol")));
            Assert.Equal(20, Num(Cell(f, 0, "HlineTotalCol")));
            PickRows("人民币");
            TestUtil.Click(f, "cmdHCurID");
            Assert.Equal(20, Num(Cell(f, 0, "HlineTotalCol")));
            string sBillNo = Ctl<TextBox>(f, "txtHBillNo").Text;
            TestUtil.Click(f, "bc");
            // Saving reports the new bill number through a message, which Seen captures.
            Assert.Contains("单据存盘完毕!单据号:" + sBillNo, TestUtil.Seen);

            DataRow oRow = Stored(bSpec, sBillNo);
            Assert.Equal(lStockIn, ClsPub.isLong(oRow["HSourceInterID"]));
            Assert.Equal("1201", oRow["HSourceBillType"]);
            Assert.Equal(20, Num(oRow["HlineTotalBB"]));
            // Invoicing all 10 leaves nothing uninvoiced on the stock-in.
            Assert.Equal(0, Uninvoiced(lStockIn));

            // Checking stamps the current user into HChecker, in the table and on the form's
            // label.
            TestUtil.Click(f, "sh");
            Assert.Equal("管理员", Stored(bSpec, sBillNo)["HChecker"]);
            Assert.Equal("管理员", Ctl<Label>(f, "txtHChecker").Text);
            f.Close();
        }

        [Theory, InlineData(false), InlineData(true)]
        public void RedInvoice_StoresNegativeAndShowsPositive(bool bSpec)
        {
            long lStockIn = bSpec ? 9112 : 9102;
            StockIn(lStockIn, -4, 5);
            Form f = Open(bSpec);
            // The red/blue switch asks for confirmation; the queued OK lets it switch to red.
            TestUtil.Answer("确定要更换红蓝字", DialogResult.OK);
            TestUtil.Click(f, "redblue");
            Assert.True(Ctl<ToolStripButton>(f, "redblue").Checked);
            PickRows(lStockIn.ToString());
            TestUtil.Click(f, "cmdSourceBillNo");
            PickRows("人民币");
            TestUtil.Click(f, "cmdHCurID");
            // The stock-in's −4 shows as 4 on a red invoice.
            Assert.Equal(4, Num(Cell(f, 0, "HQtyCol")));
            string sBillNo = Ctl<TextBox>(f, "txtHBillNo").Text;
            TestUtil.Click(f, "bc");

            DataRow oRow = Stored(bSpec, sBillNo);
            Assert.True(ClsPub.isBool(oRow["HRedBlueFlag"]));
            // Stored with the sign: −4 × 5 = −20 in every amount, the header total included.
            Assert.Equal(-4, Num(oRow["HQty"]));
            Assert.Equal(-20, Num(oRow["HMoney"]));
            Assert.Equal(-20, Num(oRow["HlineTotal"]));
            Assert.Equal(-20, Num(oRow["HMoneyBB"]));
            Assert.Equal(-20, Num(oRow["HSumMoney"]));
            Assert.Equal(0, Uninvoiced(lStockIn));
            f.Close();

            // Reopened, the bill shows red and positive again; an edit and resave still stores
            // −20, so saving a red bill twice neither flips nor doubles the sign.
            f = OpenBill(bSpec, ClsPub.isLong(oRow["HInterID"]));
            Assert.True(Ctl<ToolStripButton>(f, "redblue").Checked);
            Assert.Equal(4, Num(Cell(f, 0, "HQtyCol")));
            Assert.Equal(20, Num(Cell(f, 0, "HMoneyCol")));
            Assert.Equal(20, Num(Cell(f, 0, "HlineTotalCol")));
            Assert.Equal(20, Num(Cell(f, 0, "HMoneyBBCol")));
            TestUtil.Click(f, "xg");
            TestUtil.Click(f, "bc");
            Assert.Equal(-20, Num(Stored(bSpec, sBillNo)["HSumMoney"]));
            f.Close();
        }

        [Theory, InlineData(false), InlineData(true)]
        public void HeaderPickersAndF7Lines_RateRecomputesHomeCurrency(bool bSpec)
        {
            Form f = Open(bSpec);
            // Supplier S003 brings its currency and rate along; the rate is compared to 4
            // decimals.
            PickRows("S003");
            TestUtil.Click(f, "cmdHSupID");
            Assert.Equal("美元", Ctl<TextBox>(f, "txtHCurID").Text);
            Assert.Equal(7.1, Num(Ctl<TextBox>(f, "txtHExRate").Text), 4);
            foreach (string sCmd in new[] { "cmdHSSID", "cmdHEmpID", "cmdHMangerID", "cmdHDeptID", "cmdHPSStyleID" })
            {
                // An empty PickRows entry is queued before each picker, after which each box holds
                // a non-zero ID in its Tag.
                PickRows();
                TestUtil.Click(f, sCmd);
            }
            foreach (string sTxt in new[] { "txtHSSID", "txtHEmpID", "txtHManagerID", "txtHDeptID", "txtHPSStyleID" })
                Assert.NotEqual(0, ClsPub.isLong(Ctl<TextBox>(f, sTxt).Tag));

            PickRows("M001", "M002");
            // F7 on the material column of row 0 with two codes queued fills rows 0 and 1, so a
            // multi-pick spreads down the grid.
            TestUtil.Invoke(f, "Sub_GridKey", (int)Keys.F7, 0, Col(f, "HMaterNumberCol"), new DataGridViewTextBoxEditingControl());
            Assert.Equal("M001", Cell(f, 0, "HMaterNumberCol"));
            Assert.Equal("M002", Cell(f, 1, "HMaterNumberCol"));
            PickRows("U02");
            // Picking U02 on row 1 sets that row's unit ID column to 2.
            TestUtil.Invoke(f, "Sub_GridKey", (int)Keys.F7, 1, Col(f, "HUnitNumberCol"), new DataGridViewTextBoxEditingControl());
            Assert.Equal("2", Convert.ToString(Cell(f, 1, "HUnitIDCol")));
            EndEdit(f, 0, "HPriceCol", "10");
            EndEdit(f, 0, "HTaxRateCol", "13");
            // 10 × 1.13 = 11.3; a tax of 1.3 here and, at rate 2, 22.6 and 20 below mean each
            // picked line starts with quantity 1.
            Assert.Equal(11.3, Num(Cell(f, 0, "HTaxPriceCol")), 4);
            Assert.Equal(1.3, Num(Cell(f, 0, "HTaxMoneyCol")), 4);
            EndEdit(f, 1, "HPriceCol", "5");

            // Changing only the rate box recomputes the home-currency columns once messages are
            // pumped: 11.3×2 = 22.6, 10×2 = 20, 5×2 = 10.
            Ctl<TextBox>(f, "txtHExRate").Text = "2";
            TestUtil.Pump(100);
            Assert.Equal(22.6, Num(Cell(f, 0, "HlineTotalBBCol")), 4);
            Assert.Equal(20, Num(Cell(f, 0, "HMoneyBBCol")), 4);
            Assert.Equal(10, Num(Cell(f, 1, "HMoneyBBCol")), 4);
            string sBillNo = Ctl<TextBox>(f, "txtHBillNo").Text;
            TestUtil.Click(f, "bc");
            DataTable dt = TestUtil.Sql("select s.* from " + Main(bSpec) + " m join " + Sub(bSpec) + " s on s.HInterID=m.HInterID where m.HBillNo='" + sBillNo + "' order by s.HEntryID");
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal(20, Num(dt.Rows[0]["HMoneyBB"]));
            Assert.Equal(22.6, Num(dt.Rows[0]["HlineTotalBB"]), 4);
            Assert.Equal(2, ClsPub.isLong(dt.Rows[1]["HUnitID"]));
            f.Close();
        }

        [Theory, InlineData(false), InlineData(true)]
        public void CopyBill_SavesANewNumberWithTheLinesButNoSource(bool bSpec)
        {
            long lStockIn = bSpec ? 9113 : 9103;
            StockIn(lStockIn, 10, 2);
            // An original with quantity 3 from the stock-in, which the copy must not replace.
            long lID = AddBill(bSpec, "IVCOPY" + lStockIn, lStockIn, 3);
            Form f = OpenBill(bSpec, lID);
            TestUtil.Click(f, "复制单据ToolStripMenuItem");
            string sBillNo = Ctl<TextBox>(f, "txtHBillNo").Text;
            Assert.NotEqual("IVCOPY" + lStockIn, sBillNo);
            TestUtil.Click(f, "bc");
            DataRow oRow = Stored(bSpec, sBillNo);
            Assert.Equal(3, Num(oRow["HQty"]));
            // The copy keeps the line's quantity but drops the source link, and the original stays
            // stored once.
            Assert.Equal(0, ClsPub.isLong(oRow["HSourceInterID"]));
            Assert.Equal(1, TestUtil.Sql("select * from " + Main(bSpec) + " where HBillNo='IVCOPY" + lStockIn + "'").Rows.Count);
            f.Close();
        }

        [Theory, InlineData(false), InlineData(true)]
        public void StateJobs_EditNavigateCloseVoidUncheckDelete_HookedRefusesUncheck(bool bSpec)
        {
            long lStockIn = bSpec ? 9114 : 9104;
            StockIn(lStockIn, 10, 2);
            // Two bills on one stock-in: A (1) gives navigation a previous bill, and after B (2)
            // is deleted 10 − 1 = 9 stays uninvoiced.
            long lFirst = AddBill(bSpec, "ZIV" + lStockIn + "A", lStockIn, 1);
            long lID = AddBill(bSpec, "ZIV" + lStockIn + "B", lStockIn, 2);
            string sNo = "ZIV" + lStockIn + "B";
            Form f = OpenBill(bSpec, lID);

            TestUtil.Click(f, "xg");
            Ctl<TextBox>(f, "txtHRemark").Text = "改过";
            TestUtil.Click(f, "bc");
            Assert.Equal("改过", Stored(bSpec, sNo)["HRemark"]);
            Assert.Equal("管理员", Stored(bSpec, sNo)["HUpDater"]);

            // syz moves to the previous bill and xyz back to the next.
            TestUtil.Click(f, "syz");
            Assert.Equal("ZIV" + lStockIn + "A", Ctl<TextBox>(f, "txtHBillNo").Text);
            TestUtil.Click(f, "xyz");
            Assert.Equal(sNo, Ctl<TextBox>(f, "txtHBillNo").Text);

            TestUtil.Click(f, "sh");
            TestUtil.Click(f, "关闭ToolStripMenuItem");
            Assert.Equal("管理员", Stored(bSpec, sNo)["HCloseMan"]);
            // Closing stamps HCloseMan, reopening clears it to an empty string.
            TestUtil.Click(f, "反关闭ToolStripMenuItem");
            Assert.Equal("", Stored(bSpec, sNo)["HCloseMan"]);

            // A check status of 1 written straight to the table, then reloaded, makes the form
            // treat the bill as written off, so uncheck is refused and HChecker is kept.
            TestUtil.Exec("update " + Main(bSpec) + " set HCheckStatus=1 where HInterID=" + lID);
            TestUtil.Invoke(f, "Sub_ShowBill");
            TestUtil.Seen.Clear();
            TestUtil.Click(f, "qsh");
            Assert.Contains("单据已经核销，不允许反审核!", TestUtil.Seen);
            Assert.Equal("管理员", Stored(bSpec, sNo)["HChecker"]);
            TestUtil.Exec("update " + Main(bSpec) + " set HCheckStatus=0 where HInterID=" + lID);
            TestUtil.Invoke(f, "Sub_ShowBill");
            TestUtil.Click(f, "反审核ToolStripMenuItem");
            Assert.Equal("", Stored(bSpec, sNo)["HChecker"]);

            // Voiding stamps HDeleteMan and shows pic1; undoing clears the stamp.
            TestUtil.Click(f, "作废ToolStripMenuItem");
            Assert.Equal("管理员", Stored(bSpec, sNo)["HDeleteMan"]);
            Assert.True(Ctl<PictureBox>(f, "pic1").Visible);
            TestUtil.Click(f, "撤销作废ToolStripMenuItem");
            Assert.Equal("", Stored(bSpec, sNo)["HDeleteMan"]);

            string sUser = ClsPub.CurUserName;
            ClsPub.CurUserName = "无权限";
            TestUtil.Seen.Clear();
            TestUtil.Click(f, "sc");
            // The user is restored before any assertion so a failure here cannot leave later steps
            // running without rights; the refused delete keeps the bill.
            ClsPub.CurUserName = sUser;
            Assert.Contains(TestUtil.Seen, s => s.Contains("没有权限"));
            Assert.Equal(1, TestUtil.Sql("select * from " + Main(bSpec) + " where HInterID=" + lID).Rows.Count);

            TestUtil.Answer("确定要删除当前单据", DialogResult.OK);
            // Confirmed, the delete removes the bill, gives its 2 back to the stock-in, and
            // BillOld then holds bill A.
            TestUtil.Click(f, "sc");
            Assert.Equal(0, TestUtil.Sql("select * from " + Main(bSpec) + " where HInterID=" + lID).Rows.Count);
            Assert.Equal(9, Uninvoiced(lStockIn));
            Assert.Equal(lFirst, bSpec ? ((Cg_InvoiceSpecBill)f).BillOld.omodel.HInterID : ((Cg_InvoiceBill)f).BillOld.omodel.HInterID);
            f.Close();
        }

        [Theory, InlineData(false), InlineData(true)]
        public void PrintAndPreview_TakeHeaderAndLinesFromTheShownBill(bool bSpec)
        {
            long lStockIn = bSpec ? 9115 : 9105;
            StockIn(lStockIn, 10, 2);
            Form f = OpenBill(bSpec, AddBill(bSpec, "IVPRN" + lStockIn, lStockIn, 5));
            string sTmp = Path.Combine(Path.Combine(ClsPub.AppPath, "Template"), bSpec ? "1108采购专用发票.grf" : "1106采购发票.grf");
            // Deleting the old output first keeps a leftover file from passing the test; dy writes
            // the report text to the template path plus .txt.
            File.Delete(sTmp + ".txt");
            ChooseTemplate();
            TestUtil.Click(f, "dy");
            string sText = File.ReadAllText(sTmp + ".txt");
            // The header field comes out as "name: value", and the line's material code appears.
            Assert.Contains("单据号: IVPRN" + lStockIn, sText);
            Assert.Contains("M001", sText);

            string sPreview = Preview(f);
            Assert.StartsWith("预览", sPreview);
            Assert.Contains("单据号: IVPRN" + lStockIn, sPreview);
            f.Close();
        }

        [Theory, InlineData(false), InlineData(true)]
        public void HideColumnsAndColumnWidths_AreKeptUnderTheFormName(bool bSpec)
        {
            Form f = Open(bSpec);
            DataGridView grd = Grid(f);
            string sDir = Path.Combine(ClsPub.AppPath, "GridLayout");
            TestUtil.OnDialog<BLL.Gy_GridView_Hide>(d =>
            {
                CheckedListBox clb = Ctl<CheckedListBox>(d, "clbCol");
                clb.SetItemChecked(clb.Items.IndexOf("税率"), false);
                Ctl<Button>(d, "btnOK").PerformClick();
            });
            TestUtil.Click(f, "隐藏列设置ToolStripMenuItem");
            Assert.False(grd.Columns[Col(f, "HTaxRateCol")].Visible);
            Form f2 = Open(bSpec);   // opened again: the saved hidden columns apply
            Assert.False(Grid(f2).Columns[Col(f2, "HTaxRateCol")].Visible);
            f2.Close();
            // Removing the form's .hide file makes later opens show every column again.
            File.Delete(Path.Combine(sDir, f.Name + ".hide"));

            grd.Columns[Col(f, "HQtyCol")].Width = 123;
            TestUtil.Click(f, "bclk");
            // bclk saves the widths as "index=width" lines in the form-named .width file; mrlk
            // then resets the width away from 123.
            Assert.Contains(Col(f, "HQtyCol") + "=123", File.ReadAllLines(Path.Combine(sDir, f.Name + ".width")));
            TestUtil.Click(f, "mrlk");
            Assert.NotEqual(123, grd.Columns[Col(f, "HQtyCol")].Width);
            TestUtil.Click(f, "tc");
            Assert.False(f.Visible);
        }

        [Fact]
        public void Selection_OffersOpenLinesOnly_AndADeletedInvoiceGivesThemBack()
        {
            StockIn(9121, 10, 2);
            StockIn(9122, -3, 2);
            // Invoices of both kinds use up all 10 of stock-in 9121 (6 + 4), while 9122 is red
            // with −3.
            AddBill(false, "IVSEL1", 9121, 6);
            long lSpec = AddBill(true, "SPSEL1", 9121, 4);
            DataTable dtBlue = null, dtRed = null;

            TestUtil.OnDialog<BLL.Gy_SelectList>(d => { dtBlue = ((DataView)Grid(d).DataSource).ToTable(); d.DialogResult = DialogResult.Cancel; });
            // Cancelling the dialog makes Refresh return false; the blue list has no 9121 row and
            // no quantity at or below 0.
            Assert.False(new DAL.Cls_S_Kf_POStockInBill().Refresh(""));
            Assert.Empty(dtBlue.Select("hmainid=9121"));
            Assert.Empty(dtBlue.Select("数量<=0"));

            string sErr = "";
            Assert.True(new DAL.ClsCg_InvoiceSpecBill().DeleteBill(lSpec, ref sErr), sErr);
            // Deleting the 4-unit invoice gives 4 back to 9121.
            Assert.Equal(4, Uninvoiced(9121));
            PickRows("9121");
            DAL.Cls_S_Kf_POStockInBill oSelect = new DAL.Cls_S_Kf_POStockInBill();
            // With 9121 picked, Refresh returns one entry pointing at that stock-in as bill type
            // 1201.
            Assert.True(oSelect.Refresh(""));
            Assert.Single(oSelect.oBillSelectColl);
            Assert.Equal("1201", oSelect.oBillSelectColl[0].BillType);
            Assert.Equal(9121, oSelect.oBillSelectColl[0].BillMainID);

            TestUtil.OnDialog<BLL.Gy_SelectList>(d => { dtRed = ((DataView)Grid(d).DataSource).ToTable(); d.DialogResult = DialogResult.Cancel; });
            // Refresh2 offers the red stock-ins: 9122 is there and no quantity is 0 or more.
            new DAL.Cls_S_Kf_POStockInBill().Refresh2("");
            Assert.Single(dtRed.Select("hmainid=9122"));
            Assert.Empty(dtRed.Select("数量>=0"));
        }
    }
}
