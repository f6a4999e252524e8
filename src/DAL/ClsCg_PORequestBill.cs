/*
 * Binds the purchase request models to ClsBillBase as type 1101, and refuses deletion once its
 * list view shows a non-zero linked quantity on any line.
 */
namespace DAL
{
    //采购申请单
    public class ClsCg_PORequestBill : ClsBillBase<Model.ClsCg_PORequestBillMain, Model.ClsCg_PORequestBillSub>
    {
        public ClsCg_PORequestBill() : base("1101", "Cg_PORequestBillMain", "Cg_PORequestBillSub")
        {
        }

        // 已被采购订单或委外订单引用（关联数量由视图从下游单据算出）的申请单不允许删除
        protected override bool BeforeDelete(SQLHelper.ClsCN oCn, long lInterID, ref string sReturn)
        {
            // A null scalar means the query failed and leaves RunScalar's message in sReturn; zero
            // matching lines lets the delete proceed.
            object oCount = oCn.RunScalar("select count(*) from h_v_IF_PORequestBillList where hmainid=@id and 关联数量<>0", ref sReturn, oCn.Par("@id", lInterID));
            if (oCount == null) return false;
            if (System.Convert.ToInt64(oCount) == 0) return true;
            sReturn = "单据已被后续单据引用";
            return false;
        }
    }
}
