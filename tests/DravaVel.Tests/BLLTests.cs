/*
 * Exercises BLL.ClsPub_BLL's row arithmetic and supplier price lookup on throwaway grids, and the
 * Gy_OpenTmp template picker against files written into the Template folder, scripting the dialog
 * through OnDialog before it is shown.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Pub_Class;
using Xunit;
using static DravaVel.Tests.TestUtil;

namespace DravaVel.Tests
{
    public class BLLTests
    {
        private static DataGridView NewGrid(int iCols, int iRows)
        {
            // Without the new-row line, Rows.Add(iRows) leaves exactly iRows rows to index.
            DataGridView grd = new DataGridView { AllowUserToAddRows = false };
            for (int i = 0; i < iCols; i++)
                grd.Columns.Add("c" + i, "c" + i);
            grd.Rows.Add(iRows);
            return grd;
        }

        //数量 0 单价 1 金额 2 税率 3 含税单价 4 折扣率 5 实际含税单价 6 税额 7 价税合计 8 本位币价税合计 9 本位币金额 10
        [Fact]
        public void RowCount_DerivesTaxDiscountTotalsAndHomeCurrency()
        {
            using (Form f = new Form())
            {
                DataGridView grd = NewGrid(11, 1);
                // Column 10 gets no index in the call below; the test names it by this header and
                // expects the home-currency amount there.
                grd.Columns[10].HeaderText = "本位币金额";
                f.Controls.Add(grd);
                f.Controls.Add(new TextBox { Name = "txtHExRate", Text = "2" });
                DataGridViewCellCollection c = grd.Rows[0].Cells;
                c[0].Value = 10; c[1].Value = 2; c[3].Value = 13; c[5].Value = 10;

                // Row 0, edited column 0, then the indexes of the columns listed above. Trace:
                // amount 10×2 = 20, tax price 2×1.13 = 2.26, after the 10% discount 2.26×0.9 =
                // 2.034, total 10×2.034 = 20.34, tax 20.34−20 = 0.34; with the rate 2 in
                // txtHExRate the home total is 40.68 and the home amount 40.
                BLL.ClsPub_BLL.Sub_RowCount(grd, 0, 0, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9);
                Assert.Equal(new[] { 20, 2.26, 2.034, 0.34, 20.34, 40.68, 40 },
                    new[] { 2, 4, 6, 7, 8, 9, 10 }.Select(i => ClsPub.isDoule(c[i].Value)));

                c[8].Value = 40.68;   // 改价税合计：反算单价，其余跟着变
                // Edited column 8: 40.68/10 = 4.068, /0.9 = 4.52, /1.13 = 4, so the price becomes
                // 4 and the amount 40.
                BLL.ClsPub_BLL.Sub_RowCount(grd, 0, 8, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9);
                Assert.Equal(4, ClsPub.isDoule(c[1].Value));
                Assert.Equal(40, ClsPub.isDoule(c[2].Value));
                Assert.Equal(40.68, ClsPub.isDoule(c[8].Value));

                DataGridView grd2 = NewGrid(3, 1);
                grd2.Rows[0].Cells[0].Value = 4; grd2.Rows[0].Cells[2].Value = 10;
                // With only quantity, price and amount passed, an amount of 10 over a quantity of
                // 4 gives price 2.5.
                BLL.ClsPub_BLL.Sub_RowCount(grd2, 0, 2, 0, 1, 2);   // 改金额反算单价
                Assert.Equal(2.5, ClsPub.isDoule(grd2.Rows[0].Cells[1].Value));
            }
        }

        [Fact]
        public void MaterProPrice_TakesThePriceValidOnTheDate()
        {
            TestUtil.Exec("delete from Gy_MatePriceSup where HSupID=901");
            TestUtil.Exec("insert into Gy_MatePriceSup values (901,901,1,7,13,'2025-01-01','2025-06-30'),(901,901,1,8,17,'2025-07-01','2099-12-31')");
            DataGridView grd = NewGrid(4, 2);
            grd.Rows[0].Cells[0].Value = "901";
            grd.Rows[1].Cells[0].Value = "902";
            grd.Rows[1].Cells[1].Value = 9.9;

            // An afternoon time on a day in the first period still matches it, and the second
            // period's first day gets the second price.
            BLL.ClsPub_BLL.SetGridMaterProPrice(901, new DateTime(2025, 3, 1, 15, 0, 0), 3, grd, 0, 0, 1, 2);
            Assert.Equal(7, ClsPub.isDoule(grd.Rows[0].Cells[1].Value));
            Assert.Equal(13, ClsPub.isDoule(grd.Rows[0].Cells[2].Value));
            BLL.ClsPub_BLL.SetGridMaterProPrice(901, new DateTime(2025, 7, 1), 3, grd, 0, 0, 1, 2);
            Assert.Equal(8, ClsPub.isDoule(grd.Rows[0].Cells[1].Value));

            // Row 1's code has no price row: the 9.9 already there stays and the other cell stays
            // null.
            BLL.ClsPub_BLL.SetGridMaterProPrice(901, new DateTime(2025, 7, 1), 3, grd, 1, 0, 1, 2);   // 没有价格
            Assert.Equal(9.9, ClsPub.isDoule(grd.Rows[1].Cells[1].Value));
            Assert.Null(grd.Rows[1].Cells[2].Value);
        }

        [Fact]
        public void OpenTmp_ListsOnlyTheBillsTemplates()
        {
            string[] aItems = null;
            // The handler is registered before ShowDialog below; it records the listed names and
            // presses OK.
            TestUtil.OnDialog<BLL.Gy_OpenTmp>(d =>
            {
                ListBox lst = Ctl<ListBox>(d, "lstTmp");
                aItems = lst.Items.Cast<object>().Select(o => o.ToString()).ToArray();
                Ctl<Button>(d, "btnOK").PerformClick();
            });
            string sDir = Path.Combine(ClsPub.AppPath, "Template");
            Directory.CreateDirectory(sDir);
            File.WriteAllText(Path.Combine(sDir, "9901测试.grf"), "");
            File.WriteAllText(Path.Combine(sDir, "9902其他.grf"), "");
            File.WriteAllText(Path.Combine(sDir, "9901备份.txt"), "");
            BLL.Gy_OpenTmp frm = new BLL.Gy_OpenTmp { sBillName = "9901", sBillModel = "测试" };
            frm.ShowDialog();
            // Of the three files only the .grf of bill 9901 is listed; the other bill's template
            // and the .txt file are not.
            Assert.Equal(new[] { "9901测试.grf" }, aItems);
            Assert.Equal(ClsPub.Enum_OKTag.OK, frm.OKTag);
            Assert.Equal(Path.Combine(sDir, "9901测试.grf"), frm.sOpenTmp);
        }
    }
}
