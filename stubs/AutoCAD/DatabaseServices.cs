/*
 * Stand-in for AutoCAD's drawing database (a CAD host, not rebuilt): layers, model space and
 * lines, with only the members that TrainCAD calls. A transaction hands out the objects
 * themselves and changes apply at once.
 *
 * Drawing file format of the stand-in (DWG is not read), one record a line, fields separated by
 * tabs, numbers with a '.' decimal point:
 *   TRAINCAD-DRAWING 1
 *   LAYER   name   off (0|1)
 *   LINE    layer   colour index   x1 y1 z1   x2 y2 z2
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.Runtime
{
    [AttributeUsage(AttributeTargets.Method)]
    public class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string globalName)
        {
            GlobalName = globalName;
        }

        public string GlobalName { get; private set; }
    }

    public class Exception : System.Exception
    {
        public Exception(string message) : base(message)
        {
        }
    }
}

namespace Autodesk.AutoCAD.Geometry
{
    public struct Point3d
    {
        public Point3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }

        public double DistanceTo(Point3d point)
        {
            return Math.Sqrt((X - point.X) * (X - point.X) + (Y - point.Y) * (Y - point.Y) + (Z - point.Z) * (Z - point.Z));
        }
    }

    public struct Extents3d
    {
        public Extents3d(Point3d min, Point3d max)
        {
            MinPoint = min;
            MaxPoint = max;
        }

        public Point3d MinPoint { get; private set; }
        public Point3d MaxPoint { get; private set; }
    }
}

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode
    {
        ForRead = 0,
        ForWrite = 1
    }

    public enum DxfCode
    {
        LayerName = 8
    }

    public struct TypedValue
    {
        public TypedValue(int typeCode, object value)
        {
            TypeCode = (short)typeCode;
            Value = value;
        }

        public short TypeCode { get; private set; }
        public object Value { get; private set; }
    }

    public struct ObjectId
    {
        internal readonly DBObject objeto;

        internal ObjectId(DBObject o)
        {
            objeto = o;
        }

        public bool IsNull
        {
            get { return objeto == null; }
        }

        public static bool operator ==(ObjectId a, ObjectId b)
        {
            return a.objeto == b.objeto;
        }

        public static bool operator !=(ObjectId a, ObjectId b)
        {
            return a.objeto != b.objeto;
        }

        public override bool Equals(object obj)
        {
            return obj is ObjectId && ((ObjectId)obj).objeto == objeto;
        }

        public override int GetHashCode()
        {
            return objeto == null ? 0 : objeto.GetHashCode();
        }
    }

    public abstract class DBObject : IDisposable
    {
        internal Database db;

        public ObjectId ObjectId
        {
            get { return new ObjectId(this); }
        }

        public bool IsErased { get; private set; }

        public virtual void Erase(bool erasing)
        {
            IsErased = erasing;
            if (db != null) db.cambios++;
        }

        public void Dispose()
        {
        }
    }

    public class LayerTableRecord : DBObject
    {
        public string Name { get; set; }
        public bool IsOff { get; set; }

        /// <summary>
        /// As in AutoCAD, layer 0 and the current layer can't be erased.
        /// </summary>
        public override void Erase(bool erasing)
        {
            if (erasing && (Name == "0" || db.Clayer == ObjectId))
                throw new Runtime.Exception("eInvalidInput: the layer " + Name + " can't be erased");
            base.Erase(erasing);
        }
    }

    /// <summary>
    /// Enumerates the ObjectIds of its records that are not erased, over a copy.
    /// </summary>
    public abstract class SymbolTable<T> : DBObject, IEnumerable where T : DBObject
    {
        internal readonly List<T> registros = new List<T>();

        internal IEnumerable<T> Vivos
        {
            get { return registros.Where(r => !r.IsErased).ToArray(); }
        }

        public IEnumerator GetEnumerator()
        {
            return Vivos.Select(r => r.ObjectId).ToArray().GetEnumerator();
        }
    }

    public class LayerTable : SymbolTable<LayerTableRecord>
    {
        public bool Has(string key)
        {
            return Vivos.Any(r => r.Name.Equals(key, StringComparison.OrdinalIgnoreCase));
        }

        public ObjectId this[string key]
        {
            get { return Vivos.First(r => r.Name.Equals(key, StringComparison.OrdinalIgnoreCase)).ObjectId; }
        }

        /// <summary>
        /// This stub does not check for a duplicate name; AutoCAD throws eDuplicateRecordName when
        /// the table already holds a record with that name.
        /// </summary>
        public ObjectId Add(LayerTableRecord value)
        {
            value.db = db;
            registros.Add(value);
            db.cambios++;
            return value.ObjectId;
        }
    }

    public class BlockTableRecord : SymbolTable<Entity>
    {
        public const string ModelSpace = "*Model_Space";

        public ObjectId AppendEntity(Entity entity)
        {
            entity.db = db;
            registros.Add(entity);
            db.cambios++;
            return entity.ObjectId;
        }
    }

    public class BlockTable : DBObject
    {
        internal BlockTableRecord modelo;

        /// <summary>
        /// The key is ignored here and model space is always returned; AutoCAD throws for a name
        /// the table does not hold.
        /// </summary>
        public ObjectId this[string key]
        {
            get { return modelo.ObjectId; }
        }
    }

    public abstract class Entity : DBObject, ICloneable
    {
        public string Layer { get; set; } = "0";
        public int ColorIndex { get; set; } = 256;
        public abstract Extents3d GeometricExtents { get; }

        public object Clone()
        {
            Entity copia = (Entity)MemberwiseClone();
            copia.db = null;
            return copia;
        }
    }

    public class Line : Entity
    {
        public Line(Point3d pointer1, Point3d pointer2)
        {
            StartPoint = pointer1;
            EndPoint = pointer2;
        }

        public Point3d StartPoint { get; set; }
        public Point3d EndPoint { get; set; }

        public override Extents3d GeometricExtents
        {
            get
            {
                return new Extents3d(
                    new Point3d(Math.Min(StartPoint.X, EndPoint.X), Math.Min(StartPoint.Y, EndPoint.Y), Math.Min(StartPoint.Z, EndPoint.Z)),
                    new Point3d(Math.Max(StartPoint.X, EndPoint.X), Math.Max(StartPoint.Y, EndPoint.Y), Math.Max(StartPoint.Z, EndPoint.Z)));
            }
        }
    }

    public class Transaction : IDisposable
    {
        /// <summary>
        /// The mode is ignored here and the object itself is returned, so writing to an object
        /// opened ForRead works; AutoCAD throws eNotOpenForWrite in that case.
        /// </summary>
        public DBObject GetObject(ObjectId id, OpenMode mode)
        {
            if (id.IsNull || id.objeto.IsErased)
                throw new Runtime.Exception("eWasErased");
            return id.objeto;
        }

        /// <summary>
        /// This does nothing here; in AutoCAD it registers the new object with the transaction.
        /// </summary>
        public void AddNewlyCreatedDBObject(DBObject obj, bool add)
        {
        }

        /// <summary>
        /// This does nothing here, and Dispose undoes nothing; in AutoCAD, disposing a transaction
        /// that was not committed aborts its changes.
        /// </summary>
        public void Commit()
        {
        }

        public void Dispose()
        {
        }
    }

    public class TransactionManager
    {
        public Transaction StartTransaction()
        {
            return new Transaction();
        }
    }

    public class Database : IDisposable
    {
        private readonly LayerTable capas = new LayerTable();
        private readonly BlockTable bloques = new BlockTable();

        /// <summary>
        /// What DBMOD reports: changes since the drawing was made or read.
        /// </summary>
        internal int cambios;

        /// <summary>
        /// Every drawing of the stand-in starts with layer 0 and model space.
        /// </summary>
        public Database(bool buildDefaultDrawing, bool noDocument)
        {
            // Both constructor arguments are ignored here; in AutoCAD they decide whether default
            // objects are built and whether the database is tied to a document.
            capas.db = this;
            bloques.db = this;
            bloques.modelo = new BlockTableRecord { db = this };
            capas.Add(new LayerTableRecord { Name = "0" });
            Clayer = LayerZero;
            TransactionManager = new TransactionManager();
            cambios = 0;
        }

        public ObjectId LayerTableId
        {
            get { return capas.ObjectId; }
        }

        public ObjectId BlockTableId
        {
            get { return bloques.ObjectId; }
        }

        public ObjectId LayerZero
        {
            get { return capas["0"]; }
        }

        public ObjectId Clayer { get; set; }
        public TransactionManager TransactionManager { get; private set; }

        internal IEnumerable<Entity> Entidades
        {
            get { return bloques.modelo.Vivos; }
        }

        internal string CapaActual
        {
            get { return ((LayerTableRecord)Clayer.objeto).Name; }
        }

        internal bool Apagada(string capa)
        {
            return capas.Vivos.Any(c => c.Name == capa && c.IsOff);
        }

        public void ReadDwgFile(string fileName, FileShare fileSharing, bool allowCPConversion, string password)
        {
            string[] lineas = File.ReadAllLines(fileName);
            if (lineas.Length == 0 || !lineas[0].StartsWith("TRAINCAD-DRAWING"))
                throw new Runtime.Exception("eBadDwgHeader: " + fileName);
            foreach (string linea in lineas.Skip(1))
            {
                string[] c = linea.Split('\t');
                if (c[0] == "LAYER")
                {
                    if (!capas.Has(c[1])) capas.Add(new LayerTableRecord { Name = c[1] });
                    ((LayerTableRecord)capas[c[1]].objeto).IsOff = c[2] == "1";
                }
                else if (c[0] == "LINE")
                {
                    double[] v = c.Skip(3).Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                    bloques.modelo.AppendEntity(new Line(new Point3d(v[0], v[1], v[2]), new Point3d(v[3], v[4], v[5])) { Layer = c[1], ColorIndex = int.Parse(c[2]) });
                }
            }
            cambios = 0;
        }

        internal void Escribe(string fichero)
        {
            List<string> lineas = new List<string> { "TRAINCAD-DRAWING 1" };
            lineas.AddRange(capas.Vivos.Select(c => "LAYER\t" + c.Name + "\t" + (c.IsOff ? "1" : "0")));
            foreach (Line l in Entidades.OfType<Line>())
                lineas.Add(string.Join("\t", new object[] { "LINE", l.Layer, l.ColorIndex, l.StartPoint.X, l.StartPoint.Y, l.StartPoint.Z, l.EndPoint.X, l.EndPoint.Y, l.EndPoint.Z }.Select(o => Convert.ToString(o, CultureInfo.InvariantCulture))));
            File.WriteAllLines(fichero, lineas);
            cambios = 0;
        }

        public void Dispose()
        {
        }
    }
}
