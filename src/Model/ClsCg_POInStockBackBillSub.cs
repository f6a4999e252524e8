/*
 * Holds one return notice body line with quantity, price, tax, warehouse and source links. The
 * receiving notice body derives from this class, so every field here is shared with receiving
 * notice lines.
 */
using System;

namespace Model
{
    //退料通知单表体
    public class ClsCg_POInStockBackBillSub
    {
        public int HEntryID;
        public long HMaterID;
        public long HUnitID;
        public double HQty;
        public double HPrice;
        public double HMoney;
        public double HTaxPrice;
        public double HTaxMoney;
        /// <summary>
        /// The warehouse is kept for each line, in addition to the HWHID on the notice header.
        /// </summary>
        public long HWHID;
        public string HRemark = "";
        public long HPOOrderInterID;
        public long HPOOrderEntryID;
        public string HPOOrderBillNo = "";
        public long HSourceInterID;
        public long HSourceEntryID;
        public string HSourceBillNo = "";
        public string HSourceBillType = "";
        public double HRelationQty;
        public double HRelationMoney;
        public string HCloseMan = "";
        /// <summary>
        /// It starts as the construction day even while HCloseType is still false.
        /// </summary>
        public DateTime HEntryCloseDate = DateTime.Today;
        public bool HCloseType;
    }
}
