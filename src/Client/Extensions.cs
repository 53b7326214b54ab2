using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.Json;
using Brivono.Dalvarix.DataService.Entities;

namespace Brivono.Client.SDK
{
    public static class Extensions
    {
        public static bool IsNullOrNoRow<T>(this ICollection<T> rows)
        {
            return rows == null || rows.Count == 0;
        }

        /// <summary>
        /// Maps each row's ParamName to its ParamValue; a later row with the same name wins.
        /// </summary>
        public static Dictionary<string, string> AsDictionary(this IEnumerable<Configuration> configurations)
        {
            var dictionary = new Dictionary<string, string>();
            foreach (var configuration in configurations)
            {
                dictionary[configuration.ParamName] = configuration.ParamValue;
            }
            return dictionary;
        }

        /// <summary>
        /// Sets the writable properties of a new T whose names are keys, converting the text with
        /// the property type's converter (for example "40,50" to a Point).
        /// </summary>
        public static T ToObject<T>(this IDictionary<string, string> values) where T : new()
        {
            var target = new T();
            foreach (var property in typeof(T).GetProperties().Where(p => p.CanWrite))
            {
                if (!values.TryGetValue(property.Name, out var text)) continue;
                var converter = TypeDescriptor.GetConverter(property.PropertyType);
                property.SetValue(target, converter.ConvertFromInvariantString(text));
            }
            return target;
        }

        public static T ToJsonEntity<T>(this string json)
        {
            return JsonSerializer.Deserialize<T>(json);
        }
    }
}
