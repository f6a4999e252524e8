/*
 * Extends the shared header with address, currency, warehouse, rate and manager fields. The return
 * notice header reuses it unchanged.
 */
namespace Model
{
    //收料通知单表头
    public class ClsCg_POInStockBillMain : ClsBillMainModel
    {
        public string HMainSourceBillType = "";
        public string HAddress = "";
        public long HCurID;
        public long HWHID;
        public float HExRate;
        public long HManagerID;
    }
}
