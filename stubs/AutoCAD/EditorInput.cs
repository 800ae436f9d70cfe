/*
 * Stand-in for AutoCAD's editor (a CAD host, not rebuilt): regeneration and selecting every
 * entity of the drawing that a filter lets through, with only the members that TrainCAD calls.
 */
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.EditorInput
{
    /// <summary>
    /// Only layer names are filtered (DxfCode.LayerName); the values must all match.
    /// </summary>
    public class SelectionFilter
    {
        internal readonly TypedValue[] valores;

        public SelectionFilter(TypedValue[] value)
        {
            valores = value;
        }
    }

    public class SelectionSet
    {
        private readonly ObjectId[] ids;

        internal SelectionSet(ObjectId[] objetos)
        {
            ids = objetos;
        }

        public ObjectId[] GetObjectIds()
        {
            return ids;
        }
    }

    public class PromptSelectionResult
    {
        internal PromptSelectionResult(SelectionSet valor)
        {
            Value = valor;
        }

        public SelectionSet Value { get; private set; }
    }

    public class Editor
    {
        private readonly Document documento;

        internal Editor(Document doc)
        {
            documento = doc;
        }

        public void Regen()
        {
            ApplicationServices.Core.Application.DocumentManager.Avisa();
        }

        /// <summary>
        /// Value is null when nothing is selected, as in AutoCAD.
        /// </summary>
        public PromptSelectionResult SelectAll(SelectionFilter filter)
        {
            ObjectId[] ids = documento.Database.Entidades
                .Where(e => filter.valores.All(v => v.TypeCode != (short)DxfCode.LayerName || e.Layer.Equals((string)v.Value, System.StringComparison.OrdinalIgnoreCase)))
                .Select(e => e.ObjectId).ToArray();
            return new PromptSelectionResult(ids.Length == 0 ? null : new SelectionSet(ids));
        }
    }
}
