namespace Model
{
    //采购专用发票表体，同采购发票
    public class ClsCg_InvoiceSpecBillSub : ClsCg_InvoiceBillSub { }
}
