/*
 * Binds the receiving notice models to ClsBillBase as type 1103, and refuses deletion while any
 * return notice line names this bill as its source.
 */
namespace DAL
{
    //收料通知单 1103
    public class ClsCg_POInStockBill : ClsBillBase<Model.ClsCg_POInStockBillMain, Model.ClsCg_POInStockBillSub>
    {
        public ClsCg_POInStockBill() : base("1103", "Cg_POInStockBillMain", "Cg_POInStockBillSub") { }

        //被退料通知单引用的不能删除
        protected override bool BeforeDelete(SQLHelper.ClsCN oCn, long lInterID, ref string sReturn)
        {
            string sErr = "";
            // Return notice lines point back through source type '1103' plus this header's inner
            // ID, so any count above zero vetoes the delete.
            object oCount = oCn.RunScalar("select count(*) from Cg_POInStockBackBillSub where HSourceBillType='1103' and HSourceInterID=@id", ref sErr, oCn.Par("@id", lInterID));
            // A null scalar means the query failed, and the reason from RunScalar is passed up in
            // sReturn.
            if (oCount == null)
            {
                sReturn = sErr;
                return false;
            }
            if (Pub_Class.ClsPub.isLong(oCount) > 0)
            {
                sReturn = "此单据已被退料通知单引用";
                return false;
            }
            return true;
        }
    }
}
