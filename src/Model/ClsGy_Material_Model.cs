/*
 * Adds model, default unit, a further text field and colour to a basic item.
 */
namespace Model
{
    //物料
    public class ClsGy_Material_Model : ClsGy_BaseItem_Model
    {
        public string HModel = "";
        public long HUnitID;
        public string HSubjoin = "";
        public string HColor = "";
    }
}
