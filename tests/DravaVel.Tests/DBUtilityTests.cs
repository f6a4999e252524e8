using System;
using DBUtility;
using Xunit;

namespace DravaVel.Tests
{
    public class DBUtilityTests
    {
        [Fact]
        public void YearPeriod_OpenGivesYearAndPeriod_ClosedAndUndefinedRefused()
        {
            int iYear = 0, iPeriod = 0;
            string sErr = "";
            Assert.True(Xt_BaseBillFun.Fun_AllowYearPeriod(new DateTime(2025, 6, 30, 15, 20, 0), ref iYear, ref iPeriod, ref sErr));
            Assert.Equal(2025, iYear);
            Assert.Equal(6, iPeriod);

            Assert.False(Xt_BaseBillFun.Fun_AllowYearPeriod(new DateTime(2024, 3, 1), ref iYear, ref iPeriod, ref sErr));
            Assert.Contains("已结账", sErr);
            Assert.False(Xt_BaseBillFun.Fun_AllowYearPeriod(new DateTime(2031, 1, 1), ref iYear, ref iPeriod, ref sErr));
            Assert.Contains("不在任何会计期间", sErr);
        }

        [Fact]
        public void AllowBill_StateRulesThroughDalBill()
        {
            DAL.ClsCg_PORequestBill oBill = new DAL.ClsCg_PORequestBill();
            string sErr = "";
            Assert.True(Xt_BaseBillFun.Fun_AllowEditBill(oBill, ref sErr));
            Assert.False(Xt_BaseBillFun.Fun_AllowAbandonCheckBill((object)oBill, ref sErr));
            Assert.Equal("单据未审核", sErr);

            oBill.omodel.HChecker = "管理员";
            Assert.False(Xt_BaseBillFun.Fun_AllowDeleteBill(oBill, ref sErr));
            Assert.Equal("单据已审核", sErr);
            Assert.True(Xt_BaseBillFun.Fun_AllowCloseBill(oBill, ref sErr));

            oBill.omodel.HCloseMan = "管理员";
            Assert.False(Xt_BaseBillFun.Fun_AllowCloseBill(oBill, ref sErr));
            Assert.Equal("单据已关闭", sErr);
            Assert.True(Xt_BaseBillFun.Fun_AllowCancelBill(oBill, ref sErr));
            Assert.False(Xt_BaseBillFun.Fun_AllowAbandonCancelltionBill(oBill, ref sErr));
            Assert.Equal("单据未作废", sErr);
        }
    }
}
