/*
 * Registers one drawing routine under a single key and builds one colored, tagged solid from
 * numeric parameters. The routine derives coordinates from the values in d and builds four
 * rectangular outlines, two at depth z2 and two at depth z1. It lofts each pair into a solid and
 * unions the two solids. It then deletes the outlines, rotates the result about Z, moves it to (x,
 * y, z), copies every entry of s and d onto it as extended data, and sets its color from
 * s["color"].
 */
using System;
using System.Collections.Generic;
using Mrx.Plugin;
using MainFormWithIterface;
using System.Drawing;
using System.Web.UI.WebControls;
using Color = System.Drawing.Color;
using Point = Mrx.Plugin.Point;

namespace DrawMethod_UT_Z_WCQJ_D_0
{
    //pluginmethod
    public class DrawMethod_UT_Z_WCQJ_D_0 : IDrawMethod
    {
        //定义方法
        public (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod()
        {

            // Every d lookup uses the Dictionary indexer, so a missing key throws
            // KeyNotFoundException before anything is created.
            return (
                new[] {"UT_Z_WCQJ_D_0" },
                (s, d, tempIds) =>
                {

                    double cql = d["CQL"];
                    double h = d["H"];
                    double jcjbw = d["JCJBW"];
                    double tmh1 = d["TMH1"];
                    double wcqjh1 = d["WCQJH1"];
                    double wcqw1 = d["WCQW1"];
                    double wcqw2 = d["WCQW2"];
                    double bp = d["BP"];
                    // Fixed offset that is not read from d and so is never written to extended
                    // data; it is added and subtracted throughout the coordinates below.
                    double kc = 10;
                    double w = d["W"];
                    // Degrees to radians; later lines use Math.Abs(π/2 − a), so a = 60° gives 30°
                    // and a tangent of about 0.577.
                    double a = d["a"] * Math.PI / 180;
                    double p = d["P"] * Math.PI / 180;
                    double wcqmh2 = d["WCQMH2"];
                    

                    double z1 = h + tmh1;
                    double Ty = wcqw1 + wcqw2;
                    double k = wcqw1 - wcqmh2 / bp;
                    double m = z1 - tmh1 - (k - w) / Math.Cos(Math.Abs(Math.PI / 2 - a)) * Math.Tan(p);
                    // Depends on m, which depends on k, so these lines must stay in this order.
                    double n = wcqw1 - (wcqmh2 + m) / bp - jcjbw + kc;

                    double o = n - jcjbw;
                    double z11 = Ty + jcjbw + kc;
                    double z12 = z11 + jcjbw;
                    double z2 = z1 + wcqjh1;
                    // Each jc value is the horizontal offset minus kc, scaled by that tangent,
                    // plus kc; for example, n = 110 and a = 60° gives 100 × 0.577 + 10 ≈ 67.7.
                    double jc1 = (n - kc) * Math.Tan(Math.Abs(Math.PI / 2 - a)) + kc;
                    double jc2 = (z11 - kc) * Math.Tan(Math.Abs(Math.PI / 2 - a)) + kc;
                    double jc3 = (o - kc) * Math.Tan(Math.Abs(Math.PI / 2 - a)) + kc;
                    double jc4 = (z12 - kc) * Math.Tan(Math.Abs(Math.PI / 2 - a)) + kc;


                    double x = d["x"];
                    double y = d["y"];
                    double z = d["z"];

                    double 北偏角 = d["北偏角"];


                    // Each outline lies in a plane of constant X, spans Y from jc − kc down by
                    // cql, and spans Z from its top depth down by wcqjh1.
                    var pts1 = new Point[]
                    {
                        new Point(-z12 + kc, jc4 - kc, -z2),
                        new Point(-z12+kc, jc4 - kc - cql, -z2),
                        new Point(-z12 + kc, jc4 - kc - cql, -z2 - wcqjh1), 
                        new Point(-z12 + kc, jc4 - kc, -z2 - wcqjh1),

                    };

                    var pts2 = new Point[]
                    {

                        new Point(-o + kc, jc3 - kc, -z2),
                        new Point(-o + kc, jc3 - kc - cql, -z2),
                        new Point(-o + kc, jc3 - kc - cql, -z2 - wcqjh1), 
                        new Point(-o + kc, jc3 - kc, -z2 - wcqjh1),
                    };
                    var pts3 = new Point[]
                    {
                        new Point(-z11 + kc, jc2 - kc, -z1),
                        new Point(-z11+kc, jc2 - kc - cql, -z1),
                        new Point(-z11 + kc, jc2 - kc - cql, -z1 - wcqjh1), 
                        new Point(-z11 + kc, jc2 - kc, -z1 - wcqjh1),

                    };
                    var pts4 = new Point[]
                    {
                        new Point(-n + kc, jc1 - kc, -z1),
                        new Point(-n + kc, jc1 - kc - cql, -z1),
                        new Point(-n + kc, jc1 - kc - cql, -z1 - wcqjh1),  
                        new Point(-n + kc, jc1 - kc, -z1 - wcqjh1)
                    };

                    ulong wcq110 = CCreateObject.CreatePline(ref pts1[0], pts1.Length, true);
                    ulong wcq120 = CCreateObject.CreatePline(ref pts2[0], pts2.Length, true);
                    ulong wcq210 = CCreateObject.CreatePline(ref pts3[0], pts3.Length, true);
                    ulong wcq220 = CCreateObject.CreatePline(ref pts4[0], pts4.Length, true);


                    ulong[] ids1 = { wcq110, wcq120 };
                    ulong[] ids2 = { wcq210, wcq220 };
                    // Lofts the z2 pair (X at −z12 and −o) and the z1 pair (X at −z11 and −n) into
                    // two separate solids.
                    ulong wcq11 = CCreateObject.LoftSolid(ref ids1[0], ids1.Length);
                    ulong wcq21 = CCreateObject.LoftSolid(ref ids2[0], ids2.Length);

                    ulong[] wcq = { wcq11, wcq21 };
                    ulong wcq1 = CCreateObject.BoolUnion(ref wcq[0], wcq.Length);

                    // The outlines are deleted only after LoftSolid has consumed them, because
                    // removing them earlier would leave the lofts without inputs.
                    CCreateObject.ObjectDelete(wcq110);
                    CCreateObject.ObjectDelete(wcq120);
                    CCreateObject.ObjectDelete(wcq210);
                    CCreateObject.ObjectDelete(wcq220);

                    // Rotation happens while the solid still sits at the origin; moving it first
                    // would swing it around the origin away from (x, y, z).
                    CCreateObject.ObjectTransform_Z(wcq1, 北偏角);
                    CCreateObject.ObjectMove(wcq1, new Point(0, 0, 0), new Point(x, y, z));




                    foreach (var item in s)
                    {
                        Tools.AddXData(wcq1, item.Key, item.Value);
                    }


                    foreach (var item in d)
                    {
                        // Numbers are written with ToString, so their text follows the current
                        // culture.
                        Tools.AddXData(wcq1, item.Key, item.Value.ToString());
                    }


                    // WebColorConverter accepts names or hex text; a missing "color" key throws
                    // KeyNotFoundException after the solid already exists.
                    Color color = (Color)new WebColorConverter().ConvertFromString(s["color"]);
                    Tools.SetObjectColor(wcq1, color.R, color.G, color.B);
                }
            );
        }
    }
}
