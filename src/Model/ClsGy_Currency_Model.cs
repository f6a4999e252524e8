/*
 * Adds an exchange rate to a basic item. It is stored as a double, while bill headers keep HExRate
 * as a float.
 */
namespace Model
{
    //币别
    public class ClsGy_Currency_Model : ClsGy_BaseItem_Model
    {
        public double HExchangeRate;
    }
}
