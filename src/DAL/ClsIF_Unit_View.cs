/*
 * Loads one unit of measure by ID into omodel through the shared Fun_GetRow and Fun_SetModel
 * helpers; a false result leaves omodel unchanged.
 */
using System.Data;

namespace DAL
{
    //计量单位（ClsGy_Unit_View 同）
    public class ClsIF_Unit_View
    {
        public Model.ClsGy_BaseItem_Model omodel = new Model.ClsGy_BaseItem_Model();

        public bool GetInfoByID(long HUnitID)
        {
            DataRow oRow = ClsGy_BaseItem_View.Fun_GetRow("select HItemID,HNumber,HName from Gy_Unit where HItemID=@id", HUnitID);
            if (oRow == null)
                return false;
            ClsGy_BaseItem_View.Fun_SetModel(omodel, oRow);
            return true;
        }
    }
}
