/*
 * Binds the purchase special invoice models to ClsBillBase under type 1108 and its two tables.
 */
namespace DAL
{
    //采购专用发票
    public class ClsCg_InvoiceSpecBill : ClsBillBase<Model.ClsCg_InvoiceSpecBillMain, Model.ClsCg_InvoiceSpecBillSub>
    {
        public ClsCg_InvoiceSpecBill() : base("1108", "Cg_InvoiceSpecBillMain", "Cg_InvoiceSpecBillSub") { }
    }
}
