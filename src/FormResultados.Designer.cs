namespace TrainCAD
{
    partial class FormResultados
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private static string id;
        private static int materia;
        private static string nombremateria;
        private static int numEjer;
        private static double tiempo;
        private static double notaAlumno;
        private static double nombrefichero;

        private static System.Windows.Forms.ComboBox combo;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormResultados));
            this.pBCabecera = new System.Windows.Forms.PictureBox();
            this.pBordeSuperior = new System.Windows.Forms.Panel();
            this.pBotonera = new System.Windows.Forms.Panel();
            this.bSalir = new System.Windows.Forms.Button();
            this.bReintentar = new System.Windows.Forms.Button();
            this.pBordeInferior = new System.Windows.Forms.Panel();
            this.pResultado = new System.Windows.Forms.Panel();
            this.lResultado = new System.Windows.Forms.Label();
            this.pBordeIntermedioSuperior = new System.Windows.Forms.Panel();
            this.pComentarios = new System.Windows.Forms.Panel();
            this.pBordeIntermedioInferior = new System.Windows.Forms.Panel();
            this.pNota = new System.Windows.Forms.Panel();
            this.gBResumen = new System.Windows.Forms.GroupBox();
            this.lnumFaltas = new System.Windows.Forms.Label();
            this.lnumErrores = new System.Windows.Forms.Label();
            this.lnumAciertos = new System.Windows.Forms.Label();
            this.lFaltas = new System.Windows.Forms.Label();
            this.lErrores = new System.Windows.Forms.Label();
            this.lAciertos = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.gBNota = new System.Windows.Forms.GroupBox();
            this.lNota = new System.Windows.Forms.Label();
            this.lComentarios = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pBCabecera)).BeginInit();
            this.pBotonera.SuspendLayout();
            this.pResultado.SuspendLayout();
            this.pComentarios.SuspendLayout();
            this.pNota.SuspendLayout();
            this.gBResumen.SuspendLayout();
            this.gBNota.SuspendLayout();
            this.SuspendLayout();
            // 
            // pBCabecera
            // 
            this.pBCabecera.Dock = System.Windows.Forms.DockStyle.Top;
            this.pBCabecera.Image = ((System.Drawing.Image)(resources.GetObject("pBCabecera.Image")));
            this.pBCabecera.Location = new System.Drawing.Point(0, 0);
            this.pBCabecera.Margin = new System.Windows.Forms.Padding(4);
            this.pBCabecera.Name = "pBCabecera";
            this.pBCabecera.Size = new System.Drawing.Size(512, 37);
            this.pBCabecera.TabIndex = 0;
            this.pBCabecera.TabStop = false;
            // 
            // pBordeSuperior
            // 
            this.pBordeSuperior.BackColor = System.Drawing.Color.Black;
            this.pBordeSuperior.Dock = System.Windows.Forms.DockStyle.Top;
            this.pBordeSuperior.Location = new System.Drawing.Point(0, 37);
            this.pBordeSuperior.Margin = new System.Windows.Forms.Padding(4);
            this.pBordeSuperior.Name = "pBordeSuperior";
            this.pBordeSuperior.Size = new System.Drawing.Size(512, 2);
            this.pBordeSuperior.TabIndex = 1;
            // 
            // pBotonera
            // 
            this.pBotonera.Controls.Add(this.bSalir);
            this.pBotonera.Controls.Add(this.bReintentar);
            this.pBotonera.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pBotonera.Location = new System.Drawing.Point(0, 301);
            this.pBotonera.Margin = new System.Windows.Forms.Padding(4);
            this.pBotonera.Name = "pBotonera";
            this.pBotonera.Padding = new System.Windows.Forms.Padding(113, 12, 113, 12);
            this.pBotonera.Size = new System.Drawing.Size(512, 62);
            this.pBotonera.TabIndex = 2;
            // 
            // bSalir
            // 
            this.bSalir.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bSalir.Dock = System.Windows.Forms.DockStyle.Right;
            this.bSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bSalir.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bSalir.ForeColor = System.Drawing.Color.White;
            this.bSalir.Location = new System.Drawing.Point(299, 12);
            this.bSalir.Margin = new System.Windows.Forms.Padding(4);
            this.bSalir.Name = "bSalir";
            this.bSalir.Size = new System.Drawing.Size(100, 38);
            this.bSalir.TabIndex = 1;
            this.bSalir.Text = "EXIT";
            this.bSalir.UseVisualStyleBackColor = true;
            this.bSalir.Click += new System.EventHandler(this.bSalir_Click);
            // 
            // bReintentar
            // 
            this.bReintentar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bReintentar.Dock = System.Windows.Forms.DockStyle.Left;
            this.bReintentar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bReintentar.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bReintentar.ForeColor = System.Drawing.Color.White;
            this.bReintentar.Location = new System.Drawing.Point(113, 12);
            this.bReintentar.Margin = new System.Windows.Forms.Padding(4);
            this.bReintentar.Name = "bReintentar";
            this.bReintentar.Size = new System.Drawing.Size(153, 38);
            this.bReintentar.TabIndex = 0;
            this.bReintentar.Text = "MEJORAR NOTA";
            this.bReintentar.UseVisualStyleBackColor = true;
            this.bReintentar.Click += new System.EventHandler(this.bReintentar_Click);
            // 
            // pBordeInferior
            // 
            this.pBordeInferior.BackColor = System.Drawing.Color.Black;
            this.pBordeInferior.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pBordeInferior.Location = new System.Drawing.Point(0, 299);
            this.pBordeInferior.Margin = new System.Windows.Forms.Padding(4);
            this.pBordeInferior.Name = "pBordeInferior";
            this.pBordeInferior.Size = new System.Drawing.Size(512, 2);
            this.pBordeInferior.TabIndex = 3;
            // 
            // pResultado
            // 
            this.pResultado.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.pResultado.Controls.Add(this.lResultado);
            this.pResultado.Dock = System.Windows.Forms.DockStyle.Top;
            this.pResultado.Location = new System.Drawing.Point(0, 39);
            this.pResultado.Margin = new System.Windows.Forms.Padding(4);
            this.pResultado.Name = "pResultado";
            this.pResultado.Padding = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.pResultado.Size = new System.Drawing.Size(512, 37);
            this.pResultado.TabIndex = 4;
            // 
            // lResultado
            // 
            this.lResultado.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lResultado.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lResultado.Location = new System.Drawing.Point(7, 6);
            this.lResultado.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lResultado.Name = "lResultado";
            this.lResultado.Size = new System.Drawing.Size(498, 25);
            this.lResultado.TabIndex = 0;
            this.lResultado.Text = "¡FELICIDADES! Has superado el ejercicio.";
            this.lResultado.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pBordeIntermedioSuperior
            // 
            this.pBordeIntermedioSuperior.BackColor = System.Drawing.Color.Black;
            this.pBordeIntermedioSuperior.Dock = System.Windows.Forms.DockStyle.Top;
            this.pBordeIntermedioSuperior.Location = new System.Drawing.Point(0, 76);
            this.pBordeIntermedioSuperior.Margin = new System.Windows.Forms.Padding(4);
            this.pBordeIntermedioSuperior.Name = "pBordeIntermedioSuperior";
            this.pBordeIntermedioSuperior.Size = new System.Drawing.Size(512, 1);
            this.pBordeIntermedioSuperior.TabIndex = 5;
            // 
            // pComentarios
            // 
            this.pComentarios.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(255)))), ((int)(((byte)(231)))));
            this.pComentarios.Controls.Add(this.lComentarios);
            this.pComentarios.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pComentarios.Location = new System.Drawing.Point(0, 231);
            this.pComentarios.Margin = new System.Windows.Forms.Padding(4);
            this.pComentarios.Name = "pComentarios";
            this.pComentarios.Padding = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.pComentarios.Size = new System.Drawing.Size(512, 68);
            this.pComentarios.TabIndex = 6;
            // 
            // pBordeIntermedioInferior
            // 
            this.pBordeIntermedioInferior.BackColor = System.Drawing.Color.Black;
            this.pBordeIntermedioInferior.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pBordeIntermedioInferior.Location = new System.Drawing.Point(0, 230);
            this.pBordeIntermedioInferior.Margin = new System.Windows.Forms.Padding(4);
            this.pBordeIntermedioInferior.Name = "pBordeIntermedioInferior";
            this.pBordeIntermedioInferior.Size = new System.Drawing.Size(512, 1);
            this.pBordeIntermedioInferior.TabIndex = 7;
            // 
            // pNota
            // 
            this.pNota.BackColor = System.Drawing.Color.White;
            this.pNota.Controls.Add(this.gBResumen);
            this.pNota.Controls.Add(this.panel2);
            this.pNota.Controls.Add(this.gBNota);
            this.pNota.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pNota.Location = new System.Drawing.Point(0, 77);
            this.pNota.Margin = new System.Windows.Forms.Padding(4);
            this.pNota.Name = "pNota";
            this.pNota.Padding = new System.Windows.Forms.Padding(13, 12, 13, 12);
            this.pNota.Size = new System.Drawing.Size(512, 153);
            this.pNota.TabIndex = 8;
            // 
            // gBResumen
            // 
            this.gBResumen.Controls.Add(this.lnumFaltas);
            this.gBResumen.Controls.Add(this.lnumErrores);
            this.gBResumen.Controls.Add(this.lnumAciertos);
            this.gBResumen.Controls.Add(this.lFaltas);
            this.gBResumen.Controls.Add(this.lErrores);
            this.gBResumen.Controls.Add(this.lAciertos);
            this.gBResumen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gBResumen.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gBResumen.ForeColor = System.Drawing.Color.Blue;
            this.gBResumen.Location = new System.Drawing.Point(145, 12);
            this.gBResumen.Margin = new System.Windows.Forms.Padding(4);
            this.gBResumen.Name = "gBResumen";
            this.gBResumen.Padding = new System.Windows.Forms.Padding(4);
            this.gBResumen.Size = new System.Drawing.Size(354, 129);
            this.gBResumen.TabIndex = 2;
            this.gBResumen.TabStop = false;
            this.gBResumen.Text = "Summary";
            // 
            // lnumFaltas
            // 
            this.lnumFaltas.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnumFaltas.ForeColor = System.Drawing.Color.Chocolate;
            this.lnumFaltas.Location = new System.Drawing.Point(287, 76);
            this.lnumFaltas.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lnumFaltas.Name = "lnumFaltas";
            this.lnumFaltas.Size = new System.Drawing.Size(53, 16);
            this.lnumFaltas.TabIndex = 5;
            this.lnumFaltas.Text = "XXX";
            this.lnumFaltas.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lnumErrores
            // 
            this.lnumErrores.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnumErrores.ForeColor = System.Drawing.Color.Red;
            this.lnumErrores.Location = new System.Drawing.Point(287, 52);
            this.lnumErrores.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lnumErrores.Name = "lnumErrores";
            this.lnumErrores.Size = new System.Drawing.Size(53, 16);
            this.lnumErrores.TabIndex = 4;
            this.lnumErrores.Text = "XXX";
            this.lnumErrores.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lnumAciertos
            // 
            this.lnumAciertos.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnumAciertos.ForeColor = System.Drawing.Color.Green;
            this.lnumAciertos.Location = new System.Drawing.Point(287, 27);
            this.lnumAciertos.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lnumAciertos.Name = "lnumAciertos";
            this.lnumAciertos.Size = new System.Drawing.Size(53, 16);
            this.lnumAciertos.TabIndex = 3;
            this.lnumAciertos.Text = "XXX";
            this.lnumAciertos.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lFaltas
            // 
            this.lFaltas.AutoSize = true;
            this.lFaltas.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lFaltas.ForeColor = System.Drawing.Color.Chocolate;
            this.lFaltas.Location = new System.Drawing.Point(28, 76);
            this.lFaltas.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lFaltas.Name = "lFaltas";
            this.lFaltas.Size = new System.Drawing.Size(104, 18);
            this.lFaltas.TabIndex = 2;
            this.lFaltas.Text = "Missing entities";
            // 
            // lErrores
            // 
            this.lErrores.AutoSize = true;
            this.lErrores.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lErrores.ForeColor = System.Drawing.Color.Red;
            this.lErrores.Location = new System.Drawing.Point(28, 52);
            this.lErrores.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lErrores.Name = "lErrores";
            this.lErrores.Size = new System.Drawing.Size(145, 18);
            this.lErrores.TabIndex = 1;
            this.lErrores.Text = "Wrong entities (RED)";
            // 
            // lAciertos
            // 
            this.lAciertos.AutoSize = true;
            this.lAciertos.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lAciertos.ForeColor = System.Drawing.Color.Green;
            this.lAciertos.Location = new System.Drawing.Point(28, 27);
            this.lAciertos.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lAciertos.Name = "lAciertos";
            this.lAciertos.Size = new System.Drawing.Size(167, 18);
            this.lAciertos.TabIndex = 0;
            this.lAciertos.Text = "Correct Entities (GREEN)";
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(129, 12);
            this.panel2.Margin = new System.Windows.Forms.Padding(4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(16, 129);
            this.panel2.TabIndex = 1;
            // 
            // gBNota
            // 
            this.gBNota.Controls.Add(this.lNota);
            this.gBNota.Dock = System.Windows.Forms.DockStyle.Left;
            this.gBNota.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gBNota.Location = new System.Drawing.Point(13, 12);
            this.gBNota.Margin = new System.Windows.Forms.Padding(4);
            this.gBNota.Name = "gBNota";
            this.gBNota.Padding = new System.Windows.Forms.Padding(13, 12, 13, 12);
            this.gBNota.Size = new System.Drawing.Size(116, 129);
            this.gBNota.TabIndex = 0;
            this.gBNota.TabStop = false;
            this.gBNota.Text = "SCORE";
            // 
            // lNota
            // 
            this.lNota.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lNota.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lNota.ForeColor = System.Drawing.Color.Green;
            this.lNota.Location = new System.Drawing.Point(13, 31);
            this.lNota.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lNota.Name = "lNota";
            this.lNota.Size = new System.Drawing.Size(90, 86);
            this.lNota.TabIndex = 0;
            this.lNota.Text = "-99.9";
            this.lNota.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lComentarios
            // 
            this.lComentarios.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lComentarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lComentarios.Location = new System.Drawing.Point(7, 6);
            this.lComentarios.Name = "lComentarios";
            this.lComentarios.ReadOnly = true;
            this.lComentarios.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.lComentarios.Size = new System.Drawing.Size(498, 56);
            this.lComentarios.TabIndex = 0;
            this.lComentarios.Text = "";
            // 
            // FormResultados
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(101)))), ((int)(((byte)(156)))));
            this.ClientSize = new System.Drawing.Size(512, 363);
            this.ControlBox = false;
            this.Controls.Add(this.pNota);
            this.Controls.Add(this.pBordeIntermedioInferior);
            this.Controls.Add(this.pComentarios);
            this.Controls.Add(this.pBordeIntermedioSuperior);
            this.Controls.Add(this.pResultado);
            this.Controls.Add(this.pBordeInferior);
            this.Controls.Add(this.pBotonera);
            this.Controls.Add(this.pBordeSuperior);
            this.Controls.Add(this.pBCabecera);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FormResultados";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RESULTS";
            ((System.ComponentModel.ISupportInitialize)(this.pBCabecera)).EndInit();
            this.pBotonera.ResumeLayout(false);
            this.pResultado.ResumeLayout(false);
            this.pComentarios.ResumeLayout(false);
            this.pNota.ResumeLayout(false);
            this.gBResumen.ResumeLayout(false);
            this.gBResumen.PerformLayout();
            this.gBNota.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pBCabecera;
        private System.Windows.Forms.Panel pBordeSuperior;
        private System.Windows.Forms.Panel pBotonera;
        private System.Windows.Forms.Panel pBordeInferior;
        private System.Windows.Forms.Panel pResultado;
        private System.Windows.Forms.Panel pBordeIntermedioSuperior;
        private System.Windows.Forms.Panel pComentarios;
        private System.Windows.Forms.Button bSalir;
        private System.Windows.Forms.Button bReintentar;
        private System.Windows.Forms.Label lResultado;
        private System.Windows.Forms.Panel pBordeIntermedioInferior;
        private System.Windows.Forms.Panel pNota;
        private System.Windows.Forms.GroupBox gBResumen;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox gBNota;
        private System.Windows.Forms.Label lNota;
        private System.Windows.Forms.Label lnumFaltas;
        private System.Windows.Forms.Label lnumErrores;
        private System.Windows.Forms.Label lnumAciertos;
        private System.Windows.Forms.Label lFaltas;
        private System.Windows.Forms.Label lErrores;
        private System.Windows.Forms.Label lAciertos;
        private System.Windows.Forms.RichTextBox lComentarios;
    }
}
