/*
 * Purchase style single pick over Gy_PoStockStyle through ClsGy_BaseItem_View.
 */
namespace DAL
{
    public class ClsGy_PoStockStyle_View : ClsGy_BaseItem_View { public ClsGy_PoStockStyle_View() : base("Gy_PoStockStyle", "采购方式") { } }
}
