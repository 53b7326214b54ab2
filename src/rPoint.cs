/*
 * Defines point containers. KvPoints and RePoints each hold four coordinate sets plus a success
 * flag, and KvPoints also has two region numbers. Their point members are reference types that
 * start null and must be assigned before use.
 */
using System.Drawing;

namespace Brivono.Dalvarix.Model
{
    /// <summary>
    /// Pairs the Brivono and San coordinates with their pixel counterparts, plus a success flag and
    /// two region numbers.
    /// </summary>
    public class KvPoints
    {
        public BrivonoPoint<int> PointBrivono { get; set; }
        public BrivonoPoint<int> PointSan { get; set; }
        public BrivonoPoint<int> PointPixelBrivono { get; set; }
        public BrivonoPoint<int> PointPixelSan { get; set; }
        public bool IsSuccess { get; set; }
        public int Region { get; set; }
        public int Region1 { get; set; }
    }
    public class RePoints
    {
        public rPoint PointBrivono { get; set; }
        public rPoint PointSan { get; set; }
        public rPoint PointPixelBrivono { get; set; }
        public rPoint PointPixelSan { get; set; }
        public bool IsSuccess { get; set; }
    }
    /// <summary>
    /// Holds two int coordinate pairs, LX/LY and RX/RY, all starting at 0.
    /// </summary>
    public class rPoint
    {
        public int LX { get; set; }
        public int LY { get; set; }
        public int RX { get; set; }
        public int RY { get; set; }
    }

    /// <summary>
    /// A settable int X/Y pair which, unlike BrivonoPoint, can be created without arguments.
    /// </summary>
    public class mPoint
    {
        public int X { get; set; }
        public int Y { get; set; }
    }
}
