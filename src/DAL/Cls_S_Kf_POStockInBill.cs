/*
 * Stock-in line picker for invoices. Refresh and Refresh2 differ only in sign: blue lines have
 * positive 数量 and 未关联数量, red lines negative.
 */
namespace DAL
{
    //选单：采购入库单行，供采购发票/采购专用发票
    public class Cls_S_Kf_POStockInBill : Cls_S_BillBase
    {
        public Cls_S_Kf_POStockInBill() : base("1201", "采购入库单") { }

        //蓝字：未全部开票的蓝字入库行
        public bool Refresh(string sWhere)
        {
            return Fun_Select(" where 数量>0 and 未关联数量>0 " + sWhere);
        }

        //红字：未全部开票的红字入库行（数量、未关联数量为负）
        public bool Refresh2(string sWhere)
        {
            return Fun_Select(" where 数量<0 and 未关联数量<0 " + sWhere);
        }

        private bool Fun_Select(string sWhere)
        {
            // The whole where clause comes from the caller of Fun_Select, so an extra sWhere must
            // begin with and.
            return Fun_Pick("select hmainid,hsubid,hbilltype,单据号,日期,供应商,部门,物料代码,物料名称,规格型号,计量单位,单价,数量,关联数量,未关联数量 from h_v_Kf_POStockInBillList"
                + sWhere + " order by 单据号,hsubid");
        }
    }
}
