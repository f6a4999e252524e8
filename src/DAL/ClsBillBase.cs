/*
 * Generic data layer for a bill made of one header row plus its line rows, mapping every public
 * field of the header and line models to a column of the same name through reflection. Callers
 * fill omodel and DetailColl before AddBill or ModifyBill, and ShowBill or the navigation methods
 * fill them from the database. Each write runs inside InTran on a single ClsCN, so the header, the
 * lines and the AfterSave or BeforeDelete hooks commit or roll back together. State-changing calls
 * first reload the stored header and ask ClsBillRule whether its state allows the action, so the
 * check is made on the database row rather than on the caller's model.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;
using Pub_Class;
using SQLHelper;

namespace DAL
{
    /// <summary>
    /// The bill data layer: the contract every bill class offers the forms. The header model's fields are the
    /// columns of the main table, the line model's fields (plus HInterID) those of the line table.
    /// </summary>
    public class ClsBillBase<TMain, TSub> where TMain : Model.ClsBillMainModel, new() where TSub : new()
    {
        /// <summary>
        /// These date columns are never taken from the model. Inserts and updates skip them, and
        /// the SQL sets the relevant one with current_timestamp.
        /// </summary>
        private static readonly string[] AuditDates = { "HMakeDate", "HCheckDate", "HCloseDate", "HDeleteDate", "HUpDateDate" };
        /// <summary>
        /// These columns are skipped on update, so editing the content cannot change the audit
        /// users, status or id. Inserts still write them, using the values AddBill sets.
        /// </summary>
        private static readonly string[] AuditMen = { "HMaker", "HChecker", "HCloseMan", "HDeleteMan", "HUpDater", "HBillStatus", "HInterID" };

        /// <summary>
        /// Written into the header's HBillType on every add and modify.
        /// </summary>
        public string BillType;
        public TMain omodel = new TMain();
        public List<TSub> DetailColl = new List<TSub>();
        protected readonly string MainTable;
        protected readonly string SubTable;

        protected ClsBillBase(string sBillType, string sMainTable, string sSubTable)
        {
            BillType = sBillType;
            MainTable = sMainTable;
            SubTable = sSubTable;
        }

        #region 扩展点
        //runs inside the delete's transaction: refuse while a later bill uses it, or delete own extra rows
        protected virtual bool BeforeDelete(ClsCN oCn, long lInterID, ref string sReturn) { return true; }
        //runs inside the save's transaction, after the header and lines are written
        protected virtual bool AfterSave(ClsCN oCn, long lInterID, ref string sReturn) { return true; }
        /// <summary>
        /// Runs after ShowBill has replaced omodel and DetailColl.
        /// </summary>
        protected virtual void AfterShow(ClsCN oCn) { }
        #endregion

        public bool AddBill(ref string sReturn)
        {
            ClsCN oCn = new ClsCN();
            return InTran(oCn, ref sReturn, (ref string s) =>
            {
                // The new id is max+1, read inside the transaction. The first bill therefore gets
                // 1, and the id is never 0.
                omodel.HInterID = ClsPub.isLong(oCn.RunScalar("select coalesce(max(HInterID),0)+1 from " + MainTable, ref s));
                omodel.HBillType = BillType;
                omodel.HMaker = ClsPub.CurUserName;
                omodel.HChecker = omodel.HCloseMan = omodel.HDeleteMan = omodel.HUpDater = "";
                omodel.HBillStatus = 1;
                List<DbParameter> oPars = Pars(oCn, omodel, AuditDates);
                string sCols = Names(oPars, "");
                // The insert runs only if the id query left s empty. HMakeDate is added to the
                // column list as current_timestamp, and the other audit dates are not written at
                // all.
                return s == "" && oCn.RunProc("insert into " + MainTable + "(" + sCols + ",HMakeDate) values(" + Names(oPars, "@") + ",current_timestamp)", ref s, oPars.ToArray())
                    && WriteLines(oCn, ref s);
            });
        }

        public bool ModifyBill(long lInterID, ref string sReturn)
        {
            ClsCN oCn = new ClsCN();
            return InTran(oCn, ref sReturn, (ref string s) =>
            {
                // The edit permission is judged on the stored header, not on omodel.
                if (!AllowStored(oCn, lInterID, "Edit", ref s)) return false;
                omodel.HInterID = lInterID;
                omodel.HBillType = BillType;
                List<DbParameter> oPars = Pars(oCn, omodel, AuditDates, AuditMen);
                List<string> oSet = new List<string>();
                // Builds SET pairs such as HBillNo=@HBillNo by dropping the leading @ from each
                // parameter name.
                foreach (DbParameter p in oPars) oSet.Add(p.ParameterName.Substring(1) + "=" + p.ParameterName);
                oPars.Add(oCn.Par("@HUpDater", ClsPub.CurUserName));
                oPars.Add(oCn.Par("@HInterID", lInterID));
                // Lines are replaced wholesale: every stored line is deleted and DetailColl is
                // written again. A line removed in the form therefore disappears, and every line
                // gets the header's id.
                return oCn.RunProc("update " + MainTable + " set " + string.Join(",", oSet.ToArray()) + ",HUpDater=@HUpDater,HUpDateDate=current_timestamp where HInterID=@HInterID", ref s, oPars.ToArray())
                    && oCn.RunProc("delete from " + SubTable + " where HInterID=@id", ref s, oCn.Par("@id", lInterID))
                    && WriteLines(oCn, ref s);
            });
        }

        public bool DeleteBill(long lInterID, ref string sReturn)
        {
            ClsCN oCn = new ClsCN();
            return InTran(oCn, ref sReturn, (ref string s) =>
                AllowStored(oCn, lInterID, "Delete", ref s) && BeforeDelete(oCn, lInterID, ref s)
                && oCn.RunProc("delete from " + SubTable + " where HInterID=@id", ref s, oCn.Par("@id", lInterID))
                && oCn.RunProc("delete from " + MainTable + " where HInterID=@id", ref s, oCn.Par("@id", lInterID)));
        }

        public bool ShowBill(long lInterID, ref string sReturn)
        {
            ClsCN oCn = new ClsCN();
            sReturn = "";
            TMain oMain = LoadMain(oCn, lInterID, ref sReturn);
            if (oMain == null) return false;
            DataSet ds = oCn.RunProcReturn("select * from " + SubTable + " where HInterID=@id order by HEntryID", SubTable, ref sReturn, oCn.Par("@id", lInterID));
            if (ds == null) return false;
            // omodel and DetailColl are replaced only after both queries succeed, so a failed load
            // leaves the bill in memory untouched.
            omodel = oMain;
            DetailColl = new List<TSub>();
            foreach (DataRow oRow in ds.Tables[0].Rows)
            {
                TSub oSub = new TSub();
                Fill(oSub, oRow);
                DetailColl.Add(oSub);
            }
            AfterShow(oCn);
            return true;
        }

        public bool GetFirstBill(ref string sReturn)
        {
            return MoveTo("", "asc", "", ref sReturn);
        }

        public bool GetLastBill(ref string sReturn)
        {
            return MoveTo("", "desc", "", ref sReturn);
        }

        public bool GetNextBill(ref string sReturn, string sBillNo)
        {
            // Next means the smallest HBillNo greater than the given one, compared the way the
            // database compares strings. For example, A010 follows A002 when nothing lies between
            // them.
            return MoveTo(" where HBillNo>@no", "asc", sBillNo, ref sReturn);
        }

        public bool GetPrevousBill(ref string sReturn, string sBillNo)
        {
            return MoveTo(" where HBillNo<@no", "desc", sBillNo, ref sReturn);
        }

        public bool CheckBill(long lInterID, ref string sReturn)
        {
            return SetState(lInterID, "Check", "HChecker=@u,HCheckDate=current_timestamp,HBillStatus=2", ref sReturn);
        }

        public bool AbandonCheck(long lInterID, ref string sReturn)
        {
            return SetState(lInterID, "AbandonCheck", "HChecker='',HCheckDate=null,HBillStatus=1", ref sReturn);
        }

        public bool CloseBill(long lInterID, ref string sReturn)
        {
            return SetState(lInterID, "Close", "HCloseMan=@u,HCloseDate=current_timestamp", ref sReturn);
        }

        public bool CancelClose(long lInterID, ref string sReturn)
        {
            return SetState(lInterID, "CancelClose", "HCloseMan='',HCloseDate=null", ref sReturn);
        }

        public bool Cancelltion(long lInterID, ref string sReturn)
        {
            return SetState(lInterID, "Cancelltion", "HDeleteMan=@u,HDeleteDate=current_timestamp", ref sReturn);
        }

        public bool AbandonCancelltion(long lInterID, ref string sReturn)
        {
            return SetState(lInterID, "AbandonCancelltion", "HDeleteMan='',HDeleteDate=null", ref sReturn);
        }

        /// <summary>
        /// True when another bill has the number; while editing, the bill's own id is left out.
        /// </summary>
        public bool IsExistBillNo(ref string sReturn, string sBillNo, ClsPub.Enum_BillStatus oStatus, long lInterID)
        {
            ClsCN oCn = new ClsCN();
            // When not editing, id 0 is excluded. Since AddBill numbers from 1, that excludes no
            // bill.
            long lOwn = oStatus == ClsPub.Enum_BillStatus.Edit ? lInterID : 0;
            long lCount = ClsPub.isLong(oCn.RunScalar("select count(*) from " + MainTable + " where HBillNo=@no and HInterID<>@id", ref sReturn, oCn.Par("@no", sBillNo), oCn.Par("@id", lOwn)));
            if (lCount > 0) sReturn = "单据号已存在";
            return lCount > 0;
        }

        #region 内部
        private delegate bool TranWork(ref string s);

        private bool InTran(ClsCN oCn, ref string sReturn, TranWork oWork)
        {
            sReturn = "";
            try
            {
                oCn.BeginTran();
                // Commits only when the work returns true. A false result or an exception rolls
                // back, and an exception's message becomes sReturn.
                if (oWork(ref sReturn))
                {
                    oCn.Commit();
                    return true;
                }
            }
            catch (Exception e)
            {
                sReturn = e.Message;
            }
            oCn.RollBack();
            return false;
        }

        private bool WriteLines(ClsCN oCn, ref string s)
        {
            foreach (TSub oSub in DetailColl)
            {
                // A line model's own HInterID is ignored. Every line takes the header's id, which
                // AddBill or ModifyBill set before the lines are written.
                List<DbParameter> oPars = Pars(oCn, oSub, new[] { "HInterID" });
                oPars.Add(oCn.Par("@HInterID", omodel.HInterID));
                if (!oCn.RunProc("insert into " + SubTable + "(" + Names(oPars, "") + ") values(" + Names(oPars, "@") + ")", ref s, oPars.ToArray()))
                    return false;
            }
            // AfterSave is still called when DetailColl is empty.
            return AfterSave(oCn, omodel.HInterID, ref s);
        }

        //the stored header, or null with the reason
        private TMain LoadMain(ClsCN oCn, long lInterID, ref string s)
        {
            DataSet ds = oCn.RunProcReturn("select * from " + MainTable + " where HInterID=@id", MainTable, ref s, oCn.Par("@id", lInterID));
            if (ds == null) return null;
            // An empty result is reported as not found. This is kept separate from a query
            // failure, where ds is null.
            if (ds.Tables[0].Rows.Count == 0)
            {
                s = "单据未找到";
                return null;
            }
            TMain oMain = new TMain();
            Fill(oMain, ds.Tables[0].Rows[0]);
            return oMain;
        }

        private bool AllowStored(ClsCN oCn, long lInterID, string sAction, ref string s)
        {
            TMain oStored = LoadMain(oCn, lInterID, ref s);
            return oStored != null && ClsBillRule.Fun_AllowState(oStored, sAction, ref s);
        }

        private bool SetState(long lInterID, string sAction, string sSet, ref string sReturn)
        {
            ClsCN oCn = new ClsCN();
            // @u is passed on every call; the set strings that clear an audit user simply do not
            // use it. Check sets HBillStatus to 2, and AbandonCheck puts it back to 1.
            return InTran(oCn, ref sReturn, (ref string s) =>
                AllowStored(oCn, lInterID, sAction, ref s)
                && oCn.RunProc("update " + MainTable + " set " + sSet + " where HInterID=@id", ref s, oCn.Par("@u", ClsPub.CurUserName), oCn.Par("@id", lInterID)));
        }

        private bool MoveTo(string sWhere, string sOrder, string sBillNo, ref string sReturn)
        {
            ClsCN oCn = new ClsCN();
            // @no is passed even when there is no WHERE clause. All matching ids are read, and
            // only the first one is shown.
            DataSet ds = oCn.RunProcReturn("select HInterID from " + MainTable + sWhere + " order by HBillNo " + sOrder, MainTable, ref sReturn, oCn.Par("@no", sBillNo));
            if (ds == null) return false;
            if (ds.Tables[0].Rows.Count == 0)
            {
                sReturn = "没有单据了";
                return false;
            }
            return ShowBill(ClsPub.isLong(ds.Tables[0].Rows[0][0]), ref sReturn);
        }

        private static List<DbParameter> Pars(ClsCN oCn, object oModel, params string[][] oSkip)
        {
            List<DbParameter> oPars = new List<DbParameter>();
            foreach (FieldInfo f in oModel.GetType().GetFields())
            {
                bool bSkip = false;
                // A field is skipped when its name appears in any of the skip lists.
                foreach (string[] a in oSkip) bSkip = bSkip || Array.IndexOf(a, f.Name) >= 0;
                if (!bSkip) oPars.Add(oCn.Par("@" + f.Name, f.GetValue(oModel)));
            }
            return oPars;
        }

        private static string Names(List<DbParameter> oPars, string sPrefix)
        {
            List<string> oNames = new List<string>();
            foreach (DbParameter p in oPars) oNames.Add(sPrefix + p.ParameterName.Substring(1));
            return string.Join(",", oNames.ToArray());
        }

        private static void Fill(object oModel, DataRow oRow)
        {
            foreach (FieldInfo f in oModel.GetType().GetFields())
            {
                // A model field with no matching column keeps the value it has on the new object.
                if (!oRow.Table.Columns.Contains(f.Name)) continue;
                object o = oRow[f.Name];
                Type t = f.FieldType;
                // Each value is converted according to the field's type through the ClsPub
                // helpers. A field of any other type is treated as a date.
                f.SetValue(oModel, t == typeof(string) ? ClsPub.isStrNull(o) : t == typeof(long) ? ClsPub.isLong(o) : t == typeof(int) ? ClsPub.isInt(o)
                    : t == typeof(double) ? ClsPub.isDoule(o) : t == typeof(float) ? ClsPub.isSingle(o) : t == typeof(bool) ? ClsPub.isBool(o)
                    : (object)ClsPub.isDate(o));
            }
        }
        #endregion
    }
}
