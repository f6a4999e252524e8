/*
 * Holds one purchase request body line: quantity, price, amount, a use note, a required date, and
 * links to a sales order and a source bill.
 */
using System;

namespace Model
{
    //采购申请单表体
    public class ClsCg_PORequestBillSub
    {
        public int HEntryID;
        public long HMaterID;
        public long HUnitID;
        public double HQty;
        public double HPrice;
        public double HMoney;
        public string HRemark = "";
        public string HUseSub = "";
        /// <summary>
        /// HDate is the line's own date and defaults to the day the line is created, separately
        /// from the header date.
        /// </summary>
        public DateTime HDate = DateTime.Today;
        public long HSeOrderInterID;
        public long HSeOrderEntryID;
        public string HSeOrderBillNo = "";
        public long HSourceInterID;
        public long HSourceEntryID;
        public string HSourceBillNo = "";
        public string HSourceBillType = "";
        public double HRelationQty;
        public double HRelationMoney;
        public string HCloseMan = "";
        /// <summary>
        /// Like HDate, it starts as the construction day whether or not the line is closed.
        /// </summary>
        public DateTime HEntryCloseDate = DateTime.Today;
        public bool HCloseType;
    }
}
