using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Pub_Class;
using Xunit;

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
            oBill.DetailColl.Add(new Model.ClsWW_EntrustOrderBillSub
            {
                HEntryID = 1, HMaterID = 4, HUnitID = 1, HBomID = lBomID, HQty = dQty, HPrice = 8, HMoney = 8 * dQty,
                HSourceInterID = lReqID, HSourceEntryID = lReqID == 0 ? 0 : 1, HSourceBillType = lReqID == 0 ? "" : "1101"
            });
            string s = "";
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
            Assert.True(oBill.CheckBill(oBill.omodel.HInterID, ref s), s);
            return oBill.omodel.HInterID;
        }

        //as the list opens a bill
        private static WW_EntrustOrderBill OpenBill(long lID)
        {
            WW_EntrustOrderBill f = new WW_EntrustOrderBill();
            string s = "";
            Assert.True(f.BillOld.ShowBill(lID, ref s), s);
            f.BillStatus = ClsPub.Enum_BillStatus.FBrowse;
            f.Show();
            TestUtil.Pump();
            return f;
        }

        private static T C<T>(Form f, string sName)
        {
            return TestUtil.Get<T>(f, sName);
        }

        private static DataGridView Grid(Form f)
        {
            return C<DataGridView>(f, "grdMain");
        }

        private static void Pick(Form f, string sName, string sText, long lID)
        {
            TextBox t = C<TextBox>(f, sName);
            t.Text = sText;
            t.Tag = lID.ToString();
        }

        private static DataRow Main(string sNo)
        {
            DataTable dt = TestUtil.Sql("select * from WW_EntrustOrderBillMain where HBillNo='" + sNo + "'");
            return dt.Rows.Count == 0 ? null : dt.Rows[0];
        }
        //下一个选择列表：按文本过滤后选中全部可见行并确定
        private static void Choose(string sFilter)
        {
            TestUtil.OnDialog<BLL.Gy_SelectList>(d =>
            {
                C<TextBox>(d, "txtFilter").Text = sFilter;
                foreach (DataGridViewRow r in C<DataGridView>(d, "grdMain").Rows) r.Selected = true;
                C<Button>(d, "btnOK").PerformClick();
            });
        }

        //下一个模板选择框：选第一个模板（1601委外订单.grf）确定
        private static void ChooseTemplate()
        {
            TestUtil.OnDialog<BLL.Gy_OpenTmp>(d => C<Button>(d, "btnOK").PerformClick());
        }

        private static string PrintFile()
        {
            return Path.Combine(ClsPub.AppPath, "Template", "1601委外订单.grf.txt");
        }

        //反射调用，不抽消息（在对话框处理中用）
        private static object Call(object o, string sMethod, params object[] oArgs)
        {
            return o.GetType().GetMethod(sMethod, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).Invoke(o, oArgs);
        }
        #endregion

        #region 单据
        [Fact]
        public void Save_NewBill_StoresHeaderPurchaseStyleAndLines()
        {
            WW_EntrustOrderBill f = TestUtil.Open<WW_EntrustOrderBill>();
            C<TextBox>(f, "txtHBillNo").Text = "WWT-SAVE";
            Pick(f, "txtHSupID", "华东五金", 1);
            Pick(f, "txtHDeptID", "生产部", 2);
            Pick(f, "txtHPSStyleID", "委外加工", 2);
            Pick(f, "txtHCurID", "人民币", 1);
            C<TextBox>(f, "txtHExRate").Text = "1";
            DataGridView g = Grid(f);
            g.Rows[0].Cells[WW_EntrustOrderBill.HMaterIDCol].Value = 4;
            g.Rows[0].Cells[WW_EntrustOrderBill.HUnitIDCol].Value = 1;
            g.Rows[0].Cells[WW_EntrustOrderBill.HBomIDCol].Value = 1;
            g.Rows[0].Cells[WW_EntrustOrderBill.HQtyCol].Value = 5;
            TestUtil.Click(f, "bc");

            Assert.Contains("单据存盘完毕!单据号:WWT-SAVE", TestUtil.Seen);
            DataRow r = Main("WWT-SAVE");
            Assert.Equal(2L, ClsPub.isLong(r["HPSStyleID"]));
            Assert.Equal("1601", r["HBillType"].ToString());
            DataTable dt = TestUtil.Sql("select * from WW_EntrustOrderBillSub where HInterID=" + r["HInterID"]);
            Assert.Equal(5.0, ClsPub.isDoule(dt.Rows[0]["HQty"]));
            Assert.Equal(1L, ClsPub.isLong(dt.Rows[0]["HBomID"]));
            // reloaded through Sub_ShowBill: names, BOM number, browse mode
            Assert.Equal("委外加工", C<TextBox>(f, "txtHPSStyleID").Text);
            Assert.Equal("BOM000001", g.Rows[0].Cells[WW_EntrustOrderBill.HBomCol].Value);
            Assert.Equal("M004", g.Rows[0].Cells[WW_EntrustOrderBill.HMaterNumberCol].Value);
            Assert.False(C<ToolStripButton>(f, "bc").Enabled);
            f.Close();
        }

        [Fact]
        public void Edit_ChangedQuantityIsSaved()
        {
            long lID = MakeBill("WWT-EDIT", 3, 1);
            WW_EntrustOrderBill f = OpenBill(lID);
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
            WW_EntrustOrderBill f = OpenBill(lID);
            TestUtil.Answer("确定要删除当前单据？", DialogResult.OK);
            TestUtil.Click(f, "sc");
            Assert.Contains("删除成功", TestUtil.Seen);
            Assert.Null(Main("WWT-DEL"));
            Assert.Equal(0, TestUtil.Sql("select * from WW_EntrustOrderBillSub where HInterID=" + lID).Rows.Count);
            f.Close();
        }

        [Fact]
        public void Navigate_FirstNextPrevLast_FollowBillNumbers()
        {
            MakeBill("WWT-NAV1", 1, 1);
            MakeBill("WWT-NAV2", 1, 1);
            DataTable dt = TestUtil.Sql("select HBillNo from WW_EntrustOrderBillMain order by HBillNo");
            WW_EntrustOrderBill f = TestUtil.Open<WW_EntrustOrderBill>();
            TextBox t = C<TextBox>(f, "txtHBillNo");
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
            long lID = MakeBill("WWT-CHK", 10, 1);
            WW_EntrustOrderBill f = OpenBill(lID);
            TestUtil.Click(f, "sh");
            Assert.Equal("管理员", C<Label>(f, "txtHChecker").Text);
            DataTable dt = TestUtil.Sql("select HMaterID, HQty from WW_EntrustOrderBillPPBom where HInterID=" + lID + " order by HBomEntryID");
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal(1L, ClsPub.isLong(dt.Rows[0]["HMaterID"]));
            Assert.Equal(40.0, ClsPub.isDoule(dt.Rows[0]["HQty"]));
            Assert.Equal(2L, ClsPub.isLong(dt.Rows[1]["HMaterID"]));
            TestUtil.Click(f, "qsh");
            Assert.Equal("", Main("WWT-CHK")["HChecker"].ToString());
            f.Close();

            long lNoBom = MakeBill("WWT-CHK0", 10, 0);
            f = OpenBill(lNoBom);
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
            Assert.True(new DAL.ClsWW_EntrustOrderBill().CheckBill(lID, ref s), s);
            WW_EntrustOrderBill f = OpenBill(lID);
            C<ToolStripMenuItem>(f, "关闭ToolStripMenuItem").PerformClick();
            Assert.Equal("管理员", Main("WWT-STATE")["HCloseMan"].ToString());
            Assert.Equal("管理员", C<Label>(f, "txtHCloseMan").Text);
            C<ToolStripMenuItem>(f, "反关闭ToolStripMenuItem").PerformClick();
            Assert.Equal("", Main("WWT-STATE")["HCloseMan"].ToString());
            C<ToolStripMenuItem>(f, "反审核ToolStripMenuItem").PerformClick();
            C<ToolStripMenuItem>(f, "作废ToolStripMenuItem").PerformClick();
            Assert.Equal("管理员", Main("WWT-STATE")["HDeleteMan"].ToString());
            Assert.False(C<ToolStripButton>(f, "xg").Enabled);
            C<ToolStripMenuItem>(f, "撤销作废ToolStripMenuItem").PerformClick();
            Assert.Equal("", Main("WWT-STATE")["HDeleteMan"].ToString());
            f.Close();
        }

        [Fact]
        public void CopyBill_SavesSecondBillWithSameLines()
        {
            long lID = MakeBill("WWT-COPY", 6, 2);
            WW_EntrustOrderBill f = OpenBill(lID);
            C<ToolStripMenuItem>(f, "复制单据ToolStripMenuItem").PerformClick();
            TestUtil.Pump(100);
            Assert.Equal("", C<Label>(f, "txtHChecker").Text);
            C<TextBox>(f, "txtHBillNo").Text = "WWT-COPY2";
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
            g.Rows[0].Cells[WW_EntrustOrderBill.HTaxRateCol].Value = 0;
            Pick(f, "txtHCurID", "美元", 2);
            C<TextBox>(f, "txtHExRate").Text = "7";
            TestUtil.Pump(100);
            Assert.Equal(20.0, ClsPub.isDoule(g.Rows[0].Cells[WW_EntrustOrderBill.HMoneyCol].Value));
            Assert.Equal(140.0, ClsPub.isDoule(g.Rows[0].Cells[WW_EntrustOrderBill.HlineTotalBBCol].Value));
            f.Close();
        }

        [Fact]
        public void F6_FillsSupplierPriceList_AndReleasesSumGrid()
        {
            WW_EntrustOrderBill f = TestUtil.Open<WW_EntrustOrderBill>();
            Pick(f, "txtHSupID", "华东五金", 1);
            TestUtil.Invoke(f, "WW_EntrustOrderBill_KeyDown", f, new KeyEventArgs(Keys.F6));
            DataGridView g = Grid(f);
            Assert.Equal("M001", g.Rows[0].Cells[WW_EntrustOrderBill.HMaterNumberCol].Value);
            Assert.Equal("M003", g.Rows[2].Cells[WW_EntrustOrderBill.HMaterNumberCol].Value);
            Assert.Equal(0.5, ClsPub.isDoule(g.Rows[0].Cells[WW_EntrustOrderBill.HPriceCol].Value));
            Assert.False(C<ClsGridViewSum>(f, "oSumGrid").Changelock);
            // any other key leaves the sum grid free too
            TestUtil.Invoke(f, "WW_EntrustOrderBill_KeyDown", f, new KeyEventArgs(Keys.A));
            Assert.False(C<ClsGridViewSum>(f, "oSumGrid").Changelock);
            f.Close();
        }

        [Fact]
        public void ClickedLine_ShowsStockQuantity()
        {
            WW_EntrustOrderBill f = OpenBill(MakeBill("WWT-STOCK", 1, 1));
            TestUtil.Invoke(f, "ShowStockQty", 0);
            Assert.Contains("15", C<Label>(f, "lblHStockQty").Text);
            f.Close();
        }

        [Fact]
        public void PrintPreviewAndTemplateSetup_RenderHeaderAndLines()
        {
            WW_EntrustOrderBill f = OpenBill(MakeBill("WWT-PRINT", 12, 1));
            ChooseTemplate();
            TestUtil.Click(f, "dy");
            string sText = File.ReadAllText(PrintFile());
            Assert.Contains("单据号: WWT-PRINT", sText);
            Assert.Contains("部门: 生产部", sText);
            Assert.Contains("M004", sText);

            string sPreview = "";
            ChooseTemplate();
            TestUtil.OnDialog<Form>(d => { sPreview = d.Controls["txtReport"].Text; d.Close(); });
            TestUtil.Click(f, "yl");
            Assert.Contains("单据号: WWT-PRINT", sPreview);

            bool bListed = false;
            TestUtil.OnDialog<BLL.Gy_OpenTmp>(d => { bListed = C<ListBox>(d, "lstTmp").Items.Contains("1601委外订单.grf"); d.Close(); });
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
                CheckedListBox l = C<CheckedListBox>(d, "clbCol");
                l.SetItemChecked(l.Items.IndexOf("备注"), false);
                C<Button>(d, "btnOK").PerformClick();
            });
            C<ToolStripMenuItem>(f, "隐藏列设置ToolStripMenuItem").PerformClick();
            TestUtil.Pump(100);
            Assert.False(Grid(f).Columns[WW_EntrustOrderBill.HRemarkCol].Visible);
            File.Delete(sHide);

            Grid(f).Columns[WW_EntrustOrderBill.HQtyCol].Width = 123;
            TestUtil.Click(f, "bclk");
            Assert.Contains(WW_EntrustOrderBill.HQtyCol + "=123", File.ReadAllText(sWidth));
            TestUtil.Click(f, "mrlk");
            Assert.False(File.Exists(sWidth));
            f.Close();
        }

        [Fact]
        public void HeaderPickers_FillNameAndId_SupplierBringsCurrencyAndRate()
        {
            WW_EntrustOrderBill f = TestUtil.Open<WW_EntrustOrderBill>();
            Choose("S003");
            TestUtil.Click(f, "cmdHSupID");
            Assert.Equal("海外电子", C<TextBox>(f, "txtHSupID").Text);
            Assert.Equal("3", C<TextBox>(f, "txtHSupID").Tag.ToString());
            Assert.Equal("美元", C<TextBox>(f, "txtHCurID").Text);
            Assert.Equal(7.1, ClsPub.isDoule(C<TextBox>(f, "txtHExRate").Text));
            Assert.False(C<TextBox>(f, "txtHExRate").ReadOnly);

            Choose("RMB");
            TestUtil.Click(f, "cmdHCurID");
            Assert.Equal("1", C<TextBox>(f, "txtHCurID").Tag.ToString());
            Assert.True(C<TextBox>(f, "txtHExRate").ReadOnly);
            string[,] oPickers = { { "cmdHEmpID", "txtHEmpID", "E01", "张三" }, { "cmdHMangerID", "txtHManagerID", "E02", "李四" },
                { "cmdHDeptID", "txtHDeptID", "D02", "生产部" }, { "cmdHSSID", "txtHSSID", "J02", "月结" }, { "cmdHPSStyleID", "txtHPSStyleID", "C02", "委外加工" } };
            for (int i = 0; i < oPickers.GetLength(0); i++)
            {
                Choose(oPickers[i, 2]);
                TestUtil.Click(f, oPickers[i, 0]);
                Assert.Equal(oPickers[i, 3], C<TextBox>(f, oPickers[i, 1]).Text);
                Assert.NotEqual("0", C<TextBox>(f, oPickers[i, 1]).Tag.ToString());
            }

            // Enter: the typed text filters the drop-down; one match fills at once
            C<TextBox>(f, "txtHSupID").Text = "南方";
            TestUtil.Invoke(f, "txtHSupID_KeyDown", f, new KeyEventArgs(Keys.Enter));
            Assert.Equal("南方塑胶", C<TextBox>(f, "txtHSupID").Text);
            Assert.Equal("2", C<TextBox>(f, "txtHSupID").Tag.ToString());
            f.Close();
        }

        [Fact]
        public void GridF7AndEnter_FillMaterialUnitDateBomAndSupplierPrice()
        {
            WW_EntrustOrderBill f = TestUtil.Open<WW_EntrustOrderBill>();
            Pick(f, "txtHSupID", "华东五金", 1);
            DataGridView g = Grid(f);
            DataGridViewTextBoxEditingControl oEdit = new DataGridViewTextBoxEditingControl();
            Choose("M002");
            TestUtil.Invoke(f, "Sub_GridKey", 118, 0, (int)WW_EntrustOrderBill.HMaterNumberCol, oEdit);
            Assert.Equal("2", g.Rows[0].Cells[WW_EntrustOrderBill.HMaterIDCol].Value.ToString());
            Assert.Equal("个", g.Rows[0].Cells[WW_EntrustOrderBill.HUnitNameCol].Value);
            Assert.Equal(0.2, ClsPub.isDoule(g.Rows[0].Cells[WW_EntrustOrderBill.HPriceCol].Value));
            Assert.Equal(13.0, ClsPub.isDoule(g.Rows[0].Cells[WW_EntrustOrderBill.HTaxRateCol].Value));
            Assert.Equal("M002", oEdit.Text);

            Choose("U02");
            TestUtil.Invoke(f, "Sub_GridKey", 118, 0, (int)WW_EntrustOrderBill.HUnitNumberCol, oEdit);
            Assert.Equal("2", g.Rows[0].Cells[WW_EntrustOrderBill.HUnitIDCol].Value.ToString());

            g.Rows[0].Cells[WW_EntrustOrderBill.HDateCol].Value = "";
            TestUtil.OnDialog<Form>(d => d.DialogResult = DialogResult.OK);
            TestUtil.Invoke(f, "Sub_GridKey", 118, 0, (int)WW_EntrustOrderBill.HDateCol, oEdit);
            Assert.Equal(DateTime.Today, ClsPub.isDate(g.Rows[0].Cells[WW_EntrustOrderBill.HDateCol].Value));

            Choose("BOM000002");
            TestUtil.Invoke(f, "Sub_GridKey", 118, 0, (int)WW_EntrustOrderBill.HBomCol, oEdit);
            Assert.Equal(2L, ClsPub.isLong(g.Rows[0].Cells[WW_EntrustOrderBill.HBomIDCol].Value));
            Assert.Equal("BOM000002", g.Rows[0].Cells[WW_EntrustOrderBill.HBomCol].Value);
            Assert.Equal("BOM000002", oEdit.Text);

            // Enter in the material cell: typed code, one match
            g.CurrentCell = g.Rows[1].Cells[WW_EntrustOrderBill.HMaterNumberCol];
            g.BeginEdit(true);
            TestUtil.Pump(100);
            g.EditingControl.Text = "M001";
            Message m = new Message();
            TestUtil.Invoke(f, "ProcessCmdKey", m, Keys.Return);
            Assert.Equal("1", g.Rows[1].Cells[WW_EntrustOrderBill.HMaterIDCol].Value.ToString());
            Assert.Equal("螺钉", g.Rows[1].Cells[WW_EntrustOrderBill.HMaterNameCol].Value);
            Assert.Equal(0.5, ClsPub.isDoule(g.Rows[1].Cells[WW_EntrustOrderBill.HPriceCol].Value));
            f.Close();
        }

        [Fact]
        public void SourcePick_FromRequest_FillsLine_SavedLineCountsOrderedQty()
        {
            long lReq = MakeRequest("PRT-WW2", 9);
            WW_EntrustOrderBill f = TestUtil.Open<WW_EntrustOrderBill>();
            C<TextBox>(f, "txtHBillNo").Text = "WWT-SRC";
            C<ComboBox>(f, "cmbSourceBillType").Text = "采购申请单";
            Choose("PRT-WW2");
            TestUtil.Click(f, "cmdSourceBillNo");
            DataGridView g = Grid(f);
            Assert.Equal("M004", g.Rows[0].Cells[WW_EntrustOrderBill.HMaterNumberCol].Value);
            Assert.Equal(9.0, ClsPub.isDoule(g.Rows[0].Cells[WW_EntrustOrderBill.HQtyCol].Value));
            Assert.Equal("1101", g.Rows[0].Cells[WW_EntrustOrderBill.HSourceBillTypeCol].Value);

            Pick(f, "txtHSupID", "华东五金", 1);
            Pick(f, "txtHDeptID", "生产部", 2);
            Pick(f, "txtHCurID", "人民币", 1);
            C<TextBox>(f, "txtHExRate").Text = "1";
            TestUtil.Click(f, "bc");
            Assert.Contains("单据存盘完毕!单据号:WWT-SRC", TestUtil.Seen);
            DataTable dt = TestUtil.Sql("select 关联数量 from h_v_IF_PORequestBillList where hmainid=" + lReq);
            Assert.Equal(9.0, ClsPub.isDoule(dt.Rows[0][0]));
            f.Close();
        }

        [Fact]
        public void FKeys_OpenQueriesForLineMaterial()
        {
            WW_EntrustOrderBill f = OpenBill(MakeBill("WWT-FKEY", 1, 1));
            DataGridView g = Grid(f);
            g.CurrentCell = g.Rows[0].Cells[WW_EntrustOrderBill.HMaterNumberCol];
            string[] oCaptions = { "采购入库记录", "销售出库记录", "出入库记录", "及时库存" };
            Keys[] oKeys = { Keys.F1, Keys.F2, Keys.F3, Keys.F12 };
            for (int i = 0; i < oKeys.Length; i++)
            {
                string sCaption = "";
                int iCols = 0;
                TestUtil.OnDialog<BLL.Gy_ReportQuery>(d => { sCaption = d.Text; iCols = C<DataGridView>(d, "grdMain").Columns.Count; d.Close(); });
                TestUtil.Invoke(f, "grdMain_KeyDown", g, new KeyEventArgs(oKeys[i]));
                Assert.Equal(oCaptions[i], sCaption);
                Assert.True(iCols > 0, sCaption);
            }
            f.Close();
        }
        #endregion


        #region 列表
        //列表：打开时的查询框按确定
        private static WW_EntrustOrderBillList OpenList()
        {
            TestUtil.OnDialog<DBUtility.frmBillQueryCondition_New>(d => C<Button>(d, "btnOK").PerformClick());
            WW_EntrustOrderBillList f = TestUtil.Open<WW_EntrustOrderBillList>();
            TestUtil.Pump(500);
            return f;
        }

        private static int RowOf(WW_EntrustOrderBillList f, string sNo)
        {
            DataGridView g = Grid(f);
            foreach (DataGridViewRow r in g.Rows)
                if (r.Cells["单据号"].Value.ToString() == sNo)
                {
                    g.CurrentCell = r.Cells["单据号"];
                    return r.Index;
                }
            return -1;
        }

        [Fact]
        public void List_QueryOnOpen_RefreshAndQuickFilter()
        {
            MakeBill("WWT-LIST1", 2, 1);
            WW_EntrustOrderBillList f = OpenList();
            Assert.True(RowOf(f, "WWT-LIST1") >= 0);
            MakeBill("WWT-LIST2", 2, 1);
            TestUtil.Click(f, "sx");
            TestUtil.Pump(300);
            Assert.True(RowOf(f, "WWT-LIST2") >= 0);

            C<TextBox>(f, "txtHBillNo").Text = "WWT-LIST2";
            TestUtil.Click(f, "btnOK");
            Assert.Equal(1, Grid(f).Rows.Count);

            TestUtil.OnDialog<DBUtility.frmBillQueryCondition_New>(d =>
            {
                C<TextBox>(d, "txtHBillNo").Text = "WWT-LIST1";
                C<Button>(d, "btnOK").PerformClick();
            });
            TestUtil.Click(f, "cx");
            Assert.Equal(1, Grid(f).Rows.Count);
            Assert.True(RowOf(f, "WWT-LIST1") >= 0);
            f.Close();
        }

        [Fact]
        public void List_OpenBill_ShowsChosenBill_NewOpensEmptyBill()
        {
            MakeBill("WWT-OPEN", 3, 2);
            WW_EntrustOrderBillList f = OpenList();
            RowOf(f, "WWT-OPEN");
            string sNo = "", sBom = "";
            TestUtil.OnDialog<WW_EntrustOrderBill>(b =>
            {
                if (C<Timer>(b, "timer1").Enabled) Call(b, "timer1_Tick", b, EventArgs.Empty);
                sNo = C<TextBox>(b, "txtHBillNo").Text;
                sBom = ClsPub.isStrNull(Grid(b).Rows[0].Cells[WW_EntrustOrderBill.HBomCol].Value);
                b.Close();
            });
            TestUtil.Click(f, "dj");
            Assert.Equal("WWT-OPEN", sNo);
            Assert.Equal("BOM000002", sBom);

            bool bSave = false;
            TestUtil.OnDialog<WW_EntrustOrderBill>(b =>
            {
                if (C<Timer>(b, "timer1").Enabled) Call(b, "timer1_Tick", b, EventArgs.Empty);
                bSave = C<ToolStripButton>(b, "bc").Enabled;
                b.Close();
            });
            TestUtil.Click(f, "xz");
            Assert.True(bSave);
            f.Close();
        }

        [Fact]
        public void List_PrintAndPreviewCurrentRow()
        {
            MakeBill("WWT-LPRN", 4, 1);
            WW_EntrustOrderBillList f = OpenList();
            int iRow = RowOf(f, "WWT-LPRN");
            Grid(f).ClearSelection();
            Grid(f).Rows[iRow].Selected = true;
            ChooseTemplate();
            TestUtil.Click(f, "dy");
            string sText = File.ReadAllText(PrintFile());
            Assert.Contains("单据号: WWT-LPRN", sText);
            Assert.Contains("供应商: 华东五金", sText);

            string sPreview = "";
            ChooseTemplate();
            TestUtil.OnDialog<Form>(d => { sPreview = d.Controls["txtReport"].Text; d.Close(); });
            TestUtil.Click(f, "yl");
            Assert.Contains("单据号: WWT-LPRN", sPreview);
            f.Close();
        }

        [Fact]
        public void List_Resync_CopiesBillFromSourceErp()
        {
            WW_EntrustOrderBillList f = OpenList();
            C<TextBox>(f, "txtHBillNo2").Text = "ERPWW0001";
            TestUtil.Click(f, "btnTB");
            Assert.Contains("同步单据成功！", TestUtil.Seen);
            DataRow r = Main("ERPWW0001");
            DataTable dt = TestUtil.Sql("select HMaterID, HQty, HBomID from WW_EntrustOrderBillSub where HInterID=" + r["HInterID"]);
            Assert.Equal(20.0, ClsPub.isDoule(dt.Rows[0]["HQty"]));
            Assert.Equal(1L, ClsPub.isLong(dt.Rows[0]["HBomID"]));

            C<TextBox>(f, "txtHBillNo2").Text = "ERPWW0003";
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
            Assert.True(oBill.GetWWOrderList(lID, ref s), s);
            Assert.True(oBill.GetWWOrderList(lID, ref s), s);
            DataTable dt = TestUtil.Sql("select HMaterID, HUnitID, HQty from WW_EntrustOrderBillPPBom where HInterID=" + lID);
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal(3L, ClsPub.isLong(dt.Rows[0]["HMaterID"]));
            Assert.Equal(2L, ClsPub.isLong(dt.Rows[0]["HUnitID"]));
            Assert.Equal(2.0, ClsPub.isDoule(dt.Rows[0]["HQty"]));

            Assert.True(oBill.DeleteBill(lID, ref s), s);
            Assert.Equal(0, TestUtil.Sql("select * from WW_EntrustOrderBillPPBom where HInterID=" + lID).Rows.Count);
        }

        [Fact]
        public void RequestLine_OrderedQuantityCountsOrder_ReleasedOnDelete()
        {
            long lReq = MakeRequest("PRT-WW1", 10);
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
