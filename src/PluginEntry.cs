/*
 * Logs a student in, downloads their exercises and builds the training palette. The TrainCAD
 * command shows frmLogin without blocking AutoCAD. inicioSesionTrainCAD checks the credentials
 * with a web service, closes frmLogin and runs FormCarga modally to fetch the data. It then sets
 * estado, hooks vetoCommands into document lock changes and fills the palette with profile,
 * solving and storage tabs. From that point the listed file, clipboard and insert commands are
 * vetoed.
 */
using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using System.Windows.Forms;
using AcadApp = Autodesk.AutoCAD.ApplicationServices;

namespace TrainCAD
{
    public class PluginEntry
    {
        /// <summary>
        /// Built on the first successful login; later logins find it non-null and reuse it.
        /// </summary>
        public static Autodesk.AutoCAD.Windows.PaletteSet MainPalette;
        /// <summary>
        /// Assigned only after FormCarga has finished loading, so it stays unset while the download
        /// runs.
        /// </summary>
        public static string usuarioValidado;
        /// <summary>
        /// Stays 0 until a login succeeds; vetoCommands blocks commands only while it is above
        /// 0, and the code here never lowers it.
        /// </summary>
        public static int estado;
        public static FormLogin frmLogin;

       /// <summary>
       /// Accepts a server certificate only when SSL reports no policy error at all; a name
       /// mismatch or an untrusted chain makes the HTTPS call fail.
       /// </summary>
       public static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        [CommandMethod("TrainCAD")]  
        public void TrainCAD()
        {
            frmLogin = new FormLogin();
            AcadApp.Application.ShowModelessDialog(frmLogin);            
        }

        /// <summary>
        /// Both inputs are trimmed. Existe is preset to -1, so only a reply with Existe exactly 1
        /// counts as a valid user; any other value shows an alert and changes no state.
        /// </summary>
        public static void inicioSesionTrainCAD(string usuario, string clave)
        {                        
            es.brivibex.drabeto.MyUsuario userInfo1 = new es.brivibex.drabeto.MyUsuario();
            userInfo1.ID = usuario.Trim();
            userInfo1.Clave = clave.Trim();
            userInfo1.Existe = -1;

            // This callback is process-wide, so it covers every later HTTPS request made inside
            // the host, not just this one.
            ServicePointManager.ServerCertificateValidationCallback =
            new RemoteCertificateValidationCallback(ValidateServerCertificate);
            es.brivibex.drabeto.ConectaPHP servicio = new es.brivibex.drabeto.ConectaPHP();
            try
            {
                userInfo1 = servicio.CompruebaUsuario(userInfo1);
            }
            catch (System.Exception ex)
            {
                // The server could not be asked: the dialog stays open for another try.
                Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowAlertDialog("Error:\n" + ex.Message);
                return;
            }
            if (userInfo1.Existe != 1)
            {
                Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowAlertDialog("Usuario no registrado.");
            }
            else
            {
                // frmLogin must still hold the form the TrainCAD command created.
                frmLogin.Close();
                FormCarga fCarga = new FormCarga(userInfo1.ID);
                // Blocks until FormCarga closes itself, so its two lists are filled before the
                // tabs below read them. Abort means they could not be loaded: no login then.
                if (Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(fCarga) == DialogResult.Abort) return;

                usuarioValidado = userInfo1.ID;

                Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowAlertDialog("Carga de información completada. Ya puede continuar.");

                estado = 1;
                DocumentCollection acDocMgr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager;

                acDocMgr.DocumentLockModeChanged += new DocumentLockModeChangedEventHandler(vetoCommands);
                // Regenerates the active drawing; this needs an open document.
                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.Regen();

                if (MainPalette == null)
                {
                    MainPalette = new Autodesk.AutoCAD.Windows.PaletteSet("TrainCAD");
                    MainPalette.PaletteActivated += new Autodesk.AutoCAD.Windows.PaletteActivatedEventHandler(MyPaletteSet_PaletteActivated);
                }
                MainPalette.KeepFocus = true;
                // A login without a logout before it leaves the earlier tabs: they go first.
                while (MainPalette.Count > 0) MainPalette.Remove(0);

                MainPalette.Visible = true;
                MainPalette.Style = Autodesk.AutoCAD.Windows.PaletteSetStyles.ShowAutoHideButton |
                             Autodesk.AutoCAD.Windows.PaletteSetStyles.ShowPropertiesMenu;
                MainPalette.DockEnabled = Autodesk.AutoCAD.Windows.DockSides.None;
                MainPalette.MinimumSize = new System.Drawing.Size(700, 525);
                MainPalette.Size = new System.Drawing.Size(700, 525);


                UCPersonal ucP1 = new UCPersonal(userInfo1.ID,userInfo1.Nombre,userInfo1.Apellido1+" "+ userInfo1.Apellido2,userInfo1.Correo);
                MainPalette.Add("Profiling", ucP1);

                // Both lists are passed together because entry i of the exercise list belongs to
                // subject i.
                UCResolutor ucR1 = new UCResolutor(userInfo1.ID, fCarga.listaMaterias, fCarga.listaEjerciciosMaterias);
                MainPalette.Add("Resolving", ucR1);
                                
                UCRepositor ucRep = new UCRepositor();
                MainPalette.Add("Storing", ucRep);

                MainPalette.RecalculateDockSiteLayout();
            }
        }


        private static void MyPaletteSet_PaletteActivated(object sender, Autodesk.AutoCAD.Windows.PaletteActivatedEventArgs e)
        {
            if (e!=null) if(e.Activated!=null) if(e.Activated.Name=="Profiling")
                {                    
                    UCPersonal.refresco=true;
                }
        }

        /// <summary>
        /// Runs on every document lock change. It compares GlobalCommandName, the untranslated
        /// command name, so the check works in any AutoCAD language. The comparison is exact and
        /// case-sensitive, and Veto stops the command before it runs.
        /// </summary>
        public static void vetoCommands(object sender, DocumentLockModeChangedEventArgs e)
        {
            if (estado > 0)                
            if (e.GlobalCommandName ==  "OPEN"
             || e.GlobalCommandName ==  "QSAVE"
             || e.GlobalCommandName ==  "SAVEAS"
             || e.GlobalCommandName ==  "CUTCLIP"
             || e.GlobalCommandName ==  "COPYCLIP"
             || e.GlobalCommandName ==  "COPYBASE"
             || e.GlobalCommandName ==  "PASTECLIP"
             || e.GlobalCommandName ==  "PASTEBLOCK"
             || e.GlobalCommandName ==  "INSERT"
             || e.GlobalCommandName ==  "BLOCK"
             || e.GlobalCommandName ==  "IMPORT"
             || e.GlobalCommandName ==  "PASTEASHYPERLINK"
             || e.GlobalCommandName ==  "PASTEORIG"
             || e.GlobalCommandName ==  "PASTESPEC"
             || e.GlobalCommandName == "ATTACH")
            
        {                
                e.Veto();
            }
        }
        public class JsonResult
        {
            public string materia { get; set; }
            public int intentos { get; set; }
            public int correctos { get; set; }
            public string tiempos { get; set; }
        }
    }
}
