/*
 * Signs a user in against the server and opens the stock count form. On load it creates the local
 * database when its file is missing and copies the PARAM row into clsTools, opening the settings
 * dialog when there is no row. The server connection string used at sign-in comes from that row,
 * so this order matters. A successful sign-in replaces clsTools.User with the matched user's ID,
 * company code and depot ID.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace QUADETOR
{
    public class frmKullaniciGirisi : Form
    {
        private MainMenu mainMenu1;
        private MenuItem mnGiris;
        private MenuItem mnAyarlar;
        private Label label1;
        private Label label2;
        private TextBox txtKullaniciKodu;
        private TextBox txtSifre;
        private System.ComponentModel.IContainer components = null;

        public frmKullaniciGirisi()
        {
            InitializeComponent();
        }

        private void frmKullaniciGirisi_Load(object sender, EventArgs e)
        {
            // This runs before AyarlariOku because that query reads PARAM from this file.
            if (!File.Exists(clsTools.Path + @"\data\LANRERO.sdf"))
                clsVeriTabani.Ornekle.DataBaseOlustur();

            // On first run there is no saved row, so the settings dialog opens at once.
            if (!AyarlariOku())
                mnAyarlar_Click(null, null);
        }

        // Yerel ayarları (PARAM) okur; kayıt yoksa false döner
        private bool AyarlariOku()
        {
            DataTable ayarlar = MyConnect.Ornekle.CeExecuteReader(clsTools.MyConnect, "SELECT CNN, BARKOD, COM, firma FROM PARAM");
            if (ayarlar.Rows.Count == 0)
                return false;

            clsTools.YouConnect = ayarlar.Rows[0][0]._ToString();
            clsTools.BarkodOkuyucu = ayarlar.Rows[0][1]._ToIntegerR();
            clsTools.Com = ayarlar.Rows[0][2]._ToString();
            clsTools.SecilenFirma = (clsTools.firma)ayarlar.Rows[0][3]._ToIntegerR();
            return true;
        }

        private void mnGiris_Click(object sender, EventArgs e)
        {
            // The code is trimmed but the password is sent as typed, spaces included.
            if (txtKullaniciKodu.Text.Trim().Length == 0 || txtSifre.Text.Length == 0)
            {
                new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, "Kullanıcı kodu ve şifre boş geçilemez.").ShowDialog();
                return;
            }

            DataTable kullanici;
            try
            {
                kullanici = MyConnect.Ornekle.ExecuteReader(clsTools.YouConnect, "SELECT ID, FIRMA_KODU, AMBAR_ID FROM LANRERO_KULLANICILAR WHERE KODU = @KODU AND SIFRE = @SIFRE", CommandType.Text
                    , new KomutArgumanlari_() { Parametre = txtKullaniciKodu.Text.Trim(), ParametreAdi = "@KODU" }
                    , new KomutArgumanlari_() { Parametre = txtSifre.Text, ParametreAdi = "@SIFRE" });
            }
            catch (Exception ex)
            {
                // A failed connection, for example with an empty or wrong connection string, lands
                // here and shows an error instead of ending the handler with an exception.
                new frmMessagaBox(frmMessagaBox.gelisTipi.Hata, "Sunucuya bağlanılamadı.\n" + ex.Message).ShowDialog();
                return;
            }

            if (kullanici.Rows.Count == 0)
            {
                new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, "Kullanıcı kodu veya şifre hatalı.").ShowDialog();
                // The code is kept, so only the password has to be typed again.
                txtSifre.Text = string.Empty;
                return;
            }

            clsTools.User = new Kullanici.clsUser();
            // Only the first matching row is used.
            clsTools.User.ID = kullanici.Rows[0][0]._ToIntegerR();
            clsTools.User.firmaBilgileri.FirmaKodu = kullanici.Rows[0][1]._ToString();
            clsTools.User.ambarBilgileri.DEPO_ID = kullanici.Rows[0][2]._ToIntegerR();
            // The password is cleared before the modal count form opens, so after that form closes
            // a new sign-in needs the password again.
            txtSifre.Text = string.Empty;

            new _DepoSayim.frmDepoSayim().ShowDialog();
        }

        private void mnAyarlar_Click(object sender, EventArgs e)
        {
            new frmAyarlar().ShowDialog();
            // The result is ignored: if the dialog was closed without saving, clsTools keeps its
            // earlier values.
            AyarlariOku();
        }

        private void txtSifre_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                mnGiris_Click(null, null);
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
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnGiris = new System.Windows.Forms.MenuItem();
            this.mnAyarlar = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtKullaniciKodu = new System.Windows.Forms.TextBox();
            this.txtSifre = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            //
            // mainMenu1
            //
            this.mainMenu1.MenuItems.Add(this.mnGiris);
            this.mainMenu1.MenuItems.Add(this.mnAyarlar);
            //
            // mnGiris
            //
            this.mnGiris.Text = "GİRİŞ";
            this.mnGiris.Click += new System.EventHandler(this.mnGiris_Click);
            //
            // mnAyarlar
            //
            this.mnAyarlar.Text = "AYARLAR";
            this.mnAyarlar.Click += new System.EventHandler(this.mnAyarlar_Click);
            //
            // label1
            //
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(10, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(220, 16);
            this.label1.Text = "KULLANICI KODU";
            //
            // txtKullaniciKodu
            //
            this.txtKullaniciKodu.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.txtKullaniciKodu.Location = new System.Drawing.Point(10, 78);
            this.txtKullaniciKodu.Name = "txtKullaniciKodu";
            this.txtKullaniciKodu.Size = new System.Drawing.Size(220, 29);
            this.txtKullaniciKodu.TabIndex = 0;
            //
            // label2
            //
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(10, 118);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(220, 16);
            this.label2.Text = "ŞİFRE";
            //
            // txtSifre
            //
            this.txtSifre.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.txtSifre.Location = new System.Drawing.Point(10, 136);
            this.txtSifre.Name = "txtSifre";
            this.txtSifre.PasswordChar = '*';
            this.txtSifre.Size = new System.Drawing.Size(220, 29);
            this.txtSifre.TabIndex = 1;
            this.txtSifre.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSifre_KeyDown);
            //
            // frmKullaniciGirisi
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.txtSifre);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtKullaniciKodu);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu1;
            this.Name = "frmKullaniciGirisi";
            this.Text = "KULLANICI GİRİŞİ";
            this.Load += new System.EventHandler(this.frmKullaniciGirisi_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
