/*
 * Borderless splash form that downloads the student's subjects and each subject's exercises as
 * soon as it is shown, then closes itself. The caller shows it modally and reads listaMaterias and
 * listaEjerciciosMaterias once the dialog returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Collections.Generic;
using AcadApp = Autodesk.AutoCAD.ApplicationServices;
using AcadDb = Autodesk.AutoCAD.DatabaseServices;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;


namespace TrainCAD
{
    public class FormCarga : System.Windows.Forms.Form
    {
        private Panel PBordeSup1;
        private PictureBox PBLogo;
        private Panel PBordeSup2;
        private Label lCargando;

        public string usuario { get; set; }                
        /// <summary>
        /// Kept in step with listaMaterias: entry i is the exercise array for subject i.
        /// </summary>
        public List<es.brivibex.drabeto1.MyArchivosEjer[]> listaEjerciciosMaterias { get; set; }
        public List<string> listaMaterias { get; set; }

        public static bool ValidateServerCertificate(object sender,X509Certificate certificate,X509Chain chain,SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }        

        private System.ComponentModel.IContainer components = null;

        public FormCarga(string ID)
        {
            this.InitializeComponent();
            usuario = ID;
        }

        /// <summary>
        /// The work runs in Shown rather than in the constructor, so the "Cargando datos..." label
        /// is painted first. The calls are synchronous and block the UI thread until they finish.
        /// </summary>
        private void FormCarga_Shown(object sender, EventArgs e)
        {
            ServicePointManager.ServerCertificateValidationCallback =
                        new RemoteCertificateValidationCallback(ValidateServerCertificate);
            

            es.brivibex.drabeto1.ConectaPHP3 servicio = new es.brivibex.drabeto1.ConectaPHP3();
            listaMaterias = new List<string>();
            listaEjerciciosMaterias = new List<es.brivibex.drabeto1.MyArchivosEjer[]>();
            // Subjects arrive as one semicolon-separated string. "A;B" gives two names; an empty
            // reply, or a trailing ';', adds no empty name.
            try
            {
                string materiasUsuario=servicio.listamaterias(usuario);
                string[] listmaterias = materiasUsuario.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string nombremateria in listmaterias)
                {
                    listaMaterias.Add(nombremateria);
                    es.brivibex.drabeto1.MyArchivosEjer[] ejerciciosmateria = servicio.DescargaMateria(nombremateria, usuario);                                                                
                    listaEjerciciosMaterias.Add(ejerciciosmateria);
                }               
            }
            catch (Exception ex)
            {
                // Abort tells inicioSesionTrainCAD that the data is missing.
                AcadApp.Core.Application.ShowAlertDialog("Error:\n" + ex.Message);
                DialogResult = DialogResult.Abort;
            }

            // Closing the form ends the modal loop in inicioSesionTrainCAD.
            Close();
        }     

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCarga));
            this.PBordeSup1 = new System.Windows.Forms.Panel();
            this.PBLogo = new System.Windows.Forms.PictureBox();
            this.PBordeSup2 = new System.Windows.Forms.Panel();
            this.lCargando = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.PBLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // PBordeSup1
            // 
            this.PBordeSup1.BackColor = System.Drawing.Color.Black;
            this.PBordeSup1.Dock = System.Windows.Forms.DockStyle.Top;
            this.PBordeSup1.Location = new System.Drawing.Point(0, 0);
            this.PBordeSup1.Name = "PBordeSup1";
            this.PBordeSup1.Size = new System.Drawing.Size(310, 1);
            this.PBordeSup1.TabIndex = 7;
            // 
            // PBLogo
            // 
            this.PBLogo.Dock = System.Windows.Forms.DockStyle.Top;
            this.PBLogo.Image = ((System.Drawing.Image)(resources.GetObject("PBLogo.Image")));
            this.PBLogo.Location = new System.Drawing.Point(0, 1);
            this.PBLogo.Name = "PBLogo";
            this.PBLogo.Size = new System.Drawing.Size(310, 30);
            this.PBLogo.TabIndex = 8;
            this.PBLogo.TabStop = false;
            // 
            // PBordeSup2
            // 
            this.PBordeSup2.BackColor = System.Drawing.Color.Black;
            this.PBordeSup2.Dock = System.Windows.Forms.DockStyle.Top;
            this.PBordeSup2.Location = new System.Drawing.Point(0, 31);
            this.PBordeSup2.Name = "PBordeSup2";
            this.PBordeSup2.Size = new System.Drawing.Size(310, 1);
            this.PBordeSup2.TabIndex = 9;
            // 
            // lCargando
            // 
            this.lCargando.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lCargando.ForeColor = System.Drawing.Color.Red;
            this.lCargando.Location = new System.Drawing.Point(0, 32);
            this.lCargando.Name = "lCargando";
            this.lCargando.Padding = new System.Windows.Forms.Padding(2);
            this.lCargando.Size = new System.Drawing.Size(310, 23);
            this.lCargando.TabIndex = 10;
            this.lCargando.Text = "Cargando datos...";
            // 
            // FormCarga
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(310, 55);
            this.ControlBox = false;
            this.Controls.Add(this.lCargando);
            this.Controls.Add(this.PBordeSup2);
            this.Controls.Add(this.PBLogo);
            this.Controls.Add(this.PBordeSup1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FormCarga";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "  Cargando información...";
            this.Shown += new System.EventHandler(this.FormCarga_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.PBLogo)).EndInit();
            this.ResumeLayout(false);

        }


    }
}
