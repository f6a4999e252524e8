/*
 * Loads a supplier's default currency into omodel. Fun_GetRow joins the supplier to its currency,
 * Fun_SetModel fills ID, number and name, and the fourth column supplies the exchange rate.
 */
using System.Data;
using Pub_Class;

namespace DAL
{
    //币别（ClsGy_Currency_View 同）
    public class ClsIF_Currency_View
    {
        public Model.ClsGy_Currency_Model omodel = new Model.ClsGy_Currency_Model();

        //供应商的默认币别及汇率
        public bool GetInfoBySupplier(long HSupID)
        {
            DataRow oRow = ClsGy_BaseItem_View.Fun_GetRow("select c.HItemID,c.HNumber,c.HName,c.HExchangeRate from Gy_Supplier s inner join Gy_Currency c on c.HItemID=s.HCurID where s.HItemID=@id", HSupID);
            // No supplier, no linked currency, or a failed query each leave omodel unchanged and
            // return false.
            if (oRow == null)
                return false;
            ClsGy_BaseItem_View.Fun_SetModel(omodel, oRow);
            omodel.HExchangeRate = ClsPub.isDoule(oRow[3]);
            return true;
        }
    }
}
