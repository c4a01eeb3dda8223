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
            lblSayimBilgisi.Text = string.Format(lblSayimBilgisi.Text,Kodu,Tarih.ToString("dd/MM/yyyy"));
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

            frmKategoriListesi frm2 = new frmKategoriListesi(clsSayim.kategoriTipi.Kalite, frm.Secilen.ID, _SayimID);
            frm2.ShowDialog();

            if(frm2.Secilen == null)
            {
                new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, "KALİTE BİLGİSİ SEÇİLMEMİŞTİR.").ShowDialog();
                return;
            }

            frmEkBilgiler EkNe = new frmEkBilgiler();
            EkNe._Sekil = frm.Secilen;
            EkNe._Kalite = frm2.Secilen;
            EkNe._SayimID = _SayimID;
            EkNe.TipSecimi = frmEkBilgiler.EkTip.CapKalinlik;
            EkNe.ShowDialog();

            frmEkBilgiler EkBlgs = new frmEkBilgiler();
            EkBlgs._Sekil = frm.Secilen;
            EkBlgs._Kalite = frm2.Secilen;
            EkBlgs._SayimID = _SayimID;
            EkBlgs.TipSecimi = frmEkBilgiler.EkTip.EnEt;
            EkBlgs.CapKalinlik = EkNe.Secilen;
            EkBlgs.ShowDialog();

            frmUrunListesi ana = new frmUrunListesi();
            ana._Sekil = frm.Secilen;
            ana._Kalite = frm2.Secilen;
            ana.TipSecimi = frmEkBilgiler.EkTip.EnEt;
            ana.CapKalinlik = EkNe.Secilen;
            ana.EnEt = EkBlgs.Secilen;
            ana._SayimID = _SayimID;
            ana.ShowDialog();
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
