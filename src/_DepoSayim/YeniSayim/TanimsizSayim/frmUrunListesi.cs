/*
 * Lists the products of a count that match the shape, quality, diameter or thickness and,
 * optionally, the width chosen on earlier screens. The caller sets the public properties before
 * the form loads. SEÇ opens the lot entry form or the non-lot entry form depending on the selected
 * row's SERI_LOT value. It passes the product ID from the first column and the count ID, with
 * UrunSecim set so that form loads the product by ID instead of by barcode.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace QUADETOR._DepoSayim.YeniSayim.TanimsizSayim
{
    public class frmUrunListesi : Form
    {
        private MainMenu mainMenu1;
        private MenuItem miKapat;
        private MenuItem miSec;
        private DataGrid dataGrid1;
        private System.ComponentModel.IContainer components = null;

        public clsKategori _Sekil { get; set; }
        public clsKategori _Kalite { get; set; }
        public frmEkBilgiler.EkTip TipSecimi { get; set; }
        public double CapKalinlik { get; set; }
        public double EnEt { get; set; }
        public int _SayimID { get; set; }

        public frmUrunListesi()
        {
            InitializeComponent();
        }

        private void frmUrunListesi_Load(object sender, EventArgs e)
        {
            //seçilen şekil, kalite, çap / kalınlık ve (en / et seçimine gelindiyse) en / et ile sayımın ürünleri
            EkranTasarimi(MyConnect.Ornekle.ExecuteReader(clsTools.YouConnect, string.Format("SELECT DISTINCT TM.ID, TM.KODU, TM.YUZEY, TM.SERI_LOT FROM LANRERO_{0}_MALZEME AS TM LEFT OUTER JOIN LANRERO_{0}_SAYILACAK_GRUPLAR AS SG ON TM.UST_GRUP = SG.UST_GRUP_ID WHERE KALITE = @KALITE AND SEKIL_ID = @SEKIL_ID AND CAP_KALINLIK = @CAP_KALINLIK{2} AND SG.SAYIM_ID = {1} ORDER BY 2", clsTools.User.firmaBilgileri.FirmaKodu, _SayimID, TipSecimi == frmEkBilgiler.EkTip.EnEt ? " AND EN_ET = @EN_ET" : ""), CommandType.Text
                , new KomutArgumanlari_ { Parametre = _Sekil.ID, ParametreAdi = "@SEKIL_ID" }
                , new KomutArgumanlari_ { Parametre = CapKalinlik, ParametreAdi = "@CAP_KALINLIK" }
                , new KomutArgumanlari_ { Parametre = EnEt, ParametreAdi = "@EN_ET" }
                , new KomutArgumanlari_ { Parametre = _Kalite.Aciklama, ParametreAdi = "@KALITE" }));
        }

        private void EkranTasarimi(DataTable _dt)
        {
            dataGrid1.DataSource = _dt;
            dataGrid1.TableStyles.Clear();

            DataGridTableStyle ts1 = new DataGridTableStyle();
            ts1.MappingName = _dt.TableName;
            int i = 0;
            foreach (DataColumn dtc in _dt.Columns)
            {
                DataGridTextBoxColumn ts = new DataGridTextBoxColumn();
                // Widths go by column position. Index 1 (KODU) is 150 wide and index 2 (YUZEY) is
                // 80, while ID and SERI_LOT get -1. Reordering the SELECT list changes which
                // column gets which width.
                ts.Width = i == 1 ? 150 : i == 2 ? 80 : -1;
                ts.HeaderText = dtc.ColumnName;
                ts.MappingName = dtc.ColumnName;
                ts1.GridColumnStyles.Add(ts);
                i++;
            }
            dataGrid1.TableStyles.Add(ts1);
        }

        private void miSec_Click(object sender, EventArgs e)
        {
            if (!clsTools.GridKontrol(dataGrid1))
                return;

            // Column 3 is SERI_LOT and column 0 is ID, following the order of the query's SELECT
            // list. The lot or non-lot form is chosen from the SERI_LOT value.
            if (dataGrid1[dataGrid1.CurrentCell.RowNumber, 3]._ToBooleanR())
            {
                frmOkutulanLotluUrun frmyeni = new frmOkutulanLotluUrun();
                frmyeni.UrunSecim = true;
                frmyeni.UrunID = clsTools.Veri_Getir_Int(dataGrid1, 0);
                frmyeni._SayimID = _SayimID;
                // The list stays open after the entry form closes, so several products can be
                // counted one after another from the same list.
                frmyeni.ShowDialog();
            }
            else
            {
                frmOkutulanUrun frmYeni2 = new frmOkutulanUrun();
                frmYeni2.UrunSecim = true;
                frmYeni2.UrunID = clsTools.Veri_Getir_Int(dataGrid1, 0);
                frmYeni2._SayimID = _SayimID;
                frmYeni2.ShowDialog();
            }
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
            // frmUrunListesi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.dataGrid1);
            this.Menu = this.mainMenu1;
            this.Name = "frmUrunListesi";
            this.Text = "ÜRÜN LİSTESİ";
            this.Load += new System.EventHandler(this.frmUrunListesi_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
