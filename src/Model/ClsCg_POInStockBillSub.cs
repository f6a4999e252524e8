/*
 * Adds check, pass and bad quantities, all starting at zero, to the return notice body fields.
 */
namespace Model
{
    //收料通知单表体：退料通知单表体加检验数量
    public class ClsCg_POInStockBillSub : ClsCg_POInStockBackBillSub
    {
        public double HCheckQty;
        public double HPassQty;
        public double HBadQty;
    }
}
