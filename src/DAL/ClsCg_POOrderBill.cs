/*
 * Purchase order bill (type 1102) on ClsBillBase, with an extra table Cg_POOrderBillSub_Source
 * that can hold several source positions per detail line. AfterSave rewrites that table from
 * DetailColl_Source. AfterShow reads it back and joins the values into comma lists on each
 * DetailColl line. BeforeDelete first refuses when any receiving notice or return notice line
 * carries this order's inner ID in HPOOrderInterID, and only then removes the source rows.
 */
using System.Collections.Generic;
using System.Data;
using Pub_Class;

namespace DAL
{
    //采购订单 1102
    public class ClsCg_POOrderBill : ClsBillBase<Model.ClsCg_POOrderBillMain, Model.ClsCg_POOrderBillSub>
    {
        //每个源单位置一条：HEntryID, HSourceInterID, HSourceEntryID, HSourceQty
        public List<Model.ClsCg_POOrderBillSub> DetailColl_Source = new List<Model.ClsCg_POOrderBillSub>();

        public ClsCg_POOrderBill() : base("1102", "Cg_POOrderBillMain", "Cg_POOrderBillSub") { }

        //被收料通知单或退料通知单引用的订单不能删除
        public bool Fun_AllowDeleteBill(long lInterID, ref string sErr)
        {
            // Uses a fresh ClsCN rather than a caller's connection; the check itself is shared
            // with BeforeDelete.
            return Fun_NotUsed(new SQLHelper.ClsCN(), lInterID, ref sErr);
        }

        private bool Fun_NotUsed(SQLHelper.ClsCN oCn, long lInterID, ref string sErr)
        {
            // Each row pairs a detail table that references orders with the bill name used in the
            // refusal message, so another referencing bill needs only another row here.
            string[,] aUsers = { { "Cg_POInStockBillSub", "收料通知单" }, { "Cg_POInStockBackBillSub", "退料通知单" } };
            // Cleared first; when a count query returns null, the method returns false with
            // whatever RunScalar put in sErr.
            sErr = "";
            for (int i = 0; i < aUsers.GetLength(0); i++)
            {
                object oCount = oCn.RunScalar("select count(*) from " + aUsers[i, 0] + " where HPOOrderInterID=@id", ref sErr, oCn.Par("@id", lInterID));
                if (oCount == null)
                    return false;
                if (ClsPub.isLong(oCount) > 0)
                {
                    // Stops at the first table with a hit, so the message names only that bill;
                    // receiving notices are checked before return notices.
                    sErr = "此单据已被" + aUsers[i, 1] + "引用";
                    return false;
                }
            }
            return true;
        }

        protected override bool BeforeDelete(SQLHelper.ClsCN oCn, long lInterID, ref string sReturn)
        {
            // Short-circuits: the source rows are deleted only when the usage check passes, and
            // both steps run on the caller's oCn.
            return Fun_NotUsed(oCn, lInterID, ref sReturn)
                && oCn.RunProc("delete from Cg_POOrderBillSub_Source where HInterID=@id", ref sReturn, oCn.Par("@id", lInterID));
        }

        //源单位置逐条存入 Cg_POOrderBillSub_Source，内码为 0（手工录入行）的不存
        protected override bool AfterSave(SQLHelper.ClsCN oCn, long lInterID, ref string sReturn)
        {
            // Old source rows for this inner ID are deleted first, so a repeated save replaces
            // them instead of adding duplicates; a failure here stops the hook with false.
            if (!oCn.RunProc("delete from Cg_POOrderBillSub_Source where HInterID=@id", ref sReturn, oCn.Par("@id", lInterID)))
                return false;
            foreach (Model.ClsCg_POOrderBillSub oSub in DetailColl_Source)
            {
                // Entries whose HSourceInterID parses to 0 get no source row; for example, an
                // entry with HSourceInterID "0" is skipped.
                if (ClsPub.isLong(oSub.HSourceInterID) == 0)
                    continue;
                // Each kept entry becomes one row keyed by the order's inner ID and HEntryID, with
                // source ID, source entry and quantity parsed from the model strings; the first
                // failed insert returns false.
                if (!oCn.RunProc("insert into Cg_POOrderBillSub_Source(HInterID,HEntryID,HSourceInterID,HSourceEntryID,HSourceQty) values(@id,@entry,@sid,@sentry,@qty)", ref sReturn,
                    oCn.Par("@id", lInterID), oCn.Par("@entry", oSub.HEntryID), oCn.Par("@sid", ClsPub.isLong(oSub.HSourceInterID)),
                    oCn.Par("@sentry", ClsPub.isLong(oSub.HSourceEntryID)), oCn.Par("@qty", ClsPub.isDoule(oSub.HSourceQty))))
                    return false;
            }
            return true;
        }

        //源单位置重新拼成逗号列表写回表体
        protected override void AfterShow(SQLHelper.ClsCN oCn)
        {
            string sErr = "";
            // Ordered by entry, then by source ID and source entry, so the comma lists built below
            // come out in a repeatable order.
            DataSet Ds = oCn.RunProcReturn("select HEntryID,HSourceInterID,HSourceEntryID,HSourceQty from Cg_POOrderBillSub_Source where HInterID=@id order by HEntryID,HSourceInterID,HSourceEntryID",
                "Cg_POOrderBillSub_Source", ref sErr, oCn.Par("@id", omodel.HInterID));
            // If the query fails, the detail lines keep the values they already had.
            if (Ds == null)
                return;
            foreach (Model.ClsCg_POOrderBillSub oSub in DetailColl)
            {
                List<string> oIDs = new List<string>(), oEntryIDs = new List<string>(), oQtys = new List<string>();
                foreach (DataRow oRow in Ds.Tables[0].Select("HEntryID=" + oSub.HEntryID))
                {
                    oIDs.Add(ClsPub.isLong(oRow["HSourceInterID"]).ToString());
                    oEntryIDs.Add(ClsPub.isLong(oRow["HSourceEntryID"]).ToString());
                    oQtys.Add(ClsPub.isDoule(oRow["HSourceQty"]).ToString());
                }
                // Lines without source rows are left as they are rather than cleared.
                if (oIDs.Count == 0)
                    continue;
                oSub.HSourceInterID = string.Join(",", oIDs.ToArray());
                oSub.HSourceEntryID = string.Join(",", oEntryIDs.ToArray());
                oSub.HSourceQty = string.Join(",", oQtys.ToArray());
            }
        }
    }
}
