/*
 * Lists BOMs for picking one row per header, with the smallest hsubid standing in as the sub ID.
 */
namespace DAL
{
    //选单：BOM（3302），每张 BOM 一行，取其第一条子项作 hsubid
    public class Cls_S_Gy_ICBomBill : Cls_S_BillBase
    {
        public Cls_S_Gy_ICBomBill() : base("3302", "BOM") { }

        public bool Refresh(string sWhere)
        {
            // sWhere is appended after 1=1, so it must start with and.
            return Fun_Pick("select hmainid,min(hsubid) as hsubid,HBillType,单据号,物料代码,物料名称,规格型号,数量 from h_v_Gy_ICBomBillList"
                + " where 1=1 " + sWhere + " group by hmainid,HBillType,单据号,物料代码,物料名称,规格型号,数量 order by 单据号");
        }
    }
}
