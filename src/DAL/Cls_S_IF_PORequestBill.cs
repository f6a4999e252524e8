using System.Collections.Generic;
using System.Data;
using Pub_Class;

namespace DAL
{
    //选单：已审核、未关闭、未作废且未全部下推的采购申请单行
    public class Cls_S_IF_PORequestBill
    {
        public List<DBUtility.BillSelect> oBillSelectColl = new List<DBUtility.BillSelect>();

        public bool Refresh(string sWhere)
        {
            string sErr = "";
            DataSet Ds = new SQLHelper.ClsCN().RunProcReturn("select hmainid,hsubid,HBillType,单据号,日期,供应商,部门,物料代码,物料名称,规格型号,计量单位,数量,关联数量,未关联数量,建议到货日期 from h_v_IF_PORequestBillList"
                + " where 审核人<>'' and 关闭人='' and 作废人='' and 未关联数量>0 " + sWhere + " order by 单据号,hsubid", "h_v_IF_PORequestBillList", ref sErr);
            if (Ds == null)
                return false;
            List<DataRow> oRows = BLL.Gy_SelectList.Pick("采购申请单", Ds.Tables[0], true);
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
