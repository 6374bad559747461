// The host's part: loads the plug-in as an IDrawMethod, runs its routine on the key=value
// arguments (numbers go into d, the rest into s) and prints the CAD stand-in's drawing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MainFormWithIterface;
using Mrx.Plugin;

static class Program
{
    static void Main(string[] args)
    {
        IDrawMethod plugin = new DrawMethod_UT_Z_WCQJ_D_0.DrawMethod_UT_Z_WCQJ_D_0();
        var (names, draw) = plugin.DrawMethod();
        Console.WriteLine("registered: " + string.Join(", ", names));

        var s = new Dictionary<string, string>();
        var d = new Dictionary<string, double>();
        foreach (var arg in args)
        {
            var kv = arg.Split(new[] { '=' }, 2);
            if (double.TryParse(kv[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var number)) d[kv[0]] = number;
            else s[kv[0]] = kv[1];
        }
        draw(s, d, new List<ulong>());

        foreach (var o in Drawing.Objects)
        {
            var v = o.Value.Vertices;
            string Span(Func<Point, double> axis) => $"{v.Min(axis):0.###}..{v.Max(axis):0.###}";
            Console.WriteLine($"{o.Value.Kind} {o.Key}: colour {o.Value.Color}, x {Span(p => p.X)}, y {Span(p => p.Y)}, z {Span(p => p.Z)}");
            foreach (var x in o.Value.XData) Console.WriteLine($"  {x.Key} = {x.Value}");
        }
    }
}
