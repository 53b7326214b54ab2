using Brivono.Client.Engine.Extensions;
using System;

namespace Brivono.Dalvarix.Model
{
    /// <summary>
    /// Shift A runs from 07:00:00 up to but not including 19:00:00. Every other time of day is
    /// shift B. The bounds are HHmmss values held as ints.
    /// </summary>
    public class ShiftManager
    {
        public static int startTime = 70000;
        public static int endTime = 190000;

        /// <summary>
        /// 获取当前时间的班次
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentShift()
        {
            // Turns time of day into a number, e.g. 08:30:15 becomes 83015, so a plain int
            // comparison orders the times.
            int now = DateTime.Now.ToString("HHmmss").ToInt();
            var current = (now >= startTime && now < endTime) ? ShiftType.A : ShiftType.B;
            return current.ToString();
        }

        /// <summary>
        /// Gives the day the shift began: only shift B between midnight and 07:00:00 returns
        /// yesterday. Every other case returns today, including shift A and any input other than "B".
        /// </summary>
        public static string GetCurrentShiftDate(string shift)
        {
            DateTime now = DateTime.Now;
            int iNow = now.ToString("HHmmss").ToInt();
            if (iNow < startTime && shift == ShiftType.B.ToString()) //处理凌晨时间班次问题
            {
                return now.AddDays(-1).ToShortDate();
            }
            else
            {
                return now.ToShortDate();
            }
        }
    }
}
