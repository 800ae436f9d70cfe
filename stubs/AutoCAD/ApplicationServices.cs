/*
 * Stand-in for AutoCAD (a CAD host, not rebuilt): the application, its drawings and the lock
 * event, with only the members that TrainCAD calls. Alerts go to the host's command history and
 * to standard output. Drawings are read and written in the stand-in's own text format
 * (DatabaseServices.cs).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static class Application
    {
        public static void ShowModelessDialog(Form formToShow)
        {
            formToShow.Show(Core.Application.Ventana);
        }

        public static DialogResult ShowModalDialog(Form formToShow)
        {
            return formToShow.ShowDialog(Core.Application.Ventana);
        }
    }

    public delegate void DocumentLockModeChangedEventHandler(object sender, DocumentLockModeChangedEventArgs e);

    public class DocumentLockModeChangedEventArgs : EventArgs
    {
        internal bool vetado;

        internal DocumentLockModeChangedEventArgs(string comando)
        {
            GlobalCommandName = comando;
        }

        public string GlobalCommandName { get; private set; }

        public void Veto()
        {
            vetado = true;
        }
    }

    public class DocumentLock : IDisposable
    {
        public void Dispose()
        {
        }
    }

    public class Document
    {
        /// <summary>
        /// The last point given to the host's LINE command in this drawing.
        /// </summary>
        internal Geometry.Point3d? puntoLinea;

        internal Document(string nombre, Database db)
        {
            Name = nombre;
            Database = db;
            Editor = new Editor(this);
            CommandInProgress = "";
        }

        /// <summary>
        /// The full path of a drawing read from a file, "DrawingN.dwg" for a new one.
        /// </summary>
        public string Name { get; private set; }
        public Database Database { get; private set; }
        public Editor Editor { get; private set; }
        public string CommandInProgress { get; internal set; }
        public bool IsReadOnly { get; internal set; }

        public DocumentLock LockDocument()
        {
            return new DocumentLock();
        }

        public void CloseAndDiscard()
        {
            Core.Application.DocumentManager.Cierra(this);
        }

        public void CloseAndSave(string fileName)
        {
            Database.Escribe(fileName);
            CloseAndDiscard();
        }
    }

    public class DocumentCollection : IEnumerable
    {
        private readonly List<Document> documentos = new List<Document>();
        private Document activo;
        private int nuevos;

        public event DocumentLockModeChangedEventHandler DocumentLockModeChanged;
        internal event EventHandler Cambiada;

        public Document MdiActiveDocument
        {
            get { return activo; }
            set { activo = value; Avisa(); }
        }

        public int Count
        {
            get { return documentos.Count; }
        }

        /// <summary>
        /// A new empty drawing; the template names no file here.
        /// </summary>
        public Document Add(string templateFileName)
        {
            nuevos++;
            return Abre(new Document("Drawing" + nuevos + ".dwg", new Database(true, false)));
        }

        public Document Open(string fileName, bool forReadOnly)
        {
            Database db = new Database(false, false);
            db.ReadDwgFile(fileName, FileShare.Read, true, "");
            Document doc = Abre(new Document(Path.GetFullPath(fileName), db));
            doc.IsReadOnly = forReadOnly;
            return doc;
        }

        /// <summary>
        /// Walks the collection itself: closing a drawing during the walk breaks it.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return documentos.GetEnumerator();
        }

        private Document Abre(Document doc)
        {
            documentos.Add(doc);
            MdiActiveDocument = doc;
            return doc;
        }

        internal void Cierra(Document doc)
        {
            documentos.Remove(doc);
            if (activo == doc)
                activo = documentos.Count > 0 ? documentos[documentos.Count - 1] : null;
            Avisa();
        }

        internal void Avisa()
        {
            if (Cambiada != null) Cambiada(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised before a typed command runs; true when a handler vetoed it.
        /// </summary>
        internal bool Vetado(string comando)
        {
            DocumentLockModeChangedEventArgs e = new DocumentLockModeChangedEventArgs(comando);
            if (DocumentLockModeChanged != null) DocumentLockModeChanged(this, e);
            return e.vetado;
        }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

        internal static Form Ventana;
        internal static event Action<string> Mensaje;

        public static void ShowAlertDialog(string message)
        {
            Escribe(message);
        }

        /// <summary>
        /// Only DBMOD is known: the changes made to the active drawing since it was opened.
        /// </summary>
        public static object GetSystemVariable(string name)
        {
            if (name.ToUpperInvariant() != "DBMOD")
                throw new Runtime.Exception("eInvalidInput: " + name);
            Document doc = DocumentManager.MdiActiveDocument;
            return (short)(doc == null ? 0 : doc.Database.cambios);
        }

        internal static void Escribe(string texto)
        {
            Console.WriteLine(texto);
            if (Mensaje != null) Mensaje(texto);
        }
    }
}
