// Stand-in for the Mrx CAD host's plug-in API, not the CAD system: only the calls that the draw method makes,
// doing their geometry on an in-memory drawing that the example and the tests read back.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Mrx.Plugin
{
    public struct Point
    {
        public double X, Y, Z;

        public Point(double x, double y, double z) { X = x; Y = y; Z = z; }
    }

    /// <summary>An object of the drawing: a polyline has one section, a solid the sections it was lofted through, less the solids in Minus.</summary>
    public class Entity
    {
        public string Kind;
        public List<Point[]> Sections = new List<Point[]>();
        public List<Entity> Minus = new List<Entity>();
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public Color Color;
    }

    public static class CCreateObject
    {
        public static readonly Dictionary<ulong, Entity> Drawing = new Dictionary<ulong, Entity>();
        static ulong lastId;

        static ulong Add(Entity entity)
        {
            Drawing[++lastId] = entity;
            return lastId;
        }

        // Reads count items from first on, as the native API reads an array.
        static unsafe T[] Read<T>(ref T first, int count) where T : unmanaged
        {
            var items = new T[count];
            fixed (T* p = &first)
                for (var i = 0; i < count; i++) items[i] = p[i];
            return items;
        }

        static void Map(ulong id, Func<Point, Point> transform)
        {
            foreach (var section in Drawing[id].Sections)
                for (var i = 0; i < section.Length; i++) section[i] = transform(section[i]);
        }

        public static ulong CreatePline(ref Point first, int count, bool closed) =>
            Add(new Entity { Kind = "Polyline", Sections = { Read(ref first, count) } });

        public static void ObjectTransform_Z(ulong id, double angle) =>
            Map(id, p => new Point(p.X * Math.Cos(angle) - p.Y * Math.Sin(angle), p.X * Math.Sin(angle) + p.Y * Math.Cos(angle), p.Z));

        public static void ObjectTransform_Y(ulong id, double angle) =>
            Map(id, p => new Point(p.X * Math.Cos(angle) + p.Z * Math.Sin(angle), p.Y, p.Z * Math.Cos(angle) - p.X * Math.Sin(angle)));

        public static void ObjectMove(ulong id, Point from, Point to) =>
            Map(id, p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z));

        public static ulong LoftSolid(ref ulong first, int count) =>
            Add(new Entity { Kind = "Solid", Sections = Read(ref first, count).Select(id => (Point[])Drawing[id].Sections[0].Clone()).ToList() });

        public static ulong BoolDiff(ref ulong first, int count)
        {
            var ids = Read(ref first, count);
            var result = Drawing[ids[0]];
            result.Minus.AddRange(ids.Skip(1).Select(id => Drawing[id]));
            foreach (var id in ids) Drawing.Remove(id);
            return Add(result);
        }

        public static void ObjectDelete(ulong id) => Drawing.Remove(id);
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string name, string value) => CCreateObject.Drawing[id].XData[name] = value;

        public static void SetObjectColor(ulong id, byte r, byte g, byte b) => CCreateObject.Drawing[id].Color = Color.FromArgb(r, g, b);
    }
}
