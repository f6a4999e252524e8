/*
 * Static helpers shared by the forms: app-wide settings and colours, bill-status and OK enums
 * whose many names fold into a few values, and lenient conversions that turn null, DBNull or
 * unparsable text into 0, "", false or a year-1900 date. The database helpers each build their own
 * ClsCN, so their statements run on their own connections, outside any transaction a caller holds.
 * Fun_HideFile, Fun_HideCols and HideGridView form one chain: file path, indexes read from it,
 * columns hidden.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using SQLHelper;

namespace Pub_Class
{
    public static class ClsPub
    {
        public static string AppPath = "";
        public static string CurUserName = "";
        public static string sExeReturnInfo = "";
        public static Color EditColor = Color.White;
        public static Color ViewColor = Color.WhiteSmoke;

        //单据状态：各窗体各用一套名称，同一含义的名称同一个值
        public enum Enum_BillStatus
        {
            /// <summary>
            /// Names of one meaning share a value, so bsAdd == FAdd holds; ToString on such a value
            /// may give any of its names, so compare values, not names.
            /// </summary>
            Add = 1, AddStatus = Add, bsAdd = Add, bsadd = Add, brwAdd = Add, FAdd = Add,
            Edit = 2, EditStatus = Edit, bsEdit = Edit, brwModify = Edit, FModify = Edit,
            Browse = 3, bsBrowse = Browse, bsBrowsed = Browse, bsview = Browse, brwBrowse = Browse, FBrowse = Browse,
            Copy = 4, bsCopy = Copy, brwCopy = Copy, Add_Copy = Copy,
            bsRedEdit = 5, Retract = 6, FReCheck = 7
        }

        public enum Enum_OKTag { Cancel = 0, OK = 1, OpenTag = OK, enm_OK = OK, okRun = OK, OKTag_OK = OK, YES = OK }

        public static class SecurityLevel
        {
            public const int 最低级 = 1;
        }

        #region 数据转换
        public static string isStrNull(object o)
        {
            return o == null || o is DBNull ? "" : o.ToString();
        }

        /// <summary>
        /// Boxed numbers go through Convert.ToInt64, which rounds fractions to the nearest even
        /// (2.5 gives 2, 3.5 gives 4) and throws past the long range; anything else is parsed as
        /// trimmed integer text, so "12.5" or "12,15" gives 0.
        /// </summary>
        public static long isLong(object o)
        {
            long l;
            if (o is long || o is int || o is short || o is decimal || o is double || o is float) return Convert.ToInt64(o);
            return long.TryParse(isStrNull(o).Trim(), out l) ? l : 0;
        }

        public static int isInt(object o)
        {
            return (int)isLong(o);
        }

        public static double isDoule(object o)
        {
            double d;
            if (o is double || o is decimal || o is float || o is long || o is int || o is short) return Convert.ToDouble(o);
            // Text is parsed in the current culture with Float style, which allows a sign, an
            // exponent and a decimal point but no thousands separator; a failed parse gives 0.
            return double.TryParse(isStrNull(o).Trim(), NumberStyles.Float, CultureInfo.CurrentCulture, out d) ? d : 0;
        }

        public static string isDoule(object o, int iDigits)
        {
            // Rounds half away from zero, then pads to exactly iDigits decimals: 113.0 + 56.5 with
            // 2 digits gives "169.50"; Math.Round throws unless iDigits is 0 to 15.
            return Math.Round(isDoule(o), iDigits, MidpointRounding.AwayFromZero).ToString("F" + iDigits);
        }

        public static float isSingle(object o)
        {
            return (float)isDoule(o);
        }

        public static bool isBool(object o)
        {
            if (o is bool) return (bool)o;
            string s = isStrNull(o).Trim().ToLower();
            // Besides true, "是" and "y" (any case, after ToLower), any text that parses to a
            // non-zero number counts, so "1" or "-2" is true and "" is false.
            return s == "true" || s == "是" || s == "y" || isDoule(s) != 0;
        }

        public static DateTime isDate(object o)
        {
            DateTime d;
            if (o is DateTime) return (DateTime)o;
            return DateTime.TryParse(isStrNull(o), CultureInfo.CurrentCulture, DateTimeStyles.None, out d) ? d : new DateTime(1900, 1, 1);
        }
        #endregion

        /// <summary>
        /// Rights check: true when the user holds the right at that level; a refusal is logged and,
        /// when asked, shown.
        /// </summary>
        public static bool Security_Log(string sRightKey, int iLevel, bool bShowMsg, string sUser)
        {
            ClsCN oCn = new ClsCN();
            string sErr = "";
            // Counts grants at the requested level or higher; a failed query returns null, which
            // isLong makes 0, so a database error counts as a refusal.
            bool bAllow = isLong(oCn.RunScalar("select count(*) from Gy_CzyRight where HUserName=@u and HRightKey=@k and HLevel>=@l",
                ref sErr, oCn.Par("@u", sUser), oCn.Par("@k", sRightKey), oCn.Par("@l", iLevel))) > 0;
            oCn.RunProc("insert into Gy_SecurityLog(HUserName,HRightKey,HLogTime,HAllowed) values(@u,@k,current_timestamp,@a)",
                ref sErr, oCn.Par("@u", sUser), oCn.Par("@k", sRightKey), oCn.Par("@a", bAllow ? 1 : 0));
            if (!bAllow && bShowMsg)
                MessageBox.Show("没有权限:" + sRightKey, "提示");
            return bAllow;
        }

        /// <summary>
        /// Proposes the next unused bill number of the type (prefix of the rule + the next sequence
        /// after the highest saved number); nothing is used up.
        /// </summary>
        public static string CreateBillCode(string sBillType, ref string sErr, bool bFlag)
        {
            ClsCN oCn = new ClsCN();
            DataSet ds = oCn.RunProcReturn("select HPrefix,HLength,HTableName from Xt_BillCodeRule where HBillType=@t", "Xt_BillCodeRule", ref sErr, oCn.Par("@t", sBillType));
            // ds is null only when the query failed, and then sErr already holds the provider's
            // message; a missing rule leaves sErr empty until the next line sets it.
            if (ds == null || ds.Tables[0].Rows.Count == 0)
            {
                if (ds != null) sErr = "没有单据号规则:" + sBillType;
                return "";
            }
            DataRow oRule = ds.Tables[0].Rows[0];
            string sPrefix = isStrNull(oRule["HPrefix"]);
            ds = oCn.RunProcReturn("select HBillNo from " + isStrNull(oRule["HTableName"]) + " where HBillNo like @p", "BillNo", ref sErr, oCn.Par("@p", sPrefix + "%"));
            if (ds == null) return "";
            long lMax = 0;
            foreach (DataRow oRow in ds.Tables[0].Rows)
                lMax = Math.Max(lMax, isLong(isStrNull(oRow[0]).Substring(sPrefix.Length)));
            // Example: prefix "PR", length 6 and highest saved "PR000041" give "PR000042"; PadLeft
            // never cuts, so past 999999 the number grows a digit.
            return sPrefix + (lMax + 1).ToString().PadLeft(isInt(oRule["HLength"]), '0');
        }

        public static string GetServerDate(long lFormat)
        {
            string sErr = "";
            return isStrNull(new ClsCN().RunScalar("select current_timestamp", ref sErr));
        }

        /// <summary>
        /// The hidden columns saved for the form: GridLayout/&lt;key&gt;.hide, one column index a line.
        /// </summary>
        public static string Fun_HideFile(string sKey, string sAppPath)
        {
            return Path.Combine(Path.Combine(sAppPath, "GridLayout"), sKey + ".hide");
        }

        public static List<int> Fun_HideCols(string sKey, string sAppPath)
        {
            List<int> oCols = new List<int>();
            if (File.Exists(Fun_HideFile(sKey, sAppPath)))
                foreach (string s in File.ReadAllLines(Fun_HideFile(sKey, sAppPath)))
                    if (s.Trim() != "") oCols.Add(isInt(s));
            return oCols;
        }

        public static void HideGridView(DataGridView grd, string sKey, string sAppPath)
        {
            foreach (int i in Fun_HideCols(sKey, sAppPath))
                if (i < grd.ColumnCount) grd.Columns[i].Visible = false;
        }
    }
}
