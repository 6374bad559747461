/*
 * These xUnit tests run the plug-in's single drawing routine against the in-memory drawing and
 * check what it leaves there. Each test goes through Draw, which empties the shared drawing, runs
 * the routine with the s and d inputs and expects exactly one object. The checks cover that
 * object's kind, vertex extents, extended data and colour. xUnit builds a new instance for each
 * test, so a test that edits s or d never affects another test, while the plug-in and
 * Drawing.Objects are static and shared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MainFormWithIterface;
using Mrx.Plugin;
using Xunit;

public class DrawMethodTests
{
    readonly Dictionary<string, string> s = new Dictionary<string, string> { ["color"] = "Red" };
    readonly Dictionary<string, double> d = new Dictionary<string, double>
    {
        ["CQL"] = 1000, ["H"] = 2000, ["JCJBW"] = 100, ["TMH1"] = 300, ["WCQJH1"] = 400, ["WCQW1"] = 500,
        ["WCQW2"] = 600, ["BP"] = 2, ["W"] = 50, ["a"] = 90, ["P"] = 0, ["WCQMH2"] = 200,
        ["x"] = 1000, ["y"] = 2000, ["z"] = 3000, ["北偏角"] = 0,
    };

    static readonly IDrawMethod plugin = new DrawMethod_UT_Z_WCQJ_D_0.DrawMethod_UT_Z_WCQJ_D_0();

    DrawingObject Draw()
    {
        // Drawing.Objects is static and would keep objects from earlier tests, which would make
        // Assert.Single fail. The id counter is not reset, so ids keep growing.
        Drawing.Objects.Clear();
        plugin.DrawMethod().Item2(s, d, new List<ulong>());
        return Assert.Single(Drawing.Objects.Values);
    }

    static void AssertSpan(IEnumerable<double> values, double min, double max)
    {
        // Compares to 6 decimal places so that rounding from the stub's sine and cosine rotation
        // does not fail an exact match.
        Assert.Equal(min, values.Min(), 6);
        Assert.Equal(max, values.Max(), 6);
    }

    [Fact]
    public void OffersTheRoutineUnderItsName() =>
        Assert.Equal(new[] { "UT_Z_WCQJ_D_0" }, plugin.DrawMethod().Item1);

    [Fact]
    public void DrawsOnePlacedSolid()
    {
        var solid = Draw();
        Assert.Equal("solid", solid.Kind);
        AssertSpan(solid.Vertices.Select(v => v.X), -300, 1800);
        AssertSpan(solid.Vertices.Select(v => v.Y), 1000, 2000);
        AssertSpan(solid.Vertices.Select(v => v.Z), -100, 700);
    }

    [Fact]
    public void TagsEveryInputAndTheColour()
    {
        var solid = Draw();
        // Expects every s entry plus every d entry in its ToString form, sorted by key because
        // dictionary order is not fixed.
        Assert.Equal(s.Concat(d.Select(e => new KeyValuePair<string, string>(e.Key, e.Value.ToString())))
            .OrderBy(e => e.Key), solid.XData.OrderBy(e => e.Key));
        Assert.Equal((255, 0, 0), solid.Color);
    }

    [Fact]
    public void SlantAShiftsTheProfilesAlongY()
    {
        d["a"] = 80;
        double tan = Math.Tan(10 * Math.PI / 180);
        // With tan 10° ≈ 0.1763, the expected Y span is about 858.94..2229.23.
        AssertSpan(Draw().Vertices.Select(v => v.Y), 1000 - 800 * tan, 2000 + 1300 * tan);
    }

    [Fact]
    public void TurnsAboutTheOriginBeforeTheMove()
    {
        d["北偏角"] = 90;
        var solid = Draw();
        AssertSpan(solid.Vertices.Select(v => v.X), 1000, 2000);
        // The default spans imply local X -1300..800 and Y -1000..0 before the shift by (1000,
        // 2000). A 90° turn maps (x, y) to (-y, x), giving X 0..1000 and Y -1300..800, hence
        // 1000..2000 and 700..2800 after the move.
        AssertSpan(solid.Vertices.Select(v => v.Y), 700, 2800);
    }

    [Fact]
    public void TakesAHexColour()
    {
        s["color"] = "#00FF00";
        Assert.Equal((0, 255, 0), Draw().Color);
    }

    [Fact]
    public void AMissingInputThrows()
    {
        d.Remove("W");
        Assert.Throws<KeyNotFoundException>(() => plugin.DrawMethod().Item2(s, d, new List<ulong>()));
    }
}
