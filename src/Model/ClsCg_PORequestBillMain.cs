/*
 * Extends the shared header with the request's purpose, address and contact fields.
 */
namespace Model
{
    //采购申请单表头
    public class ClsCg_PORequestBillMain : ClsBillMainModel
    {
        public string HUse = "";
        public string HAddress = "";
        public string HLinkMan = "";
        public string HLinkPhone = "";
    }
}
