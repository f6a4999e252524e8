/*
 * Department single pick over Gy_Department, captioned 部门, through ClsGy_BaseItem_View.
 */
namespace DAL
{
    public class ClsGy_Department_View : ClsGy_BaseItem_View { public ClsGy_Department_View() : base("Gy_Department", "部门") { } }
}
