/*
 * A palette page that lists server documents and downloads a chosen one. The constructor posts an
 * empty form to the documents endpoint, binds the JSON reply as a table to the grid, and colours
 * the third column blue. Clicking a cell in that column asks for a save path. It then downloads,
 * in the background, the file named in the fourth column of that row.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Net;
using System.Windows;
using System.Windows.Forms;

namespace TrainCAD
{
    public class UCRepositor : UserControl
    {
        private GroupBox gBRepositorDocumentos;
        private DataGridView dGVDocumentos;
        private IContainer components = null;

        /// <summary>
        /// The request runs synchronously inside the constructor, so creating the control waits for
        /// the server.
        /// </summary>
        public UCRepositor()
        {
            InitializeComponent();
            string url = "http://training.example/compcad/getDocuments.php";
            string usuarioForm = "";
            // On a failure the list stays empty and the rest of the palette is still built.
            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                    string answerString = wc.UploadString(url, usuarioForm);
                    DataTable answerDt = (DataTable)JsonConvert.DeserializeObject(answerString, (typeof(DataTable)));
                    DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
                    dataGridViewCellStyle1.ForeColor = Color.Blue;
                    dGVDocumentos.DataSource = answerDt;
                    // The reply must have at least three columns. With fewer, the indexer throws
                    // after the grid is already bound, and the catch below shows the error.
                    dGVDocumentos.Columns[2].DefaultCellStyle = dataGridViewCellStyle1;
                }
            }
            catch (Exception ex)
            {
                Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowAlertDialog("Error:\n" + ex.Message);
            }


        }

        private void dGVDocumentos_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 is a click on the column header row.
            if (e.RowIndex == -1) return;

            // Only the blue third column starts a download. The fourth column holds the file name,
            // used both in the download address and as the suggested save name.
            if (dGVDocumentos.CurrentCell.ColumnIndex.Equals(2))
            {
                string url = "http://training.example/TRAINCAD/repositorio/" + dGVDocumentos.CurrentRow.Cells[3].Value.ToString();
                var saveFileDialog = new SaveFileDialog();
                saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                saveFileDialog.Filter = "All Files (*.*)|*.*";
                saveFileDialog.FilterIndex = 1;
                saveFileDialog.FileName = dGVDocumentos.CurrentRow.Cells[3].Value.ToString();
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    using (var client = new WebClient())
                    {
                        // Only failures are reported; a finished download shows nothing.
                        client.DownloadFileCompleted += (s, ev) => { if (ev.Error != null) Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowAlertDialog("Error:\n" + ev.Error.Message); };
                        client.DownloadFileAsync(new Uri(url), saveFileDialog.FileName);
                    }
                }

            }
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components here, so it stays null and only the
            // base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docks a group box over the whole control with the grid filling it, sets header and row
        /// cell styles, and wires CellClick to the download handler.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.gBRepositorDocumentos = new GroupBox();
            this.dGVDocumentos = new DataGridView();
            this.gBRepositorDocumentos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGVDocumentos)).BeginInit();
            this.SuspendLayout();
            // 
            // gBRepositorDocumentos
            // 
            this.gBRepositorDocumentos.Controls.Add(this.dGVDocumentos);
            this.gBRepositorDocumentos.Dock = DockStyle.Fill;
            this.gBRepositorDocumentos.Font = new Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gBRepositorDocumentos.ForeColor = System.Drawing.SystemColors.Highlight;
            this.gBRepositorDocumentos.Location = new System.Drawing.Point(0, 0);
            this.gBRepositorDocumentos.Margin = new Padding(4);
            this.gBRepositorDocumentos.Name = "gBRepositorDocumentos";
            this.gBRepositorDocumentos.Padding = new Padding(9);
            this.gBRepositorDocumentos.Size = new System.Drawing.Size(667, 496);
            this.gBRepositorDocumentos.TabIndex = 1;
            this.gBRepositorDocumentos.TabStop = false;
            this.gBRepositorDocumentos.Text = "Documents";
            // 
            // dGVDocumentos
            // 
            this.dGVDocumentos.BackgroundColor = System.Drawing.Color.OldLace;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dGVDocumentos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dGVDocumentos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGVDocumentos.Dock = DockStyle.Fill;
            this.dGVDocumentos.EnableHeadersVisualStyles = false;
            this.dGVDocumentos.Location = new System.Drawing.Point(9, 26);
            this.dGVDocumentos.Name = "dGVDocumentos";
            this.dGVDocumentos.ReadOnly = true;
            this.dGVDocumentos.RowHeadersWidth = 51;
            dataGridViewCellStyle2.Font = new Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Blue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            this.dGVDocumentos.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dGVDocumentos.RowTemplate.Height = 24;
            this.dGVDocumentos.Size = new System.Drawing.Size(649, 461);
            this.dGVDocumentos.TabIndex = 0;
            this.dGVDocumentos.CellClick += new DataGridViewCellEventHandler(this.dGVDocumentos_CellClick);
            // 
            // UCRepositor
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gBRepositorDocumentos);
            this.Name = "UCRepositor";
            this.Size = new System.Drawing.Size(667, 496);
            this.gBRepositorDocumentos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGVDocumentos)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
