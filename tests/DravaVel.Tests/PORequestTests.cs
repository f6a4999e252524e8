/*
 * Drives the purchase-request bill form and its data layer against the test database, doing what a
 * user would do and then checking both the form's controls and the stored rows through SQL. Form
 * tests build a bill with NewBill, which fills the header pickers and two grid lines without
 * dialogs, and most save it first through SavedBill. Data-layer tests create bills directly with
 * NewDal and check the rules on bill numbers, checked bills, closed periods and references from
 * later bills. Every dialog answer (Answer, OnDialog, PickRows) is queued before the click or call
 * that opens the dialog, and TestUtil's timer uses each queued answer once.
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
    public class PORequestTests
    {
        /// <summary>
        /// Column indexes into grdMain, also used on grdSum, which has the same 30 columns. If the
        /// form's column layout changes, these indexes must change with it.
        /// </summary>
        private const int HMaterNumberCol = 2, HMaterNameCol = 3, HMaterModelCol = 4, HUnitNumberCol = 7, HUnitNameCol = 8, HQtyCol = 9, HPriceCol = 10, HMoneyCol = 11,
            HDateCol = 13, HUnitIDCol = 28, HMaterIDCol = 29;

        #region 辅助
        /// <summary>
        /// Fills a grid line by ids rather than names: material id, unit id 1, quantity and price
        /// as text. It then calls the form's RowCount for that row. The names are not set here; the
        /// save test finds them filled once the form reloads the saved bill.
        /// </summary>
        private static void SetLine(Form f, int iRow, long lMater, string sQty, string sPrice)
        {
            DataGridView g = Grid(f);
            g.Rows[iRow].Cells[HMaterIDCol].Value = lMater.ToString();
            g.Rows[iRow].Cells[HUnitIDCol].Value = "1";
            g.Rows[iRow].Cells[HQtyCol].Value = sQty;
            g.Rows[iRow].Cells[HPriceCol].Value = sPrice;
            TestUtil.Invoke(f, "RowCount", iRow, 0);
        }

        //新单据：表头已选，两行 M001 10×0.5、M004 4×12
        private static Cg_PORequestBill NewBill(string sBillNo)
        {
            // Opens a blank bill and overwrites its generated number so each test can find its
            // bill by a fixed number. SetPick writes the shown name and the id in Tag, as a pick
            // would, without opening a dialog. The two lines give money 10×0.5 = 5 and 4×12 = 48,
            // which the save test expects.
            Cg_PORequestBill f = TestUtil.Open<Cg_PORequestBill>();
            Ctl<TextBox>(f, "txtHBillNo").Text = sBillNo;
            SetPick(f, "txtHEmpID", "张三", 1);
            SetPick(f, "txtHDeptID", "采购部", 1);
            SetPick(f, "txtHSupID", "华东五金", 1);
            Ctl<TextBox>(f, "txtHAddress").Text = "一号门";
            SetLine(f, 0, 1, "10", "0.5");
            SetLine(f, 1, 4, "4", "12");
            return f;
        }

        //经窗体保存，窗体随后显示该单据（浏览状态）
        private static Cg_PORequestBill SavedBill(string sBillNo)
        {
            Cg_PORequestBill f = NewBill(sBillNo);
            // Click pumps messages after PerformClick, so the save confirmation box is closed with
            // OK by TestUtil's timer.
            TestUtil.Click(f, "bc");
            return f;
        }

        private static long BillID(string sBillNo)
        {
            // Reads only the first matching row. 0 means no bill has this number, which the delete
            // and refusal tests rely on.
            DataTable dt = TestUtil.Sql("select HInterID from Cg_PORequestBillMain where HBillNo='" + sBillNo + "'");
            return dt.Rows.Count == 0 ? 0 : ClsPub.isLong(dt.Rows[0][0]);
        }

        /// <summary>
        /// Builds a bill with employee and department 1 and one detail line per quantity, all for
        /// material 1 and unit 1, with entry ids numbered from 1. For example, NewDal("X", 5, 3)
        /// stores entry 1 with quantity 5 and entry 2 with quantity 3. AddBill must succeed, or the
        /// assertion fails with its error text. Callers then use o.omodel.HInterID as the stored
        /// bill's id.
        /// </summary>
        private static DAL.ClsCg_PORequestBill NewDal(string sBillNo, params double[] aQty)
        {
            DAL.ClsCg_PORequestBill o = new DAL.ClsCg_PORequestBill();
            o.omodel.HBillNo = sBillNo;
            o.omodel.HEmpID = 1;
            o.omodel.HDeptID = 1;
            for (int i = 0; i < aQty.Length; i++)
                o.DetailColl.Add(new Model.ClsCg_PORequestBillSub { HEntryID = i + 1, HMaterID = 1, HUnitID = 1, HQty = aQty[i] });
            string s = "";
            Assert.True(o.AddBill(ref s), s);
            return o;
        }

        private static string Text(Form f, string sBox)
        {
            return Ctl<Control>(f, sBox).Text;
        }

        /// <summary>
        /// The cast fails if the named field is not a toolbar item, so only ToolStripItem names may
        /// be passed.
        /// </summary>
        private static bool Enabled(Form f, string sItem)
        {
            return Ctl<ToolStripItem>(f, sItem).Enabled;
        }

        private static string Scalar(string sSQL)
        {
            DataTable dt = TestUtil.Sql(sSQL);
            // Returns null when there is no row. Otherwise it returns isStrNull of the first cell,
            // which the tests compare with "" for columns left empty.
            return dt.Rows.Count == 0 ? null : ClsPub.isStrNull(dt.Rows[0][0]);
        }
        #endregion

        #region 窗体上的工作
        [Fact]
        public void Open_StartsNewBillWithNumberMakerAndGrid()
        {
            Cg_PORequestBill f = TestUtil.Open<Cg_PORequestBill>();
            // A new bill gets a number of "PR" plus six digits. Its maker is the current user set
            // in TestUtil's static constructor.
            Assert.Matches("^PR\\d{6}$", Text(f, "txtHBillNo"));
            Assert.Equal("管理员", Text(f, "txtHMaker"));
            DataGridView g = Grid(f);
            Assert.Equal(30, g.ColumnCount);
            Assert.Equal("申请数量", g.Columns[HQtyCol].HeaderText);
            // The main grid opens with more than ten blank lines ready for input.
            Assert.True(g.RowCount > 10);
            Assert.Equal(30, Grid(f, "grdSum").ColumnCount);
            // New state: save is enabled and check is disabled until the bill is stored.
            Assert.True(Enabled(f, "bc"));
            Assert.False(Enabled(f, "sh"));
            f.Close();
        }

        [Fact]
        public void HeaderPickersAndGridLookups_FillTheBill()
        {
            Cg_PORequestBill f = TestUtil.Open<Cg_PORequestBill>();
            // The pick is queued before the button click. The list dialog selects every row with a
            // cell equal to the value and confirms. The box then shows the name and holds the id
            // as text in Tag.
            PickRows("张三");
            TestUtil.Click(f, "cmdHEmpID");
            Assert.Equal("张三", Text(f, "txtHEmpID"));
            Assert.Equal("1", Ctl<TextBox>(f, "txtHEmpID").Tag);
            PickRows("南方塑胶");
            TestUtil.Click(f, "cmdHSupID");
            Assert.Equal("2", Ctl<TextBox>(f, "txtHSupID").Tag);
            //回车下拉：只有一项符合时直接带出
            TextBox txtDept = Ctl<TextBox>(f, "txtHDeptID");
            txtDept.Text = "生产";
            // Enter on partial text: when exactly one department matches, it is filled in directly
            // and no pick list opens.
            TestUtil.Invoke(f, "txtHDeptID_KeyDown", txtDept, new KeyEventArgs(Keys.Return));
            Assert.Equal("生产部", txtDept.Text);
            Assert.Equal("2", txtDept.Tag);

            //F7 多选物料，逐行填入
            DataGridView g = Grid(f);
            PickRows("M001", "M003");
            // Sub_GridKey takes the key code, row, column and editing control. Two picked
            // materials fill row 0 and the following row, one per row.
            TestUtil.Invoke(f, "Sub_GridKey", (int)Keys.F7, 0, HMaterNumberCol, new DataGridViewTextBoxEditingControl());
            Assert.Equal("螺钉", g.Rows[0].Cells[HMaterNameCol].Value);
            Assert.Equal("塑料粒", g.Rows[1].Cells[HMaterNameCol].Value);
            Assert.Equal("千克", g.Rows[1].Cells[HUnitNameCol].Value);
            //F7 单位、日期
            PickRows("U02");
            // A unit pick writes the unit's id into the hidden id column as well as the name.
            TestUtil.Invoke(f, "Sub_GridKey", (int)Keys.F7, 0, HUnitNumberCol, new DataGridViewTextBoxEditingControl());
            Assert.Equal("2", ClsPub.isStrNull(g.Rows[0].Cells[HUnitIDCol].Value));
            // Because this answer is typed as Form, it takes whichever modal form opens next.
            // Nothing else may open before the date dialog, or the handler would fail on the
            // missing calendar and that form would be cancelled.
            TestUtil.OnDialog<Form>(d =>
            {
                ((MonthCalendar)d.Controls["calDate"]).SetDate(new DateTime(2026, 3, 15));
                d.DialogResult = DialogResult.OK;
            });
            TestUtil.Invoke(f, "Sub_GridKey", (int)Keys.F7, 0, HDateCol, new DataGridViewTextBoxEditingControl());
            Assert.Equal(new DateTime(2026, 3, 15), ClsPub.isDate(g.Rows[0].Cells[HDateCol].Value));

            //物料格回车：按输入的代码下拉带出
            g.CurrentCell = g.Rows[2].Cells[HMaterNumberCol];
            // Pump gives the grid time to create its editing control before its text is set.
            g.BeginEdit(true);
            TestUtil.Pump(100);
            g.EditingControl.Text = "M005";
            TestUtil.Invoke(f, "ProcessCmdKey", new Message(), Keys.Return);
            Assert.Equal("外壳", g.Rows[2].Cells[HMaterNameCol].Value);
            g.EndEdit();

            //数量、单价改后金额重算，合计行跟随
            g.Rows[0].Cells[HQtyCol].Value = "10";
            g.Rows[0].Cells[HPriceCol].Value = "0.5";
            TestUtil.Invoke(f, "grdMain_CellEndEdit", g, new DataGridViewCellEventArgs(HPriceCol, 0));
            // Money is quantity times price: 10×0.5 = 5.
            Assert.Equal(5, ClsPub.isDoule(g.Rows[0].Cells[HMoneyCol].Value));
            TestUtil.Invoke(f, "grdMain_CellEndEdit", g, new DataGridViewCellEventArgs(HPriceCol, 0));
            // The sum row totals quantity over all filled lines, so it exceeds row 0's 10 by what
            // the picked lines carry.
            Assert.Equal(12, ClsPub.isDoule(Grid(f, "grdSum").Rows[0].Cells[HQtyCol].Value));
            f.Close();
        }

        [Fact]
        public void Save_TwoLines_StoredThenShownWithNames()
        {
            Cg_PORequestBill f = NewBill("PRT-SAVE");
            // Seen is cleared so only message boxes from this save are searched.
            TestUtil.Seen.Clear();
            TestUtil.Click(f, "bc");
            Assert.Contains(TestUtil.Seen, s => s.Contains("单据存盘完毕"));
            DataTable dt = TestUtil.Sql("select m.HMaker, m.HEmpID, m.HAddress, m.HYear, s.HMaterID, s.HQty, s.HMoney from Cg_PORequestBillMain m join Cg_PORequestBillSub s on s.HInterID=m.HInterID where m.HBillNo='PRT-SAVE' order by s.HEntryID");
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal("管理员", dt.Rows[0]["HMaker"]);
            Assert.Equal("一号门", dt.Rows[0]["HAddress"]);
            // The bill date is not changed here, so the stored year is expected to equal the
            // current year.
            Assert.Equal(DateTime.Today.Year, ClsPub.isInt(dt.Rows[0]["HYear"]));
            Assert.Equal(5, ClsPub.isDoule(dt.Rows[0]["HMoney"]));
            Assert.Equal(48, ClsPub.isDoule(dt.Rows[1]["HMoney"]));
            //保存后重新显示：名称、制单日期、明细名称，浏览状态
            Assert.Equal("华东五金", Text(f, "txtHSupID"));
            Assert.Equal("1", Ctl<TextBox>(f, "txtHSupID").Tag);
            Assert.Equal("张三", Text(f, "txtHEmpID"));
            Assert.Equal("采购部", Text(f, "txtHDeptID"));
            Assert.NotEqual("", Text(f, "txtHMakeDate"));
            DataGridView g = Grid(f);
            Assert.Equal("螺钉", g.Rows[0].Cells[HMaterNameCol].Value);
            Assert.Equal("电路板", g.Rows[1].Cells[HMaterNameCol].Value);
            Assert.Equal("个", g.Rows[1].Cells[HUnitNameCol].Value);
            Assert.Equal(4, ClsPub.isDoule(g.Rows[1].Cells[HQtyCol].Value));
            // Browse state after save: modify is enabled and save is disabled.
            Assert.True(Enabled(f, "xg"));
            Assert.False(Enabled(f, "bc"));
            f.Close();
        }

        [Fact]
        public void Navigate_FirstNextPrevLast()
        {
            // The two stored bills make sure there are at least two bills to move between. The
            // expected order is the table sorted by HBillNo, the order the navigation buttons are
            // checked against.
            NewDal("PRT-NAV1", 1);
            NewDal("PRT-NAV2", 2);
            Cg_PORequestBill f = TestUtil.Open<Cg_PORequestBill>();
            DataTable dt = TestUtil.Sql("select HBillNo from Cg_PORequestBillMain order by HBillNo");
            TestUtil.Click(f, "sz");
            Assert.Equal(dt.Rows[0][0], Text(f, "txtHBillNo"));
            Assert.NotEqual("", Text(f, "txtHEmpID"));
            TestUtil.Click(f, "xyz");
            Assert.Equal(dt.Rows[1][0], Text(f, "txtHBillNo"));
            TestUtil.Click(f, "syz");
            Assert.Equal(dt.Rows[0][0], Text(f, "txtHBillNo"));
            TestUtil.Click(f, "mz");
            Assert.Equal(dt.Rows[dt.Rows.Count - 1][0], Text(f, "txtHBillNo"));
            Assert.NotEqual("", ClsPub.isStrNull(Grid(f).Rows[0].Cells[HMaterNameCol].Value));
            f.Close();
        }

        [Fact]
        public void EditSaveAndAbandon()
        {
            Cg_PORequestBill f = SavedBill("PRT-EDIT");
            // Modify turns save back on and records the current user as the updater.
            TestUtil.Click(f, "xg");
            Assert.True(Enabled(f, "bc"));
            Assert.Equal("管理员", Text(f, "txtHUpDater"));
            Ctl<TextBox>(f, "txtHRemark").Text = "改过";
            Grid(f).Rows[1].Cells[HQtyCol].Value = "6";
            TestUtil.Click(f, "bc");
            Assert.Equal("改过", Scalar("select HRemark from Cg_PORequestBillMain where HBillNo='PRT-EDIT'"));
            Assert.Equal("管理员", Scalar("select HUpDater from Cg_PORequestBillMain where HBillNo='PRT-EDIT'"));
            Assert.Equal(6, ClsPub.isDoule(Scalar("select s.HQty from Cg_PORequestBillSub s join Cg_PORequestBillMain m on m.HInterID=s.HInterID where m.HBillNo='PRT-EDIT' and s.HEntryID=2")));
            Assert.False(Enabled(f, "bc"));

            TestUtil.Click(f, "xg");
            Ctl<TextBox>(f, "txtHRemark").Text = "不要";
            // Abandon asks for confirmation. The queued OK lets it discard the unsaved remark, so
            // the stored remark stays as before.
            TestUtil.Answer("是否放弃", DialogResult.OK);
            TestUtil.Click(f, "fq");
            Assert.False(Enabled(f, "bc"));
            Assert.Equal("改过", Scalar("select HRemark from Cg_PORequestBillMain where HBillNo='PRT-EDIT'"));
            f.Close();
        }

        [Fact]
        public void Delete_AfterConfirmMovesToNeighbour()
        {
            Cg_PORequestBill f = SavedBill("PRT-ZDEL");   // the last number: no next bill, so the previous one shows
            // Taken before the delete: the greatest bill number sorting below this one, which the
            // form should show after deleting.
            string sPrev = Scalar("select max(HBillNo) from Cg_PORequestBillMain where HBillNo<'PRT-ZDEL'");
            TestUtil.Seen.Clear();
            TestUtil.Answer("确定要删除当前单据", DialogResult.OK);
            TestUtil.Click(f, "sc");
            // Compared to a whole message, so the success box text must match exactly.
            Assert.Contains("删除成功", TestUtil.Seen);
            Assert.Equal(0, BillID("PRT-ZDEL"));
            Assert.Equal(sPrev, Text(f, "txtHBillNo"));
            f.Close();
        }

        [Fact]
        public void CheckCloseVoid_AndBackAgain()
        {
            Cg_PORequestBill f = SavedBill("PRT-STATE");
            TestUtil.Seen.Clear();
            // On an unchecked bill each of these four jobs is refused with one message, in click
            // order. The exact list compare means any extra message box breaks the test.
            foreach (string s in new[] { "关闭", "反审核", "反关闭", "撤销作废" })
                TestUtil.Click(f, s + "ToolStripMenuItem");
            Assert.Equal(new[] { "单据未审核，不允许关闭", "单据未审核，不允许反审核", "单据未关闭，不允许恢复", "单据未作废，不允许恢复正常" }, TestUtil.Seen);

            // Checking stores the checker, shows pic1, locks modify and enables uncheck.
            TestUtil.Click(f, "审核ToolStripMenuItem");
            Assert.Equal("管理员", Text(f, "txtHChecker"));
            Assert.Equal("管理员", Scalar("select HChecker from Cg_PORequestBillMain where HBillNo='PRT-STATE'"));
            Assert.True(Ctl<PictureBox>(f, "pic1").Visible);
            Assert.False(Enabled(f, "xg"));
            Assert.True(Enabled(f, "qsh"));

            TestUtil.Seen.Clear();
            // A checked bill cannot be voided. Closing it records the close man, and uncheck is
            // then disabled.
            TestUtil.Click(f, "作废ToolStripMenuItem");
            TestUtil.Click(f, "关闭ToolStripMenuItem");
            Assert.Equal("管理员", Text(f, "txtHCloseMan"));
            Assert.False(Enabled(f, "qsh"));
            TestUtil.Click(f, "反审核ToolStripMenuItem");
            // The uncheck click is refused because the bill is closed.
            Assert.Equal(new[] { "单据已审核，不允许作废", "单据已关闭，不允许反审核" }, TestUtil.Seen);
            TestUtil.Click(f, "反关闭ToolStripMenuItem");
            Assert.Equal("", Text(f, "txtHCloseMan"));

            // Once reopened, unchecking clears the checker and the picture and allows modify
            // again.
            TestUtil.Click(f, "qsh");
            Assert.Equal("", Text(f, "txtHChecker"));
            Assert.True(Enabled(f, "xg"));
            Assert.False(Ctl<PictureBox>(f, "pic1").Visible);

            // An unchecked bill can be voided. A void blocks modify and check until the void is
            // undone, which empties HDeleteMan in the table.
            TestUtil.Click(f, "作废ToolStripMenuItem");
            Assert.Equal("管理员", Text(f, "txtHDeleteMan"));
            Assert.False(Enabled(f, "xg"));
            Assert.False(Enabled(f, "sh"));
            TestUtil.Seen.Clear();
            TestUtil.Click(f, "审核ToolStripMenuItem");
            Assert.Equal(new[] { "单据已作废，不允许审核" }, TestUtil.Seen);
            TestUtil.Click(f, "撤销作废ToolStripMenuItem");
            Assert.Equal("", Scalar("select HDeleteMan from Cg_PORequestBillMain where HBillNo='PRT-STATE'"));
            Assert.True(Enabled(f, "sh"));
            f.Close();
        }

        [Fact]
        public void StateJobs_NeedTheRight()
        {
            Cg_PORequestBill f = SavedBill("PRT-RIGHT");
            // ClsPub.CurUserName is static and shared by every test. The finally block restores it
            // so later tests still run as the user set by TestUtil.
            string sUser = ClsPub.CurUserName;
            ClsPub.CurUserName = "无权限";
            try
            {
                TestUtil.Seen.Clear();
                // Without the right, check only reports a message and writes no checker.
                TestUtil.Click(f, "sh");
                Assert.Contains(TestUtil.Seen, s => s.Contains("没有权限"));
                Assert.Equal("", Scalar("select HChecker from Cg_PORequestBillMain where HBillNo='PRT-RIGHT'"));
            }
            finally
            {
                ClsPub.CurUserName = sUser;
            }
            f.Close();
        }

        [Fact]
        public void PrintPreviewAndTemplateSetup()
        {
            Cg_PORequestBill f = SavedBill("PRT-PRINT");
            List<string> oTmps = new List<string>();
            // Template setup opens a list of template names. They are collected and the dialog
            // closed without choosing.
            TestUtil.OnDialog<BLL.Gy_OpenTmp>(d =>
            {
                foreach (object o in Ctl<ListBox>(d, "lstTmp").Items) oTmps.Add(o.ToString());
                d.Close();
            });
            TestUtil.Click(f, "set");
            Assert.Contains("1101采购申请单.grf", oTmps);

            // The test expects printing to write the report text next to the template. Deleting it
            // first ensures the file read comes from this print.
            string sOut = Path.Combine(ClsPub.AppPath, "Template", "1101采购申请单.grf.txt");
            if (File.Exists(sOut)) File.Delete(sOut);
            ChooseTemplate();
            TestUtil.Click(f, "dy");
            string sText = File.ReadAllText(sOut);
            Assert.Contains("单据号: PRT-PRINT", sText);
            Assert.Contains("单位名: 华东五金", sText);
            Assert.Contains("交货地址: 一号门", sText);
            Assert.Contains("螺钉", sText);
            Assert.Contains("电路板", sText);

            // Preview picks the template and reads the preview window's caption plus its report
            // text.
            string sPreview = Preview(f);
            Assert.StartsWith("预览", sPreview);
            Assert.Contains("申请: 张三", sPreview);
            Assert.Contains("电路板", sPreview);
            f.Close();
        }

        [Fact]
        public void HideColumnsAndColumnWidths()
        {
            Cg_PORequestBill f = TestUtil.Open<Cg_PORequestBill>();
            // Column hiding and widths are stored per form under GridLayout, in files named after
            // the form's Name.
            string sHide = Path.Combine(ClsPub.AppPath, "GridLayout", f.Name + ".hide");
            string sWidth = Path.Combine(ClsPub.AppPath, "GridLayout", f.Name + ".width");
            TestUtil.OnDialog<BLL.Gy_GridView_Hide>(d =>
            {
                CheckedListBox clb = Ctl<CheckedListBox>(d, "clbCol");
                // Unchecking the model-spec column hides it and writes its index into the .hide
                // file. The file is deleted afterwards so later openings show the column.
                clb.SetItemChecked(clb.Items.IndexOf("规格型号"), false);
                Ctl<Button>(d, "btnOK").PerformClick();
            });
            TestUtil.Click(f, "隐藏列设置ToolStripMenuItem");
            DataGridView g = Grid(f);
            Assert.False(g.Columns[HMaterModelCol].Visible);
            Assert.Contains(HMaterModelCol.ToString(), File.ReadAllLines(sHide));
            File.Delete(sHide);

            g.Columns[HMaterNameCol].Width = 155;
            // Saving the layout writes "index=width" lines. Resetting removes the file and returns
            // the column to its default width of 100.
            TestUtil.Click(f, "bclk");
            Assert.Contains(HMaterNameCol + "=155", File.ReadAllLines(sWidth));
            TestUtil.Click(f, "mrlk");
            Assert.False(File.Exists(sWidth));
            Assert.Equal(100, g.Columns[HMaterNameCol].Width);
            f.Close();
        }

        [Fact]
        public void FKeyQueriesAndStockOfClickedLine()
        {
            Cg_PORequestBill f = SavedBill("PRT-FKEY");
            DataGridView g = Grid(f);
            Dictionary<Keys, int> oRows = new Dictionary<Keys, int>();
            foreach (Keys k in new[] { Keys.F1, Keys.F3, Keys.F12, Keys.F2 })
            {
                g.CurrentCell = g.Rows[k == Keys.F2 ? 1 : 0].Cells[HMaterNumberCol];
                TestUtil.OnDialog<BLL.Gy_ReportQuery>(d =>
                {
                    oRows[k] = Grid(d).RowCount;
                    d.Close();
                });
                TestUtil.Invoke(f, "grdMain_KeyDown", g, new KeyEventArgs(k));
            }
            Assert.True(oRows[Keys.F1] > 0);   //M001 采购入库
            Assert.True(oRows[Keys.F2] > 0);   //M004 销售出库
            Assert.True(oRows[Keys.F3] > 0);
            // F12 is expected to give exactly one row.
            Assert.Equal(1, oRows[Keys.F12]);

            g.CurrentCell = g.Rows[0].Cells[HMaterNumberCol];
            // A left click on a line shows that line's material stock. The expected 900 is taken
            // from the test data.
            TestUtil.Invoke(f, "grdMain_MouseUp", g, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.Contains("900", Ctl<Label>(f, "lblHStockQty").Text);
            // every line deleted: no current line, and the keys open nothing
            g.Rows.Clear();
            // No dialog is queued here. One that opened would be cancelled after 5 s and recorded
            // in Seen.
            TestUtil.Invoke(f, "grdMain_KeyDown", g, new KeyEventArgs(Keys.F1));
            f.Close();
        }

        [Fact]
        public void Exit_SavesLayout()
        {
            Cg_PORequestBill f = TestUtil.Open<Cg_PORequestBill>();
            string sWidth = Path.Combine(ClsPub.AppPath, "GridLayout", f.Name + ".width");
            if (File.Exists(sWidth)) File.Delete(sWidth);
            // Exit hides the form and writes the column widths file.
            TestUtil.Click(f, "tc");
            Assert.False(f.Visible);
            Assert.True(File.Exists(sWidth));
        }
        #endregion

        #region 数据层规则
        [Fact]
        public void DuplicateNumber_Refused()
        {
            DAL.ClsCg_PORequestBill o = NewDal("PRT-DUP", 1);
            string s = "";
            // With Add and id 0, any bill with the number counts as a duplicate. With Edit and the
            // bill's own id, its own record is not counted.
            Assert.True(new DAL.ClsCg_PORequestBill().IsExistBillNo(ref s, "PRT-DUP", ClsPub.Enum_BillStatus.Add, 0));
            Assert.False(new DAL.ClsCg_PORequestBill().IsExistBillNo(ref s, "PRT-DUP", ClsPub.Enum_BillStatus.Edit, o.omodel.HInterID));

            Cg_PORequestBill f = NewBill("PRT-DUP");
            TestUtil.Seen.Clear();
            TestUtil.Click(f, "bc");
            // Saving the same number from the form is refused, and the count stays at the one
            // stored by the data layer.
            Assert.Contains(TestUtil.Seen, m => m.Contains("单据号重复"));
            Assert.Equal("1", Scalar("select count(*) from Cg_PORequestBillMain where HBillNo='PRT-DUP'"));
            f.Close();
        }

        [Fact]
        public void CheckedBill_CannotBeModifiedOrDeleted()
        {
            DAL.ClsCg_PORequestBill o = NewDal("PRT-CHK", 1);
            string s = "";
            // The bill is checked through the data layer. Modify and delete must then return false
            // with the same message and leave the row stored.
            Assert.True(o.CheckBill(o.omodel.HInterID, ref s), s);
            o.omodel.HRemark = "x";
            Assert.False(o.ModifyBill(o.omodel.HInterID, ref s));
            Assert.Equal("单据已审核", s);
            Assert.False(o.DeleteBill(o.omodel.HInterID, ref s));
            Assert.Equal("单据已审核", s);
            Assert.NotEqual(0, BillID("PRT-CHK"));
        }

        [Fact]
        public void ClosedPeriod_Refused()
        {
            Cg_PORequestBill f = NewBill("PRT-2024");
            // A bill date in a period the test database has closed makes the save refuse and store
            // nothing.
            Ctl<DateTimePicker>(f, "dtpHDate").Value = new DateTime(2024, 6, 1);
            TestUtil.Seen.Clear();
            TestUtil.Click(f, "bc");
            Assert.Contains(TestUtil.Seen, m => m.Contains("已结账"));
            Assert.Equal(0, BillID("PRT-2024"));
            f.Close();
        }

        [Fact]
        public void OrderedRequest_CountsRelatedQty_AndCannotBeDeleted()
        {
            DAL.ClsCg_PORequestBill o = NewDal("PRT-ORD", 5, 3);
            long id = o.omodel.HInterID;
            TestUtil.Exec("insert into Cg_POOrderBillSub_Source (HInterID, HEntryID, HSourceInterID, HSourceEntryID, HSourceQty) values (-1, 1, " + id + ", 1, 2)");
            TestUtil.Exec("insert into WW_EntrustOrderBillSub_Source (HInterID, HEntryID, HSourceInterID, HSourceEntryID, HSourceQty) values (-1, 1, " + id + ", 1, 1)");
            Assert.Equal(3, ClsPub.isDoule(Scalar("select 关联数量 from h_v_IF_PORequestBillList where hmainid=" + id + " and hsubid=1")));
            Assert.Equal(0, ClsPub.isDoule(Scalar("select 关联数量 from h_v_IF_PORequestBillList where hmainid=" + id + " and hsubid=2")));
            string s = "";
            // Delete is refused while any later bill refers to the request, and allowed once the
            // links are removed.
            Assert.False(o.DeleteBill(id, ref s));
            Assert.Equal("单据已被后续单据引用", s);
            TestUtil.Exec("delete from Cg_POOrderBillSub_Source where HInterID=-1");
            TestUtil.Exec("delete from WW_EntrustOrderBillSub_Source where HInterID=-1");
            Assert.True(o.DeleteBill(id, ref s), s);
        }

        [Fact]
        public void SourceSelection_OffersCheckedOpenLinesOnly()
        {
            DAL.ClsCg_PORequestBill o = NewDal("PRT-SEL", 5, 3);
            string s = "";
            Assert.True(o.CheckBill(o.omodel.HInterID, ref s), s);
            NewDal("PRT-SELU", 7);
            TestUtil.Exec("insert into Cg_POOrderBillSub_Source (HInterID, HEntryID, HSourceInterID, HSourceEntryID, HSourceQty) values (-2, 1, " + o.omodel.HInterID + ", 2, 3)");
            List<string> oOffered = new List<string>();
            TestUtil.OnDialog<BLL.Gy_SelectList>(d =>
            {
                DataGridView g = Grid(d);
                foreach (DataGridViewRow r in g.Rows)
                {
                    DataRow oRow = ((DataRowView)r.DataBoundItem).Row;
                    oOffered.Add(oRow["单据号"] + "/" + oRow["hsubid"]);
                    // Only this bill's rows are selected, so the chosen collection comes from it
                    // alone.
                    r.Selected = ClsPub.isStrNull(oRow["单据号"]) == "PRT-SEL";
                }
                Ctl<Button>(d, "btnOK").PerformClick();
            });
            DAL.Cls_S_IF_PORequestBill oSel = new DAL.Cls_S_IF_PORequestBill();
            Assert.True(oSel.Refresh(""));
            // The link is removed before the assertions, so it is gone even when one of them
            // fails.
            TestUtil.Exec("delete from Cg_POOrderBillSub_Source where HInterID=-2");
            Assert.Contains("PRT-SEL/1", oOffered);
            Assert.DoesNotContain("PRT-SEL/2", oOffered);
            Assert.DoesNotContain("PRT-SELU/1", oOffered);
            // One line is chosen, recorded with bill type 1101, this bill's id and entry 1.
            Assert.Single(oSel.oBillSelectColl);
            Assert.Equal("1101", oSel.oBillSelectColl[0].BillType);
            Assert.Equal(o.omodel.HInterID, oSel.oBillSelectColl[0].BillMainID);
            Assert.Equal(1, oSel.oBillSelectColl[0].BillSubID);
        }
        #endregion
    }
}
