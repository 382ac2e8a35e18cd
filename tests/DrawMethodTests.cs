/*
 * Checks the draw method's geometry, XData and colour. Each test runs the draw action on fixed
 * parameters and reads the single resulting object back from the shared static drawing.
 */
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using Xunit;

public class DrawMethodTests
{
    // Draws one member as the host does, from (0, 0, 0) to (x1, y1, 0), and reads back what the drawing holds.
    static Entity Draw(string familyName, double x1, double y1, double a = 90, double slope = 0)
    {
        // The drawing is static and shared across tests, so it is emptied first; otherwise objects
        // left by an earlier test would fail the single-object check below.
        CCreateObject.Drawing.Clear();
        var (names, draw) = new DrawMethod_YZXZYYLJZB_N_Y_WBB.DrawMethod_YZXZYYLJZB_N_Y_WBB().DrawMethod();
        Assert.Contains(familyName, names);
        var s = new Dictionary<string, string> { ["族名"] = familyName, ["color"] = "#00FF80" };
        var d = new Dictionary<string, double>
        {
            ["X0"] = 0, ["Y0"] = 0, ["Z0"] = 0, ["X1"] = x1, ["Y1"] = y1, ["Z1"] = 0,
            ["H1"] = 1.5, ["H5"] = 0.2, ["H6"] = 0.3, ["W4"] = 0.2, ["W5"] = 0.5, ["W8"] = 0.6, ["a"] = a, ["P"] = slope,
        };
        draw(s, d, new List<ulong>());
        // Passes only when the action leaves exactly one object, so anything else it creates along
        // the way must already have been removed.
        return Assert.Single(CCreateObject.Drawing.Values);
    }

    static void AssertPoint(double x, double y, double z, Point point)
    {
        Assert.Equal(x, point.X, 6);
        Assert.Equal(y, point.Y, 6);
        Assert.Equal(z, point.Z, 6);
    }

    [Fact]
    public void DrawsTheHollowSolidBetweenTheEndPoints()
    {
        // Along the Y axis the section faces as it does for a member just beside it.
        var solid = Draw("YZXZYYLJZB_N_D_Y_WBB", 0, 10);

        Assert.Equal("Solid", solid.Kind);
        Assert.Equal(2, solid.Sections.Count);
        AssertPoint(-1.2, 0, 1.5, solid.Sections[0][0]);
        AssertPoint(0.45, 10, 1.5, solid.Sections[1][8]);
        var hollow = Assert.Single(solid.Minus);
        AssertPoint(-0.3, 0, 1.35, hollow.Sections[0][0]);
        AssertPoint(0.3, 10, 0.15, hollow.Sections[1][4]);
        // Sixteen is the 14 numbers of d plus the 2 texts of s, and numbers come back as text, as
        // 1.5 gives "1.5".
        Assert.Equal(16, solid.XData.Count);
        Assert.Equal("YZXZYYLJZB_N_D_Y_WBB", solid.XData["族名"]);
        Assert.Equal("1.5", solid.XData["H1"]);
        Assert.Equal((0, 255, 128), (solid.Color.R, solid.Color.G, solid.Color.B));
    }

    // The section turns to face the member's plan direction, and tilts by the slope towards its far end.
    [Theory]
    [InlineData(10, -1.2, -0.75)]
    [InlineData(-10, 1.2, 0.75)]
    public void TurnsAndTiltsTheSectionByThePlanDirection(double x1, double y, double x)
    {
        var solid = Draw("YZXZYYLJZB_N_D_Y_WBB", x1, 0, slope: 30);

        // With slope 30, both ends sit at 1.5·cos 30° ≈ 1.299, and the end point is the start
        // point moved by x1 along X. For x1 = -10 the plan offsets change sign.
        AssertPoint(x, y, 1.5 * Math.Cos(Math.PI / 6), solid.Sections[0][0]);
        AssertPoint(x1 + x, y, 1.5 * Math.Cos(Math.PI / 6), solid.Sections[1][0]);
    }

    [Fact]
    public void WidensAndTurnsTheSectionByTheSkewAngle()
    {
        var solid = Draw("YZXZYYLJZB_N_D_Y_WBB", 0, 10, a: 60);

        // With a = 60 the first point moves off the start line along Y by 1.2·tan 30° ≈ 0.693.
        AssertPoint(-1.2, 1.2 * Math.Tan(Math.PI / 6), 1.5, solid.Sections[0][0]);
    }

    [Theory]
    [InlineData("YZXZYYLJZB_N_D_Y_WBB", 0.15)]
    [InlineData("YZXZYYLJZB_N_R_Y_WBB", 0.18)]
    [InlineData("YZXZYYLJZB_N_Z_Y_WBB", 0.12)]
    public void ReadsTheFamilysOwnDataFile(string familyName, double h7)
    {
        var hollow = Assert.Single(Draw(familyName, 0, 10).Minus);

        // The same parameters give a different expected height for each family, so this passes
        // only if each family's own values are read.
        AssertPoint(0.3, 0, h7, hollow.Sections[0][4]);
    }
}
