using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace MainFormWithIterface
{
    /// <summary>A family's fixed sizes, by name.</summary>
    public class Config
    {
        public Dictionary<string, double> d;
    }

    /// <summary>
    /// Each line must be name=value with an invariant-culture number: a blank line or one without
    /// '=' throws, and so does a repeated name.
    /// </summary>
    public static class ConfigExtensions
    {
        /// <summary>Reads config/&lt;family name&gt;.txt beside the draw method's assembly: one name=value a line.</summary>
        public static Config config(this IDrawMethod method, string familyName) => new Config
        {
            d = File.ReadAllLines(Path.Combine(Path.GetDirectoryName(method.GetType().Assembly.Location), "config", familyName + ".txt"))
                .Select(line => line.Split('='))
                .ToDictionary(pair => pair[0], pair => double.Parse(pair[1], CultureInfo.InvariantCulture))
        };
    }
}
