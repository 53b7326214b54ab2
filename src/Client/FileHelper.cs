using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Brivono.Client.SDK
{
    public static class FileHelper
    {
        /// <summary>
        /// Returns the lines of a text file.
        /// </summary>
        public static List<string> Read(string file)
        {
            return File.ReadAllLines(file).ToList();
        }
    }
}
