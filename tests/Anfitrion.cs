/*
 * Runs the AutoCAD stand-in's host with TrainCAD.dll on a UI thread of its own, as the README start
 * does, and lets the tests type commands, click, and read what the host wrote.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Autodesk.AutoCAD;
using TrainCAD;
using Xunit;
using Core = Autodesk.AutoCAD.ApplicationServices.Core;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Anfitrion
{
    /// <summary>
    /// Everything written to the console since the static constructor ran. Marca and Desde index
    /// into it. The lock is needed because the host's UI thread writes while the test thread reads.
    /// </summary>
    private static readonly StringBuilder salida = new StringBuilder();

    /// <summary>Keeps what is written, and writes it on.</summary>
    private class Escritor : StringWriter
    {
        public TextWriter original;
        public override void Write(char value) { lock (salida) { salida.Append(value); original.Write(value); } }
        public override void Write(string value) { lock (salida) { salida.Append(value); original.Write(value); } }
    }

    static Anfitrion()
    {
        // Console.Out is replaced before the host starts, so its messages are kept from the first
        // one. The previous writer is kept so the text still reaches it.
        Console.SetOut(new Escritor { original = Console.Out });
        // Relative paths used by the host or the plug-in resolve in this temporary folder, which
        // is created when missing.
        Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "traincad-pruebas")).FullName;
        // The host is given the path of the plug-in assembly as its only command-line argument. As
        // a background thread, it does not keep the process alive.
        Thread hilo = new Thread(() => Programa.Main(new[] { typeof(PluginEntry).Assembly.Location }));
        // Windows Forms and its dialogs need an STA thread. [STAThread] on Main only applies when
        // Main is the process entry point, not on a thread started like this.
        hilo.SetApartmentState(ApartmentState.STA);
        hilo.IsBackground = true;
        hilo.Start();
        // En and Lanza marshal through the window's handle, so nothing may call them before the
        // handle exists.
        Espera(() => Programa.Ventana != null && Programa.Ventana.IsHandleCreated);
        AppDomain.CurrentDomain.ProcessExit += (s, e) => En(() => Application.Exit());
    }

    /// <summary>
    /// Invoke runs the action on the host's UI thread and blocks until it returns, so an exception
    /// thrown there reaches the test.
    /// </summary>
    public static void En(Action accion) { Programa.Ventana.Invoke(accion); }
    public static T En<T>(Func<T> funcion) { return (T)Programa.Ventana.Invoke(funcion); }
    /// <summary>For what opens a modal dialog: it runs while the test goes on.</summary>
    public static void Lanza(Action accion) { Programa.Ventana.BeginInvoke(accion); }
    public static void Comando(string texto) { En(() => Programa.Ventana.Comando(texto)); }

    /// <summary>What the host has written (its alerts among it) since the given mark.</summary>
    public static int Marca() { lock (salida) return salida.Length; }
    /// <summary>
    /// Gives the text written after the mark. For example, mark 120 with 150 characters written
    /// gives the last 30.
    /// </summary>
    public static string Desde(int marca) { lock (salida) return salida.ToString(marca, salida.Length - marca); }

    public static void Espera(Func<bool> condicion)
    {
        // Polls every 100 ms for up to 30 s. On timeout, the message carries the last 500
        // characters of output, or all of it when fewer have been written.
        DateTime limite = DateTime.Now.AddSeconds(30);
        while (!condicion())
        {
            if (DateTime.Now > limite) throw new TimeoutException("Waited in vain. Host output: " + Desde(Math.Max(0, Marca() - 500)));
            Thread.Sleep(100);
        }
    }

    public static Form Formulario(Func<Form, bool> cual)
    {
        // OpenForms is read on the UI thread, and only visible forms count.
        return En(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && cual(f)));
    }

    public static Form EsperaFormulario(Func<Form, bool> cual)
    {
        Form f = null;
        // The form is captured in the condition itself, so the one found is the one returned.
        Espera(() => (f = Formulario(cual)) != null);
        return f;
    }

    public static T Control<T>(Control raiz, string nombre) where T : Control
    {
        // Searches all descendants by Name. Single throws when no control or more than one has
        // that name.
        return En(() => (T)raiz.Controls.Find(nombre, true).Single());
    }

    public static T Control<T>(Control raiz, Func<T, bool> cual) where T : Control
    {
        return En(() => Todos(raiz).OfType<T>().Single(cual));
    }

    private static System.Collections.Generic.IEnumerable<Control> Todos(Control raiz)
    {
        // Depth first: each control comes before its own descendants.
        return raiz.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Todos(c)));
    }

    /// <summary>Clicks once the button can take the click, as a user would.</summary>
    public static void Pulsa(Button boton)
    {
        // CanSelect holds only once the button is visible and enabled. The click is queued with
        // BeginInvoke, so a modal dialog it opens does not block the test.
        Espera(() => En(() => boton.CanSelect));
        Lanza(() => boton.PerformClick());
    }

    public static Form Paleta { get { return Formulario(f => f.Text == "TrainCAD"); } }

    /// <summary>Answers the open confirmation with its button.</summary>
    public static void Responde(string boton)
    {
        // Found by the name of its type. After the click, the method waits until the box has
        // closed.
        Form mensaje = EsperaFormulario(f => f.GetType().Name == "MessageBoxForm");
        Pulsa(Control<Button>(mensaje, b => b.Text == boton));
        Espera(() => !En(() => mensaje.Visible));
    }

    public static void Escribe(Form formulario, string nombre, string texto)
    {
        En(() => { Control<TextBox>(formulario, nombre).Text = texto; });
    }

    public static void Dibuja(params string[] puntos)
    {
        Comando("LINE");
        foreach (string punto in puntos) Comando(punto);
        Comando("");
    }

    /// <summary>TRAINCAD and the Access dialog, as a student logs in.</summary>
    public static void Entra(string usuario, string clave)
    {
        // Skips everything when that user is already logged in and the palette shows. Otherwise it
        // logs out first, so a different user can log in.
        if (PluginEntry.estado > 0 && PluginEntry.usuarioValidado == usuario && Paleta != null) return;
        Sale();
        Comando("TRAINCAD");
        Form acceso = PluginEntry.frmLogin;
        Escribe(acceso, "tBUsuario", usuario);
        Escribe(acceso, "tBClave", clave);
        Pulsa(Control<Button>(acceso, "bAcceso"));
        Espera(() => PluginEntry.estado == 1 && PluginEntry.usuarioValidado == usuario && Paleta != null);
    }

    /// <summary>Logout from the Profiling tab, then NEW where no drawing is left.</summary>
    public static void Sale()
    {
        // Results windows are closed before logging out.
        En(() => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is FormResultados).ToArray()) f.Close(); });
        if (PluginEntry.estado > 0)
        {
            // Makes each document with a command in progress active and sends an empty line to end
            // it. Logout is refused while a command runs.
            En(() => { foreach (Autodesk.AutoCAD.ApplicationServices.Document d in Core.Application.DocumentManager) if (d.CommandInProgress != "") { Core.Application.DocumentManager.MdiActiveDocument = d; Comando(""); } });
            En(() => PluginEntry.MainPalette.Visible = true);
            // Tab 0 is Profiling, where the logout button is.
            En(() => Control<TabControl>(Paleta, t => true).SelectedIndex = 0);
            // An empty line at the command prompt does nothing in this stub, unlike AutoCAD, where
            // Enter at an empty prompt repeats the last command.
            Pulsa(Control<Button>(Paleta, "bPersonalOpcionesCerrar"));
            Responde("Yes");
            Espera(() => PluginEntry.estado == 0);
        }
        // Logout can close every drawing, and the host then takes only NEW, so one is opened.
        if (En(() => Core.Application.DocumentManager.Count) == 0) Comando("NEW");
    }

    /// <summary>Runs the action while the addresses holding the text find no server ("": none does).</summary>
    public static void SinServidor(string parte, Action accion)
    {
        System.Net.IWebProxy proxy = System.Net.WebRequest.DefaultWebProxy;
        // Swapped for the duration of the action and restored in finally, even when the action
        // throws.
        System.Net.WebRequest.DefaultWebProxy = new Caido { real = proxy, parte = parte };
        try { accion(); }
        finally { System.Net.WebRequest.DefaultWebProxy = proxy; }
    }

    private class Caido : System.Net.IWebProxy
    {
        public System.Net.IWebProxy real;
        public string parte;
        public System.Net.ICredentials Credentials { get; set; }
        /// <summary>
        /// An empty text matches every URL, because Contains("") is true. Matching URLs go to port
        /// 1 on the local machine, so the request fails.
        /// </summary>
        public Uri GetProxy(Uri destino) { return destino.AbsoluteUri.Contains(parte) ? new Uri("http://127.0.0.1:1") : real.GetProxy(destino); }
        /// <summary>
        /// Never bypassed, so every request asks GetProxy.
        /// </summary>
        public bool IsBypassed(Uri destino) { return false; }
    }

    public static string Peticion(string url, string datos)
    {
        using (System.Net.WebClient wc = new System.Net.WebClient())
        {
            wc.Encoding = Encoding.UTF8;
            wc.Headers[System.Net.HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
            // UploadString without a method sends a POST. The reply body comes back as a string.
            return wc.UploadString(url, datos);
        }
    }
}
