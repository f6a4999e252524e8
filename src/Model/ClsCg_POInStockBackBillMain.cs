namespace Model
{
    //退料通知单表头（字段同收料通知单）
    public class ClsCg_POInStockBackBillMain : ClsCg_POInStockBillMain
    {
    }
}
