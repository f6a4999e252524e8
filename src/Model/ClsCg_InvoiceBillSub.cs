/*
 * Holds one invoice body line with its quantity, price, tax and amount figures, plus links to the
 * purchase order, sales order and source bill. The special invoice body inherits it unchanged, so
 * any field added here also appears on special invoice lines.
 */
using System;

namespace Model
{
    //采购发票表体（红字发票存负数）
    public class ClsCg_InvoiceBillSub
    {
        public int HEntryID;
        public long HMaterID;
        public long HUnitID;
        public double HQty;
        public double HPrice;
        public double HMoney;
        public double HMoneyBB;
        public float HTaxRate;
        public double HTaxPrice;
        public double HTaxMoney;
        public double HlineTotal;
        public double HlineTotalBB;
        public double HDiscountRate;
        public double HRelTaxPrice;
        public string HRemark = "";
        public double HPOOrderTaxPrice;
        /// <summary>
        /// The purchase order and source references are numeric IDs, unlike the comma-list string
        /// sources on order lines.
        /// </summary>
        public long HPOOrderInterID;
        public long HPOOrderEntryID;
        public string HPOOrderBillNo = "";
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
        /// The entry close date starts as the construction day whatever HCloseType holds.
        /// </summary>
        public DateTime HEntryCloseDate = DateTime.Today;
        public bool HCloseType;
    }
}
