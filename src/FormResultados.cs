/*
 * Shows the outcome of a graded drawing exercise and sends the score on exit. The constructor
 * stores the exercise data in static fields shared by every instance, so the two button handlers
 * read whatever the most recently constructed form stored. RETRY clears the result layers in the
 * active drawing, turns every layer back on and returns the student to the palette. EXIT refuses
 * to run while any open drawing has a command in progress. Otherwise it uploads the score, records
 * it locally, closes the exercise's drawings and refreshes the combo box it was given.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Autodesk.AutoCAD.ApplicationServices;
using AcWin = Autodesk.AutoCAD.Windows;

namespace TrainCAD
{
    public partial class FormResultados : Form
    {
        /// <summary>
        /// The estado argument picks the colours, texts and retry button state. Any value other
        /// than 0, 1 or 2 matches no case, so the designer defaults stay: the "¡FELICIDADES!" text,
        /// the pink result panel and a visible "MEJORAR NOTA" button.
        /// </summary>
        public FormResultados(int estado, double nota, int aciertos, int errores, int faltas, string user, string namemat, int mat, int ejer, double t, double nf, ComboBox cb)
        {
            // estado: 0 -> desaprobado. 1-> aprobado, puede reintentar. 2-> aprobado, examen finalizado.
            InitializeComponent();

            // These fields are static. A second FormResultados overwrites them, and the first
            // form's buttons then act on the second form's exercise.
            id = user;
            materia = mat;
            nombremateria = namemat;
            numEjer = ejer;
            tiempo = t;
            notaAlumno = nota;
            nombrefichero = nf;
            combo = cb;

            switch (estado)
            {
                case 0:
                    // desaprobado, puede reintentar.
                    pResultado.BackColor = Color.FromArgb(255, 192, 192);
                    pComentarios.BackColor = Color.FromArgb(255, 192, 192);
                    lResultado.Text = "ERROR! The solution is wrong.";
                    lComentarios.Text = "The mistakes and successes can be analyzed on the drawing." + Environment.NewLine
                        + "Press 'RETRY' to continue trying the exercise." + Environment.NewLine
                        + "Press 'EXIT' to permanently save the result obtained.";
                    // The text must be set before bolding, because SelectRichText searches the
                    // current text. Each search-and-bold pair applies bold only to the span just
                    // selected.
                    SelectRichText(lComentarios, "'RETRY'");
                    lComentarios.SelectionFont = new Font(lComentarios.Font, FontStyle.Bold);
                    SelectRichText(lComentarios, "'EXIT'");
                    lComentarios.SelectionFont = new Font(lComentarios.Font, FontStyle.Bold);
                    // The box's background is set separately from its panel so the text area
                    // matches the panel colour.
                    lComentarios.BackColor = Color.FromArgb(255, 192, 192);
                    lNota.ForeColor = System.Drawing.Color.Red;
                    // Only case 2 hides the button, because that exam is finished and cannot be
                    // retried.
                    bReintentar.Visible = true;
                    bReintentar.Text = "RETRY";
                    break;
                case 1:
                    // aprobado, puede reintentar.
                    pResultado.BackColor = Color.FromArgb(231, 255, 231);
                    pComentarios.BackColor = Color.FromArgb(231, 255, 231);
                    lResultado.Text = "CONGRATULATIONS! You have passed the exercise.";
                    lComentarios.Text = "The mistakes and successes can be analyzed on the drawing." + Environment.NewLine
                        + "Press 'IMPROVE SCORE' to continue trying the exercise." + Environment.NewLine
                        + "Press 'EXIT' to permanently save the result obtained.";
                    SelectRichText(lComentarios, "'IMPROVE SCORE'");
                    lComentarios.SelectionFont = new Font(lComentarios.Font, FontStyle.Bold);
                    SelectRichText(lComentarios, "'EXIT'"); 
                    lComentarios.SelectionFont = new Font(lComentarios.Font, FontStyle.Bold);
                    lComentarios.BackColor = Color.FromArgb(231, 255, 231);
                    lNota.ForeColor = Color.Green;
                    bReintentar.Visible = true;
                    bReintentar.Text = "IMPROVE SCORE";
                    break;
                case 2:
                    // aprobado, no puede reintentar
                    pResultado.BackColor = Color.FromArgb(231, 255, 231);
                    pComentarios.BackColor = Color.FromArgb(231, 255, 231);
                    lResultado.Text = "CONGRATULATIONS! You have passed the exercise.";
                    lComentarios.Text = "The mistakes and successes can be analyzed on the drawing." + Environment.NewLine
                        + "Press 'EXIT' to permanently save the result obtained.";
                    SelectRichText(lComentarios, "'EXIT'");
                    lComentarios.SelectionFont = new Font(lComentarios.Font, FontStyle.Bold);
                    lComentarios.BackColor = Color.FromArgb(231, 255, 231);
                    lNota.ForeColor = Color.Green;
                    bReintentar.Visible = false;
                    break;
            }

            // ToString uses the current culture, so 7.5 may show as "7,5". EXIT later sends this
            // label text, not the double.
            lNota.Text = nota.ToString();
            lnumAciertos.Text = aciertos.ToString();
            lnumErrores.Text = errores.ToString();
            lnumFaltas.Text = faltas.ToString();
        }
        /// <summary>
        /// Works on whichever drawing is active, and first checks that it belongs to this exercise.
        /// On either alert path the form stays open, so the student can switch tabs and press
        /// again.
        /// </summary>
        private void bReintentar_Click(object sender, EventArgs e)
        {
            Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database currentDb = acDoc.Database;

            // Detecto que la pestaña activa es el ejercicio que vamos a corregir.
            string fileName = System.IO.Path.GetFileNameWithoutExtension(acDoc.Name);
            // The name without extension must split on 'X' into exactly three parts. For
            // "3X2Xabc", part "3" is compared with materia and part "2" with numEjer.
            string[] split = fileName.Split(new Char[] { 'X' });
            if (split.Length != 3)
            {
                Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowAlertDialog("Este archivo no es un ejercicio.");
            }
            else if (materia.ToString() != split[0] || numEjer.ToString() != split[1])
            {
                Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowAlertDialog("La pestaña activa no es la del ejercicio que se está corrigiendo.");
            }
            else // En caso contrario eliminamos todo lo que esté en las capas de resultados y encendemos todas las capas.
            {
                // The handler does not run inside an AutoCAD command, so the document must be
                // locked before its database is written.
                using (Autodesk.AutoCAD.ApplicationServices.DocumentLock acLckDoc = acDoc.LockDocument())
                {
                    using (Autodesk.AutoCAD.DatabaseServices.Transaction acTrans = currentDb.TransactionManager.StartTransaction())
                    {

                        // Layer 0 is turned on and made current before the loop. A current layer
                        // cannot be erased, so this keeps ACIERTOS and ERRORES from being current
                        // when they are deleted.
                        Autodesk.AutoCAD.DatabaseServices.LayerTableRecord lr0 = acTrans.GetObject(currentDb.LayerZero, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.LayerTableRecord;
                        lr0.IsOff = false;
                        currentDb.Clayer = currentDb.LayerZero;

                        //We obtain the LayerTable of the current database using the TransactionManager Object.
                        Autodesk.AutoCAD.DatabaseServices.LayerTable acLyrTbl = acTrans.GetObject(currentDb.LayerTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.LayerTable;
                        foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId tempLayer in acLyrTbl)
                        {
                            //We create a LayerTableRecord Obj to use it in the transaction manager.
                            Autodesk.AutoCAD.DatabaseServices.LayerTableRecord acLyrTblRec = acTrans.GetObject(tempLayer, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.LayerTableRecord;
                            // Every other layer is turned on. Only the two result layers are
                            // emptied and then removed.
                            if (acLyrTblRec.Name != "ACIERTOS" && acLyrTblRec.Name != "ERRORES")
                            {
                                acLyrTblRec.IsOff = false;
                            }
                            else
                            {
                                // Erase everything in the layer
                                Autodesk.AutoCAD.EditorInput.Editor ed = acDoc.Editor;
                                Autodesk.AutoCAD.DatabaseServices.TypedValue[] acTypValAr = new Autodesk.AutoCAD.DatabaseServices.TypedValue[] { new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.LayerName, acLyrTblRec.Name) };
                                Autodesk.AutoCAD.EditorInput.SelectionFilter acSelFtr = new Autodesk.AutoCAD.EditorInput.SelectionFilter(acTypValAr);
                                // SelectAll with a layer-name filter picks every entity on that
                                // layer. Value is null when the layer holds none, so the erase
                                // loop is skipped.
                                Autodesk.AutoCAD.EditorInput.PromptSelectionResult acSSPrompt = ed.SelectAll(acSelFtr);

                                if (acSSPrompt.Value != null)
                                {
                                    Autodesk.AutoCAD.EditorInput.SelectionSet acSSet = acSSPrompt.Value;
                                    foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId acObjId in acSSet.GetObjectIds())
                                    {
                                        Autodesk.AutoCAD.DatabaseServices.Entity acEnt = acTrans.GetObject(acObjId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Entity;
                                        // Erasing within the transaction only takes effect once
                                        // Commit runs below.
                                        acEnt.Erase(true);
                                    }
                                }

                                //We try to erase it.
                                try
                                {
                                    // If removing the layer record fails, an alert is shown and
                                    // the loop goes on. The other changes are still committed.
                                    acLyrTblRec.Erase(true);
                                }
                                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                                {
                                    //In case we do something wrong, in this case try to erase "0" layer, we should get an exception.
                                    Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowAlertDialog("Error:\n" + ex.Message);
                                }
                            }

                        }
                        //We commit the transcation 
                        acTrans.Commit();
                    }
                }
                // Regen
                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.Regen();
                // Reached only after a successful cleanup: the palette comes back and this form
                // closes.
                PluginEntry.MainPalette.Visible = true;
                Close();
            }
        }

        /// <summary>
        /// Accepts a server certificate only when the SSL policy reports no errors.
        /// </summary>
        public static bool ValidateServerCertificate(
                  object sender,
                  X509Certificate certificate,
                  X509Chain chain,
                  System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// Registers the certificate callback process-wide through ServicePointManager before the
        /// web call below.
        /// </summary>
        private void bSalir_Click(object sender, EventArgs e)
        {
            // Detecto cuántos comandos hay activos antes de salir.
            // Solo si no hay ninguno, puedo eliminar todas las pestañas.
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ValidateServerCertificate);
            Autodesk.AutoCAD.ApplicationServices.DocumentCollection acDocMgr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager;
            // Starts at -1 and counts up once per busy document, so it stays below zero only when
            // no document has a command in progress. Each busy document raises its own alert.
            int activos = -1;
            foreach (Autodesk.AutoCAD.ApplicationServices.Document doc in acDocMgr)
            {
                if (doc.CommandInProgress != "")
                {
                    activos++;
                    Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowAlertDialog("Debes cancelar primero el comando activo en " + System.IO.Path.GetFileNameWithoutExtension(doc.Name));
                }
            }

            if (activos < 0)
            {
                // The service receives one more than numEjer. For example, numEjer 2 is sent as
                // "3", while the file-name match below still uses numEjer itself.
                int nej = numEjer + 1;

                TrainCAD.es.brivibex.drabeto2.ConectaPHP4 bd = new TrainCAD.es.brivibex.drabeto2.ConectaPHP4();
                try
                {
                    bd.cargoResultados(id, nombremateria, nej.ToString(), tiempo.ToString(), lNota.Text);
                }
                catch (Exception ex)
                {
                    // The result is not sent: the form stays open, so EXIT can send it again.
                    Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowAlertDialog("Error:\n" + ex.Message);
                    return;
                }

                // Runs only after the upload succeeded. It passes the raw double nota, not the
                // label text.
                UCResolutor.ActualizaResultado(materia, numEjer, notaAlumno);

                // With at most one drawing open, closing the exercise drawing could leave no
                // active document. The Regen below needs one, so a blank drawing from acad.dwt is
                // opened first.
                if (acDocMgr.Count <= 1)
                {
                    // Crear un nuevo dibujo
                    string templateName = "acad.dwt"; // Plantilla de dibujo por defecto
                    Autodesk.AutoCAD.ApplicationServices.Document newDoc = acDocMgr.Add(templateName);
                    acDocMgr.MdiActiveDocument = newDoc;
                }

                // ToArray takes a snapshot because CloseAndDiscard removes documents from the
                // collection being looped over. Matching drawings are closed without saving.
                foreach (Autodesk.AutoCAD.ApplicationServices.Document doc in acDocMgr.Cast<Autodesk.AutoCAD.ApplicationServices.Document>().ToArray())
                {
                    string fileName = System.IO.Path.GetFileNameWithoutExtension(doc.Name);
                    string[] split = fileName.Split(new Char[] { 'X' });
                    if (materia.ToString() == split[0] && numEjer.ToString() == split[1])
                        doc.CloseAndDiscard();
                }

                // Regen
                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.Regen();
                PluginEntry.MainPalette.Visible = true;
                // Setting the same index again does not raise SelectedIndexChanged. Passing
                // through -1 forces the event twice, so anything bound to the selection reloads.
                int index = combo.SelectedIndex;
                combo.SelectedIndex = -1;
                combo.SelectedIndex = index;
                Close();
            }
        }

        /// <summary>
        /// Selects the first case-sensitive match of target. When it is absent, the selection
        /// collapses to an empty span at 0, and a following SelectionFont change affects no visible
        /// text.
        /// </summary>
        private void SelectRichText(RichTextBox rch, string target)
        {
            // Find the beginning of the desired text.
            int index = rch.Text.IndexOf(target);
            if (index < 0)
            {
                // Did not find the target.
                // Deselect everything.
                rch.Select(0, 0);
            }
            else
            {
                // Select the text.
                rch.Select(index, target.Length);
            }
        }
    }
}
