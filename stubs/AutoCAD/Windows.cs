/*
 * Stand-in for AutoCAD's palettes (a CAD host, not rebuilt): a PaletteSet is a tool window with a
 * tab per Add(name, control); choosing a tab raises PaletteActivated. Only the members that
 * TrainCAD calls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.Windows
{
    [Flags]
    public enum PaletteSetStyles
    {
        ShowPropertiesMenu = 2,
        ShowAutoHideButton = 4
    }

    [Flags]
    public enum DockSides
    {
        None = 0
    }

    public class Palette
    {
        internal Palette(string nombre)
        {
            Name = nombre;
        }

        public string Name { get; private set; }
    }

    public class PaletteActivatedEventArgs : EventArgs
    {
        internal PaletteActivatedEventArgs(Palette activated)
        {
            Activated = activated;
        }

        public Palette Activated { get; private set; }
    }

    public delegate void PaletteActivatedEventHandler(object sender, PaletteActivatedEventArgs e);

    public class Window
    {
        internal readonly Form ventana = new Form();

        public bool Visible
        {
            get { return ventana.Visible; }
            set
            {
                if (value && !ventana.Visible) ventana.Show(ApplicationServices.Core.Application.Ventana);
                else if (!value) ventana.Hide();
            }
        }

        public Size Size
        {
            get { return ventana.Size; }
            set { ventana.Size = value; }
        }
    }

    public class PaletteSet : Window
    {
        private readonly TabControl pestanas = new TabControl();

        public event PaletteActivatedEventHandler PaletteActivated;

        public PaletteSet(string name)
        {
            ventana.Text = name;
            ventana.Name = name;
            ventana.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ventana.ShowInTaskbar = false;
            pestanas.Dock = DockStyle.Fill;
            pestanas.SelectedIndexChanged += Pestanas_SelectedIndexChanged;
            ventana.Controls.Add(pestanas);
            // Closing the window only hides it, as with a palette.
            ventana.FormClosing += (s, e) => { e.Cancel = true; ventana.Hide(); };
        }

        /// <summary>
        /// These three properties are only stored in this stub and change nothing about the window,
        /// unlike AutoCAD, where they set the palette set's focus, style and docking.
        /// </summary>
        public bool KeepFocus { get; set; }
        public PaletteSetStyles Style { get; set; }
        public DockSides DockEnabled { get; set; }

        public Size MinimumSize
        {
            get { return ventana.MinimumSize; }
            set { ventana.MinimumSize = value; }
        }

        public int Count
        {
            get { return pestanas.TabPages.Count; }
        }

        public Palette Add(string name, Control control)
        {
            Palette paleta = new Palette(name);
            TabPage pagina = new TabPage(name) { Name = name, Tag = paleta };
            control.Dock = DockStyle.Fill;
            pagina.Controls.Add(control);
            pestanas.TabPages.Add(pagina);
            return paleta;
        }

        /// <summary>
        /// The removed palette goes with its control.
        /// </summary>
        public void Remove(int index)
        {
            TabPage pagina = pestanas.TabPages[index];
            pestanas.TabPages.RemoveAt(index);
            pagina.Dispose();
        }

        /// <summary>
        /// Does nothing in this stub, while AutoCAD's recalculates the layout of docked palette
        /// sets.
        /// </summary>
        public void RecalculateDockSiteLayout()
        {
        }

        private void Pestanas_SelectedIndexChanged(object sender, EventArgs e)
        {
            Palette activada = pestanas.SelectedTab == null ? null : (Palette)pestanas.SelectedTab.Tag;
            if (PaletteActivated != null && activada != null) PaletteActivated(this, new PaletteActivatedEventArgs(activada));
        }
    }
}
