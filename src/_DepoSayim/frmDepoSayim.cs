/*
 * Lists count plans in a DataGrid and lets the user start the selected one. Load and the refresh
 * button both call VeriGetir, which asks the clsSayim singleton for a DataTable and rebuilds the
 * grid columns. The start menu item reads the current row by column position: 0 is an id, 1 a
 * name, 2 a date, 3 an "hour:minute" text and 5 a timing flag. It checks the schedule time and the
 * closed state before opening the selection form, so the column order of the returned table must
 * stay as it is.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace QUADETOR._DepoSayim
{
    public class frmDepoSayim : Form
    {
        private MainMenu mainMenu1;
        private MenuItem mnSayimaBasla;
        private MenuItem mnKapat;
        private DataGrid dataGrid1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Button btnYenile;

        public frmDepoSayim()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        private void frmDepoSayim_Load(object sender, System.EventArgs e)
        {
            VeriGetir();
        }

        private void VeriGetir()
        {
            // Called again after a refused start so the grid shows the plan's current state.
            EkranTasarimi(_DepoSayim.YeniSayim.clsSayim.Instance.Sayimlar());
        }

        private void EkranTasarimi(DataTable _dt)
        {
            dataGrid1.DataSource = _dt;

            // Clearing first keeps a refresh from adding a second style for the same table name.
            dataGrid1.TableStyles.Clear();
            DataGridTableStyle ts1 = new DataGridTableStyle();
            // The style only applies when its MappingName equals the bound table's TableName.
            ts1.MappingName = _dt.TableName;
            int i = 0;
            foreach (DataColumn dtc in _dt.Columns)
            {
                DataGridTextBoxColumn ts = new DataGridTextBoxColumn();

                // Widths are set by column position. Columns 0 and 5 get -1 instead of a pixel
                // width. Columns after 5 keep the default width.
                if (i == 0 || i==5)
                    ts.Width = -1;
                else if (i == 1)
                {
                    ts.Width = 75;
                }
                else if (i == 2)
                {
                    ts.Width = 61;
                    // The date column shows only the day, month and year.
                    ts.Format = "dd/MM/yyyy";
                }
                else if (i == 3)
                {
                    ts.Width = 32;
                }
                else if (i == 4)
                {
                    ts.Width = 80;
                }

                ts.HeaderText = dtc.ColumnName;
                ts.MappingName = dtc.ColumnName;

                ts1.GridColumnStyles.Add(ts);
                i++;
            }
            dataGrid1.TableStyles.Add(ts1);
        }

        private void mnSayimaBasla_Click(object sender, System.EventArgs e)
        {
            if (dataGrid1.DataSource != null)
            {
                // Counting through the BindingContext covers a bound table with no rows, where
                // there is no current row to read.
                if (dataGrid1.BindingContext[dataGrid1.DataSource].Count > 0)
                {
                    // Column 5 marks a time-controlled plan; only those plans go through the
                    // schedule check below.
                    if (dataGrid1[dataGrid1.CurrentCell.RowNumber, 5]._ToBooleanR())
                    {
                        #region Zaman Kontrolü
                        DateTime _tarih = dataGrid1[dataGrid1.CurrentCell.RowNumber, 2]._ToDateTimeR();
                        // Column 3 holds the start time as text; the two parts become the hour and
                        // minute of the scheduled time.
                        string[] _saatdk = dataGrid1[dataGrid1.CurrentCell.RowNumber, 3]._ToString().Split(':');
                        // Yüklemenin planlanmış zamanı
                        DateTime _yuklemeZamani = new DateTime(_tarih.Year, _tarih.Month, _tarih.Day, _saatdk[0]._ToIntegerR(), _saatdk[1]._ToIntegerR(), 0);
                        // Yüklemenin yapıldığı zaman
                        DateTime _simdikiZaman = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, 0);

                        // Both times are cut to whole minutes. For a 14:30 schedule, 14:29:59
                        // becomes 14:29 and is refused, while 14:30:05 becomes 14:30 and is
                        // allowed.
                        if (_simdikiZaman < _yuklemeZamani)
                        {
                            new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, "Yükleme, Zaman Kontrollüdür.\nZamanı Gelmeden Yükleme Yapamazsınız.").ShowDialog();
                            return;
                        }
                        #endregion
                    }
                    // The plan id from column 0 is checked again against the data source. A true
                    // result opens the selection form; false shows the warning and reloads the
                    // list.
                    if (_DepoSayim.YeniSayim.clsSayim.Instance.SayimKapalimi(dataGrid1[dataGrid1.CurrentCell.RowNumber, 0]._ToIntegerR()))
                    {
                        // Any exception from building or showing the selection form is caught and
                        // shown in full in a message box.
                        try
                        {
                            new YeniSayim.frmSayimSecimi(dataGrid1[dataGrid1.CurrentCell.RowNumber, 0]._ToIntegerR(), dataGrid1[dataGrid1.CurrentCell.RowNumber, 1]._ToString(), dataGrid1[dataGrid1.CurrentCell.RowNumber, 2]._ToDateTimeR()).ShowDialog();
                        }
                        catch (Exception ex)
                        {
                            new frmMessagaBox(frmMessagaBox.gelisTipi.Hata, "Hata:" + ex.ToString()).ShowDialog();
                        }
                    }
                    else
                    {
                        new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, "Seçilen Yükleme Kapatılmıştır.\nYükleme Yapamazsınız.").ShowDialog();
                        VeriGetir();
                    }
                }
            }
        }

        private void btnYenile_Click(object sender, System.EventArgs e)
        {
            VeriGetir();
        }

        private void mnKapat_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnSayimaBasla = new System.Windows.Forms.MenuItem();
            this.mnKapat = new System.Windows.Forms.MenuItem();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.btnYenile = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // mainMenu1
            //
            this.mainMenu1.MenuItems.Add(this.mnSayimaBasla);
            this.mainMenu1.MenuItems.Add(this.mnKapat);
            //
            // mnSayimaBasla
            //
            this.mnSayimaBasla.Text = "BAŞLA";
            this.mnSayimaBasla.Click += new System.EventHandler(this.mnSayimaBasla_Click);
            //
            // mnKapat
            //
            this.mnKapat.Text = "KAPAT";
            this.mnKapat.Click += new System.EventHandler(this.mnKapat_Click);
            //
            // dataGrid1
            //
            this.dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid1.Location = new System.Drawing.Point(0, 0);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(240, 241);
            this.dataGrid1.TabIndex = 0;
            //
            // btnYenile
            //
            this.btnYenile.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnYenile.Location = new System.Drawing.Point(0, 241);
            this.btnYenile.Name = "btnYenile";
            this.btnYenile.Size = new System.Drawing.Size(240, 27);
            this.btnYenile.TabIndex = 1;
            this.btnYenile.Text = "EKRANI YENİLE";
            this.btnYenile.Click += new System.EventHandler(this.btnYenile_Click);
            //
            // frmDepoSayim
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.dataGrid1);
            this.Controls.Add(this.btnYenile);
            this.Menu = this.mainMenu1;
            this.Name = "frmDepoSayim";
            this.Text = "SAYIMI PLANI";
            this.Load += new System.EventHandler(this.frmDepoSayim_Load);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
