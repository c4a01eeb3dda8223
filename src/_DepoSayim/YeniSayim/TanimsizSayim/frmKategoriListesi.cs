/*
 * Shows a dialog that lists either the shape categories or the quality categories of a count. When
 * the user picks a row with SEÇ, the matching item goes into Secilen and the dialog closes. KAPAT
 * closes it without setting Secilen. On load, the list is fetched by type and turned into a
 * DataTable for the grid. The selected grid row number is then used as an index back into that
 * same list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace QUADETOR._DepoSayim.YeniSayim.TanimsizSayim
{
    public class frmKategoriListesi : Form
    {
        private MainMenu mainMenu1;
        private MenuItem miKapat;
        private MenuItem miSec;
        private DataGrid dataGrid1;
        private System.ComponentModel.IContainer components = null;

        clsSayim.kategoriTipi _tip;
        int _ustID;
        int _sayimID;
        List<clsKategori> _liste;

        public clsKategori Secilen { get; set; }

        public frmKategoriListesi(clsSayim.kategoriTipi tip, int ustID, int sayimID)
        {
            InitializeComponent();
            _tip = tip;
            _ustID = ustID;
            _sayimID = sayimID;
            Text = tip == clsSayim.kategoriTipi.Sekil ? "ŞEKİL SEÇİMİ" : "KALİTE SEÇİMİ";
        }

        private void frmKategoriListesi_Load(object sender, EventArgs e)
        {
            // Shapes depend only on the count. Qualities are also filtered by _ustID, which the
            // caller passes in.
            _liste = _tip == clsSayim.kategoriTipi.Sekil ? clsSayim.Instance.SekilListe(_sayimID) : clsSayim.Instance.KaliteListe(_sayimID, _ustID);
            EkranTasarimi(clsTools.ToDataTable(_liste));
        }

        private void EkranTasarimi(DataTable _dt)
        {
            dataGrid1.DataSource = _dt;
            dataGrid1.TableStyles.Clear();

            DataGridTableStyle ts1 = new DataGridTableStyle();
            ts1.MappingName = _dt.TableName;
            foreach (DataColumn dtc in _dt.Columns)
            {
                DataGridTextBoxColumn ts = new DataGridTextBoxColumn();
                ts.Width = dtc.ColumnName == "ID" ? -1 : 230;
                // The ID column is headed "ID". Every other column is headed ŞEKİL or KALİTE
                // according to the dialog type.
                ts.HeaderText = dtc.ColumnName == "ID" ? "ID" : _tip == clsSayim.kategoriTipi.Sekil ? "ŞEKİL" : "KALİTE";
                ts.MappingName = dtc.ColumnName;
                ts1.GridColumnStyles.Add(ts);
            }
            dataGrid1.TableStyles.Add(ts1);
        }

        private void miSec_Click(object sender, EventArgs e)
        {
            // If the grid check fails, the dialog stays open and Secilen keeps its previous value.
            if (!clsTools.GridKontrol(dataGrid1))
                return;
            // The grid row number indexes _liste directly. This depends on the grid rows being in
            // the same order as _liste, which holds because the table was built from that list.
            Secilen = _liste[dataGrid1.CurrentCell.RowNumber];
            Close();
        }

        private void miKapat_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.miKapat = new System.Windows.Forms.MenuItem();
            this.miSec = new System.Windows.Forms.MenuItem();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.miKapat);
            this.mainMenu1.MenuItems.Add(this.miSec);
            // 
            // miKapat
            // 
            this.miKapat.Text = "KAPAT";
            this.miKapat.Click += new System.EventHandler(this.miKapat_Click);
            // 
            // miSec
            // 
            this.miSec.Text = "SEÇ";
            this.miSec.Click += new System.EventHandler(this.miSec_Click);
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid1.Location = new System.Drawing.Point(0, 0);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(240, 268);
            this.dataGrid1.TabIndex = 0;
            // 
            // frmKategoriListesi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.dataGrid1);
            this.Menu = this.mainMenu1;
            this.Name = "frmKategoriListesi";
            this.Load += new System.EventHandler(this.frmKategoriListesi_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
