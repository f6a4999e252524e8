/*
 * Same as ClsIF_Currency_View, inheriting its supplier currency lookup unchanged.
 */
namespace DAL
{
    public class ClsGy_Currency_View : ClsIF_Currency_View { }
}
