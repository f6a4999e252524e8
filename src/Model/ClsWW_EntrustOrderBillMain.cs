using System;

namespace Model
{
    //委外订单表头
    public class ClsWW_EntrustOrderBillMain : ClsBillMainModel
    {
        public string HAddress = "";
        public long HSSID;
        public DateTime HSSDate = DateTime.Today;
        public long HPSStyleID;
        public long HCurID;
        public float HExRate;
        public long HManagerID;
    }
}
