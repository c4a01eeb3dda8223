/*
 * Tests the program's start-up path and its login form against the test server settings. The
 * scenarios are running Main with no local settings, entering and saving local settings and
 * reading them back into a fresh login form, and logging in with a right, a blank and a wrong
 * password. Each test starts from the globals that Ekran's constructor sets. YerelAyarlariSil
 * wipes the local data folder so the program meets a first run, while AyarlariHazirla builds the
 * local database with a settings row. Forms are driven through Calistir, and each step is handed
 * the next form that comes on top.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

namespace QUADETOR.Tests
{
    public class BaslangicTests : Ekran
    {
        /// <summary>
        /// Removes the data folder under clsTools.Path along with everything in it, so the next
        /// form finds no local settings; if the folder is absent nothing happens.
        /// </summary>
        static void YerelAyarlariSil()
        {
            if (Directory.Exists(clsTools.Path + "/data"))
                Directory.Delete(clsTools.Path + "/data", true);
        }

        /// <summary>
        /// Creates the local database and stores one PARAM row whose CNN is the test connection,
        /// with barcode 0, an empty COM and firm 0, so the login form can be used without going
        /// through the settings screen.
        /// </summary>
        static void AyarlariHazirla()
        {
            clsVeriTabani.Ornekle.DataBaseOlustur();
            MyConnect.Ornekle.CeExecuteNonQuery(clsTools.MyConnect, "INSERT INTO PARAM (CNN, BARKOD, COM, firma) VALUES (@CNN, 0, '', 0)",
                new KomutArgumanlari_ { ParametreAdi = "@CNN", Parametre = Baglanti });
        }

        [Fact]
        public void Baslangic_SurumDosyasinaUlasilamazsaGirisEkraniAcilir()
        {
            YerelAyarlariSil();
            // Main is static and not public, so it is looked up by reflection in the assembly
            // holding clsTools and invoked without arguments.
            MethodInfo main = typeof(clsTools).Assembly.GetType("QUADETOR.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);

            // With the local settings gone, the first form must be frmAyarlar, and closing it must
            // bring frmKullaniciGirisi on top, which the last step closes so Main can return.
            Calistir(() => main.Invoke(null, null),
                f => { Assert.IsType<frmAyarlar>(f); Tikla(f, "mnKapat"); },
                f => { Assert.IsType<frmKullaniciGirisi>(f); f.Close(); });
        }

        [Fact]
        public void YerelAyarlar_IlkCalismadaOlusturulurKaydedilirSonrakiAcilistaOkunur()
        {
            YerelAyarlariSil();
            // The first form is filled with the test server, an Intermec reader, COM3 and firm
            // SYBEVIKTR, then saved. The next step only runs once a different form is on top, and
            // it expects a frmKullaniciGirisi.
            Calistir(() => new frmKullaniciGirisi().ShowDialog(),
                f =>
                {
                    Yaz(f, "txtCNN", Baglanti);
                    Al<ComboBox>(f, "cmbBarkod").SelectedItem = clsTools.BarkodTipi.Intermec;
                    Yaz(f, "txtCom", "COM3");
                    Al<ComboBox>(f, "cmbFirma").SelectedItem = clsTools.firma.SYBEVIKTR;
                    Tikla(f, "mnKaydet");
                },
                f => { Assert.IsType<frmKullaniciGirisi>(f); f.Close(); });

            // The saved settings go to a SQLite file data/LANRERO.sdf; its table names, leaving
            // out SQLite's own sqlite_ tables and sorted, must be exactly these five.
            using (SqliteConnection sdf = new SqliteConnection("Data Source=" + clsTools.Path + "/data/LANRERO.sdf"))
            {
                sdf.Open();
                Assert.Equal(new[] { "AMBAR", "BARKOD", "CARI", "PARAM", "URUN" },
                    sdf.GetSchema("Tables").Rows.Cast<DataRow>().Select(r => r["TABLE_NAME"].ToString()).Where(t => !t.StartsWith("sqlite_")).OrderBy(t => t));
            }

            // Clearing the globals the constructor set means the asserts below can only pass if
            // they were filled from the saved file. In this second run the login form is just
            // opened and closed.
            clsTools.YouConnect = clsTools.Com = null;
            clsTools.BarkodOkuyucu = 0;
            clsTools.SecilenFirma = clsTools.firma.CALRORIX;
            Calistir(() => new frmKullaniciGirisi().ShowDialog(),
                f => { Assert.IsType<frmKullaniciGirisi>(f); f.Close(); });

            Assert.Equal(Baglanti, clsTools.YouConnect);
            Assert.Equal((int)clsTools.BarkodTipi.Intermec, clsTools.BarkodOkuyucu);
            Assert.Equal("COM3", clsTools.Com);
            Assert.Equal(clsTools.firma.SYBEVIKTR, clsTools.SecilenFirma);
        }

        [Fact]
        public void Giris_DogruSifreKullaniciyiDoldururSayimPlaniniAcar()
        {
            AyarlariHazirla();
            clsTools.User = null;
            // DEPO1 with password 1234 must open frmDepoSayim; after it closes, the form then on
            // top is closed by the last step.
            Calistir(() => new frmKullaniciGirisi().ShowDialog(),
                f => { Yaz(f, "txtKullaniciKodu", "DEPO1"); Yaz(f, "txtSifre", "1234"); Tikla(f, "mnGiris"); },
                f => { Assert.IsType<_DepoSayim.frmDepoSayim>(f); Tikla(f, "mnKapat"); },
                f => f.Close());

            // clsTools.User was set to null before the run, so these values must have been filled
            // in by the login.
            Assert.Equal(1, clsTools.User.ID);
            Assert.Equal("001", clsTools.User.firmaBilgileri.FirmaKodu);
            Assert.Equal(1, clsTools.User.ambarBilgileri.DEPO_ID);
        }

        [Fact]
        public void Giris_BosAlanVeYanlisSifreUyarilirGirisYapilmaz()
        {
            AyarlariHazirla();
            clsTools.User = null;
            // With only the user code typed, the message must contain "boş geçilemez". With the
            // wrong password 4321 it must contain "hatalı".
            Calistir(() => new frmKullaniciGirisi().ShowDialog(),
                f => { Yaz(f, "txtKullaniciKodu", "DEPO1"); Tikla(f, "mnGiris"); },
                Mesaj("boş geçilemez"),
                f => { Yaz(f, "txtSifre", "4321"); Tikla(f, "mnGiris"); },
                Mesaj("hatalı"),
                f => f.Close());

            // No login succeeded, so the user set to null above stays null.
            Assert.Null(clsTools.User);
        }
    }
}
