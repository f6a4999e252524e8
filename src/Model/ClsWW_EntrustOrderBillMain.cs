namespace Model
{
    //委外订单表头: 与采购订单表头同样的字段
    public class ClsWW_EntrustOrderBillMain : ClsCg_POOrderBillMain
    {
    }
}
