/*
 * Checks the shared layer against the database: the main menu opening a bill form that proposes a
 * number, ClsCN's empty-result and error conventions, Security_Log granting and refusing,
 * CreateBillCode's repeatable proposal and missing-rule error, and ClsPub's conversion defaults.
 * TestUtil.Seen collects the message texts shown.
 */
using System.Data;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;
using Xunit;
using static DravaVel.Tests.TestUtil;

namespace DravaVel.Tests
{
    public class BaseTests
    {
        [Fact]
        public void MainWindow_MenuOpensAModuleForm()
        {
            FrmMain oMain = TestUtil.Open<FrmMain>();
            TestUtil.Click(oMain, "mnuCg_PORequestBill");
            // Pumping messages lets the menu's form open before Application.OpenForms is searched.
            TestUtil.Pump(500);
            Form oBill = null;
            foreach (Form f in Application.OpenForms) if (f is Cg_PORequestBill) oBill = f;
            Assert.NotNull(oBill);
            Assert.NotEqual("", Ctl<TextBox>(oBill, "txtHBillNo").Text);
            oBill.Close();
            oMain.Close();
        }

        [Fact]
        public void ClsCN_NoRowsGiveAnEmptyTable_AnErrorGivesNullAndItsText()
        {
            ClsCN oCn = new ClsCN();
            string sErr = "";
            Assert.Equal(0, oCn.RunProcReturn("select * from Gy_Material where 1=0", "Gy_Material").Tables[0].Rows.Count);
            Assert.Null(oCn.RunProcReturn("select * from NoSuchTable", "x", ref sErr));
            // Lower-casing the message makes the check independent of how the database cases the
            // table name.
            Assert.Contains("nosuchtable", sErr.ToLower());
        }

        [Fact]
        public void Security_Log_GrantsTheFullOperatorAndRefusesAndLogsTheOther()
        {
            Assert.True(ClsPub.Security_Log("Cg_POOrderBill_Check", ClsPub.SecurityLevel.最低级, true, "管理员"));
            TestUtil.Seen.Clear();
            // With bShowMsg false nothing is shown, yet the refusal is still logged with HAllowed
            // 0.
            Assert.False(ClsPub.Security_Log("Cg_POOrderBill_Check", ClsPub.SecurityLevel.最低级, false, "无权限"));
            Assert.Empty(TestUtil.Seen);
            Assert.True(TestUtil.Sql("select * from Gy_SecurityLog where HUserName='无权限' and HAllowed=0").Rows.Count > 0);
        }

        [Fact]
        public void CreateBillCode_ProposesTheNextUnusedNumberWithoutUsingItUp()
        {
            string sErr = "";
            string sFirst = ClsPub.CreateBillCode("1101", ref sErr, false);
            // Nothing is stored between the calls, so the same number comes back.
            Assert.Equal(sFirst, ClsPub.CreateBillCode("1101", ref sErr, false));
            Assert.StartsWith("PR", sFirst);
            Assert.Equal("", ClsPub.CreateBillCode("9999", ref sErr, false));
            Assert.NotEqual("", sErr);
        }

        [Fact]
        public void Conversions_GiveZeroOrEmptyForNullBlankAndText()
        {
            Assert.Equal(0, ClsPub.isLong(null));
            // Integer parsing rejects the comma, so this gives 0, not 12 or 1215.
            Assert.Equal(0, ClsPub.isLong("12,15"));
            Assert.Equal(12, ClsPub.isLong(" 12 "));
            Assert.Equal(0, ClsPub.isDoule(System.DBNull.Value));
            Assert.Equal(0, ClsPub.isDoule("abc"));
            Assert.Equal("169.50", ClsPub.isDoule(113.0 + 56.5, 2));
            Assert.Equal("", ClsPub.isStrNull(System.DBNull.Value));
            Assert.Equal(0f, ClsPub.isSingle(""));
            // "1" parses to a non-zero number, which isBool takes as true.
            Assert.True(ClsPub.isBool("1"));
            Assert.False(ClsPub.isBool(""));
            Assert.Equal(1900, ClsPub.isDate("").Year);
        }
    }
}
