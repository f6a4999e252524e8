/*
 * Material lookups are inherited unchanged from ClsIF_Material_View, with nothing added.
 */
namespace DAL
{
    public class ClsGy_Material_View : ClsIF_Material_View { }
}
