/*
 * xUnit tests for the configuration layer: loading Parameters from the XML store, converting rows
 * by ParamType, parsing point CSV files, de-duplicating SinglePoint values, shift naming and
 * dating, image directory creation and the settings round-trip. Tests that reassign static state
 * put the old value back in finally, and the assembly attribute turns off parallel runs so no
 * other test sees a swapped value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Brivono.Dalvarix.DataService.Entities;
using Brivono.Dalvarix.Model;
using Brivono.Dalvarix.Model.Config;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Brivono.Dalvarix.Model.Tests
{
    public class ConfigTests
    {
        /// <summary>
        /// A GUID in N format names a new directory on each call, so tests never share files.
        /// </summary>
        private static string TempDir()
        {
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Values go into the XML unescaped, so they must not contain characters such as &lt; or
        /// &amp;.
        /// </summary>
        private static string Row(string name, string type, string value) =>
            $"<Configuration><TargetObject>UpperPCGeneral</TargetObject><ParamName>{name}</ParamName><ParamType>{type}</ParamType><ParamValue>{value}</ParamValue></Configuration>";

        [Fact]
        public void ReadParameters_LoadsTheStoreInConfigsDir()
        {
            var shipped = Parameters.ConfigsDir;
            try
            {
                // This first call reads whatever store ConfigsDir points to when the test starts,
                // and that store must set AiconfigRootPath to config/.
                Assert.True(Parameters.ReadParameters());
                Assert.Equal("config/", Parameters.AiconfigRootPath);

                var dir = TempDir();
                // The last row belongs to target Other and sets ImageResuleCount to 9; the
                // expected 3 shows that rows of other targets are ignored, and "40,50" must
                // convert to Point(40,50).
                File.WriteAllText(Path.Combine(dir, "Configurations.xml"), "<Configurations>" + Row("AIRect", "string", "40,50")
                    + Row("ImageResuleCount", "int", "3") + Row("CodeSerialName", "string", "/dev/ttyS9")
                    + "<Configuration><TargetObject>Other</TargetObject><ParamName>ImageResuleCount</ParamName><ParamValue>9</ParamValue></Configuration></Configurations>");
                Parameters.ConfigsDir = dir;
                Assert.True(Parameters.ReadParameters());
                Assert.Equal(new Point(40, 50), Parameters.AIRect);
                Assert.Equal(3, Parameters.ImageResuleCount);
                Assert.Equal("/dev/ttyS9", Parameters.CodeSerialName);

                // An unclosed root element makes the store unreadable, and the empty directory
                // below has no store at all; in both cases ReadParameters must return false, not
                // throw.
                File.WriteAllText(Path.Combine(dir, "Configurations.xml"), "<Configurations>");
                Assert.False(Parameters.ReadParameters());
                Parameters.ConfigsDir = TempDir();
                Assert.False(Parameters.ReadParameters());
            }
            finally
            {
                Parameters.ConfigsDir = shipped;
            }
        }

        [Fact]
        public void GetValue_ConvertsByParamType()
        {
            // An int row with non-numeric text yields 0, int_array parses the bracketed list into
            // a List<int>, and the unknown type text hands back the raw string.
            var rows = new List<Configuration>
            {
                new Configuration { ParamName = "i", ParamType = "int", ParamValue = "12" },
                new Configuration { ParamName = "bad", ParamType = "int", ParamValue = "x" },
                new Configuration { ParamName = "b", ParamType = "bool", ParamValue = "true" },
                new Configuration { ParamName = "a", ParamType = "int_array", ParamValue = "[1,2,3]" },
                new Configuration { ParamName = "s", ParamType = "text", ParamValue = "abc" },
            };
            Assert.Equal(12, rows.GetValue("i"));
            Assert.Equal(0, rows.GetValue("bad"));
            Assert.Equal(true, rows.GetValue("b"));
            Assert.Equal(new List<int> { 1, 2, 3 }, rows.GetValue("a"));
            Assert.Equal("abc", rows.GetValue("s"));
            Assert.Null(rows.GetValue("missing"));
            Assert.Equal("12", rows.GetStringValue("i"));
            Assert.Equal(string.Empty, rows.GetStringValue("missing"));
        }

        [Fact]
        public void GetPoints_ParsesNumericRowsOnly()
        {
            var file = Path.Combine(TempDir(), "points.csv");
            // Only 1,2,3 and 9,10,11 are kept: the header is not numeric, 4,5 has too few fields
            // and B8 is not a number.
            File.WriteAllLines(file, new[] { "x,y,bin", "1,2,3", "4,5", "6,7,B8", "9,10,11" });
            var points = PointBinValue.GetPoints(file, 0, 1, 2, 0);
            Assert.Equal(2, points.Count);
            Assert.Equal(new Point(9, 10), points[1].Point);
            Assert.Equal(11, points[1].BinVal);
            // Passing 5 instead of 0 as the last argument leaves no points, and a missing file
            // gives an empty list instead of throwing.
            Assert.Empty(PointBinValue.GetPoints(file, 0, 1, 2, 5));
            Assert.Empty(PointBinValue.GetPoints(file + ".missing", 0, 1, 2, 0));
        }

        [Fact]
        public void SinglePointComparer_MatchesOnGridPositionOnly()
        {
            // The first two points differ only in NgType, so the comparer treats them as one and
            // Distinct keeps the first, with NgType a; (2,1) stays separate from (1,2).
            var points = new[] { new SinglePoint { X = 1, Y = 2, NgType = "a" }, new SinglePoint { X = 1, Y = 2, NgType = "b" }, new SinglePoint { X = 2, Y = 1 } };
            var distinct = points.Distinct(new SinglePointComparer()).ToList();
            Assert.Equal(2, distinct.Count);
            Assert.Equal("a", distinct[0].NgType);
        }

        [Fact]
        public void Shift_FollowsTheTimeOfDay()
        {
            // Shift A runs from 07:00 to 18:59 and B covers the rest; at hour 20, for example, B
            // is current and dated today.
            var hour = DateTime.Now.Hour;
            Assert.Equal(hour >= 7 && hour < 19 ? "A" : "B", ShiftManager.GetCurrentShift());
            // A shift is dated by the day it began: only shift B after midnight belongs to yesterday.
            Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), ShiftManager.GetCurrentShiftDate("A"));
            var expectedB = hour < 7 ? DateTime.Now.AddDays(-1) : DateTime.Now;
            Assert.Equal(expectedB.ToString("yyyy-MM-dd"), ShiftManager.GetCurrentShiftDate("B"));
        }

        [Fact]
        public void CreateSingleImageDirs_MakesTodaysFolderForTheType()
        {
            var saved = StaticConfigs.DalvarixTypeInfos;
            try
            {
                var root = TempDir();
                StaticConfigs.DalvarixTypeInfos = new DalvarixTypeConfigs { SingleImageDir = root };
                var today = DateTime.Now;
                var path = Parameters.CreateSingleImageDirs("TypeA");
                // The expected path nests year, year-month and full-date folders under
                // SingleImageDir before the type name.
                Assert.Equal(Path.Combine(root, today.ToString("yyyy"), today.ToString("yyyyMM"), today.ToString("yyyyMMdd"), "TypeA"), path);
                Assert.True(Directory.Exists(path));
            }
            finally
            {
                StaticConfigs.DalvarixTypeInfos = saved;
            }
        }

        [Fact]
        public void Settings_SaveThenReadGivesTheSameValues()
        {
            var path = Path.Combine(TempDir(), "settings.xml");
            BinXmlOP.SaveSettings(new SettingDatas { LocationX = 1500, IsUseSamllCamera = true }, path);
            var read = BinXmlOP.ReadSettings<SettingDatas>(path);
            Assert.Equal(1500, read.LocationX);
            Assert.True(read.IsUseSamllCamera);

            var marks = new MarkPoints();
            string changed = null;
            // The handler keeps the last property name raised, so replacing the collection must
            // report Points.
            marks.PropertyChanged += (s, e) => changed = e.PropertyName;
            marks.Points = new System.Collections.ObjectModel.ObservableCollection<MarkPoint>();
            Assert.Equal("Points", changed);
        }
    }
}
