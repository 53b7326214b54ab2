/*
 * A mutable generic X/Y pair that takes both values at construction.
 */
namespace Brivono.Dalvarix.Model
{
    public class BrivonoPoint<T>
    {
        public BrivonoPoint(T x, T y)
        {
            X = x;
            Y = y;
        }
        public T X { get; set; }
        public T Y{ get; set; }
    }
}
