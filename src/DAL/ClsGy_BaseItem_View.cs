/*
 * Single-pick lookup for simple base data. A subclass supplies a table and caption; RefreshView
 * shows a picker built from them and copies the chosen row into oModel. The static helpers also
 * serve the currency, material and unit lookups: Fun_GetRow loads one row by @id, and Fun_SetModel
 * copies the first three columns.
 */
using System.Data;
using Pub_Class;

namespace DAL
{
    //基础资料单选（部门、职员、结算方式、采购方式），子类只给出表名和标题
    public class ClsGy_BaseItem_View
    {
        public Model.ClsGy_BaseItem_Model oModel = new Model.ClsGy_BaseItem_Model();
        private string sTable;
        private string sCaption;

        protected ClsGy_BaseItem_View(string sTableName, string sCaptionText)
        {
            sTable = sTableName;
            sCaption = sCaptionText;
        }

        //弹出选择框，选中一行返回 true
        public bool RefreshView()
        {
            DataRow oRow = BLL.ClsBaseSelect.Fun_Pick(BLL.ClsBaseSelect.Fun_SQL(sTable, ""), sCaption, false, "", 0, 0);
            if (oRow == null)
                return false;
            Fun_SetModel(oModel, oRow);
            return true;
        }

        //前三列依次为 内码、代码、名称
        internal static void Fun_SetModel(Model.ClsGy_BaseItem_Model oM, DataRow oRow)
        {
            // Columns are read by position, so any query feeding this must select ID, number and
            // name first.
            oM.HItemID = ClsPub.isLong(oRow[0]);
            oM.HNumber = ClsPub.isStrNull(oRow[1]);
            oM.HName = ClsPub.isStrNull(oRow[2]);
        }

        //按内码取一行，没有返回 null
        internal static DataRow Fun_GetRow(string sSQL, long lID)
        {
            string sErr = "";
            SQLHelper.ClsCN oCn = new SQLHelper.ClsCN();
            // Each call opens its own connection; a failed query and an empty result both return
            // null, so callers cannot tell them apart.
            DataSet Ds = oCn.RunProcReturn(sSQL, "Gy", ref sErr, oCn.Par("@id", lID));
            if (Ds == null || Ds.Tables[0].Rows.Count == 0)
                return null;
            return Ds.Tables[0].Rows[0];
        }
    }
}
