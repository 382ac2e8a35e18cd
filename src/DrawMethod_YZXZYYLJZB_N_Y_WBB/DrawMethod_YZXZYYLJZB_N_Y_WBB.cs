/*
 * Builds a solid for three type names by lofting a closed outer section and a mirrored inner
 * section between two end points, then taking the difference of the two lofts. DrawMethod returns
 * the names together with one action. That action reads points, angles and sizes from the double
 * dictionary and further sizes from the config chosen by the 族名 entry. It turns and tilts each
 * section, moves it to its end point, and after the difference deletes the sections and attaches
 * every input entry and a colour to the result.
 */
using MainFormWithIterface;
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web.UI.WebControls;
using Point = Mrx.Plugin.Point;

namespace DrawMethod_YZXZYYLJZB_N_Y_WBB
{
    public class DrawMethod_YZXZYYLJZB_N_Y_WBB : IDrawMethod
    {
        /// <summary>
        /// All three names share the single action below, so they run the same geometry code and
        /// differ only in the values passed in.
        /// </summary>
        public (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod()
        {
            return (new string[] { "YZXZYYLJZB_N_D_Y_WBB", "YZXZYYLJZB_N_R_Y_WBB", "YZXZYYLJZB_N_Z_Y_WBB" }, (s, d, tempIds) =>
            {
                // Every key read from s and d must be present, or the indexer throws
                // KeyNotFoundException before any geometry is created.
                var config = this.config(s["族名"]);
                var X0 = d["X0"];
                var Y0 = d["Y0"];
                var Z0 = d["Z0"];

                var X1 = d["X1"];
                var Y1 = d["Y1"];
                var Z1 = d["Z1"];

                var H1 = d["H1"];

                var H5 = d["H5"];
                var H6 = d["H6"];
                var W4 = d["W4"];
                var W5 = d["W5"];
                var W8 = d["W8"];

                // Both angles arrive in degrees. a1 widens the section widths below, and P is the
                // angle later passed to ObjectTransform_Y.
                var a1 = d["a"] * Math.PI / 180;
                var P = d["P"] * Math.PI / 180;

                if (X1 - X0 > 0) P = -P;
                // When Y1 equals Y0 the division gives an infinity and Atan returns ±π/2. If both
                // deltas are zero the result is NaN, and so is every rotation.
                var zuobiaojiao = Math.Atan((X1 - X0) / (Y1 - Y0));

                // The two π corrections sit in opposite branches, so in every case Z_jiao =
                // atan(dX/dY) + a1 − 3π/2. Example: start (0,0), end (0,10), a = 90° gives atan(0)
                // = 0, so Z_jiao = 0 + π/2 − π/2 − π = −π.
                if (X1 - X0 > 0) zuobiaojiao = zuobiaojiao - Math.PI;
                var Z_jiao = zuobiaojiao + a1 - Math.PI / 2;
                if (X1 - X0 <= 0) Z_jiao = Z_jiao - Math.PI;

                var H2 = config.d["H2"];
                var H3 = config.d["H3"];
                var H2_3 = H2 + H3;

                var H4 = config.d["H4"];
                var H4_1 = H1 - H4;

                var H7 = config.d["H7"];
                var H8 = config.d["H8"];
                var H9 = config.d["H9"];
                var H10 = config.d["H10"];

                // Widths are divided by sin(a1). For example, W1 = 1 with a = 30° becomes 2, while
                // a = 90° leaves it unchanged. An a of 0 makes sin zero and every width infinite.
                var W1 = config.d["W1"] / Math.Sin(a1);
                var W2 = config.d["W2"] / Math.Sin(a1);
                var W3 = config.d["W3"] / Math.Sin(a1);
                var W1_3 = (W1 * 0.5 + W2 + W3);

                var W42 = W4 / Math.Sin(a1);
                var W4_1 = (W1 * 0.5 + W42);

                var W52 = W5 / Math.Sin(a1);

                var W6 = config.d["W6"] / Math.Sin(a1);
                var W7 = config.d["W7"] / Math.Sin(a1);
                var W6_7 = (W6 + W7);

                var W82 = W8 / Math.Sin(a1);
                var W83 = W82 * 0.5;

                var W9 = config.d["W9"] / Math.Sin(a1);
                var W10 = W82 * 0.5 + W9;

                var W102 = config.d["W10"] / Math.Sin(a1) * 0.5;

                // Outer section in the XZ plane (Y = 0). The right edge drops from H1 through the
                // H5 and H6 steps to the base at W4_1. The base runs to −W1_3, and the left edge
                // climbs through H2, H2+H3 and H1−H4 back to H1. The polyline is created closed.
                var p1 = new Mrx.Plugin.Point[] {

                     new Point(W52 + W4_1,0,H1),
                    new Point(W52 + W4_1,0,H1-H5),
                    new Point(W4_1,0,H1-H6),
                    new Point(W4_1,0,0),

                    new Point(-(W1_3),0,0),
                    new Point(-(W1_3),0,H2),
                    new Point(-(W1_3)+W3, 0,H2_3),
                    new Point(-(W1_3)+W6, 0, H4_1),
                    new Point(-(W1_3)+W6_7,0, H1) };
                var pl1 = Mrx.Plugin.CCreateObject.CreatePline(ref p1[0], p1.Length, true);
                // Both transforms run while the profile still sits at the origin, and only then is
                // it moved to its end point.
                Mrx.Plugin.CCreateObject.ObjectTransform_Z(pl1, Z_jiao);

                
                Mrx.Plugin.CCreateObject.ObjectTransform_Y(pl1, P);
                Mrx.Plugin.CCreateObject.ObjectMove(pl1, new Mrx.Plugin.Point(0, 0, 0), new Mrx.Plugin.Point(X0, Y0, Z0));

                // Same section as p1, built again so the loft gets a second profile placed at
                // X1,Y1,Z1.
                var p2 = new Mrx.Plugin.Point[] { 
                
                 new Point(W52 + W4_1,0,H1),
                 new Point(W52 + W4_1,0,H1-H5),
                    new Point(W4_1,0,H1-H6),
                    new Point(W4_1,0,0),
                    
                    new Point(-(W1_3),0,0),
                    new Point(-(W1_3),0,H2),
                    new Point(-(W1_3)+W3, 0,H2_3),
                    new Point(-(W1_3)+W6, 0, H4_1),
                    new Point(-(W1_3)+W6_7,0, H1) };
                var pl2 = Mrx.Plugin.CCreateObject.CreatePline(ref p2[0], p2.Length, true);
                Mrx.Plugin.CCreateObject.ObjectTransform_Z(pl2, Z_jiao);

                Mrx.Plugin.CCreateObject.ObjectTransform_Y(pl2, P);
                Mrx.Plugin.CCreateObject.ObjectMove(pl2, new Mrx.Plugin.Point(0, 0, 0), new Mrx.Plugin.Point(X1, Y1, Z1));

                // Inner opening, mirrored about X = 0. The bottom half-width is W83 at H7, the
                // sides sit at ±W10 from H7+H8 to H1−H10−H9, and the top half-width is W102 at
                // H1−H9.
                var p3 = new Mrx.Plugin.Point[] {

     new Point(W102,0,H1-H9),
                 new Point(W10,0,H1-H10-H9),
                    new Point(W10,0,H7+H8),
                    new Point(W83,0,H7),

                       new Point(-(W83),0,H7),
                    new Point(-(W10),0,H7+H8),
                    new Point(-(W10),0,H1-H10-H9),
                    new Point(-(W102),0,H1-H9)
                
                };
                var pl3 = Mrx.Plugin.CCreateObject.CreatePline(ref p3[0], p3.Length, true);
                Mrx.Plugin.CCreateObject.ObjectTransform_Z(pl3, Z_jiao);

                Mrx.Plugin.CCreateObject.ObjectTransform_Y(pl3, P);
                Mrx.Plugin.CCreateObject.ObjectMove(pl3, new Mrx.Plugin.Point(0, 0, 0), new Mrx.Plugin.Point(X0, Y0, Z0));

                var p4 = new Mrx.Plugin.Point[] {
                
                     new Point(W102,0,H1-H9),
                 new Point(W10,0,H1-H10-H9),
                    new Point(W10,0,H7+H8),
                    new Point(W83,0,H7),

                       new Point(-(W83),0,H7),
                    new Point(-(W10),0,H7+H8),
                    new Point(-(W10),0,H1-H10-H9),
                    new Point(-(W102),0,H1-H9)
                };

                var pl4 = Mrx.Plugin.CCreateObject.CreatePline(ref p4[0], p4.Length, true);
                Mrx.Plugin.CCreateObject.ObjectTransform_Z(pl4, Z_jiao);

                Mrx.Plugin.CCreateObject.ObjectTransform_Y(pl4, P);
                Mrx.Plugin.CCreateObject.ObjectMove(pl4, new Mrx.Plugin.Point(0, 0, 0), new Mrx.Plugin.Point(X1, Y1, Z1));


                // Each loft runs from the start section to the end section. The arrays go in by
                // reference to their first element together with their length.
                var t1 = new ulong[] { pl1, pl2 };

                var outerSolid = Mrx.Plugin.CCreateObject.LoftSolid(ref t1[0], t1.Length);
                var t2 = new ulong[] { pl3, pl4 };

                var hollowSolid = Mrx.Plugin.CCreateObject.LoftSolid(ref t2[0], t2.Length);

                var t3 = new ulong[] { outerSolid, hollowSolid };
                // The handle returned here is the one that receives the attributes and colour
                // below.
                var solid = Mrx.Plugin.CCreateObject.BoolDiff(ref t3[0], t3.Length);

                // The four polylines serve only as loft input and are removed once the solid
                // exists.
                Mrx.Plugin.CCreateObject.ObjectDelete(pl1); Mrx.Plugin.CCreateObject.ObjectDelete(pl2); Mrx.Plugin.CCreateObject.ObjectDelete(pl3); Mrx.Plugin.CCreateObject.ObjectDelete(pl4);

                foreach (var item in s)
                {
                    Mrx.Plugin.Tools.AddXData(solid, item.Key, item.Value);

                }
                // Numbers are stored through ToString, so their text follows the current culture.
                foreach (var item in d)
                {
                    Mrx.Plugin.Tools.AddXData(solid, item.Key, item.Value.ToString());
                }

                // WebColorConverter accepts colour names or #RRGGBB text. Only red, green and blue
                // are passed on, so alpha is dropped.
                var c = (System.Drawing.Color)new System.Web.UI.WebControls.WebColorConverter().ConvertFromString(s["color"]);
                Mrx.Plugin.Tools.SetObjectColor(solid, c.R, c.G, c.B);
            });
        }
    }
}
