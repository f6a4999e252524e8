/*
 * Binds the return notice models to ClsBillBase under type 1105 with its Main and Sub tables.
 */
namespace DAL
{
    //退料通知单 1105
    public class ClsCg_POInStockBackBill : ClsBillBase<Model.ClsCg_POInStockBackBillMain, Model.ClsCg_POInStockBackBillSub>
    {
        public ClsCg_POInStockBackBill() : base("1105", "Cg_POInStockBackBillMain", "Cg_POInStockBackBillSub") { }
    }
}
