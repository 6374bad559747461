// Stand-in for the CAD system's plug-in API Mrx.Plugin, which no registry serves: only the members
// that the plug-in calls, acting on an in-memory drawing (Drawing.Objects) instead of a CAD document.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mrx.Plugin
{
    public struct Point
    {
        public double X, Y, Z;
        public Point(double x, double y, double z) { X = x; Y = y; Z = z; }
    }

    public class DrawingObject
    {
        public string Kind;
        public List<Point> Vertices;
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public (int R, int G, int B)? Color;
    }

    public static class Drawing
    {
        public static readonly Dictionary<ulong, DrawingObject> Objects = new Dictionary<ulong, DrawingObject>();
        static ulong lastId;

        internal static ulong Add(string kind, IEnumerable<Point> vertices)
        {
            Objects[++lastId] = new DrawingObject { Kind = kind, Vertices = vertices.ToList() };
            return lastId;
        }

        // Reads count values laid out one after another from first, as the native API does.
        internal static unsafe T[] Read<T>(ref T first, int count) where T : unmanaged
        {
            var values = new T[count];
            fixed (T* p = &first)
                for (int i = 0; i < count; i++) values[i] = p[i];
            return values;
        }
    }

    public static class CCreateObject
    {
        public static ulong CreatePline(ref Point first, int count, bool closed) =>
            Drawing.Add(closed ? "closed polyline" : "polyline", Drawing.Read(ref first, count));

        public static ulong LoftSolid(ref ulong firstId, int count) =>
            Drawing.Add("solid", Drawing.Read(ref firstId, count).SelectMany(id => Drawing.Objects[id].Vertices));

        public static ulong BoolUnion(ref ulong firstId, int count)
        {
            var ids = Drawing.Read(ref firstId, count);
            var union = Drawing.Add("solid", ids.SelectMany(id => Drawing.Objects[id].Vertices));
            foreach (var id in ids) Drawing.Objects.Remove(id);
            return union;
        }

        public static void ObjectDelete(ulong id) => Drawing.Objects.Remove(id);

        public static void ObjectTransform_Z(ulong id, double angle)
        {
            double r = angle * Math.PI / 180, cos = Math.Cos(r), sin = Math.Sin(r);
            var o = Drawing.Objects[id];
            o.Vertices = o.Vertices.Select(v => new Point(v.X * cos - v.Y * sin, v.X * sin + v.Y * cos, v.Z)).ToList();
        }

        public static void ObjectMove(ulong id, Point from, Point to)
        {
            var o = Drawing.Objects[id];
            o.Vertices = o.Vertices.Select(v => new Point(v.X + to.X - from.X, v.Y + to.Y - from.Y, v.Z + to.Z - from.Z)).ToList();
        }
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value) => Drawing.Objects[id].XData[key] = value;

        public static void SetObjectColor(ulong id, int r, int g, int b) => Drawing.Objects[id].Color = (r, g, b);
    }
}
