/*
 * Resolving tab. The student picks a subject and sees its exercises with the best grade so far,
 * opens one (its drawing is written to a file named "{subject}X{exercise}X{number}" and opened),
 * draws, and has it checked against the solution: each entity that matches the solution is copied
 * onto layer ACIERTOS in green, each other one onto layer ERRORES in red, the solution's unmatched
 * entities count as missing, the other layers are turned off and FormResultados shows the score.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Core = Autodesk.AutoCAD.ApplicationServices.Core;

namespace TrainCAD
{
    /// <summary>
    /// A WinForms control that links the subject names and exercise arrays passed to its
    /// constructor to AutoCAD drawings. Picking a subject fills the grid from the matching array.
    /// Open writes the chosen exercise's drawing bytes to the temp folder under a name that encodes
    /// subject, exercise and a random number, and records when it was opened. Check reads those
    /// three values back from the active drawing's name, so it only accepts a drawing opened
    /// through Open while this class has been loaded. Check then compares model-space entities with
    /// Iguales, marks the drawing, works out a 0–10 grade and passes everything to FormResultados;
    /// the data fields are static, so every instance and ActualizaResultado share them.
    /// </summary>
    public class UCResolutor : UserControl
    {
        /// <summary>
        /// Distancia máxima entre dos puntos que se consideran el mismo.
        /// </summary>
        private const double Tolerancia = 0.01;

        /// <summary>
        /// User name handed to FormResultados after each check.
        /// </summary>
        private static string usuario;
        /// <summary>
        /// Subject names, in the same order as the combo box items and as ejerciciosMaterias, so
        /// one index serves all three.
        /// </summary>
        private static List<string> materias;
        /// <summary>
        /// Entry i holds the exercises of subject i. Static, so that ActualizaResultado changes the
        /// grade that the list shows when the subject is selected again.
        /// </summary>
        private static List<es.brivibex.drabeto1.MyArchivosEjer[]> ejerciciosMaterias;
        /// <summary>
        /// Momento en que se abrió cada ejercicio, por su número de fichero.
        /// </summary>
        private static Dictionary<double, DateTime> aperturas = new Dictionary<double, DateTime>();
        /// <summary>
        /// Shared by all instances; gives the number that keeps the file names of repeated openings
        /// apart and keys aperturas.
        /// </summary>
        private static Random aleatorio = new Random();

        private System.Windows.Forms.Panel pResolutorMaterias;
        private System.Windows.Forms.GroupBox gBResolutorMaterias;
        private System.Windows.Forms.ComboBox cBMaterias;
        private System.Windows.Forms.Panel pResolutorEjercicios;
        private System.Windows.Forms.GroupBox gBResolutorEjercicios;
        private System.Windows.Forms.DataGridView dGVEjercicios;
        private System.Windows.Forms.DataGridViewTextBoxColumn cEjercicio;
        private System.Windows.Forms.DataGridViewTextBoxColumn cNota;
        private System.Windows.Forms.GroupBox gBResolutorOpciones;
        private System.Windows.Forms.Button bResolutorOpcionesCorregir;
        private System.Windows.Forms.Button bResolutorOpcionesAbrir;
        private IContainer components = null;

        /// <summary>
        /// Each new instance replaces the static lists for every instance; combo items are added in
        /// list order, which keeps combo index equal to subject index.
        /// </summary>
        public UCResolutor(string user, List<string> listaMaterias, List<es.brivibex.drabeto1.MyArchivosEjer[]> listaEjercicios)
        {
            InitializeComponent();

            usuario = user;
            materias = listaMaterias;
            ejerciciosMaterias = listaEjercicios;
            cBMaterias.Items.AddRange(listaMaterias.ToArray());
        }

        /// <summary>
        /// Keeps the grade just sent when it betters the one the exercise had.
        /// </summary>
        public static void ActualizaResultado(int materia, int numEjer, double nota)
        {
            // materia and numEjer are the same indexes the Open and Check handlers use, and
            // out-of-range values throw; for example, a stored 6.5 and a new 5 leave 6.5, while a
            // new 8 replaces it.
            es.brivibex.drabeto1.MyArchivosEjer ejercicio = ejerciciosMaterias[materia][numEjer];
            ejercicio.Nota = Math.Max(ejercicio.Nota, nota);
        }

        private void cBMaterias_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared first so that switching subjects never mixes rows; with no selection (index
            // -1) the grid stays empty.
            dGVEjercicios.Rows.Clear();
            if (cBMaterias.SelectedIndex < 0) return;
            // Rows follow array order, so a row's index is the exercise index that Open and Check
            // use.
            foreach (es.brivibex.drabeto1.MyArchivosEjer ejercicio in ejerciciosMaterias[cBMaterias.SelectedIndex])
                dGVEjercicios.Rows.Add(ejercicio.Nombre, ejercicio.Nota);
        }

        private void bResolutorOpcionesAbrir_Click(object sender, EventArgs e)
        {
            int mat = cBMaterias.SelectedIndex;
            // Both a subject and a current row are needed, because their indexes pick the
            // exercise's bytes.
            if (mat < 0 || dGVEjercicios.CurrentRow == null)
            {
                Core.Application.ShowAlertDialog("Selecciona primero una materia y un ejercicio.");
                return;
            }
            int ejer = dGVEjercicios.CurrentRow.Index;
            // Next's upper bound is exclusive, so the number has six digits (100000–999999);
            // subject 2, exercise 5 and 483920 give 2X5X483920.dwg, which Check splits on 'X'.
            double numero = aleatorio.Next(100000, 1000000);
            string fichero = Path.Combine(Path.GetTempPath(), mat + "X" + ejer + "X" + numero + ".dwg");
            File.WriteAllBytes(fichero, ejerciciosMaterias[mat][ejer].Archivo);

            DocumentCollection acDocMgr = Core.Application.DocumentManager;
            acDocMgr.MdiActiveDocument = acDocMgr.Open(fichero, false);
            // Recorded only after the drawing has opened, so a failed Open leaves no entry and
            // Check refuses that file; this time feeds the minutes shown in the results.
            aperturas[numero] = DateTime.Now;
        }

        private void bResolutorOpcionesCorregir_Click(object sender, EventArgs e)
        {
            Document acDoc = Core.Application.DocumentManager.MdiActiveDocument;
            Database currentDb = acDoc.Database;

            // El ejercicio se lee del nombre del dibujo activo.
            string[] split = Path.GetFileNameWithoutExtension(acDoc.Name).Split(new Char[] { 'X' });
            int mat, ejer;
            double numero;
            // GetFileNameWithoutExtension drops the folder, so an X in the temp path does not
            // affect the split; a name that is not three X-separated numbers, or whose number Open
            // never recorded, is refused.
            if (split.Length != 3 || !int.TryParse(split[0], out mat) || !int.TryParse(split[1], out ejer) || !double.TryParse(split[2], out numero) || !aperturas.ContainsKey(numero))
            {
                Core.Application.ShowAlertDialog("Este archivo no es un ejercicio.");
                return;
            }

            int aciertos = 0, errores = 0, faltas;
            // The solution goes to its own temp file and is read into a side database that is
            // never shown; the file is deleted as soon as it has been read.
            string ficheroSolucion = Path.GetTempFileName();
            File.WriteAllBytes(ficheroSolucion, ejerciciosMaterias[mat][ejer].Solucion);
            // The lock is needed because this runs from a palette, outside any command, and the
            // handler writes to the active drawing.
            using (DocumentLock acLckDoc = acDoc.LockDocument())
            using (Database dbSolucion = new Database(false, true))
            {
                dbSolucion.ReadDwgFile(ficheroSolucion, FileShare.Read, true, "");
                File.Delete(ficheroSolucion);
                using (Transaction trSolucion = dbSolucion.TransactionManager.StartTransaction())
                using (Transaction acTrans = currentDb.TransactionManager.StartTransaction())
                {
                    // Solution entities not matched yet; each match is removed, so one solution
                    // entity can satisfy only one student entity, and whatever is left at the end
                    // is the missing count.
                    List<Entity> pendientes = EntidadesModelo(trSolucion, dbSolucion);
                    LayerTable acLyrTbl = acTrans.GetObject(currentDb.LayerTableId, OpenMode.ForWrite) as LayerTable;
                    // Both result layers must exist before the loop assigns them to copies.
                    foreach (string capa in new string[] { "ACIERTOS", "ERRORES" })
                    {
                        if (!acLyrTbl.Has(capa))
                        {
                            LayerTableRecord acLyrTblRec = new LayerTableRecord();
                            acLyrTblRec.Name = capa;
                            acLyrTbl.Add(acLyrTblRec);
                            acTrans.AddNewlyCreatedDBObject(acLyrTblRec, true);
                        }
                    }

                    // Cada entidad del alumno se copia en verde a ACIERTOS si está en la solución, y en rojo a ERRORES si no.
                    BlockTable acBlkTbl = acTrans.GetObject(currentDb.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord acBlkTblRec = acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                    // The list is built before any copy is appended, so the new copies are not
                    // graded in this pass.
                    foreach (Entity acEnt in EntidadesModelo(acTrans, currentDb))
                    {
                        // Copies from an earlier check are skipped, so checking again grades only
                        // the student's own entities.
                        if (acEnt.Layer == "ACIERTOS" || acEnt.Layer == "ERRORES") continue;
                        // Find gives the first match or null, and Remove(null) only returns false;
                        // for example, two identical student lines checked against one solution
                        // line give one hit and one error.
                        Entity igual = pendientes.Find(s => Iguales(s, acEnt));
                        pendientes.Remove(igual);
                        if (igual != null) aciertos++; else errores++;

                        // The student's entity stays on its own layer; the marked copy is what
                        // remains visible once the other layers are off.
                        Entity copia = acEnt.Clone() as Entity;
                        copia.Layer = igual != null ? "ACIERTOS" : "ERRORES";
                        copia.ColorIndex = igual != null ? 3 : 1;
                        acBlkTblRec.AppendEntity(copia);
                        acTrans.AddNewlyCreatedDBObject(copia, true);
                    }
                    faltas = pendientes.Count;

                    // Solo quedan encendidas las capas de resultados.
                    foreach (ObjectId tempLayer in acLyrTbl)
                    {
                        LayerTableRecord acLyrTblRec = acTrans.GetObject(tempLayer, OpenMode.ForWrite) as LayerTableRecord;
                        // This also sets IsOff to false on both result layers, so they show even
                        // if they were off.
                        acLyrTblRec.IsOff = acLyrTblRec.Name != "ACIERTOS" && acLyrTblRec.Name != "ERRORES";
                    }
                    acTrans.Commit();
                }
            }
            // Regenerates after the transaction has ended, so the new copies and layer states
            // appear.
            acDoc.Editor.Regen();

            // Hits over everything graded, on a 0–10 scale: 7 hits, 2 errors and 1 missing give
            // 10·7/10 = 7.0; with nothing drawn and an empty solution the divisor is 1 and the
            // grade is 0.
            double nota = Math.Round(10.0 * aciertos / Math.Max(aciertos + errores + faltas, 1), 2);
            // 0 below 5, 1 from 5 up to just under 10, and 2 only for a full 10.
            int estado = nota < 5 ? 0 : (nota < 10 ? 1 : 2);
            // Minutes since this exercise file was opened; for example, 90 seconds gives 1.5.
            double tiempo = Math.Round((DateTime.Now - aperturas[numero]).TotalMinutes, 2);
            PluginEntry.MainPalette.Visible = false;
            Autodesk.AutoCAD.ApplicationServices.Application.ShowModelessDialog(new FormResultados(estado, nota, aciertos, errores, faltas, usuario, materias[mat], mat, ejer, tiempo, numero, cBMaterias));
        }

        private static List<Entity> EntidadesModelo(Transaction tr, Database db)
        {
            // Every model-space object is opened for read in the caller's transaction, so the list
            // is only usable while that transaction is open.
            List<Entity> entidades = new List<Entity>();
            BlockTable acBlkTbl = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
            BlockTableRecord acBlkTblRec = tr.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord;
            foreach (ObjectId acObjId in acBlkTblRec)
                entidades.Add(tr.GetObject(acObjId, OpenMode.ForRead) as Entity);
            return entidades;
        }

        /// <summary>
        /// Same kind and same geometry: a line by its two ends in either order, any other entity by
        /// its extents.
        /// </summary>
        private static bool Iguales(Entity a, Entity b)
        {
            // Different entity types never match, so lb below is non-null whenever la is.
            if (a.GetType() != b.GetType()) return false;
            Line la = a as Line, lb = b as Line;
            if (la != null)
                return (Cerca(la.StartPoint, lb.StartPoint) && Cerca(la.EndPoint, lb.EndPoint)) || (Cerca(la.StartPoint, lb.EndPoint) && Cerca(la.EndPoint, lb.StartPoint));
            // Any entity other than a line is compared only by the corners of its bounding box.
            return Cerca(a.GeometricExtents.MinPoint, b.GeometricExtents.MinPoint) && Cerca(a.GeometricExtents.MaxPoint, b.GeometricExtents.MaxPoint);
        }

        private static bool Cerca(Point3d p1, Point3d p2)
        {
            // The comparison is strict, so (0,0,0) and (0.006,0.008,0), which are exactly 0.01
            // apart, are not close.
            return p1.DistanceTo(p2) < Tolerancia;
        }

        /// <summary>
        /// Controla la destrucción de objetos
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Inicializa componentes
        /// </summary>
        private void InitializeComponent()
        {
            this.pResolutorMaterias = new System.Windows.Forms.Panel();
            this.gBResolutorMaterias = new System.Windows.Forms.GroupBox();
            this.cBMaterias = new System.Windows.Forms.ComboBox();
            this.pResolutorEjercicios = new System.Windows.Forms.Panel();
            this.gBResolutorEjercicios = new System.Windows.Forms.GroupBox();
            this.dGVEjercicios = new System.Windows.Forms.DataGridView();
            this.cEjercicio = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cNota = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gBResolutorOpciones = new System.Windows.Forms.GroupBox();
            this.bResolutorOpcionesCorregir = new System.Windows.Forms.Button();
            this.bResolutorOpcionesAbrir = new System.Windows.Forms.Button();
            this.pResolutorMaterias.SuspendLayout();
            this.gBResolutorMaterias.SuspendLayout();
            this.pResolutorEjercicios.SuspendLayout();
            this.gBResolutorEjercicios.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGVEjercicios)).BeginInit();
            this.gBResolutorOpciones.SuspendLayout();
            this.SuspendLayout();
            // 
            // pResolutorMaterias
            // 
            this.pResolutorMaterias.Controls.Add(this.gBResolutorMaterias);
            this.pResolutorMaterias.Dock = System.Windows.Forms.DockStyle.Top;
            this.pResolutorMaterias.Location = new System.Drawing.Point(0, 0);
            this.pResolutorMaterias.Margin = new System.Windows.Forms.Padding(4);
            this.pResolutorMaterias.Name = "pResolutorMaterias";
            this.pResolutorMaterias.Padding = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.pResolutorMaterias.Size = new System.Drawing.Size(667, 72);
            this.pResolutorMaterias.TabIndex = 0;
            // 
            // gBResolutorMaterias
            // 
            this.gBResolutorMaterias.Controls.Add(this.cBMaterias);
            this.gBResolutorMaterias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gBResolutorMaterias.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gBResolutorMaterias.ForeColor = System.Drawing.SystemColors.Highlight;
            this.gBResolutorMaterias.Location = new System.Drawing.Point(7, 6);
            this.gBResolutorMaterias.Margin = new System.Windows.Forms.Padding(4);
            this.gBResolutorMaterias.Name = "gBResolutorMaterias";
            this.gBResolutorMaterias.Padding = new System.Windows.Forms.Padding(9);
            this.gBResolutorMaterias.Size = new System.Drawing.Size(653, 60);
            this.gBResolutorMaterias.TabIndex = 0;
            this.gBResolutorMaterias.TabStop = false;
            this.gBResolutorMaterias.Text = "Subject";
            // 
            // cBMaterias
            // 
            this.cBMaterias.Dock = System.Windows.Forms.DockStyle.Top;
            this.cBMaterias.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBMaterias.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cBMaterias.Location = new System.Drawing.Point(9, 26);
            this.cBMaterias.Name = "cBMaterias";
            this.cBMaterias.Size = new System.Drawing.Size(635, 24);
            this.cBMaterias.TabIndex = 0;
            this.cBMaterias.SelectedIndexChanged += new System.EventHandler(this.cBMaterias_SelectedIndexChanged);
            // 
            // pResolutorEjercicios
            // 
            this.pResolutorEjercicios.Controls.Add(this.gBResolutorEjercicios);
            this.pResolutorEjercicios.Controls.Add(this.gBResolutorOpciones);
            this.pResolutorEjercicios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pResolutorEjercicios.Location = new System.Drawing.Point(0, 72);
            this.pResolutorEjercicios.Margin = new System.Windows.Forms.Padding(4);
            this.pResolutorEjercicios.Name = "pResolutorEjercicios";
            this.pResolutorEjercicios.Padding = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.pResolutorEjercicios.Size = new System.Drawing.Size(667, 424);
            this.pResolutorEjercicios.TabIndex = 1;
            // 
            // gBResolutorEjercicios
            // 
            this.gBResolutorEjercicios.Controls.Add(this.dGVEjercicios);
            this.gBResolutorEjercicios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gBResolutorEjercicios.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gBResolutorEjercicios.ForeColor = System.Drawing.SystemColors.Highlight;
            this.gBResolutorEjercicios.Location = new System.Drawing.Point(7, 6);
            this.gBResolutorEjercicios.Margin = new System.Windows.Forms.Padding(4);
            this.gBResolutorEjercicios.Name = "gBResolutorEjercicios";
            this.gBResolutorEjercicios.Padding = new System.Windows.Forms.Padding(9);
            this.gBResolutorEjercicios.Size = new System.Drawing.Size(478, 412);
            this.gBResolutorEjercicios.TabIndex = 0;
            this.gBResolutorEjercicios.TabStop = false;
            this.gBResolutorEjercicios.Text = "Exercises";
            // 
            // dGVEjercicios
            // 
            this.dGVEjercicios.AllowUserToAddRows = false;
            this.dGVEjercicios.AllowUserToDeleteRows = false;
            this.dGVEjercicios.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dGVEjercicios.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGVEjercicios.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {this.cEjercicio, this.cNota});
            this.dGVEjercicios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGVEjercicios.Location = new System.Drawing.Point(9, 26);
            this.dGVEjercicios.MultiSelect = false;
            this.dGVEjercicios.Name = "dGVEjercicios";
            this.dGVEjercicios.ReadOnly = true;
            this.dGVEjercicios.RowHeadersWidth = 51;
            this.dGVEjercicios.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dGVEjercicios.Size = new System.Drawing.Size(460, 377);
            this.dGVEjercicios.TabIndex = 0;
            // 
            // cEjercicio
            // 
            this.cEjercicio.HeaderText = "Exercise";
            this.cEjercicio.Name = "cEjercicio";
            this.cEjercicio.ReadOnly = true;
            // 
            // cNota
            // 
            this.cNota.HeaderText = "Score";
            this.cNota.Name = "cNota";
            this.cNota.ReadOnly = true;
            // 
            // gBResolutorOpciones
            // 
            this.gBResolutorOpciones.Controls.Add(this.bResolutorOpcionesCorregir);
            this.gBResolutorOpciones.Controls.Add(this.bResolutorOpcionesAbrir);
            this.gBResolutorOpciones.Dock = System.Windows.Forms.DockStyle.Right;
            this.gBResolutorOpciones.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gBResolutorOpciones.ForeColor = System.Drawing.SystemColors.Highlight;
            this.gBResolutorOpciones.Location = new System.Drawing.Point(485, 6);
            this.gBResolutorOpciones.Margin = new System.Windows.Forms.Padding(4);
            this.gBResolutorOpciones.Name = "gBResolutorOpciones";
            this.gBResolutorOpciones.Padding = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.gBResolutorOpciones.Size = new System.Drawing.Size(175, 412);
            this.gBResolutorOpciones.TabIndex = 1;
            this.gBResolutorOpciones.TabStop = false;
            this.gBResolutorOpciones.Text = "Tools";
            // 
            // bResolutorOpcionesCorregir
            // 
            this.bResolutorOpcionesCorregir.Dock = System.Windows.Forms.DockStyle.Top;
            this.bResolutorOpcionesCorregir.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bResolutorOpcionesCorregir.Location = new System.Drawing.Point(8, 55);
            this.bResolutorOpcionesCorregir.Margin = new System.Windows.Forms.Padding(4);
            this.bResolutorOpcionesCorregir.Name = "bResolutorOpcionesCorregir";
            this.bResolutorOpcionesCorregir.Size = new System.Drawing.Size(159, 31);
            this.bResolutorOpcionesCorregir.TabIndex = 1;
            this.bResolutorOpcionesCorregir.Text = "Check exercise";
            this.bResolutorOpcionesCorregir.UseVisualStyleBackColor = true;
            this.bResolutorOpcionesCorregir.Click += new System.EventHandler(this.bResolutorOpcionesCorregir_Click);
            // 
            // bResolutorOpcionesAbrir
            // 
            this.bResolutorOpcionesAbrir.Dock = System.Windows.Forms.DockStyle.Top;
            this.bResolutorOpcionesAbrir.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bResolutorOpcionesAbrir.Location = new System.Drawing.Point(8, 24);
            this.bResolutorOpcionesAbrir.Margin = new System.Windows.Forms.Padding(4);
            this.bResolutorOpcionesAbrir.Name = "bResolutorOpcionesAbrir";
            this.bResolutorOpcionesAbrir.Size = new System.Drawing.Size(159, 31);
            this.bResolutorOpcionesAbrir.TabIndex = 0;
            this.bResolutorOpcionesAbrir.Text = "Open exercise";
            this.bResolutorOpcionesAbrir.UseVisualStyleBackColor = true;
            this.bResolutorOpcionesAbrir.Click += new System.EventHandler(this.bResolutorOpcionesAbrir_Click);
            // 
            // UCResolutor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pResolutorEjercicios);
            this.Controls.Add(this.pResolutorMaterias);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "UCResolutor";
            this.Size = new System.Drawing.Size(667, 496);
            this.pResolutorMaterias.ResumeLayout(false);
            this.gBResolutorMaterias.ResumeLayout(false);
            this.pResolutorEjercicios.ResumeLayout(false);
            this.gBResolutorEjercicios.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGVEjercicios)).EndInit();
            this.gBResolutorOpciones.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
