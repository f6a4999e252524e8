/*
 * Base for source-bill pickers. A subclass passes its bill type and caption, then calls Fun_Pick
 * with a query over its list view. Fun_Pick shows the rows in a multi-select list and turns each
 * ticked row into a BillSelect tagged with that bill type.
 */
using System.Collections.Generic;
using System.Data;
using Pub_Class;

namespace DAL
{
    //Source selection: lists the open source lines, the ticked ones are kept as BillSelect items
    public class Cls_S_BillBase
    {
        public List<DBUtility.BillSelect> oBillSelectColl = new List<DBUtility.BillSelect>();
        private readonly string sBillType;
        private readonly string sCaption;

        protected Cls_S_BillBase(string sBillType, string sCaption)
        {
            this.sBillType = sBillType;
            this.sCaption = sCaption;
        }

        protected bool Fun_Pick(string sSQL)
        {
            string sErr = "";
            // The caption doubles as the DataSet table name.
            DataSet Ds = new SQLHelper.ClsCN().RunProcReturn(sSQL, sCaption, ref sErr);
            if (Ds == null)
                return false;
            List<DataRow> oRows = BLL.Gy_SelectList.Pick(sCaption, Ds.Tables[0], true);
            // A failed query, or a cancelled or empty pick, returns false before oBillSelectColl
            // is cleared, so earlier selections survive.
            if (oRows == null || oRows.Count == 0)
                return false;
            oBillSelectColl.Clear();
            foreach (DataRow oRow in oRows)
            {
                DBUtility.BillSelect oSelect = new DBUtility.BillSelect();
                oSelect.BillType = sBillType;
                // Every query passed in must return columns named hmainid and hsubid.
                oSelect.BillMainID = ClsPub.isLong(oRow["hmainid"]);
                oSelect.BillSubID = ClsPub.isLong(oRow["hsubid"]);
                oBillSelectColl.Add(oSelect);
            }
            return true;
        }
    }
}
