/*
 * Dialog that changes the password of the user passed to the constructor. It first checks that the
 * new password matches its confirmation. It then posts the old password, the new password and the
 * user id as a form-encoded request, and reacts to the reply "-1" or "1".
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using AcadApp = Autodesk.AutoCAD.ApplicationServices;
using AcadDb = Autodesk.AutoCAD.DatabaseServices;


namespace TrainCAD
{
    public class FormCambioClave : System.Windows.Forms.Form
    {
        /// <summary>
        /// Static, so every instance shares it, and it holds the user of the most recently built
        /// form.
        /// </summary>
        private static string usuario;

        private Panel PBordeSup1;
        private PictureBox PBLogo;
        private Panel PBordeSup2;
        private Panel PDatosAcceso;
        private Button bCancelar;
        private Label lClave;
        private Button bAcceso;
        private TextBox tBnewpass;
        private TextBox tBoldpass;
        private Label lUsuario;
        private TextBox tBconfirmpass;
        private Label label1;
        private System.ComponentModel.IContainer components = null;

        public FormCambioClave(string us)
        {
            this.InitializeComponent();
            tBoldpass.Text = "";
            tBnewpass.Text = "";
            tBconfirmpass.Text = "";
            usuario = us;
        }

        private void lClave_Click(object sender, EventArgs e)
        {

        }

        private void bCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void bAcceso_Click(object sender, EventArgs e)
        {
            // Only equality is checked, so two empty boxes pass.
            if (tBnewpass.Text != tBconfirmpass.Text)
                AcadApp.Core.Application.ShowAlertDialog("La nueva clave no coincide en las dos casillas.");
            else
            {
                string uri;
                string data;

                uri = "https://cad-exercises.example/portal/changepass.php";
                // Each value is URL-encoded so that a '&' or '=' inside a password cannot split or
                // add fields.
                data = "op=" + WebUtility.UrlEncode(tBoldpass.Text) + "&np=" + WebUtility.UrlEncode(tBnewpass.Text) + "&id=" + WebUtility.UrlEncode(usuario);

                using (var client = new WebClient())
                {
                    client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";

                    // UploadString posts synchronously and blocks the UI. A network or HTTP error
                    // raises a WebException: its alert is shown and the form stays open.
                    string response;
                    try
                    {
                        response = client.UploadString(uri, data);
                    }
                    catch (WebException ex)
                    {
                        AcadApp.Core.Application.ShowAlertDialog("Error:\n" + ex.Message);
                        return;
                    }
                    // Any reply other than "-1" or "1" shows nothing and leaves the form open.
                    if (response == "-1")
                        AcadApp.Core.Application.ShowAlertDialog("La clave anterior no es correcta.");
                    else if (response == "1")
                    {
                        AcadApp.Core.Application.ShowAlertDialog("Clave actualizada.");
                        Close();
                    }
                }
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCambioClave));
            this.PBordeSup1 = new System.Windows.Forms.Panel();
            this.PBLogo = new System.Windows.Forms.PictureBox();
            this.PBordeSup2 = new System.Windows.Forms.Panel();
            this.PDatosAcceso = new System.Windows.Forms.Panel();
            this.bCancelar = new System.Windows.Forms.Button();
            this.lClave = new System.Windows.Forms.Label();
            this.bAcceso = new System.Windows.Forms.Button();
            this.tBnewpass = new System.Windows.Forms.TextBox();
            this.tBoldpass = new System.Windows.Forms.TextBox();
            this.lUsuario = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tBconfirmpass = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.PBLogo)).BeginInit();
            this.PDatosAcceso.SuspendLayout();
            this.SuspendLayout();
            // 
            // PBordeSup1
            // 
            this.PBordeSup1.BackColor = System.Drawing.Color.Black;
            this.PBordeSup1.Dock = System.Windows.Forms.DockStyle.Top;
            this.PBordeSup1.Location = new System.Drawing.Point(0, 0);
            this.PBordeSup1.Name = "PBordeSup1";
            this.PBordeSup1.Size = new System.Drawing.Size(309, 1);
            this.PBordeSup1.TabIndex = 7;
            // 
            // PBLogo
            // 
            this.PBLogo.Dock = System.Windows.Forms.DockStyle.Top;
            this.PBLogo.Image = ((System.Drawing.Image)(resources.GetObject("PBLogo.Image")));
            this.PBLogo.Location = new System.Drawing.Point(0, 1);
            this.PBLogo.Name = "PBLogo";
            this.PBLogo.Size = new System.Drawing.Size(309, 30);
            this.PBLogo.TabIndex = 8;
            this.PBLogo.TabStop = false;
            // 
            // PBordeSup2
            // 
            this.PBordeSup2.BackColor = System.Drawing.Color.Black;
            this.PBordeSup2.Dock = System.Windows.Forms.DockStyle.Top;
            this.PBordeSup2.Location = new System.Drawing.Point(0, 31);
            this.PBordeSup2.Name = "PBordeSup2";
            this.PBordeSup2.Size = new System.Drawing.Size(309, 1);
            this.PBordeSup2.TabIndex = 9;
            // 
            // PDatosAcceso
            // 
            this.PDatosAcceso.BackColor = System.Drawing.Color.White;
            this.PDatosAcceso.Controls.Add(this.tBconfirmpass);
            this.PDatosAcceso.Controls.Add(this.label1);
            this.PDatosAcceso.Controls.Add(this.bCancelar);
            this.PDatosAcceso.Controls.Add(this.lClave);
            this.PDatosAcceso.Controls.Add(this.bAcceso);
            this.PDatosAcceso.Controls.Add(this.tBnewpass);
            this.PDatosAcceso.Controls.Add(this.tBoldpass);
            this.PDatosAcceso.Controls.Add(this.lUsuario);
            this.PDatosAcceso.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PDatosAcceso.Location = new System.Drawing.Point(0, 32);
            this.PDatosAcceso.Name = "PDatosAcceso";
            this.PDatosAcceso.Size = new System.Drawing.Size(309, 135);
            this.PDatosAcceso.TabIndex = 13;
            // 
            // bCancelar
            // 
            this.bCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancelar.Font = new System.Drawing.Font("Calibri", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCancelar.ForeColor = System.Drawing.Color.Tomato;
            this.bCancelar.Location = new System.Drawing.Point(144, 98);
            this.bCancelar.Name = "bCancelar";
            this.bCancelar.Size = new System.Drawing.Size(75, 30);
            this.bCancelar.TabIndex = 12;
            this.bCancelar.Text = "Cancel";
            this.bCancelar.UseVisualStyleBackColor = true;
            this.bCancelar.Click += new System.EventHandler(this.bCancelar_Click);
            // 
            // lClave
            // 
            this.lClave.AutoSize = true;
            this.lClave.Font = new System.Drawing.Font("Calibri", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lClave.Location = new System.Drawing.Point(12, 41);
            this.lClave.Name = "lClave";
            this.lClave.Size = new System.Drawing.Size(120, 21);
            this.lClave.TabIndex = 11;
            this.lClave.Text = "New Password:";
            this.lClave.Click += new System.EventHandler(this.lClave_Click);
            // 
            // bAcceso
            // 
            this.bAcceso.Font = new System.Drawing.Font("Calibri", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bAcceso.Location = new System.Drawing.Point(225, 98);
            this.bAcceso.Name = "bAcceso";
            this.bAcceso.Size = new System.Drawing.Size(75, 30);
            this.bAcceso.TabIndex = 10;
            this.bAcceso.Text = "Change";
            this.bAcceso.UseVisualStyleBackColor = true;
            this.bAcceso.Click += new System.EventHandler(this.bAcceso_Click);
            // 
            // tBnewpass
            // 
            this.tBnewpass.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tBnewpass.Location = new System.Drawing.Point(161, 41);
            this.tBnewpass.Name = "tBnewpass";
            this.tBnewpass.Size = new System.Drawing.Size(139, 24);
            this.tBnewpass.TabIndex = 9;
            this.tBnewpass.UseSystemPasswordChar = true;
            // 
            // tBoldpass
            // 
            this.tBoldpass.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tBoldpass.Location = new System.Drawing.Point(161, 11);
            this.tBoldpass.Name = "tBoldpass";
            this.tBoldpass.Size = new System.Drawing.Size(139, 24);
            this.tBoldpass.TabIndex = 8;
            this.tBoldpass.UseSystemPasswordChar = true;
            // 
            // lUsuario
            // 
            this.lUsuario.AutoSize = true;
            this.lUsuario.Font = new System.Drawing.Font("Calibri", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lUsuario.Location = new System.Drawing.Point(12, 11);
            this.lUsuario.Name = "lUsuario";
            this.lUsuario.Size = new System.Drawing.Size(112, 21);
            this.lUsuario.TabIndex = 7;
            this.lUsuario.Text = "Old password:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 71);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(143, 21);
            this.label1.TabIndex = 13;
            this.label1.Text = "Confirm Password:";
            // 
            // tBconfirmpass
            // 
            this.tBconfirmpass.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tBconfirmpass.Location = new System.Drawing.Point(161, 71);
            this.tBconfirmpass.Name = "tBconfirmpass";
            this.tBconfirmpass.Size = new System.Drawing.Size(139, 24);
            this.tBconfirmpass.TabIndex = 14;
            this.tBconfirmpass.UseSystemPasswordChar = true;
            // 
            // FormCambioClave
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(309, 167);
            this.ControlBox = false;
            this.Controls.Add(this.PDatosAcceso);
            this.Controls.Add(this.PBordeSup2);
            this.Controls.Add(this.PBLogo);
            this.Controls.Add(this.PBordeSup1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormCambioClave";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Reset Password";
            ((System.ComponentModel.ISupportInitialize)(this.PBLogo)).EndInit();
            this.PDatosAcceso.ResumeLayout(false);
            this.PDatosAcceso.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
