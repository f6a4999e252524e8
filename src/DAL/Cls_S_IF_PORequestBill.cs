/*
 * Request line picker; the caller's sWhere follows the 未关联数量>0 test, so it must start with and,
 * and rows are ordered by bill number, then hsubid.
 */
namespace DAL
{
    //选单：已审核、未关闭、未作废且未全部下推的采购申请单行
    public class Cls_S_IF_PORequestBill : Cls_S_BillBase
    {
        public Cls_S_IF_PORequestBill() : base("1101", "采购申请单") { }

        public bool Refresh(string sWhere)
        {
            return Fun_Pick("select hmainid,hsubid,HBillType,单据号,日期,供应商,部门,物料代码,物料名称,规格型号,计量单位,数量,关联数量,未关联数量,建议到货日期 from h_v_IF_PORequestBillList"
                + " where 审核人<>'' and 关闭人='' and 作废人='' and 未关联数量>0 " + sWhere + " order by 单据号,hsubid");
        }
    }
}
