/*
 * Material lookup. RefreshViewMul runs a like search on number or name from WherePart, shows a
 * multi-select list and rebuilds omodelList from the ticked rows. GetInfoByID fills omodel for one
 * ID, and GetStockQty sums on-hand quantity over a material's Kf_ICInventory rows. Both lookups
 * share one select list, whose Chinese aliases Sub_SetModel reads by name.
 */
using System.Collections.Generic;
using System.Data;
using Pub_Class;

namespace DAL
{
    //物料（ClsGy_Material_View 同）
    public class ClsIF_Material_View
    {
        public string WherePart = "";
        public Model.ClsGy_Material_Model omodel = new Model.ClsGy_Material_Model();
        public List<Model.ClsGy_Material_Model> omodelList = new List<Model.ClsGy_Material_Model>();
        /// <summary>
        /// The first three columns must stay ID, number and name, because Fun_SetModel reads them
        /// by position.
        /// </summary>
        private const string sSelect = "select HItemID,HNumber as 物料代码,HName as 物料名称,HModel as 规格型号,HUnitID,HSubjoin as 附加属性,HColor as 颜色 from Gy_Material ";

        //多选物料，WherePart 为代码或名称的片段
        public bool RefreshViewMul()
        {
            string sErr = "";
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            // WherePart is trimmed and wrapped in %, so an empty WherePart becomes %% and matches
            // every material whose number or name is not null.
            DataSet Ds = oCn.RunProcReturn(sSelect + "where HNumber like @w or HName like @w order by HNumber", "Gy_Material", ref sErr, oCn.Par("@w", "%" + WherePart.Trim() + "%"));
            if (Ds == null)
                return false;
            List<DataRow> oRows = BLL.Gy_SelectList.Pick("物料", Ds.Tables[0], true);
            // A failed query, cancelled pick or empty pick returns false before omodelList is
            // cleared, so the previous selection is kept.
            if (oRows == null || oRows.Count == 0)
                return false;
            omodelList.Clear();
            foreach (DataRow oRow in oRows)
            {
                Model.ClsGy_Material_Model oM = new Model.ClsGy_Material_Model();
                Sub_SetModel(oM, oRow);
                omodelList.Add(oM);
            }
            return true;
        }

        public bool GetInfoByID(long HMaterID)
        {
            DataRow oRow = ClsGy_BaseItem_View.Fun_GetRow(sSelect + "where HItemID=@id", HMaterID);
            if (oRow == null)
                return false;
            Sub_SetModel(omodel, oRow);
            return true;
        }

        //即时库存（各仓库合计），显示在单据底部
        public bool GetStockQty(long HMaterID, ref string sQty)
        {
            string sErr = "";
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            // coalesce turns "no inventory rows" into 0, so a material without stock still returns
            // true.
            object oQty = oCn.RunScalar("select coalesce(sum(HQty),0) from Kf_ICInventory where HMaterID=@id", ref sErr, oCn.Par("@id", HMaterID));
            if (oQty == null)
                return false;
            // sQty is written only on success; e.g. inventory rows of 3 and 4.5 produce the label
            // followed by 7.5.
            sQty = "即时库存：" + ClsPub.isDoule(oQty).ToString();
            return true;
        }

        private void Sub_SetModel(Model.ClsGy_Material_Model oM, DataRow oRow)
        {
            ClsGy_BaseItem_View.Fun_SetModel(oM, oRow);
            oM.HModel = ClsPub.isStrNull(oRow["规格型号"]);
            oM.HUnitID = ClsPub.isLong(oRow["HUnitID"]);
            oM.HSubjoin = ClsPub.isStrNull(oRow["附加属性"]);
            oM.HColor = ClsPub.isStrNull(oRow["颜色"]);
        }
    }
}
