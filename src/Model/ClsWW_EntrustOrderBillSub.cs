/*
 * Holds one detail line of the outsourcing order: material, unit, BOM, quantity, price and tax
 * figures, source and sales-order references, and close state. HDate and HEntryCloseDate default
 * to today and the strings default to empty.
 */
using System;

namespace Model
{
    //委外订单表体。HSourceInterID/HSourceEntryID/HSourceQty 可为逗号列表（合并的申请行）
    public class ClsWW_EntrustOrderBillSub
    {
        public int HEntryID;
        public long HMaterID;
        public long HUnitID;
        public long HBomID;
        public double HQty;
        public double HPrice;
        public double HMoney;
        public float HTaxRate;
        public double HTaxPrice;
        public double HDiscountRate;
        public double HRelTaxPrice;
        public double HTaxMoney;
        public double HlineTotal;
        public double HlineTotalBB;
        public DateTime HDate = DateTime.Today;
        public string HRemark = "";
        public double HInStockQty;
        public double HInvoiceQty;
        /// <summary>
        /// Together with HSourceEntryID and HSourceQty this list must keep the same count and
        /// order, because AfterSave pairs them by position.
        /// </summary>
        public string HSourceInterID = "";
        public string HSourceEntryID = "";
        public string HSourceBillNo = "";
        public string HSourceBillType = "";
        public string HSourceQty = "";
        public long HSeOrderInterID;
        public long HSeOrderEntryID;
        public string HSeOrderBillNo = "";
        public double HRelationQty;
        public double HRelationMoney;
        public string HCloseMan = "";
        public DateTime HEntryCloseDate = DateTime.Today;
        public bool HCloseType;
    }
}
