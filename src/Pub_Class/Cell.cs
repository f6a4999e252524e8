/*
 * Holds a row index and a column index.
 */
namespace Pub_Class
{
    public class Cell
    {
        public int Row;
        public int Col;
    }
}
