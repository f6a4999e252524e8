using System.Collections.Generic;
using System.Data;
using Pub_Class;

namespace DAL
{
    //选单：已审核、未关闭未作废、尚未退完的收料通知单行
    public class Cls_S_IF_POInStockBill
    {
        public List<DBUtility.BillSelect> oBillSelectColl = new List<DBUtility.BillSelect>();

        public bool Refresh(string sWhere)
        {
            string sErr = "";
            DataSet Ds = new SQLHelper.ClsCN().RunProcReturn("select hmainid,hsubid,单据号,日期,供应商,物料代码,物料名称,规格型号,计量单位,数量,关联数量,未关联数量 from h_v_IF_POInStockBillList where 审核人<>'' and 关闭人='' and 作废人='' and 未关联数量>0 " + sWhere + " order by 单据号,hsubid", "h_v_IF_POInStockBillList", ref sErr);
            if (Ds == null)
                return false;
            List<DataRow> oRows = BLL.Gy_SelectList.Pick("收料通知单", Ds.Tables[0], true);
            if (oRows == null || oRows.Count == 0)
                return false;
            oBillSelectColl.Clear();
            foreach (DataRow oRow in oRows)
            {
                DBUtility.BillSelect oSel = new DBUtility.BillSelect();
                oSel.BillType = "1103";
                oSel.BillMainID = ClsPub.isLong(oRow["hmainid"]);
                oSel.BillSubID = ClsPub.isLong(oRow["hsubid"]);
                oBillSelectColl.Add(oSel);
            }
            return true;
        }
    }
}
