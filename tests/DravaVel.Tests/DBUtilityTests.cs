/*
 * Checks Fun_AllowYearPeriod against the database's periods: a date with a time of day inside an
 * open period gives true plus its year and period, while a date in a closed period or in none
 * gives false with a message naming the reason.
 */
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
    }
}
