namespace Model
{
    //采购专用发票表头，同采购发票
    public class ClsCg_InvoiceSpecBillMain : ClsCg_InvoiceBillMain { }
}
