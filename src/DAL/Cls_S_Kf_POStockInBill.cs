using System.Collections.Generic;
using System.Data;
using Pub_Class;

namespace DAL
{
    //选单：采购入库单行，供采购发票/采购专用发票
    public class Cls_S_Kf_POStockInBill
    {
        public List<DBUtility.BillSelect> oBillSelectColl = new List<DBUtility.BillSelect>();

        //蓝字：未全部开票的蓝字入库行
        public bool Refresh(string sWhere)
        {
            return Fun_Select(" where 数量>0 and 未关联数量>0 " + sWhere);
        }

        //红字：未全部开票的红字入库行（数量、未关联数量为负）
        public bool Refresh2(string sWhere)
        {
            return Fun_Select(" where 数量<0 and 未关联数量<0 " + sWhere);
        }

        private bool Fun_Select(string sWhere)
        {
            string sErr = "";
            DataSet Ds = new SQLHelper.ClsCN().RunProcReturn("select hmainid,hsubid,hbilltype,单据号,日期,供应商,部门,物料代码,物料名称,规格型号,计量单位,单价,数量,关联数量,未关联数量 from h_v_Kf_POStockInBillList"
                + sWhere + " order by 单据号,hsubid", "h_v_Kf_POStockInBillList", ref sErr);
            if (Ds == null)
                return false;
            List<DataRow> oRows = BLL.Gy_SelectList.Pick("采购入库单", Ds.Tables[0], true);
            if (oRows == null || oRows.Count == 0)
                return false;
            oBillSelectColl.Clear();
            foreach (DataRow oRow in oRows)
            {
                DBUtility.BillSelect oSelect = new DBUtility.BillSelect();
                oSelect.BillType = ClsPub.isStrNull(oRow["hbilltype"]);
                oSelect.BillMainID = ClsPub.isLong(oRow["hmainid"]);
                oSelect.BillSubID = ClsPub.isLong(oRow["hsubid"]);
                oBillSelectColl.Add(oSelect);
            }
            return true;
        }
    }
}
