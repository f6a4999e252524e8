/*
 * Settlement style single pick over Gy_SettleStyle through ClsGy_BaseItem_View.
 */
namespace DAL
{
    public class ClsGy_SettleStyle_View : ClsGy_BaseItem_View { public ClsGy_SettleStyle_View() : base("Gy_SettleStyle", "结算方式") { } }
}
