/*
 * Holds the header fields shared by bill headers. The request, order, receiving notice and invoice
 * header models all derive from it. Every string field starts as an empty string, HDate starts as
 * the day the object is created, and the numeric fields start at zero.
 */
using System;

namespace Model
{
    /// <summary>
    /// The bill header: the fields every bill header has; each bill's header model adds its own.
    /// </summary>
    public class ClsBillMainModel
    {
        public long HInterID;
        public string HBillType = "";
        public int HYear;
        public int HPeriod;
        public string HBillNo = "";
        /// <summary>
        /// DateTime.Today is evaluated for each new instance, so each header gets its own creation
        /// day with a midnight time.
        /// </summary>
        public DateTime HDate = DateTime.Today;
        public string HRemark = "";
        public long HEmpID;
        public long HDeptID;
        public long HSupID;
        public string HExplanation = "";
        public string HInnerBillNo = "";
        public string HMaker = "";
        /// <summary>
        /// The make, check, close, delete and update dates are held as strings, not DateTime, so an
        /// empty string stands for "not set".
        /// </summary>
        public string HMakeDate = "";
        public string HChecker = "";
        public string HCheckDate = "";
        public string HCloseMan = "";
        public string HCloseDate = "";
        public string HDeleteMan = "";
        public string HDeleteDate = "";
        public string HUpDater = "";
        public string HUpDateDate = "";
        public int HBillStatus;
    }
}
