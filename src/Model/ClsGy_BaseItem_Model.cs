/*
 * Holds the ID, number and name common to basic data items. The currency and material models
 * derive from it.
 */
namespace Model
{
    //基础资料（部门、职员、结算方式、采购方式、计量单位）
    public class ClsGy_BaseItem_Model
    {
        public long HItemID;
        public string HNumber = "";
        public string HName = "";
    }
}
