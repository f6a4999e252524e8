using System.Collections.Generic;
using System.Data;
using Pub_Class;

namespace DAL
{
    //选单：BOM（3302），每张 BOM 一行，取其第一条子项作 hsubid
    public class Cls_S_Gy_ICBomBill
    {
        public List<DBUtility.BillSelect> oBillSelectColl = new List<DBUtility.BillSelect>();

        public bool Refresh(string sWhere)
        {
            string sErr = "";
            DataSet Ds = new SQLHelper.ClsCN().RunProcReturn("select hmainid,min(hsubid) as hsubid,HBillType,单据号,物料代码,物料名称,规格型号,数量 from h_v_Gy_ICBomBillList"
                + " where 1=1 " + sWhere + " group by hmainid,HBillType,单据号,物料代码,物料名称,规格型号,数量 order by 单据号", "h_v_Gy_ICBomBillList", ref sErr);
            if (Ds == null)
                return false;
            List<DataRow> oRows = BLL.Gy_SelectList.Pick("BOM", Ds.Tables[0], true);
            if (oRows == null || oRows.Count == 0)
                return false;
            oBillSelectColl.Clear();
            foreach (DataRow oRow in oRows)
            {
                DBUtility.BillSelect oSelect = new DBUtility.BillSelect();
                oSelect.BillType = ClsPub.isStrNull(oRow["HBillType"]);
                oSelect.BillMainID = ClsPub.isLong(oRow["hmainid"]);
                oSelect.BillSubID = ClsPub.isLong(oRow["hsubid"]);
                oBillSelectColl.Add(oSelect);
            }
            return true;
        }
    }
}
