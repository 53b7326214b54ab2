/*
 * Holds a region number, X/Y offsets and a check flag, all settable.
 */
namespace Brivono.Dalvarix.Model
{
    public class OffSetData
    {
        public int Region { get; set; }
        public int OffsetX { get; set; }
        public int OffsetY { get; set; }
        public bool IsCheck { get; set; }
    }
}
