/*
 * Extends the shared header with supplier-side, payment, currency and manager fields. The
 * outsourcing order header derives from it, so any change here reaches that header as well.
 */
using System;

namespace Model
{
    /// <summary>采购订单表头</summary>
    public class ClsCg_POOrderBillMain : ClsBillMainModel
    {
        public string HAddress = "";
        public long HSSID;
        /// <summary>
        /// Starts as the construction day, independent of HDate.
        /// </summary>
        public DateTime HSSDate = DateTime.Today;
        public long HPSStyleID;
        public long HCurID;
        public float HExRate;
        public long HManagerID;
    }
}
