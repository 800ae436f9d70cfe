/*
 * Login dialog for the AutoCAD plugin. It collects a user name and a masked password in two text
 * boxes, and the Enter button hands both texts to PluginEntry.inicioSesionTrainCAD. Cancel closes
 * the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;

namespace TrainCAD
{
    public class FormLogin : Form

    {
        public FormLogin()
        {
            // Must run before anything else touches the controls, since it creates them and wires
            // the button handlers.
            this.InitializeComponent();
            this.usuario = "";
            this.clave = "";
        }

        private void bAcceso_Click(object sender, EventArgs e)
        {
            // Texts are passed as typed, empty strings included. This handler does not close the
            // form itself.
            PluginEntry.inicioSesionTrainCAD(this.tBUsuario.Text, this.tBClave.Text);
        }

        private void bCancelar_Click(object sender, EventArgs e)
        {
            // bCancelar also carries DialogResult.Cancel, so under ShowDialog a click ends the
            // dialog even apart from this call.
            this.Close();
        }

        public string usuario { get; set; }

        public string clave { get; set; }

        protected override void Dispose(bool disposing)
        {
            // components is initialised to null, so the check prevents a null dereference when no
            // container was created.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLogin));
            this.PFondo = new System.Windows.Forms.Panel();
            this.PDatosAcceso = new System.Windows.Forms.Panel();
            this.bCancelar = new System.Windows.Forms.Button();
            this.lClave = new System.Windows.Forms.Label();
            this.bAcceso = new System.Windows.Forms.Button();
            this.tBClave = new System.Windows.Forms.TextBox();
            this.tBUsuario = new System.Windows.Forms.TextBox();
            this.lUsuario = new System.Windows.Forms.Label();
            this.PBordeInf1 = new System.Windows.Forms.Panel();
            this.lcopyright = new System.Windows.Forms.Label();
            this.PBordeInf2 = new System.Windows.Forms.Panel();
            this.PBordeSup2 = new System.Windows.Forms.Panel();
            this.PBLogo = new System.Windows.Forms.PictureBox();
            this.PBordeSup1 = new System.Windows.Forms.Panel();
            this.PFondo.SuspendLayout();
            this.PDatosAcceso.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBLogo)).BeginInit();
            base.SuspendLayout();
            this.PFondo.BackColor = System.Drawing.Color.White;
            this.PFondo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PFondo.Controls.Add(this.PDatosAcceso);
            this.PFondo.Controls.Add(this.PBordeInf1);
            this.PFondo.Controls.Add(this.lcopyright);
            this.PFondo.Controls.Add(this.PBordeInf2);
            this.PFondo.Controls.Add(this.PBordeSup2);
            this.PFondo.Controls.Add(this.PBLogo);
            this.PFondo.Controls.Add(this.PBordeSup1);
            this.PFondo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PFondo.Location = new System.Drawing.Point(0, 0);
            this.PFondo.Margin = new System.Windows.Forms.Padding(0);
            this.PFondo.Name = "PFondo";
            this.PFondo.Size = new System.Drawing.Size(312, 163);
            this.PFondo.TabIndex = 0;
            this.PDatosAcceso.BackColor = System.Drawing.Color.White;
            this.PDatosAcceso.Controls.Add(this.bCancelar);
            this.PDatosAcceso.Controls.Add(this.lClave);
            this.PDatosAcceso.Controls.Add(this.bAcceso);
            this.PDatosAcceso.Controls.Add(this.tBClave);
            this.PDatosAcceso.Controls.Add(this.tBUsuario);
            this.PDatosAcceso.Controls.Add(this.lUsuario);
            this.PDatosAcceso.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PDatosAcceso.Location = new System.Drawing.Point(0, 32);
            this.PDatosAcceso.Name = "PDatosAcceso";
            this.PDatosAcceso.Size = new System.Drawing.Size(310, 109);
            this.PDatosAcceso.TabIndex = 12;
            this.bCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancelar.Font = new System.Drawing.Font("Calibri", 10.2f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.bCancelar.ForeColor = System.Drawing.Color.Tomato;
            this.bCancelar.Location = new System.Drawing.Point(142, 68);
            this.bCancelar.Name = "bCancelar";
            this.bCancelar.Size = new System.Drawing.Size(75, 30);
            this.bCancelar.TabIndex = 12;
            this.bCancelar.Text = "Cancel";
            this.bCancelar.UseVisualStyleBackColor = true;
            this.bCancelar.Click += new System.EventHandler(this.bCancelar_Click);
            this.lClave.AutoSize = true;
            this.lClave.Font = new System.Drawing.Font("Calibri", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lClave.Location = new System.Drawing.Point(12, 41);
            this.lClave.Name = "lClave";
            this.lClave.Size = new System.Drawing.Size(97, 24);
            this.lClave.TabIndex = 11;
            this.lClave.Text = "Password:";
            this.bAcceso.Font = new System.Drawing.Font("Calibri", 10.2f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.bAcceso.Location = new System.Drawing.Point(222, 68);
            this.bAcceso.Name = "bAcceso";
            this.bAcceso.Size = new System.Drawing.Size(75, 30);
            this.bAcceso.TabIndex = 10;
            this.bAcceso.Text = "Enter";
            this.bAcceso.UseVisualStyleBackColor = true;
            this.bAcceso.Click += new System.EventHandler(this.bAcceso_Click);
            this.tBClave.Font = new System.Drawing.Font("Calibri", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tBClave.Location = new System.Drawing.Point(110, 41);
            this.tBClave.Name = "tBClave";
            this.tBClave.Size = new System.Drawing.Size(190, 24);
            this.tBClave.TabIndex = 9;
            this.tBClave.UseSystemPasswordChar = true;
            this.tBUsuario.Font = new System.Drawing.Font("Calibri", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tBUsuario.Location = new System.Drawing.Point(110, 11);
            this.tBUsuario.Name = "tBUsuario";
            this.tBUsuario.Size = new System.Drawing.Size(190, 24);
            this.tBUsuario.TabIndex = 8;
            this.lUsuario.AutoSize = true;
            this.lUsuario.Font = new System.Drawing.Font("Calibri", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lUsuario.Location = new System.Drawing.Point(12, 11);
            this.lUsuario.Name = "lUsuario";
            this.lUsuario.Size = new System.Drawing.Size(54, 24);
            this.lUsuario.TabIndex = 7;
            this.lUsuario.Text = "User:";
            this.PBordeInf1.BackColor = System.Drawing.Color.Black;
            this.PBordeInf1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PBordeInf1.Location = new System.Drawing.Point(0, 141);
            this.PBordeInf1.Name = "PBordeInf1";
            this.PBordeInf1.Size = new System.Drawing.Size(310, 1);
            this.PBordeInf1.TabIndex = 11;
            this.lcopyright.BackColor = System.Drawing.Color.FromArgb(49, 101, 156);
            this.lcopyright.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lcopyright.Font = new System.Drawing.Font("Calibri", 8.25f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            this.lcopyright.ForeColor = System.Drawing.Color.White;
            this.lcopyright.Location = new System.Drawing.Point(0, 142);
            this.lcopyright.Name = "lcopyright";
            this.lcopyright.Size = new System.Drawing.Size(310, 18);
            this.lcopyright.TabIndex = 10;
            this.lcopyright.Text = "© 2020. Northfield Institute. Author: Jane Example";
            this.lcopyright.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PBordeInf2.BackColor = System.Drawing.Color.Black;
            this.PBordeInf2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PBordeInf2.Location = new System.Drawing.Point(0, 160);
            this.PBordeInf2.Name = "PBordeInf2";
            this.PBordeInf2.Size = new System.Drawing.Size(310, 1);
            this.PBordeInf2.TabIndex = 9;
            this.PBordeSup2.BackColor = System.Drawing.Color.Black;
            this.PBordeSup2.Dock = System.Windows.Forms.DockStyle.Top;
            this.PBordeSup2.Location = new System.Drawing.Point(0, 31);
            this.PBordeSup2.Name = "PBordeSup2";
            this.PBordeSup2.Size = new System.Drawing.Size(310, 1);
            this.PBordeSup2.TabIndex = 8;
            this.PBLogo.Dock = System.Windows.Forms.DockStyle.Top;
            this.PBLogo.Image = (System.Drawing.Image)resources.GetObject("PBLogo.Image");
            this.PBLogo.Location = new System.Drawing.Point(0, 1);
            this.PBLogo.Name = "PBLogo";
            this.PBLogo.Size = new System.Drawing.Size(310, 30);
            this.PBLogo.TabIndex = 7;
            this.PBLogo.TabStop = false;
            this.PBordeSup1.BackColor = System.Drawing.Color.Black;
            this.PBordeSup1.Dock = System.Windows.Forms.DockStyle.Top;
            this.PBordeSup1.Location = new System.Drawing.Point(0, 0);
            this.PBordeSup1.Name = "PBordeSup1";
            this.PBordeSup1.Size = new System.Drawing.Size(310, 1);
            this.PBordeSup1.TabIndex = 6;
            base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(312, 163);
            base.ControlBox = false;
            base.Controls.Add(this.PFondo);
            this.Font = new System.Drawing.Font("Calibri", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            base.Name = "FormLogin";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Access";
            this.PFondo.ResumeLayout(false);
            this.PDatosAcceso.ResumeLayout(false);
            this.PDatosAcceso.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBLogo)).EndInit();
            base.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel PFondo;

        private System.Windows.Forms.Panel PDatosAcceso;

        private System.Windows.Forms.Button bCancelar;

        private System.Windows.Forms.Label lClave;

        private System.Windows.Forms.Button bAcceso;

        private System.Windows.Forms.TextBox tBClave;

        private System.Windows.Forms.TextBox tBUsuario;

        private System.Windows.Forms.Label lUsuario;

        private System.Windows.Forms.Panel PBordeInf1;

        private System.Windows.Forms.Label lcopyright;

        private System.Windows.Forms.Panel PBordeInf2;

        private System.Windows.Forms.Panel PBordeSup2;

        private System.Windows.Forms.PictureBox PBLogo;

        private System.Windows.Forms.Panel PBordeSup1;

        private IContainer components = null;
    }
}
