/*
 * A user-profile page for the plugin's palette. The constructor stores the user id in a static
 * field that every later request uses. A 2-second timer watches the static refresco flag. When the
 * flag is set, the timer clears it and runs the Refresh data handler, which posts the id to a
 * server and binds the JSON reply to the activity grid. Logout first checks that no open drawing
 * has a command running; only then does it empty the palette, close every drawing and set
 * PluginEntry.estado to 0.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Forms;
using Core = Autodesk.AutoCAD.ApplicationServices.Core;

namespace TrainCAD
{
    public class UCPersonal : UserControl
    {
        /// <summary>
        /// Usuario activo
        /// </summary>
        private static string usuario;
        /// <summary>
        /// Public and static, so other code can set it to ask for a reload; the timer picks it up
        /// within 2 s. It starts true, so the grid loads on the first tick after the control is
        /// created.
        /// </summary>
        public static bool refresco = true;
        private System.Windows.Forms.Panel pPersonalDatos;
        private System.Windows.Forms.GroupBox gBPersonalDatos;
        private System.Windows.Forms.Panel pPersonalHistorial;
        private System.Windows.Forms.GroupBox gBPersonalHistorial;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lPersonalDatosCorreo;
        private System.Windows.Forms.Label lPersonalDatosApellidos;
        private System.Windows.Forms.Label lPersonalDatosNombre;
        private System.Windows.Forms.Label lPersonalDatosUsuario;
        private System.Windows.Forms.GroupBox gBPersonalOpciones;
        private System.Windows.Forms.Button bPersonalOpcionesCerrar;
        private System.Windows.Forms.Button bPersonalOpcionesClave;
        private System.Windows.Forms.Button bPersonalOpcionesHistorial;
        private System.Windows.Forms.Timer tRefrescoHistorial;
        private System.Windows.Forms.DataGridView dGVHistorial;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private IContainer components = null;

        /// <summary>
        /// The id goes into a static field, so a later instance replaces it for every instance; the
        /// labels show the four values exactly as given.
        /// </summary>
        public UCPersonal(string user, string nombre,string apellidos, string correo)
        {
            InitializeComponent();

            usuario = user;

            lPersonalDatosUsuario.Text = user;
            lPersonalDatosNombre.Text = nombre;
            lPersonalDatosApellidos.Text = apellidos;
            lPersonalDatosCorreo.Text = correo;
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Opens the report page in the default browser, with the stored user id appended as the id
        /// query value.
        /// </summary>
        private void bPersonalOpcionesHistorial_Click(object sender, EventArgs e)
        {
            Process.Start("http://training.example/compcad/servicios/AdminCAD/historialAlumno.php?id=" + usuario);
        }

        private void UCPersonal_VisibleChanged(object sender, EventArgs e)
        {

        }

        private void tRefrescoHistorial_Tick(object sender, EventArgs e)
        {
            if (refresco)
            {
                // Cleared first, so a failure is told once, not at every tick; Refresh data or
                // the tab's activation asks again.
                refresco = false;
                // Refresh data does the request, and tells a failure.
                toolStripButton1_Click(sender, e);
            }

        }

        private void bPersonalOpcionesCerrar_Click(object sender, EventArgs e)
        {
            // Answering No leaves everything as it was.
            if (System.Windows.Forms.MessageBox.Show("Quieres cerrar la sesión?", "Confirmación", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                //Regenerar en cada plano
                int abiertos = 0;

                // With no drawing open there is nothing to regenerate.
                Core.Application.DocumentManager.MdiActiveDocument?.Editor.Regen();

                var acDocMgr = Core.Application.DocumentManager;
                foreach (Document doc in acDocMgr)
                {
                    // An idle drawing reports an empty string. Each busy drawing raises its own
                    // alert, so two busy drawings give two alerts and abiertos ends at 2.
                    if (doc.CommandInProgress != "")
                    {
                        abiertos++;
                        Core.Application.ShowAlertDialog("Debes cancelar primero el comando activo en " + Path.GetFileNameWithoutExtension(doc.Name));
                    }
                }

                // Any busy drawing stops the whole logout: the palette and every drawing are left
                // untouched.
                if (abiertos < 1)
                {
                    PluginEntry.MainPalette.Visible = false;

                    // Pages are removed from the highest index down so each index is still valid.
                    // Removing 0 first would shift the other two to indices 0 and 1, and Remove(2)
                    // would then have no page to remove.
                    PluginEntry.MainPalette.Remove(2);
                    PluginEntry.MainPalette.Remove(1);
                    PluginEntry.MainPalette.Remove(0);

                    // A copy is walked, as each drawing leaves the collection when it closes.
                    foreach (Document doc in acDocMgr.Cast<Document>().ToArray())
                    {
                        if (doc.IsReadOnly)
                        {
                            doc.CloseAndDiscard();
                        }
                        else
                        {
                            // DBMOD is read from the active document, so each drawing is made
                            // active before it is checked.
                            if (acDocMgr.MdiActiveDocument != doc)
                            {
                                acDocMgr.MdiActiveDocument = doc;
                            }

                            // DBMOD 0 means the drawing is unchanged, so it closes without saving;
                            // otherwise it is saved over its own file name.
                            if (Convert.ToInt32(Core.Application.GetSystemVariable("DBMOD")) == 0) doc.CloseAndDiscard();
                            else doc.CloseAndSave(doc.Name);
                        }
                    }

                    // Reached only after the close loop has gone through every drawing.
                    PluginEntry.estado = 0;
                }
                
                
            }

        }

        /// <summary>
        /// Posts the form body id=&lt;user&gt; to the summary endpoint. Json.NET reads the reply,
        /// an array of row objects, into a DataTable whose columns become the grid's columns. Any
        /// network or parse error goes to an alert, and the grid keeps its previous data.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            string url = "http://training.example/compcad/getSummary.php";
            string usuarioForm = "id=" + usuario;
            
            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                    string answerString = wc.UploadString(url, usuarioForm);
                    DataTable answerDt = (DataTable)JsonConvert.DeserializeObject(answerString, (typeof(DataTable)));

                    dGVHistorial.DataSource = answerDt;
                

                }
            }
            catch (System.Exception ex)
            {
                Core.Application.ShowAlertDialog("Error:\n" + ex.Message);
            }
        }

        private void bPersonalOpcionesClave_Click(object sender, EventArgs e)
        {
            // The dialog gets the same static user id. It is shown through AutoCAD's
            // ShowModalDialog, so it is modal to the AutoCAD window.
            FormCambioClave ventanaCambioClave = new FormCambioClave(usuario);
            Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(ventanaCambioClave);
        }

        /// <summary>
        /// Controla la destrucción de objetos
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components owns the refresh timer, so disposing it also stops the ticks.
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCPersonal));
            this.pPersonalDatos = new System.Windows.Forms.Panel();
            this.gBPersonalOpciones = new System.Windows.Forms.GroupBox();
            this.bPersonalOpcionesCerrar = new System.Windows.Forms.Button();
            this.bPersonalOpcionesClave = new System.Windows.Forms.Button();
            this.bPersonalOpcionesHistorial = new System.Windows.Forms.Button();
            this.gBPersonalDatos = new System.Windows.Forms.GroupBox();
            this.lPersonalDatosCorreo = new System.Windows.Forms.Label();
            this.lPersonalDatosApellidos = new System.Windows.Forms.Label();
            this.lPersonalDatosNombre = new System.Windows.Forms.Label();
            this.lPersonalDatosUsuario = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pPersonalHistorial = new System.Windows.Forms.Panel();
            this.gBPersonalHistorial = new System.Windows.Forms.GroupBox();
            this.tRefrescoHistorial = new System.Windows.Forms.Timer(this.components);
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.dGVHistorial = new System.Windows.Forms.DataGridView();
            this.pPersonalDatos.SuspendLayout();
            this.gBPersonalOpciones.SuspendLayout();
            this.gBPersonalDatos.SuspendLayout();
            this.pPersonalHistorial.SuspendLayout();
            this.gBPersonalHistorial.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGVHistorial)).BeginInit();
            this.SuspendLayout();
            // 
            // pPersonalDatos
            // 
            this.pPersonalDatos.Controls.Add(this.gBPersonalOpciones);
            this.pPersonalDatos.Controls.Add(this.gBPersonalDatos);
            this.pPersonalDatos.Dock = System.Windows.Forms.DockStyle.Top;
            this.pPersonalDatos.Location = new System.Drawing.Point(0, 0);
            this.pPersonalDatos.Margin = new System.Windows.Forms.Padding(4);
            this.pPersonalDatos.Name = "pPersonalDatos";
            this.pPersonalDatos.Padding = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.pPersonalDatos.Size = new System.Drawing.Size(667, 142);
            this.pPersonalDatos.TabIndex = 0;
            // 
            // gBPersonalOpciones
            // 
            this.gBPersonalOpciones.Controls.Add(this.bPersonalOpcionesCerrar);
            this.gBPersonalOpciones.Controls.Add(this.bPersonalOpcionesClave);
            this.gBPersonalOpciones.Controls.Add(this.bPersonalOpcionesHistorial);
            this.gBPersonalOpciones.Dock = System.Windows.Forms.DockStyle.Right;
            this.gBPersonalOpciones.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gBPersonalOpciones.ForeColor = System.Drawing.SystemColors.Highlight;
            this.gBPersonalOpciones.Location = new System.Drawing.Point(485, 6);
            this.gBPersonalOpciones.Margin = new System.Windows.Forms.Padding(4);
            this.gBPersonalOpciones.Name = "gBPersonalOpciones";
            this.gBPersonalOpciones.Padding = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.gBPersonalOpciones.Size = new System.Drawing.Size(175, 130);
            this.gBPersonalOpciones.TabIndex = 1;
            this.gBPersonalOpciones.TabStop = false;
            this.gBPersonalOpciones.Text = "Tools";
            // 
            // bPersonalOpcionesCerrar
            // 
            this.bPersonalOpcionesCerrar.Dock = System.Windows.Forms.DockStyle.Top;
            this.bPersonalOpcionesCerrar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bPersonalOpcionesCerrar.Location = new System.Drawing.Point(8, 86);
            this.bPersonalOpcionesCerrar.Margin = new System.Windows.Forms.Padding(4);
            this.bPersonalOpcionesCerrar.Name = "bPersonalOpcionesCerrar";
            this.bPersonalOpcionesCerrar.Size = new System.Drawing.Size(159, 31);
            this.bPersonalOpcionesCerrar.TabIndex = 2;
            this.bPersonalOpcionesCerrar.Text = "Logout";
            this.bPersonalOpcionesCerrar.UseVisualStyleBackColor = true;
            this.bPersonalOpcionesCerrar.Click += new System.EventHandler(this.bPersonalOpcionesCerrar_Click);
            // 
            // bPersonalOpcionesClave
            // 
            this.bPersonalOpcionesClave.Dock = System.Windows.Forms.DockStyle.Top;
            this.bPersonalOpcionesClave.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bPersonalOpcionesClave.Location = new System.Drawing.Point(8, 55);
            this.bPersonalOpcionesClave.Margin = new System.Windows.Forms.Padding(27, 4, 4, 4);
            this.bPersonalOpcionesClave.Name = "bPersonalOpcionesClave";
            this.bPersonalOpcionesClave.Size = new System.Drawing.Size(159, 31);
            this.bPersonalOpcionesClave.TabIndex = 1;
            this.bPersonalOpcionesClave.Text = "Change password";
            this.bPersonalOpcionesClave.UseVisualStyleBackColor = true;
            this.bPersonalOpcionesClave.Click += new System.EventHandler(this.bPersonalOpcionesClave_Click);
            // 
            // bPersonalOpcionesHistorial
            // 
            this.bPersonalOpcionesHistorial.Dock = System.Windows.Forms.DockStyle.Top;
            this.bPersonalOpcionesHistorial.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bPersonalOpcionesHistorial.Location = new System.Drawing.Point(8, 24);
            this.bPersonalOpcionesHistorial.Margin = new System.Windows.Forms.Padding(4);
            this.bPersonalOpcionesHistorial.Name = "bPersonalOpcionesHistorial";
            this.bPersonalOpcionesHistorial.Size = new System.Drawing.Size(159, 31);
            this.bPersonalOpcionesHistorial.TabIndex = 0;
            this.bPersonalOpcionesHistorial.Text = "Personal report";
            this.bPersonalOpcionesHistorial.UseVisualStyleBackColor = true;
            this.bPersonalOpcionesHistorial.Click += new System.EventHandler(this.bPersonalOpcionesHistorial_Click);
            // 
            // gBPersonalDatos
            // 
            this.gBPersonalDatos.Controls.Add(this.lPersonalDatosCorreo);
            this.gBPersonalDatos.Controls.Add(this.lPersonalDatosApellidos);
            this.gBPersonalDatos.Controls.Add(this.lPersonalDatosNombre);
            this.gBPersonalDatos.Controls.Add(this.lPersonalDatosUsuario);
            this.gBPersonalDatos.Controls.Add(this.label4);
            this.gBPersonalDatos.Controls.Add(this.label3);
            this.gBPersonalDatos.Controls.Add(this.label2);
            this.gBPersonalDatos.Controls.Add(this.label1);
            this.gBPersonalDatos.Dock = System.Windows.Forms.DockStyle.Left;
            this.gBPersonalDatos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gBPersonalDatos.ForeColor = System.Drawing.SystemColors.Highlight;
            this.gBPersonalDatos.Location = new System.Drawing.Point(7, 6);
            this.gBPersonalDatos.Margin = new System.Windows.Forms.Padding(4);
            this.gBPersonalDatos.Name = "gBPersonalDatos";
            this.gBPersonalDatos.Padding = new System.Windows.Forms.Padding(4);
            this.gBPersonalDatos.Size = new System.Drawing.Size(383, 130);
            this.gBPersonalDatos.TabIndex = 0;
            this.gBPersonalDatos.TabStop = false;
            this.gBPersonalDatos.Text = "Profile";
            // 
            // lPersonalDatosCorreo
            // 
            this.lPersonalDatosCorreo.AutoSize = true;
            this.lPersonalDatosCorreo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lPersonalDatosCorreo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lPersonalDatosCorreo.Location = new System.Drawing.Point(104, 98);
            this.lPersonalDatosCorreo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lPersonalDatosCorreo.Name = "lPersonalDatosCorreo";
            this.lPersonalDatosCorreo.Size = new System.Drawing.Size(58, 17);
            this.lPersonalDatosCorreo.TabIndex = 7;
            this.lPersonalDatosCorreo.Text = "Usuario:";
            // 
            // lPersonalDatosApellidos
            // 
            this.lPersonalDatosApellidos.AutoSize = true;
            this.lPersonalDatosApellidos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lPersonalDatosApellidos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lPersonalDatosApellidos.Location = new System.Drawing.Point(104, 74);
            this.lPersonalDatosApellidos.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lPersonalDatosApellidos.Name = "lPersonalDatosApellidos";
            this.lPersonalDatosApellidos.Size = new System.Drawing.Size(58, 17);
            this.lPersonalDatosApellidos.TabIndex = 6;
            this.lPersonalDatosApellidos.Text = "Usuario:";
            // 
            // lPersonalDatosNombre
            // 
            this.lPersonalDatosNombre.AutoSize = true;
            this.lPersonalDatosNombre.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lPersonalDatosNombre.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lPersonalDatosNombre.Location = new System.Drawing.Point(104, 49);
            this.lPersonalDatosNombre.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lPersonalDatosNombre.Name = "lPersonalDatosNombre";
            this.lPersonalDatosNombre.Size = new System.Drawing.Size(58, 17);
            this.lPersonalDatosNombre.TabIndex = 5;
            this.lPersonalDatosNombre.Text = "Usuario:";
            // 
            // lPersonalDatosUsuario
            // 
            this.lPersonalDatosUsuario.AutoSize = true;
            this.lPersonalDatosUsuario.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lPersonalDatosUsuario.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lPersonalDatosUsuario.Location = new System.Drawing.Point(104, 25);
            this.lPersonalDatosUsuario.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lPersonalDatosUsuario.Name = "lPersonalDatosUsuario";
            this.lPersonalDatosUsuario.Size = new System.Drawing.Size(58, 17);
            this.lPersonalDatosUsuario.TabIndex = 4;
            this.lPersonalDatosUsuario.Text = "Usuario:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(21, 98);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(54, 17);
            this.label4.TabIndex = 3;
            this.label4.Text = "e-mail:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(21, 74);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 17);
            this.label3.TabIndex = 2;
            this.label3.Text = "Surname:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(21, 49);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 17);
            this.label2.TabIndex = 1;
            this.label2.Text = "Name:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(21, 25);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Identifier:";
            // 
            // pPersonalHistorial
            // 
            this.pPersonalHistorial.Controls.Add(this.gBPersonalHistorial);
            this.pPersonalHistorial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pPersonalHistorial.Location = new System.Drawing.Point(0, 142);
            this.pPersonalHistorial.Margin = new System.Windows.Forms.Padding(4);
            this.pPersonalHistorial.Name = "pPersonalHistorial";
            this.pPersonalHistorial.Padding = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.pPersonalHistorial.Size = new System.Drawing.Size(667, 354);
            this.pPersonalHistorial.TabIndex = 2;
            // 
            // gBPersonalHistorial
            // 
            this.gBPersonalHistorial.Controls.Add(this.dGVHistorial);
            this.gBPersonalHistorial.Controls.Add(this.toolStrip1);
            this.gBPersonalHistorial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gBPersonalHistorial.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gBPersonalHistorial.ForeColor = System.Drawing.SystemColors.Highlight;
            this.gBPersonalHistorial.Location = new System.Drawing.Point(7, 6);
            this.gBPersonalHistorial.Margin = new System.Windows.Forms.Padding(4);
            this.gBPersonalHistorial.Name = "gBPersonalHistorial";
            this.gBPersonalHistorial.Padding = new System.Windows.Forms.Padding(9);
            this.gBPersonalHistorial.Size = new System.Drawing.Size(653, 342);
            this.gBPersonalHistorial.TabIndex = 0;
            this.gBPersonalHistorial.TabStop = false;
            this.gBPersonalHistorial.Text = "Activity";
            // 
            // tRefrescoHistorial
            // 
            this.tRefrescoHistorial.Enabled = true;
            this.tRefrescoHistorial.Interval = 2000;
            this.tRefrescoHistorial.Tick += new System.EventHandler(this.tRefrescoHistorial_Tick);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(96, 24);
            this.toolStripButton1.Text = "Refresh data";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.toolStripButton1});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(9, 26);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(635, 27);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // dGVHistorial
            // 
            this.dGVHistorial.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGVHistorial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGVHistorial.Location = new System.Drawing.Point(9, 53);
            this.dGVHistorial.Margin = new System.Windows.Forms.Padding(4);
            this.dGVHistorial.Name = "dGVHistorial";
            this.dGVHistorial.ReadOnly = true;
            this.dGVHistorial.RowHeadersWidth = 51;
            this.dGVHistorial.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dGVHistorial.Size = new System.Drawing.Size(635, 280);
            this.dGVHistorial.TabIndex = 2;
            // 
            // UCPersonal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pPersonalHistorial);
            this.Controls.Add(this.pPersonalDatos);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "UCPersonal";
            this.Size = new System.Drawing.Size(667, 496);
            this.VisibleChanged += new System.EventHandler(this.UCPersonal_VisibleChanged);
            this.pPersonalDatos.ResumeLayout(false);
            this.gBPersonalOpciones.ResumeLayout(false);
            this.gBPersonalDatos.ResumeLayout(false);
            this.gBPersonalDatos.PerformLayout();
            this.pPersonalHistorial.ResumeLayout(false);
            this.gBPersonalHistorial.ResumeLayout(false);
            this.gBPersonalHistorial.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGVHistorial)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
