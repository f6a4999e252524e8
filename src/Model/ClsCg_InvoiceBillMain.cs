/*
 * Extends the shared header with the invoice's payment, currency, manager, total and hook fields.
 * The special invoice header reuses it unchanged.
 */
using System;

namespace Model
{
    //采购发票表头
    public class ClsCg_InvoiceBillMain : ClsBillMainModel
    {
        public long HPSStyleID;
        public long HSSID;
        /// <summary>
        /// The receive date defaults to the construction day, just as HDate does.
        /// </summary>
        public DateTime HReceiveDate = DateTime.Today;
        public long HCurID;
        public float HExRate;
        public long HManagerID;
        public float HSumMoney;
        public bool HRedBlueFlag;
        public int HCheckStatus;    //核销状态，非0为已核销
        public string HHookMan = "";
        public string HHookDate = "";
    }
}
