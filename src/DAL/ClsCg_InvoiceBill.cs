/*
 * Binds the purchase invoice models to ClsBillBase under type 1106 and its Main and Sub tables.
 */
namespace DAL
{
    //采购发票
    public class ClsCg_InvoiceBill : ClsBillBase<Model.ClsCg_InvoiceBillMain, Model.ClsCg_InvoiceBillSub>
    {
        public ClsCg_InvoiceBill() : base("1106", "Cg_InvoiceBillMain", "Cg_InvoiceBillSub") { }
    }
}
