/*
 * Stand-in for AutoCAD (a CAD host, not rebuilt): the host program. It loads the plug-in DLLs named
 * on its command line, opens with one empty drawing and has a command line. A typed command first
 * raises DocumentLockModeChanged (and stops there if a handler vetoes it), then runs a
 * [CommandMethod] of a loaded plug-in, matched without regard to case, or LINE, which asks for
 * points "x,y" until an empty answer, or NEW, which opens a new empty drawing. While no drawing is
 * open, only NEW is taken. The drawing is shown as plain lines, layers that are off left out.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Nucleo = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Autodesk.AutoCAD
{
    public static class Programa
    {
        public static VentanaHost Ventana;

        [STAThread]
        public static void Main(string[] args)
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            System.Windows.Forms.Application.ThreadException += (s, e) => Nucleo.Escribe("Exception: " + e.Exception.Message);
            Ventana = new VentanaHost();
            // What a plug-in needs is looked for beside it, whatever version it asks for.
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) => args
                .Select(dll => Path.Combine(Path.GetDirectoryName(Path.GetFullPath(dll)), new AssemblyName(e.Name).Name + ".dll"))
                .Where(File.Exists).Select(Assembly.LoadFrom).FirstOrDefault();
            foreach (string dll in args)
                Ventana.Carga(Assembly.LoadFrom(Path.GetFullPath(dll)));
            Nucleo.DocumentManager.Add("acad.dwt");
            System.Windows.Forms.Application.Run(Ventana);
        }
    }

    public class VentanaHost : Form
    {
        private readonly Dictionary<string, MethodInfo> comandos = new Dictionary<string, MethodInfo>(StringComparer.OrdinalIgnoreCase);
        private readonly TabControl dibujos = new TabControl();
        private readonly Lienzo lienzo = new Lienzo();
        private readonly TextBox historial = new TextBox();
        private readonly TextBox linea = new TextBox();
        private bool actualizando;

        public VentanaHost()
        {
            Text = "AutoCAD stand-in";
            Size = new Size(900, 650);
            dibujos.Dock = DockStyle.Top;
            dibujos.Height = 24;
            dibujos.SelectedIndexChanged += (s, e) => { if (!actualizando && dibujos.SelectedTab != null) Nucleo.DocumentManager.MdiActiveDocument = (Document)dibujos.SelectedTab.Tag; };
            lienzo.Dock = DockStyle.Fill;
            lienzo.BackColor = Color.FromArgb(33, 40, 48);
            historial.Dock = DockStyle.Bottom;
            historial.Multiline = true;
            historial.ReadOnly = true;
            historial.ScrollBars = ScrollBars.Vertical;
            historial.Height = 140;
            linea.Dock = DockStyle.Bottom;
            linea.Name = "linea";
            linea.KeyDown += Linea_KeyDown;
            Controls.Add(lienzo);
            Controls.Add(dibujos);
            Controls.Add(historial);
            Controls.Add(linea);
            Nucleo.Ventana = this;
            Nucleo.Mensaje += texto => EnHilo(() => historial.AppendText(texto.Replace("\n", Environment.NewLine) + Environment.NewLine));
            Nucleo.DocumentManager.Cambiada += (s, e) => EnHilo(Actualiza);
            Shown += (s, e) => linea.Focus();
        }

        /// <summary>
        /// Registers every [CommandMethod] of a plug-in.
        /// </summary>
        public void Carga(Assembly plugin)
        {
            foreach (Type tipo in plugin.GetTypes())
                foreach (MethodInfo metodo in tipo.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static))
                    foreach (CommandMethodAttribute atributo in metodo.GetCustomAttributes(typeof(CommandMethodAttribute), false))
                        comandos[atributo.GlobalName] = metodo;
        }

        /// <summary>
        /// What the command line does with a line typed and ended with Enter.
        /// </summary>
        public void Comando(string texto)
        {
            texto = texto.Trim();
            Document doc = Nucleo.DocumentManager.MdiActiveDocument;
            if (doc != null && doc.CommandInProgress == "LINE")
            {
                Punto(doc, texto);
                return;
            }
            if (texto == "") return;
            string nombre = texto.ToUpperInvariant();
            if (doc == null && nombre != "NEW")
            {
                Nucleo.Escribe("No drawing is open: type NEW.");
                return;
            }
            Nucleo.Escribe("Command: " + nombre);
            if (doc != null && Nucleo.DocumentManager.Vetado(nombre))
            {
                Nucleo.Escribe("*Command " + nombre + " vetoed*");
                return;
            }
            MethodInfo metodo;
            if (comandos.TryGetValue(nombre, out metodo))
            {
                try
                {
                    // This stub creates a new instance of the declaring class on every run of a
                    // non-static command, while AutoCAD creates one instance per document and
                    // reuses it for later commands of that class.
                    metodo.Invoke(metodo.IsStatic ? null : Activator.CreateInstance(metodo.DeclaringType), null);
                }
                catch (TargetInvocationException ex)
                {
                    Nucleo.Escribe("Exception: " + ex.InnerException.Message);
                }
            }
            else if (nombre == "NEW")
                Nucleo.DocumentManager.Add("acad.dwt");
            else if (nombre == "LINE")
            {
                doc.CommandInProgress = "LINE";
                doc.puntoLinea = null;
                Nucleo.Escribe("Specify first point:");
            }
            else
                Nucleo.Escribe("Unknown command \"" + nombre + "\".");
        }

        private void Punto(Document doc, string texto)
        {
            if (texto == "")
            {
                doc.CommandInProgress = "";
                return;
            }
            double[] v = texto.Split(',').Select(c => { double d; return double.TryParse(c, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : double.NaN; }).ToArray();
            if ((v.Length != 2 && v.Length != 3) || v.Any(double.IsNaN))
            {
                // Typing U, which the prompt offers, also ends here in this stub, unlike AutoCAD's
                // LINE, where U takes back the last segment.
                Nucleo.Escribe("Point or option keyword required.");
                return;
            }
            Point3d punto = new Point3d(v[0], v[1], v.Length == 3 ? v[2] : 0);
            if (doc.puntoLinea.HasValue)
            {
                Database db = doc.Database;
                BlockTable bt = (BlockTable)new Transaction().GetObject(db.BlockTableId, OpenMode.ForRead);
                BlockTableRecord modelo = (BlockTableRecord)new Transaction().GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                modelo.AppendEntity(new Line(doc.puntoLinea.Value, punto) { Layer = db.CapaActual });
                Nucleo.DocumentManager.Avisa();
            }
            doc.puntoLinea = punto;
            Nucleo.Escribe("Specify next point or [Undo]:");
        }

        private void Linea_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;
            e.SuppressKeyPress = true;
            string texto = linea.Text;
            linea.Text = "";
            Comando(texto);
            if (ContainsFocus) linea.Focus();
        }

        private void EnHilo(Action accion)
        {
            if (IsHandleCreated && InvokeRequired) BeginInvoke(accion);
            else accion();
        }

        /// <summary>
        /// A tab per drawing, the active one selected and painted.
        /// </summary>
        private void Actualiza()
        {
            actualizando = true;
            Document activo = Nucleo.DocumentManager.MdiActiveDocument;
            Document[] abiertos = Nucleo.DocumentManager.Cast<Document>().ToArray();
            if (!abiertos.SequenceEqual(dibujos.TabPages.Cast<TabPage>().Select(p => (Document)p.Tag)))
            {
                dibujos.TabPages.Clear();
                foreach (Document doc in abiertos)
                    dibujos.TabPages.Add(new TabPage(Path.GetFileName(doc.Name)) { Tag = doc });
            }
            dibujos.SelectedIndex = Array.IndexOf(abiertos, activo);
            actualizando = false;
            lienzo.Documento = activo;
            lienzo.Invalidate();
        }
    }

    internal class Lienzo : Panel
    {
        private static readonly Color[] colores = { Color.White, Color.Red, Color.Yellow, Color.Lime, Color.Cyan, Color.Blue, Color.Magenta, Color.White };

        public Document Documento;

        public Lienzo()
        {
            DoubleBuffered = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Documento == null) return;
            Line[] lineas = Documento.Database.Entidades.OfType<Line>().Where(l => !Documento.Database.Apagada(l.Layer)).ToArray();
            if (lineas.Length == 0) return;
            double minX = lineas.Min(l => l.GeometricExtents.MinPoint.X), maxX = lineas.Max(l => l.GeometricExtents.MaxPoint.X);
            double minY = lineas.Min(l => l.GeometricExtents.MinPoint.Y), maxY = lineas.Max(l => l.GeometricExtents.MaxPoint.Y);
            double escala = Math.Min((Width - 40) / Math.Max(maxX - minX, 1e-9), (Height - 40) / Math.Max(maxY - minY, 1e-9));
            Func<Point3d, PointF> pantalla = p => new PointF((float)(20 + (p.X - minX) * escala), (float)(Height - 20 - (p.Y - minY) * escala));
            // A line with colour index 256 (ByLayer) is drawn white here, unlike AutoCAD, which
            // draws ByLayer lines in their layer's colour.
            foreach (Line l in lineas)
                using (Pen lapiz = new Pen(l.ColorIndex > 0 && l.ColorIndex < 8 ? colores[l.ColorIndex] : Color.White, 2))
                    e.Graphics.DrawLine(lapiz, pantalla(l.StartPoint), pantalla(l.EndPoint));
        }
    }
}
