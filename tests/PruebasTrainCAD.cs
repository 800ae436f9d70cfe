/*
 * xUnit tests that drive the TrainCAD plug-in through the host run by Anfitrion. They cover
 * opening and cancelling the login, failed and successful logins, the command veto, the Profiling
 * tab's activity grid, password change, logout, correcting exercises in the Resolving tab and
 * downloading from the Storing tab. Every test calls Sale first, so it starts logged out with a
 * drawing open. All tests share one host, the static PluginEntry state and the server's data for
 * alumno1 and alumno2. Output is checked by taking a Marca before an action and reading Desde
 * after it.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using TrainCAD;
using Xunit;
using static Anfitrion;
using Core = Autodesk.AutoCAD.ApplicationServices.Core;

public class PruebasArranque
{
    [Fact]
    public void TrainCAD_MuestraElAccesoSinBloquear_YCancelLoCierra()
    {
        Sale();
        Comando("TRAINCAD");
        Form acceso = PluginEntry.frmLogin;
        Assert.True(En(() => acceso.Visible));
        Assert.Equal("Access", acceso.Text);

        // Cancel is expected to hide the form and leave estado at 0.
        Pulsa(Control<Button>(acceso, "bCancelar"));
        Espera(() => !En(() => acceso.Visible));
        Assert.Equal(0, PluginEntry.estado);
    }
}

public class PruebasAcceso
{
    [Fact]
    public void Entrar_ConClaveErronea_SinUsuario_OSinServidor_SoloAvisa()
    {
        Sale();
        Comando("TRAINCAD");
        Form acceso = PluginEntry.frmLogin;
        // A wrong password and an empty user name must both give exactly the same message, with
        // the form still open and no palette.
        foreach (string[] datos in new[] { new[] { "alumno1", "mala" }, new[] { "", "clave1" } })
        {
            int marca = Marca();
            Escribe(acceso, "tBUsuario", datos[0]);
            Escribe(acceso, "tBClave", datos[1]);
            // A click made inside En runs its handler to the end before Invoke returns, so the
            // exact comparison of Desde is reliable here.
            En(() => Control<Button>(acceso, "bAcceso").PerformClick());
            Assert.Equal("Usuario no registrado." + Environment.NewLine, Desde(marca));
            Assert.True(En(() => acceso.Visible));
            Assert.Equal(0, PluginEntry.estado);
            Assert.Null(Paleta);
        }

        Escribe(acceso, "tBUsuario", "alumno1");
        Escribe(acceso, "tBClave", "clave1");
        int antes = Marca();
        // With every address failing, the login is expected to report an error and stay open.
        SinServidor("", () => En(() => Control<Button>(acceso, "bAcceso").PerformClick()));
        Assert.StartsWith("Error:", Desde(antes));
        Assert.True(En(() => acceso.Visible));

        antes = Marca();
        // Only ConectaPHP3 addresses fail, so the failure comes after the login check. Pulsa
        // queues the click, so the test waits for the error and then for the loading form to
        // close.
        SinServidor("ConectaPHP3", () =>
        {
            Pulsa(Control<Button>(acceso, "bAcceso"));
            Espera(() => Desde(antes).Contains("Error:"));
        });
        Espera(() => Formulario(f => f is FormCarga) == null);
        Assert.DoesNotContain("Exception", Desde(antes));
        Assert.DoesNotContain("Carga de información completada", Desde(antes));
        Assert.Equal(0, PluginEntry.estado);
        Assert.Null(Paleta);
    }

    [Fact]
    public void Entrar_ConClaveCorrecta_CargaYMuestraLaPaletaConElPerfil()
    {
        Sale();
        int marca = Marca();
        Entra("alumno1", "clave1");

        Assert.Contains("Carga de información completada. Ya puede continuar.", Desde(marca));
        Form paleta = Paleta;
        // Three tabs in this order.
        Assert.Equal(new[] { "Profiling", "Resolving", "Storing" }, En(() => Control<TabControl>(paleta, t => true).TabPages.Cast<TabPage>().Select(p => p.Text).ToArray()));
        Assert.Equal("alumno1", En(() => Control<Label>(paleta, "lPersonalDatosUsuario").Text));
        Assert.Equal("Lucía", En(() => Control<Label>(paleta, "lPersonalDatosNombre").Text));
        Assert.Equal("Martín Soler", En(() => Control<Label>(paleta, "lPersonalDatosApellidos").Text));
        Assert.Equal("lucia.martin@cad-exercises.example", En(() => Control<Label>(paleta, "lPersonalDatosCorreo").Text));
    }

    [Fact]
    public void Bloqueo_TrasEntrar_VetaLosComandosDeLaLista_YDejaLINE()
    {
        Sale();
        int marca = Marca();
        // Before login nothing is vetoed.
        Comando("OPEN");
        Assert.DoesNotContain("vetoed", Desde(marca));

        Entra("alumno1", "clave1");
        string[] vetados = { "OPEN", "QSAVE", "SAVEAS", "CUTCLIP", "COPYCLIP", "COPYBASE", "PASTECLIP", "PASTEBLOCK", "INSERT", "BLOCK", "IMPORT", "PASTEASHYPERLINK", "PASTEORIG", "PASTESPEC", "ATTACH" };
        foreach (string comando in vetados)
        {
            marca = Marca();
            // Typed in lower case. The host upper-cases the name, so the veto message shows it in
            // capitals.
            Comando(comando.ToLowerInvariant());
            Assert.Contains("*Command " + comando + " vetoed*", Desde(marca));
        }
        marca = Marca();
        Comando("LINE");
        Assert.DoesNotContain("vetoed", Desde(marca));
        Assert.Equal("LINE", En(() => Core.Application.DocumentManager.MdiActiveDocument.CommandInProgress));
        // Ends the LINE it started, so no command is left in progress.
        Comando("");
    }
}

public class PruebasPersonal
{
    private static int Intentos(DataGridView rejilla, string materia)
    {
        // Reads the intentos cell of the row whose materia matches, skipping the new-row
        // placeholder. The result is -1 when no row matches.
        return En(() => rejilla.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow && (string)r.Cells["materia"].Value == materia).Select(r => Convert.ToInt32(r.Cells["intentos"].Value)).DefaultIfEmpty(-1).First());
    }

    [Fact]
    public void Actividad_SeLlenaAlEntrar_YCambiaConRefreshOAlVolverALaPestana()
    {
        Sale();
        Entra("alumno1", "clave1");
        DataGridView rejilla = Control<DataGridView>(Paleta, "dGVHistorial");
        Espera(() => Intentos(rejilla, "Diseño Asistido") >= 0);
        int antes = Intentos(rejilla, "Diseño Asistido");

        // Posts a result straight to the service. Only the Refresh button, the toolbar's first
        // item, is expected to bring it into the grid.
        new TrainCAD.es.brivibex.drabeto2.ConectaPHP4().cargoResultados("alumno1", "Diseño Asistido", "1", "2.5", "4");
        En(() => ((ToolStrip)Paleta.Controls.Find("toolStrip1", true)[0]).Items[0].PerformClick());
        Assert.Equal(antes + 1, Intentos(rejilla, "Diseño Asistido"));

        new TrainCAD.es.brivibex.drabeto2.ConectaPHP4().cargoResultados("alumno1", "Diseño Asistido", "2", "1", "6");
        TabControl pestanas = Control<TabControl>(Paleta, t => true);
        // Leaving the tab and coming back is also expected to reload the grid. The test waits
        // because that update is not checked as immediate.
        En(() => pestanas.SelectedIndex = 2);
        En(() => pestanas.SelectedIndex = 0);
        Espera(() => Intentos(rejilla, "Diseño Asistido") == antes + 2);

        int marca = Marca();
        SinServidor("getSummary", () =>
        {
            En(() => pestanas.SelectedIndex = 2);
            En(() => pestanas.SelectedIndex = 0);
            Espera(() => Desde(marca).Contains("Error:"));
            // Waits 4.5 s between the tab switch and the Refresh.
            System.Threading.Thread.Sleep(4500);
            En(() => ((ToolStrip)Paleta.Controls.Find("toolStrip1", true)[0]).Items[0].PerformClick());
        });
        // Counts occurrences by splitting. For example, text holding "Error:\n" twice splits into
        // 3 parts, and 3 minus 1 is 2, one error for the tab switch and one for Refresh.
        Assert.Equal(2, Desde(marca).Split(new[] { "Error:\n" }, StringSplitOptions.None).Length - 1);
        Assert.DoesNotContain("Exception", Desde(marca));
        Assert.Equal(antes + 2, Intentos(rejilla, "Diseño Asistido"));
    }

    [Fact]
    public void CambioClave_Comprobaciones_YLaNuevaEsLaQueEntra()
    {
        Sale();
        // Uses alumno2, so changing the password leaves alumno1's logins alone.
        Entra("alumno2", "clave2");
        Pulsa(Control<Button>(Paleta, "bPersonalOpcionesClave"));
        Form dialogo = EsperaFormulario(f => f is FormCambioClave);
        Button cambiar = Control<Button>(dialogo, "bAcceso");

        int marca = Marca();
        Escribe(dialogo, "tBoldpass", "clave2");
        Escribe(dialogo, "tBnewpass", "nueva2");
        Escribe(dialogo, "tBconfirmpass", "otra");
        En(() => cambiar.PerformClick());
        // Mismatched new passwords give only this message.
        Assert.Equal("La nueva clave no coincide en las dos casillas." + Environment.NewLine, Desde(marca));

        marca = Marca();
        Escribe(dialogo, "tBconfirmpass", "nueva2");
        // The server is unreachable, so an error is reported and the dialog stays.
        SinServidor("", () => En(() => cambiar.PerformClick()));
        Assert.StartsWith("Error:", Desde(marca));
        Assert.True(En(() => dialogo.Visible));

        marca = Marca();
        Escribe(dialogo, "tBoldpass", "mala");
        Escribe(dialogo, "tBconfirmpass", "nueva2");
        En(() => cambiar.PerformClick());
        Assert.Equal("La clave anterior no es correcta." + Environment.NewLine, Desde(marca));
        Assert.True(En(() => dialogo.Visible));

        marca = Marca();
        Escribe(dialogo, "tBoldpass", "clave2");
        En(() => cambiar.PerformClick());
        // With the right old password the change is confirmed and the dialog closes.
        Assert.Equal("Clave actualizada." + Environment.NewLine, Desde(marca));
        Espera(() => !En(() => dialogo.Visible));

        Sale();
        Comando("TRAINCAD");
        Form acceso = PluginEntry.frmLogin;
        marca = Marca();
        Escribe(acceso, "tBUsuario", "alumno2");
        Escribe(acceso, "tBClave", "clave2");
        En(() => Control<Button>(acceso, "bAcceso").PerformClick());
        // The old password no longer logs in.
        Assert.Equal("Usuario no registrado." + Environment.NewLine, Desde(marca));
        En(() => acceso.Close());
        Entra("alumno2", "nueva2");
        // Changes the password back to clave2 directly through the service, which answers "1", so
        // alumno2 logs in with clave2 on the next run.
        Assert.Equal("1", Peticion("https://cad-exercises.example/portal/changepass.php", "op=nueva2&np=clave2&id=alumno2"));
    }

    [Fact]
    public void Salir_ConUnComandoEnCurso_SoloAvisa_YSinElCierraTodo_HastaNEW()
    {
        Sale();
        Entra("alumno1", "clave1");
        Comando("LINE");
        Comando("0,0");
        // One segment is drawn and LINE stays in progress.
        Comando("5,5");
        Document dibujo = En(() => Core.Application.DocumentManager.MdiActiveDocument);

        int marca = Marca();
        Pulsa(Control<Button>(Paleta, "bPersonalOpcionesCerrar"));
        Responde("Yes");
        // Logout is refused while a command runs. The message names the drawing's file name
        // without its extension.
        Espera(() => Desde(marca).Contains("Debes cancelar primero el comando activo en " + Path.GetFileNameWithoutExtension(dibujo.Name)));
        Assert.Equal(1, PluginEntry.estado);
        Assert.NotNull(Paleta);

        Comando("");
        Form paleta = Paleta;
        Pulsa(Control<Button>(paleta, "bPersonalOpcionesCerrar"));
        Responde("Yes");
        // With the command ended, logout proceeds.
        Espera(() => PluginEntry.estado == 0);
        Assert.False(En(() => paleta.Visible));
        Assert.Equal(0, En(() => Control<TabControl>(paleta, t => true).TabPages.Count));
        Assert.Equal(0, En(() => Core.Application.DocumentManager.Count));
        // The drawing was saved on logout. The tab-separated record holds layer 0, colour index
        // 256 and the points 0,0,0 and 5,5,0.
        Assert.Contains("LINE\t0\t256\t0\t0\t0\t5\t5\t0", File.ReadAllText(dibujo.Name));

        marca = Marca();
        Comando("TRAINCAD");
        // Only the host's own message is written, because with no drawing it takes nothing but
        // NEW.
        Assert.Equal("No drawing is open: type NEW.", Desde(marca).Trim());
        Comando("NEW");
        Assert.Equal(1, En(() => Core.Application.DocumentManager.Count));
        Comando("OPEN");
        Assert.DoesNotContain("vetoed", Desde(marca));

        Entra("alumno1", "clave1");
        marca = Marca();
        Comando("OPEN");
        Assert.Contains("*Command OPEN vetoed*", Desde(marca));

        // Closes every drawing while logged in. The logout that follows must then run without an
        // exception.
        En(() => { foreach (Document d in Core.Application.DocumentManager.Cast<Document>().ToArray()) d.CloseAndDiscard(); });
        marca = Marca();
        Pulsa(Control<Button>(Paleta, "bPersonalOpcionesCerrar"));
        Responde("Yes");
        Espera(() => PluginEntry.estado == 0);
        Assert.DoesNotContain("Exception", Desde(marca));
    }
}

public class PruebasResolutor
{
    private static string Resumen(string usuario)
    {
        // The raw summary for a user, compared before and after Salir to see whether a result was
        // sent.
        return Peticion("http://training.example/compcad/getSummary.php", "id=" + usuario);
    }

    /// <summary>Picks the subject and the exercise in the Resolving tab and opens it.</summary>
    private static Document Abre(int materia, int ejercicio)
    {
        Entra("alumno1", "clave1");
        Form paleta = Paleta;
        En(() => Control<TabControl>(paleta, t => true).SelectedIndex = 1);
        En(() => Control<ComboBox>(paleta, "cBMaterias").SelectedIndex = materia);
        DataGridView ejercicios = Control<DataGridView>(paleta, "dGVEjercicios");
        En(() => ejercicios.CurrentCell = ejercicios.Rows[ejercicio].Cells[0]);
        En(() => Control<Button>(paleta, "bResolutorOpcionesAbrir").PerformClick());
        Document dibujo = En(() => Core.Application.DocumentManager.MdiActiveDocument);
        // The name is expected to be subject, X, exercise, X and digits. For example, Abre(0, 1)
        // gives a name starting "0X1X".
        Assert.Matches("^" + materia + "X" + ejercicio + "X[0-9]+$", Path.GetFileNameWithoutExtension(dibujo.Name));
        return dibujo;
    }

    private static FormResultados Corrige()
    {
        Form paleta = Paleta;
        En(() => Control<Button>(paleta, "bResolutorOpcionesCorregir").PerformClick());
        return (FormResultados)EsperaFormulario(f => f is FormResultados);
    }

    /// <summary>Whether a label's text shows: a pixel of it differs from its corner.</summary>
    private static bool Pintada(Label etiqueta)
    {
        return En(() =>
        {
            using (Bitmap imagen = new Bitmap(etiqueta.Width, etiqueta.Height))
            {
                etiqueta.DrawToBitmap(imagen, new Rectangle(Point.Empty, imagen.Size));
                Color fondo = imagen.GetPixel(0, 0);
                // Scans pixels row by row against the top-left one. A label painted only in its
                // background colour gives false.
                return Enumerable.Range(0, imagen.Width * imagen.Height).Any(i => imagen.GetPixel(i % imagen.Width, i / imagen.Width) != fondo);
            }
        });
    }

    private static int EnCapa(Document dibujo, string capa)
    {
        return En(() =>
        {
            var seleccion = dibujo.Editor.SelectAll(new Autodesk.AutoCAD.EditorInput.SelectionFilter(new[] { new TypedValue((int)DxfCode.LayerName, capa) }));
            // A null Value, meaning nothing matched the layer, counts as 0.
            return seleccion.Value == null ? 0 : seleccion.Value.GetObjectIds().Length;
        });
    }

    private static bool CapaApagada(Document dibujo, string capa)
    {
        return En(() =>
        {
            using (Transaction tr = dibujo.Database.TransactionManager.StartTransaction())
                return ((LayerTable)tr.GetObject(dibujo.Database.LayerTableId, OpenMode.ForRead)).Cast<ObjectId>()
                    .Select(id => (LayerTableRecord)tr.GetObject(id, OpenMode.ForRead)).Single(c => c.Name == capa).IsOff;
        });
    }

    [Fact]
    public void Corregir_LaSolucionExacta_DaEstado2YNota10_YSalirEnviaElResultado()
    {
        Sale();
        Entra("alumno1", "clave1");
        Document otro = En(() => Core.Application.DocumentManager.MdiActiveDocument);
        Document dibujo = Abre(0, 0);
        // A closed 10 by 10 square made of four segments, expected to be the exact solution.
        Dibuja("0,0", "10,0", "10,10", "0,10", "0,0");
        FormResultados resultados = Corrige();

        Assert.Equal("10", En(() => Control<Label>(resultados, "lNota").Text));
        Assert.Equal(new[] { "4", "0", "0" }, En(() => new[] { "lnumAciertos", "lnumErrores", "lnumFaltas" }.Select(l => Control<Label>(resultados, l).Text).ToArray()));
        Assert.False(En(() => Control<Button>(resultados, "bReintentar").Visible));
        Assert.Equal(4, EnCapa(dibujo, "ACIERTOS"));
        Assert.Equal(0, EnCapa(dibujo, "ERRORES"));
        // The palette is expected to be hidden while the results show.
        Assert.False(En(() => PluginEntry.MainPalette.Visible));

        string antes = Resumen("alumno1");
        En(() => otro.CloseAndDiscard());
        // The other drawing is closed, and LINE is left in progress in the exercise.
        Comando("LINE");
        int marca = Marca();
        En(() => Control<Button>(resultados, "bSalir").PerformClick());
        Assert.Equal("Debes cancelar primero el comando activo en " + Path.GetFileNameWithoutExtension(dibujo.Name) + Environment.NewLine, Desde(marca));
        // Salir is refused and nothing is sent, so the summary is unchanged.
        Assert.Equal(antes, Resumen("alumno1"));

        Comando("");
        marca = Marca();
        // The result service fails, so the window stays and the summary is unchanged.
        SinServidor("ConectaPHP4", () => En(() => Control<Button>(resultados, "bSalir").PerformClick()));
        Assert.StartsWith("Error:", Desde(marca));
        Assert.True(En(() => resultados.Visible));
        Assert.Equal(antes, Resumen("alumno1"));

        Pulsa(Control<Button>(resultados, "bSalir"));
        Espera(() => !En(() => resultados.Visible));
        // Now the result is sent, and the grade 10 is stored and shown in the grid.
        Assert.NotEqual(antes, Resumen("alumno1"));
        Assert.Equal(10, new TrainCAD.es.brivibex.drabeto1.ConectaPHP3().DescargaMateria("Dibujo Técnico I", "alumno1")[0].Nota);
        Assert.Equal("10", En(() => Convert.ToString(Control<DataGridView>(Paleta, "dGVEjercicios").Rows[0].Cells[1].Value)));
        // Exactly one drawing is left, and its name begins with Drawing.
        Assert.Equal(new[] { "Drawing" }, En(() => Core.Application.DocumentManager.Cast<Document>().Select(d => d.Name.Substring(0, 7)).ToArray()));
        Assert.True(En(() => PluginEntry.MainPalette.Visible));
    }

    [Fact]
    public void Corregir_UnaLineaMalYOtraQueFalta_LasCuenta_YReintentarBorraLasMarcas()
    {
        Sale();
        Document otro = En(() => Core.Application.DocumentManager.MdiActiveDocument);
        Document dibujo = Abre(0, 1);
        // Three segments: 0,0 to 20,0, then 20,0 to 10,15, then 10,15 to 0,5. Two are expected to
        // match, one to be wrong and one segment of the solution to be missing, which gives grade
        // 5.
        Dibuja("0,0", "20,0", "10,15", "0,5");
        FormResultados resultados = Corrige();

        Assert.Equal("5", En(() => Control<Label>(resultados, "lNota").Text));
        Assert.Equal(new[] { "2", "1", "1" }, En(() => new[] { "lnumAciertos", "lnumErrores", "lnumFaltas" }.Select(l => Control<Label>(resultados, l).Text).ToArray()));
        Assert.All(new[] { "lnumAciertos", "lnumErrores", "lnumFaltas" }, l => Assert.True(Pintada(Control<Label>(resultados, l)), l + " is not drawn"));
        Assert.Equal("IMPROVE SCORE", En(() => Control<Button>(resultados, "bReintentar").Text));
        Assert.Equal(2, EnCapa(dibujo, "ACIERTOS"));
        Assert.Equal(1, EnCapa(dibujo, "ERRORES"));
        // Layer 0 is off while the marks show, and ERRORES is on.
        Assert.True(CapaApagada(dibujo, "0"));
        Assert.False(CapaApagada(dibujo, "ERRORES"));

        En(() => Core.Application.DocumentManager.MdiActiveDocument = otro);
        int marca = Marca();
        En(() => Control<Button>(resultados, "bReintentar").PerformClick());
        // Retry is refused while a drawing that is not the exercise is active.
        Assert.Equal("Este archivo no es un ejercicio." + Environment.NewLine, Desde(marca));
        Assert.True(En(() => resultados.Visible));

        En(() => Core.Application.DocumentManager.MdiActiveDocument = dibujo);
        En(() => Control<Button>(resultados, "bReintentar").PerformClick());
        Assert.False(En(() => resultados.Visible));
        Assert.Equal(0, EnCapa(dibujo, "ACIERTOS") + EnCapa(dibujo, "ERRORES"));
        Assert.False(CapaApagada(dibujo, "0"));
        // Retry is expected to remove the marks, turn layer 0 back on and keep the three lines on
        // it.
        Assert.Equal(3, EnCapa(dibujo, "0"));
        Assert.True(En(() => PluginEntry.MainPalette.Visible));

        En(() => Core.Application.DocumentManager.MdiActiveDocument = otro);
        marca = Marca();
        En(() => Control<Button>(Paleta, "bResolutorOpcionesCorregir").PerformClick());
        Assert.Equal("Este archivo no es un ejercicio." + Environment.NewLine, Desde(marca));
        // Correct also refuses a drawing that is not an exercise, and opens no results window.
        Assert.Null(Formulario(f => f is FormResultados));
    }
}

public class PruebasRepositor
{
    [Fact]
    public void Documentos_SeListan_YElEnlaceDescargaElArchivo()
    {
        Sale();
        int marca = Marca();
        SinServidor("getDocuments", () => Entra("alumno1", "clave1"));
        Assert.Contains("Error:", Desde(marca));
        // A failing document list is reported as an error, leaving the grid empty but all three
        // tabs present.
        Assert.Equal(0, En(() => Control<DataGridView>(Paleta, "dGVDocumentos").Rows.Count));
        Assert.Equal(3, En(() => Control<TabControl>(Paleta, t => true).TabCount));
        Sale();

        Entra("alumno1", "clave1");
        DataGridView documentos = Control<DataGridView>(Paleta, "dGVDocumentos");
        Assert.Equal(new[] { "normas_acotacion.txt", "plantilla_A4.dwg" }, En(() => documentos.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[3].Value.ToString()).ToArray()));

        Action<int, int> pulsaCelda = (fila, columna) => Lanza(() =>
        {
            if (fila >= 0) documentos.CurrentCell = documentos.Rows[fila].Cells[columna];
            // CellClick is raised through the protected OnCellClick by reflection. The call is
            // queued with Lanza because it may open the modal Save As dialog. Row -1 is the
            // header, so no current cell is set for it.
            typeof(DataGridView).GetMethod("OnCellClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(documentos, new object[] { new DataGridViewCellEventArgs(columna, fila) });
        });
        pulsaCelda(0, 1);
        pulsaCelda(-1, 2);
        System.Threading.Thread.Sleep(1000);
        // Neither column 1 nor the header of column 2 should open Save As. The test gives it one
        // second to appear.
        Assert.Null(Formulario(f => f.Text == "Save As"));

        for (int fila = 0; fila < 2; fila++)
        {
            string archivo = En(() => documentos.Rows[fila].Cells[3].Value.ToString());
            string destino = Path.Combine(Path.GetTempPath(), "descarga-" + archivo);
            File.Delete(destino);
            pulsaCelda(fila, 2);
            Form guardar = EsperaFormulario(f => f.Text == "Save As");
            // The file-name box is found by its text, which starts as the file's name, and the
            // full destination path is typed into it.
            En(() => Control<ComboBox>(guardar, c => c.Text == archivo).Text = destino);
            Pulsa(Control<Button>(guardar, b => b.Text == "Save"));
            byte[] servidor = new WebClient().DownloadData("http://training.example/TRAINCAD/repositorio/" + archivo);
            Espera(() => File.Exists(destino) && new FileInfo(destino).Length == servidor.Length);
            // The saved file must equal, byte for byte, what the server gives for that file.
            Assert.Equal(servidor, File.ReadAllBytes(destino));
        }
    }
}
