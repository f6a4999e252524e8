/*
 * Employee single pick over Gy_Employee, captioned 职员, through ClsGy_BaseItem_View.
 */
namespace DAL
{
    public class ClsGy_Employee_View : ClsGy_BaseItem_View { public ClsGy_Employee_View() : base("Gy_Employee", "职员") { } }
}
