/*
 * Defines two serializable name/count records, and StatisticData adds two string brush properties.
 * Name and the brush strings stay null, and Count stays 0, until they are set.
 */
using System;

namespace Brivono.Dalvarix.Model.Statistic
{
    [Serializable]
    public class StatisticData
    {
        private string name;
        private int count;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public int Count
        {
            get { return count; }
            set { count = value; }
        }
        /// <summary>
        /// Brush and SolidColorBrush are independent strings, so setting one never changes the
        /// other.
        /// </summary>
        public string Brush { get; set; }
        public string SolidColorBrush { get; set; }
    }
}

namespace Brivono.Dalvarix.Model.Statistic
{
    [Serializable]
    public class DianCeStatisticData
    {
        private string name;
        private int count;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public int Count
        {
            get { return count; }
            set { count = value; }
        }
    }
}
