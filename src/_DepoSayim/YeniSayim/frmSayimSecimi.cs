/*
 * Start screen for one count: shows its code and date and offers either barcode scanning or a
 * guided product choice. The guided path chains modal dialogs in order: shape, quality filtered by
 * shape, diameter/thickness, width/thickness, then the product list, each receiving the count ID
 * and every earlier pick. Only a missing shape or quality stops the chain with a warning; the
 * frmEkBilgiler results pass on as they are, 0 included.
 */
using System;
using System.Windows.Forms;
using QUADETOR._DepoSayim.YeniSayim.TanimsizSayim;

namespace QUADETOR._DepoSayim.YeniSayim
{
    public partial class frmSayimSecimi : Form
    {
        #region Deklerasyonlar

        int _SayimID;
        #endregion

        public frmSayimSecimi(int SayimID,string Kodu,DateTime Tarih)
        {
            InitializeComponent();
            _SayimID = SayimID;
            // The designer text holds {0} and {1} placeholders, filled with the code and with the
            // date as dd/MM/yyyy.
            lblSayimBilgisi.Text = string.Format(lblSayimBilgisi.Text,Kodu,Tarih.ToString("dd/MM/yyyy"));
            // The barcode button docks left at half the form width, and the product button fills
            // the rest.
            btnBarkodOkut.Width = Width / 2;
        }

        private void btnBarkodOkut_Click(object sender, EventArgs e)
        {
            using (frmBarkodOkut frm = new frmBarkodOkut(_SayimID))
                frm.ShowDialog();
        }

        private void btnUrunSec_Click(object sender, EventArgs e)
        {
			frmKategoriListesi frm = new frmKategoriListesi(clsSayim.kategoriTipi.Sekil, 0,_SayimID);
            frm.ShowDialog();

            if(frm.Secilen == null)
            {
                new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, "ŞEKİL BİLGİSİ SEÇİLMEMİŞTİR.").ShowDialog();
                return;
            }

            // The chosen shape's ID is passed so the quality list depends on it.
            frmKategoriListesi frm2 = new frmKategoriListesi(clsSayim.kategoriTipi.Kalite, frm.Secilen.ID, _SayimID);
            frm2.ShowDialog();

            if(frm2.Secilen == null)
            {
                new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, "KALİTE BİLGİSİ SEÇİLMEMİŞTİR.").ShowDialog();
                return;
            }

            frmEkBilgiler frmCapKalinlik = new frmEkBilgiler();
            frmCapKalinlik._Sekil = frm.Secilen;
            frmCapKalinlik._Kalite = frm2.Secilen;
            frmCapKalinlik._SayimID = _SayimID;
            frmCapKalinlik.TipSecimi = frmEkBilgiler.EkTip.CapKalinlik;
            frmCapKalinlik.ShowDialog();

            frmEkBilgiler frmEnEt = new frmEkBilgiler();
            frmEnEt._Sekil = frm.Secilen;
            frmEnEt._Kalite = frm2.Secilen;
            frmEnEt._SayimID = _SayimID;
            frmEnEt.TipSecimi = frmEkBilgiler.EkTip.EnEt;
            // The width/thickness query filters on the value picked in the first frmEkBilgiler.
            frmEnEt.CapKalinlik = frmCapKalinlik.Secilen;
            frmEnEt.ShowDialog();

            frmUrunListesi frmUrunler = new frmUrunListesi();
            frmUrunler._Sekil = frm.Secilen;
            frmUrunler._Kalite = frm2.Secilen;
            frmUrunler.TipSecimi = frmEkBilgiler.EkTip.EnEt;
            frmUrunler.CapKalinlik = frmCapKalinlik.Secilen;
            frmUrunler.EnEt = frmEnEt.Secilen;
            frmUrunler._SayimID = _SayimID;
            frmUrunler.ShowDialog();
        }

        private void miKapat_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void menuItem1_Click(object sender, EventArgs e)
        {
            clsSayim.Instance.SayimSatirEkleLotlu(_SayimID, 20, 100, "abc001", 100);
        }
    }
}
