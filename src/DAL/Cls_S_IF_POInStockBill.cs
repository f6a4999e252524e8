/*
 * Receiving notice line picker; the caller's sWhere follows the status and quantity filters, so it
 * must begin with and. Rows are ordered by bill number, then hsubid.
 */
namespace DAL
{
    //选单：已审核、未关闭未作废、尚未退完的收料通知单行
    public class Cls_S_IF_POInStockBill : Cls_S_BillBase
    {
        public Cls_S_IF_POInStockBill() : base("1103", "收料通知单") { }

        public bool Refresh(string sWhere)
        {
            return Fun_Pick("select hmainid,hsubid,单据号,日期,供应商,物料代码,物料名称,规格型号,计量单位,数量,关联数量,未关联数量 from h_v_IF_POInStockBillList where 审核人<>'' and 关闭人='' and 作废人='' and 未关联数量>0 " + sWhere + " order by 单据号,hsubid");
        }
    }
}
