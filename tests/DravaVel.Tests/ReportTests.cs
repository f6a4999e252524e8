/*
 * Drives the two purchase report forms through their controls and checks the grids, totals, print
 * text, export file and saved column widths against the seeded stock-in bills, then calls the
 * price-analysis database function directly. The helpers build on each other: Show creates and
 * shows a form and pumps messages, OpenReport also sets the range 2026-11-01..2026-12-31, and
 * Query clicks "cx" and waits, so most tests start from a filled grid. Any dialog or message box a
 * click opens is answered by a TestUtil handler, which must be registered before that click. The
 * tests run one at a time, per the assembly attribute in TestUtil.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Pub_Class;
using SQLHelper;
using Xunit;
using static DravaVel.Tests.TestUtil;

namespace DravaVel.Tests
{
    // 采购明细表 (Cg_CgDetailReport) and 采购价格分析 (Cg_CgPriceAnalyseReport) on the seeded stock-in bills
    // RK000001..3 (2026-11-20..2026-12-05; RK000003 is red).
    public class ReportTests
    {
        /// <summary>
        /// Activator is used because the report type comes from InlineData; pumping lets the form's
        /// Load code finish before the test reads or sets any control.
        /// </summary>
        private static Form Show(Type t)
        {
            Form f = (Form)Activator.CreateInstance(t);
            f.Show();
            TestUtil.Pump();
            return f;
        }

        private static Form OpenReport(Type t)
        {
            Form f = Show(t);
            Ctl<DateTimePicker>(f, "dtpHBDate").Value = new DateTime(2026, 11, 1);
            Ctl<DateTimePicker>(f, "dtpHEDate").Value = new DateTime(2026, 12, 31);
            return f;
        }

        private static Form Query(Type t)
        {
            Form f = OpenReport(t);
            TestUtil.Click(f, "cx");
            TestUtil.Pump(500);
            return f;
        }

        /// <summary>
        /// The totals grid has one row, read at the index of the same-named column in grdMain, so
        /// both grids must keep the same column order. The value comes back as stored, a string
        /// such as "3050", and is null for a column without a total.
        /// </summary>
        private static object Sum(Form f, string sCol)
        {
            return Grid(f, "grdSum").Rows[0].Cells[Grid(f).Columns[sCol].Index].Value;
        }

        /// <summary>
        /// Calls the form's private key handler by reflection with the form as sender, so no
        /// control needs focus; the 500 ms pump gives the query time to refill both grids.
        /// </summary>
        private static void Key(Form f, string sHandler, Keys k)
        {
            f.GetType().GetMethod(sHandler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { f, new KeyEventArgs(k) });
            TestUtil.Pump(500);
        }

        [Theory]
        [InlineData(typeof(Cg_CgDetailReport), "Cg_CgDetailReport_KeyUp", 5, 3)]
        [InlineData(typeof(Cg_CgPriceAnalyseReport), "Cg_CgPriceAnalyseReport_KeyUp", 4, 2)]
        public void Query_ButtonAndEnter_FillGridAndTotals(Type t, string sKeyUp, int iRows, int iRowsS001)
        {
            using (Form f = Show(t))
            {
                // The form defaults its start date to 30 days before today; this is checked before
                // the test overwrites it.
                Assert.Equal(DateTime.Today.AddDays(-30), Ctl<DateTimePicker>(f, "dtpHBDate").Value.Date);
                Ctl<DateTimePicker>(f, "dtpHBDate").Value = new DateTime(2026, 11, 1);
                Ctl<DateTimePicker>(f, "dtpHEDate").Value = new DateTime(2026, 12, 31);
                TestUtil.Click(f, "cx");
                TestUtil.Pump(500);
                Assert.Equal(iRows, Grid(f).Rows.Count);
                Assert.Equal("3050", Sum(f, "数量"));
                Assert.Equal("1725", Sum(f, "金额"));
                Assert.Null(Sum(f, "物料代码"));

                // supplier from/to, material from/to; an empty code sets no limit
                string[] aBoxes = { "txtHBSupID", "txtHESupID", "txtHBMaterID", "txtHEMaterID" };
                // Takes four comma-separated codes in aBoxes order, so ",S001,," sets only the
                // supplier upper bound to S001. It presses Enter through the KeyUp handler and
                // returns the grid's row count; fewer than three commas would throw on the index.
                Func<string, int> Rows = s =>
                {
                    for (int i = 0; i < 4; i++) Ctl<TextBox>(f, aBoxes[i]).Text = s.Split(',')[i];
                    Key(f, sKeyUp, Keys.Enter);
                    return Grid(f).Rows.Count;
                };
                // For supplier S001 the detail report shows one row per bill line, while price
                // analysis groups by supplier and material, hence the different counts from
                // InlineData; both give the same 850 amount.
                Assert.Equal(iRowsS001, Rows(",S001,,"));
                Assert.Equal("850", Sum(f, "金额"));
                Assert.Equal(2, Rows("S002,,,"));                // S002 and up: RK000002's two lines
                Assert.Equal(1, Rows("S001,S001,M002,M003"));    // RK000001's M002 line
                Assert.Equal(0, Rows("S999,,,"));
                Assert.Empty(Grid(f, "grdSum").Rows);            // empty result: no totals left over
                // Only the dates change; the next Rows call clears all four code boxes and queries
                // again.
                Ctl<DateTimePicker>(f, "dtpHBDate").Value = new DateTime(2026, 12, 1);
                Ctl<DateTimePicker>(f, "dtpHEDate").Value = new DateTime(2026, 12, 5);
                Assert.Equal(3, Rows(",,,"));                    // both end dates count: RK000002 and RK000003
            }
        }

        [Theory]
        [InlineData(typeof(Cg_CgDetailReport))]
        [InlineData(typeof(Cg_CgPriceAnalyseReport))]
        public void F7_TotalsSelectedRows(Type t)
        {
            using (Form f = Query(t))
            {
                DataGridView grd = Grid(f);
                // Clearing first means only the two chosen rows are selected when F7 totals the
                // selection.
                grd.ClearSelection();
                grd.Rows[0].Selected = true;
                grd.Rows[1].Selected = true;
                Key(f, "grdMain_KeyDown", Keys.F7);
                // The expected total is formatted with "0.######", so trailing zeros drop: 12.50
                // becomes "12.5" and 140.00 becomes "140".
                decimal d = Convert.ToDecimal(grd.Rows[0].Cells["金额"].Value) + Convert.ToDecimal(grd.Rows[1].Cells["金额"].Value);
                Assert.Equal(d.ToString("0.######"), Sum(f, "金额"));
            }
        }

        [Theory]
        [InlineData(typeof(Cg_CgDetailReport), "采购明细表")]
        [InlineData(typeof(Cg_CgPriceAnalyseReport), "采购价格分析")]
        public void PrintAndPreview_HeaderAndRowsReachReport(Type t, string sTemplate)
        {
            using (Form f = Query(t))
            {
                // Printing writes the report text next to the template. Deleting it first makes
                // the read prove this click wrote it; a stale file would otherwise pass.
                string sOut = ClsPub.AppPath + "/Template/" + sTemplate + ".grf.txt";
                File.Delete(sOut);
                TestUtil.Click(f, "dy");
                string sText = File.ReadAllText(sOut);
                Assert.Contains("开始日期: " + new DateTime(2026, 11, 1).ToShortDateString(), sText);
                Assert.Contains("螺母", sText);
                Assert.Equal(Grid(f).Rows.Count + 3, sText.Trim().Split('\n').Length);   // 2 header fields, column line, rows

                string sPreview = null;
                // The preview is a plain Form whose txtReport holds the text; setting DialogResult
                // OK closes it. The text box uses CRLF, hence the Replace before comparing with
                // the file.
                TestUtil.OnDialog<Form>(d =>
                {
                    sPreview = d.Controls["txtReport"].Text;
                    d.DialogResult = DialogResult.OK;
                });
                TestUtil.Click(f, "view");
                Assert.Equal(sText.Trim(), sPreview.Trim().Replace("\r\n", "\n"));
            }
        }

        [Theory]
        [InlineData(typeof(Cg_CgDetailReport))]
        [InlineData(typeof(Cg_CgPriceAnalyseReport))]
        public void Export_WritesGridToChosenFile(Type t)
        {
            // The GUID in the name keeps each run's export file apart.
            string sFile = Path.Combine(Path.GetTempPath(), "rpt_" + Guid.NewGuid().ToString("N") + ".xls");
            using (Form f = Query(t))
            {
                TestUtil.Answer("已导出", DialogResult.OK);
                // TestUtil confirms the save dialog by typing this FileName into the dialog and
                // clicking its save button.
                TestUtil.OnDialog<SaveFileDialog>(d => d.FileName = sFile);
                TestUtil.Click(f, "yl");
                using (FileStream fs = File.OpenRead(sFile))
                {
                    ISheet oSheet = new HSSFWorkbook(fs).GetSheetAt(0);
                    // LastRowNum is zero-based, so it equals the grid's row count when row 0 holds
                    // the headers and each grid row fills one sheet row.
                    Assert.Equal(Grid(f).Rows.Count, oSheet.LastRowNum);
                    // The supplier code header sits in column 2 of the detail report and column 0
                    // of the price analysis.
                    Assert.Equal("供应商代码", oSheet.GetRow(0).GetCell(t == typeof(Cg_CgDetailReport) ? 2 : 0).StringCellValue);
                }
            }
        }

        [Theory]
        [InlineData(typeof(Cg_CgDetailReport))]
        [InlineData(typeof(Cg_CgPriceAnalyseReport))]
        public void ColumnWidths_SavedAppliedOnQueryAndReset(Type t)
        {
            using (Form f = Query(t))
            {
                // "bclk" saves the widths as index=width lines in GridLayout/<form name>.width.
                Grid(f).Columns[1].Width = 177;
                TestUtil.Click(f, "bclk");
                Assert.Contains("1=177", File.ReadAllLines(ClsPub.AppPath + "/GridLayout/" + f.Name + ".width"));

                // A new query must apply the saved widths again to the refilled grid.
                TestUtil.Click(f, "cx");
                TestUtil.Pump(500);
                Assert.Equal(177, Grid(f).Columns[1].Width);

                // "mrlk" deletes the width file and puts the column back to its 100 default.
                TestUtil.Click(f, "mrlk");
                Assert.False(File.Exists(ClsPub.AppPath + "/GridLayout/" + f.Name + ".width"));
                Assert.Equal(100, Grid(f).Columns[1].Width);
            }
        }

        [Theory]
        [InlineData(typeof(Cg_CgDetailReport))]
        [InlineData(typeof(Cg_CgPriceAnalyseReport))]
        public void RangePickers_WriteCodesAndCopyToEnd(Type t)
        {
            using (Form f = OpenReport(t))
            {
                TextBox txtB = Ctl<TextBox>(f, "txtHBSupID"), txtE = Ctl<TextBox>(f, "txtHESupID");
                // With a single matching supplier, Return writes the code into the box, the id "2"
                // into Tag, and copies the code to the end box.
                txtB.Text = "南方";   // one match: the drop-down fills directly
                Key(f, "txtHBSupID_KeyDown", Keys.Return);
                Assert.Equal("S002", txtB.Text);
                Assert.Equal("2", txtB.Tag);
                Assert.Equal("S002", txtE.Text);

                // Makes the M004 row current and calls the private Sub_OK, so the pick follows the
                // current row; registered before the button that opens the list.
                TestUtil.OnDialog<BLL.Gy_SelectList>(d =>
                {
                    DataGridView grd = Grid(d);
                    foreach (DataGridViewRow r in grd.Rows)
                        if (Convert.ToString(r.Cells["代码"].Value) == "M004") grd.CurrentCell = r.Cells["代码"];
                    d.GetType().GetMethod("Sub_OK", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(d, null);
                });
                TestUtil.Click(f, "cmdHBMaterID");
                TestUtil.Pump(300);
                Assert.Equal("M004", Ctl<TextBox>(f, "txtHBMaterID").Text);
                Assert.Equal("M004", Ctl<TextBox>(f, "txtHEMaterID").Text);
            }
        }

        [Theory]
        [InlineData(typeof(Cg_CgDetailReport))]
        [InlineData(typeof(Cg_CgPriceAnalyseReport))]
        public void Exit_ClosesForm(Type t)
        {
            // No using here, because the test checks that clicking "tc" has already disposed the
            // form.
            Form f = OpenReport(t);
            TestUtil.Click(f, "tc");
            Assert.True(f.IsDisposed);
        }

        [Fact]
        public void PriceAnalyseProc_GroupsBySupplierAndMaterial_PricesFromLines()
        {
            // Every insert runs inside one transaction that the finally block rolls back, even
            // when an assert fails.
            ClsCN oCn = new ClsCN();
            string sErr = "";
            oCn.BeginTran();
            try
            {
                Assert.True(oCn.RunProc("insert into Kf_POStockInBillMain (HInterID,HBillNo,HDate,HSupID) values (9501,'RKT01','2030-01-05',3),(9502,'RKT02','2030-01-20',3),(9503,'RKT03','2030-02-01',3)", ref sErr), sErr);
                Assert.True(oCn.RunProc("insert into Kf_POStockInBillSub (HInterID,HEntryID,HMaterID,HUnitID,HQty,HPrice,HMoney) values " +
                    "(9501,1,4,1,10,8,80),(9501,2,4,1,10,6,60),(9502,1,4,1,20,7,140),(9502,2,5,1,1,2,2),(9503,1,4,1,5,1,5)", ref sErr), sErr);
                // Only January lines for supplier 3 and material 4 count: 10 at 8, 10 at 6 and 20
                // at 7. 9502's material-5 line and the February bill 9503 fall out, giving qty 40
                // and money 280. The average 280/40 = 7 also equals the plain mean of the three
                // prices, so this data cannot tell the two apart. The latest price 7 comes from
                // 9502, the newest bill in range.
                DataSet ds = oCn.RunProcReturn("select * from h_p_Cg_CgPriceAnalyseReport('2030-01-01','2030-01-31','S003','S003','','','M004','M004')", "t", ref sErr);
                Assert.True(ds != null, sErr);
                DataRow r = Assert.Single(ds.Tables[0].Rows.Cast<DataRow>());
                Assert.Equal(40m, r["数量"]);
                Assert.Equal(280m, r["金额"]);
                Assert.Equal(6m, r["最低价"]);
                Assert.Equal(8m, r["最高价"]);
                Assert.Equal(7m, r["平均价"]);
                Assert.Equal(7m, r["最新价"]);
                ds = oCn.RunProcReturn("select * from h_p_Cg_CgPriceAnalyseReport('2030-01-01','2030-01-31','','','D99','','','')", "t", ref sErr);
                Assert.Empty(ds.Tables[0].Rows);                                // a department code narrows too
            }
            finally
            {
                oCn.RollBack();
            }
        }
    }
}
