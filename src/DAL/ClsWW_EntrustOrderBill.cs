/*
 * Keeps the outsourcing order bill (type 1601) on the shared bill base and adds two side tables.
 * One is an issue list of components expanded from each line's BOM. The other holds the source
 * request lines behind each order line. AfterSave rebuilds the source table from the detail lines
 * and BeforeDelete removes both tables. GetWWOrderList regenerates the issue list in its own
 * transaction.
 */
namespace DAL
{
    //委外订单 1601
    public class ClsWW_EntrustOrderBill : ClsBillBase<Model.ClsWW_EntrustOrderBillMain, Model.ClsWW_EntrustOrderBillSub>
    {
        public ClsWW_EntrustOrderBill() : base("1601", "WW_EntrustOrderBillMain", "WW_EntrustOrderBillSub") { }

        //生成投料单：每行 BOM 的子项用量 × 行数量 / BOM 母件数量，重新生成时先删旧行
        public bool GetWWOrderList(long lInterID, ref string sReturn)
        {
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            // Finds the smallest line number whose BOM has no component rows, as with a line whose
            // BOM id is 0. Over no such lines, min gives DBNull, which means every line has a BOM.
            object oEntry = oCn.RunScalar("select min(s.HEntryID) from WW_EntrustOrderBillSub s where s.HInterID=@id"
                + " and not exists (select 1 from Gy_ICBomBillSub b where b.HInterID=s.HBomID)", ref sReturn, oCn.Par("@id", lInterID));
            if (oEntry == null) return false;
            if (oEntry != System.DBNull.Value)
            {
                sReturn = "第" + oEntry.ToString() + "行没有BOM";
                return false;
            }
            oCn.BeginTran();
            if (!oCn.RunProc("delete from WW_EntrustOrderBillPPBom where HInterID=@id", ref sReturn, oCn.Par("@id", lInterID))
                || !oCn.RunProc("insert into WW_EntrustOrderBillPPBom (HInterID,HEntryID,HBomID,HBomEntryID,HMaterID,HUnitID,HQty)"
                    + " select s.HInterID,s.HEntryID,s.HBomID,b.HEntryID,b.HMaterID,b.HUnitID,s.HQty*b.HQty/m.HQty"
                    + " from WW_EntrustOrderBillSub s join Gy_ICBomBillMain m on m.HInterID=s.HBomID join Gy_ICBomBillSub b on b.HInterID=m.HInterID"
                    + " where s.HInterID=@id", ref sReturn, oCn.Par("@id", lInterID)))
            {
                oCn.RollBack();
                return false;
            }
            oCn.Commit();
            return true;
        }

        //删除单据时一并删除投料单和源单位置
        protected override bool BeforeDelete(SQLHelper.ClsCN oCn, long lInterID, ref string sReturn)
        {
            // The && stops at the first failing delete, leaving its message in sReturn.
            return oCn.RunProc("delete from WW_EntrustOrderBillPPBom where HInterID=@id", ref sReturn, oCn.Par("@id", lInterID))
                && oCn.RunProc("delete from WW_EntrustOrderBillSub_Source where HInterID=@id", ref sReturn, oCn.Par("@id", lInterID));
        }

        //源单位置逐条存入 WW_EntrustOrderBillSub_Source：合并行的逗号列表逐位拆开，内码为 0（手工录入行）的不存
        protected override bool AfterSave(SQLHelper.ClsCN oCn, long lInterID, ref string sReturn)
        {
            // Clearing first keeps a re-save of an edited bill from leaving stale or duplicate
            // source rows.
            if (!oCn.RunProc("delete from WW_EntrustOrderBillSub_Source where HInterID=@id", ref sReturn, oCn.Par("@id", lInterID)))
                return false;
            foreach (Model.ClsWW_EntrustOrderBillSub oSub in DetailColl)
            {
                // The three lists are read position by position, so item i of each belongs to one
                // source line. For example ids "12,15", entries "1,3" and qtys "9,4" give two
                // rows.
                string[] aIDs = oSub.HSourceInterID.Split(','), aEntryIDs = oSub.HSourceEntryID.Split(','), aQtys = oSub.HSourceQty.Split(',');
                for (int i = 0; i < aIDs.Length; i++)
                {
                    // An id reading as 0, such as the "0" of a line entered by hand, writes no
                    // row.
                    if (Pub_Class.ClsPub.isLong(aIDs[i]) == 0)
                        continue;
                    if (!oCn.RunProc("insert into WW_EntrustOrderBillSub_Source(HInterID,HEntryID,HSourceInterID,HSourceEntryID,HSourceQty) values(@id,@entry,@sid,@sentry,@qty)", ref sReturn,
                        oCn.Par("@id", lInterID), oCn.Par("@entry", oSub.HEntryID), oCn.Par("@sid", Pub_Class.ClsPub.isLong(aIDs[i])),
                        oCn.Par("@sentry", Pub_Class.ClsPub.isLong(aEntryIDs[i])), oCn.Par("@qty", Pub_Class.ClsPub.isDoule(aQtys[i]))))
                        return false;
                }
            }
            return true;
        }
    }
}
