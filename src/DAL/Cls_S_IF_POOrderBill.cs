/*
 * Purchase order line picker with two entry points that differ only in the quantity test handed to
 * Fun_Select.
 */
namespace DAL
{
    //选单：已审核、未关闭未作废的采购订单行
    public class Cls_S_IF_POOrderBill : Cls_S_BillBase
    {
        public Cls_S_IF_POOrderBill() : base("1102", "采购订单") { }

        //收料通知单：尚未收完的行
        public bool Refresh(string sWhere)
        {
            return Fun_Select("未关联数量>0 " + sWhere);
        }

        //退料通知单：已经收过料的行
        public bool Refresh2(string sWhere)
        {
            return Fun_Select("关联数量>0 " + sWhere);
        }

        private bool Fun_Select(string sWhere)
        {
            // The quantity test is joined with and after the status filters; any extra text in
            // sWhere therefore must begin with and.
            return Fun_Pick("select hmainid,hsubid,单据号,日期,供应商,物料代码,物料名称,规格型号,计量单位,数量,关联数量,未关联数量,交货日期 from h_v_IF_POOrderBillList"
                + " where 审核人<>'' and 关闭人='' and 作废人='' and " + sWhere + " order by 单据号,hsubid");
        }
    }
}
