/*
 * Plain data holders for one product record and its points: Product groups station, position,
 * code, result flags, timing, a CSV path and a list of DataPoint values, and DataPoint pairs a
 * Point with two integer type codes. No logic runs here; callers set and read the properties
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Brivono.Dalvarix.Model.Robot
{
    public class Product
    {
        private string _station;
        public string Station
        {
          get { return _station; }
          set { _station = value; }
        }

        private int _position;
        public int Position
        {
          get { return _position; }
          set { _position = value; }
        }

        private string _codeNum;
        public string CodeNum
        {
          get { return _codeNum; }
          set { _codeNum = value; }
        }

        /// <summary>
        /// Sate is nullable, so it can be null as well as true or false; IsOk is a separate bool,
        /// and nothing here keeps the two in step.
        /// </summary>
        private bool? _sate;
        public bool? Sate
        {
          get { return _sate; }
          set { _sate = value; }
        }

        private string _okRate;
        public string OkRate
        {
          get { return _okRate; }
          set { _okRate = value; }
        }
        public string csvPath { get; set; }

        public List<DataPoint> cotPoints { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime OverTime { get; set; }

        public bool IsOk { get; set; }

        public string ProductType { get; set; }
    }

    public class DataPoint
    {
        public int NgType { get; set; }
        public Point point { get; set; }
        public int BinType { get; set; }
    }
}
