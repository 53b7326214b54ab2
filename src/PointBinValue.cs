/*
 * Turns lines of a comma-separated file into PointBinValue items: each line whose x, y and bin
 * columns all parse as integers gives a point, the bin text and its integer value. Other lines are
 * skipped, and on an exception the items collected so far are returned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Brivono.Client.SDK;

namespace Brivono.Dalvarix.Model
{
    public class PointBinValue
    {
        public Point Point { get; set; }
        public string Bin { get; set; }
        public int BinVal { get; set; }
        public string NewBin { get; set; }

        public static List<PointBinValue> GetPoints(string file, int xIndex, int yIndex, int binIndex, int rowIndex)
        {
            // The largest of the three column indexes; with indexes 0, 1 and 5 a line needs at
            // least 6 fields.
            var mixIndex = Math.Max(Math.Max(yIndex, xIndex), binIndex);
            var list = new List<PointBinValue>();
            try
            {
                var data = FileHelper.Read(file);
                // rowIndex is only checked against the line count here and does not choose where
                // parsing starts.
                if (data.IsNullOrNoRow() || rowIndex >= data.Count) return list;
                foreach (var item in data)
                {
                    var splitItem = item.Split(",");
                    if (mixIndex >= splitItem.Length) continue;
                    if (!int.TryParse(splitItem[xIndex], out var x) ||
                        !int.TryParse(splitItem[yIndex], out var y) ||
                        !int.TryParse(splitItem[binIndex], out var bin)) continue;
                    list.Add(new PointBinValue
                    {
                        Point = new Point(x, y),
                        Bin = splitItem[binIndex],
                        BinVal = bin,
                    });
                }

                return list;
            }
            catch (Exception e)
            {
                // The log message means "exception parsing csv file".
                Logger.LogError("解析csv文件异常", e);
                return list;
            }
        }
    }
}
