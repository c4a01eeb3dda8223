/*
 * Entry form for counting a product that has no serial or lot. The caller sets _SayimID and then
 * either OkutulanBarkod, or UrunSecim together with UrunID, before showing the form. On load, the
 * product row is fetched by ID or by barcode and its details are shown in lblBilgiler. The
 * quantity already counted for that product's unit goes into lblToplamSayim. KAYDET, or Enter in
 * the quantity box, adds a count line with the typed amount and closes the form.
 */
using System;
using System.Windows.Forms;

namespace QUADETOR._DepoSayim.YeniSayim
{
    public class frmOkutulanUrun : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblToplamSayim;
        private System.Windows.Forms.Button btnKapat;
        private System.Windows.Forms.Button btnKaydet;
        private System.Windows.Forms.TextBox txtMiktar;
        private System.Windows.Forms.Label lblBilgiler;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        #region Ana Değerler
        /// <summary>
        /// Filled in Load and used by btnKaydet_Click for its BirimID, so saving only works after
        /// Load has run.
        /// </summary>
        private clsUrunSayimi satir;
        private string okutulanBarkod;
        private int sayimID;
        private bool urunSecim;
        private int urunID;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.lblToplamSayim = new System.Windows.Forms.Label();
            this.btnKapat = new System.Windows.Forms.Button();
            this.btnKaydet = new System.Windows.Forms.Button();
            this.txtMiktar = new System.Windows.Forms.TextBox();
            this.lblBilgiler = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblToplamSayim
            // 
            this.lblToplamSayim.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.lblToplamSayim.Location = new System.Drawing.Point(5, 184);
            this.lblToplamSayim.Name = "lblToplamSayim";
            this.lblToplamSayim.Size = new System.Drawing.Size(110, 29);
            this.lblToplamSayim.Text = "--";
            this.lblToplamSayim.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnKapat
            // 
            this.btnKapat.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnKapat.Location = new System.Drawing.Point(36, 249);
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.Size = new System.Drawing.Size(81, 38);
            this.btnKapat.TabIndex = 2;
            this.btnKapat.Text = "KAPAT";
            this.btnKapat.Click += new System.EventHandler(this.btnKapat_Click);
            // 
            // btnKaydet
            // 
            this.btnKaydet.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnKaydet.Location = new System.Drawing.Point(123, 249);
            this.btnKaydet.Name = "btnKaydet";
            this.btnKaydet.Size = new System.Drawing.Size(81, 38);
            this.btnKaydet.TabIndex = 1;
            this.btnKaydet.Text = "KAYDET";
            this.btnKaydet.Click += new System.EventHandler(this.btnKaydet_Click);
            // 
            // txtMiktar
            // 
            this.txtMiktar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtMiktar.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.txtMiktar.Location = new System.Drawing.Point(125, 174);
            this.txtMiktar.Name = "txtMiktar";
            this.txtMiktar.Size = new System.Drawing.Size(110, 39);
            this.txtMiktar.TabIndex = 0;
            this.txtMiktar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMiktar_KeyDown);
            this.txtMiktar.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMiktar_KeyPress);
            // 
            // lblBilgiler
            // 
            this.lblBilgiler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBilgiler.Location = new System.Drawing.Point(111, 2);
            this.lblBilgiler.Name = "lblBilgiler";
            this.lblBilgiler.Size = new System.Drawing.Size(302, 134);
            this.lblBilgiler.Text = ":\r\n:\r\n:\r\n:\r\n:\r\n";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(95, 2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(10, 134);
            this.label2.Text = ":\r\n:\r\n:\r\n:\r\n:\r\n:\r\n:\r\n:\r\n:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(102, 134);
            this.label1.Text = "KALİTE\r\nGARVANOR KODU\r\nTEDARİKÇİ\r\nMENŞEİ\r\nŞEKİL\r\nYÜZEY\r\nEN / ET\r\nÇAP / KALINLIK\r\nFATU" +
                "RA KODU";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.label4.Location = new System.Drawing.Point(5, 154);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(110, 30);
            this.label4.Text = "SAYILAN\r\nMİKTAR";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.label6.Location = new System.Drawing.Point(125, 157);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(110, 16);
            this.label6.Text = "MİKTAR";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // frmOkutulanUrun
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblToplamSayim);
            this.Controls.Add(this.btnKapat);
            this.Controls.Add(this.btnKaydet);
            this.Controls.Add(this.txtMiktar);
            this.Controls.Add(this.lblBilgiler);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label1);
            this.Name = "frmOkutulanUrun";
            this.Text = "OKUTULAN ÜRÜN";
            this.Load += new System.EventHandler(this.frmOkutulanUrun_Load);
            this.ResumeLayout(false);

        }
        #endregion
        private System.ComponentModel.IContainer components = null;
        public frmOkutulanUrun()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        #region Propertyler
        public string OkutulanBarkod { get { return okutulanBarkod; } set { okutulanBarkod = value; } }
        public int _SayimID { get { return sayimID; } set { sayimID = value; } }
        public bool UrunSecim { get { return urunSecim; } set { urunSecim = value; } }
        public int UrunID { get { return urunID; } set { urunID = value; } }
        #endregion
        #region FormEvents
        private void frmOkutulanUrun_Load(object sender, System.EventArgs e)
        {
            // UrunSecim decides the lookup: true means the product is fetched by UrunID, false
            // means it is fetched by the scanned barcode.
            satir = UrunSecim == true ? clsSayim.Instance.UrunGetir(UrunID) : clsSayim.Instance.UrunGetir(OkutulanBarkod);

            lblBilgiler.Text = string.Format("{0}\r\n{1}\r\n{2}\r\n{3}\r\n{4}\r\n{5}\r\n{6}\r\n{7}\r\n{8}", satir.Kalite, satir.TormevioKodu, satir.Tedarikci, satir.Mensei, satir.Sekil, satir.Yuzey, satir.EnEt, satir.CapKalinlik, satir.FaturaKodu);
            // N2 shows two decimals with group separators in the current culture, so 1234.5
            // appears as 1,234.50 under an English culture.
            lblToplamSayim.Text = clsSayim.Instance.UrunMiktari(_SayimID, satir.BirimID).ToString("N2");
            txtMiktar.Focus();
        }

        private void btnKaydet_Click(object sender, System.EventArgs e)
        {
            // Any YanChar in the typed text is replaced with AnaChar before parsing, so both
            // separators are read the same way. The form closes right after the line is added.
            clsSayim.Instance.SayimSatirEkle(this._SayimID, satir.BirimID, txtMiktar.Text.Replace(clsTools.YanChar, clsTools.AnaChar)._StringToDouble());
            this.Close();
        }
        private void txtMiktar_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter saves through the button handler. Null sender and args are passed because that
            // handler uses neither.
            if (e.KeyCode == Keys.Enter)
                btnKaydet_Click(null, null);
        }
        private void txtMiktar_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Keeps the quantity box to digits, a single AnaChar and the key with code 8. For
            // example, after typing 12, AnaChar and 5, a second AnaChar is blocked because one is
            // already in the text.
            if (e.KeyChar == clsTools.AnaChar && txtMiktar.Text.IndexOf(e.KeyChar) > -1)
                e.Handled = true;
            else if (!Char.IsDigit(e.KeyChar) && e.KeyChar != clsTools.AnaChar && e.KeyChar._ToIntegerR() != 8)
                e.Handled = true;
            else
                e.Handled = false;
        }
        private void btnKapat_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
