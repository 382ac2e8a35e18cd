/*
 * Runs one draw method from the command line. It checks the family name, sorts the other arguments
 * into text and number parameters and calls the draw action. It then prints every object left in
 * the shared static drawing, recursing into subtracted solids.
 */
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

// Does the host's part: takes the draw method's names and action, draws one member from the arguments, prints the drawing.
static class Program
{
    static int Main(string[] args)
    {
        var (names, draw) = new DrawMethod_YZXZYYLJZB_N_Y_WBB.DrawMethod_YZXZYYLJZB_N_Y_WBB().DrawMethod();
        // An empty argument list or an unknown family ends with exit code 1 before anything is
        // drawn.
        if (args.Length == 0 || !names.Contains(args[0]))
        {
            Console.WriteLine("Usage: example <family name> name=value ...; the families: " + string.Join(", ", names));
            return 1;
        }
        var s = new Dictionary<string, string> { ["族名"] = args[0] };
        var d = new Dictionary<string, double>();
        // Each argument is split on '='. A value that parses as an invariant-culture number, such
        // as H1=1.5, goes to d; any other, such as color=#00FF80, stays text in s. A repeated name
        // keeps its last value.
        foreach (var pair in args.Skip(1).Select(argument => argument.Split('=')))
        {
            if (double.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var number)) d[pair[0]] = number;
            else s[pair[0]] = pair[1];
        }
        draw(s, d, new List<ulong>());
        foreach (var item in CCreateObject.Drawing)
        {
            var color = item.Value.Color;
            Console.WriteLine($"{item.Key}: {item.Value.Kind}, colour #{color.R:X2}{color.G:X2}{color.B:X2}, {item.Value.XData.Count} XData entries");
            Print(item.Value, "  ");
        }
        return 0;
    }

    /// <summary>
    /// Prints each section's points to three decimals, then every subtracted solid two spaces
    /// deeper.
    /// </summary>
    static void Print(Entity solid, string indent)
    {
        foreach (var section in solid.Sections)
            Console.WriteLine(indent + "section " + string.Join(" ", section.Select(p => string.Format(CultureInfo.InvariantCulture, "({0:0.###} {1:0.###} {2:0.###})", p.X, p.Y, p.Z))));
        foreach (var hollow in solid.Minus)
        {
            Console.WriteLine(indent + "less " + hollow.Kind);
            Print(hollow, indent + "  ");
        }
    }
}
