/*
 * Unit lookup is inherited unchanged from ClsIF_Unit_View, with nothing added.
 */
namespace DAL
{
    public class ClsGy_Unit_View : ClsIF_Unit_View { }
}
