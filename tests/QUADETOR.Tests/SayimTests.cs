/*
 * Exercises the program's stock-count screens against the sample data on the test server. These
 * cover the list of counts for the user's warehouse, starting a count, reading barcodes, counting
 * with and without lot numbers, and the pickers that narrow down to a product. Each test opens a
 * form with ShowDialog inside Calistir and drives the forms that follow. Data is arranged and
 * checked with Sorgu on the server's SQLite file, and several tests restore the rows they added or
 * changed in finally blocks. The helpers read, or move the cursor in, the DataTable bound to a
 * form's dataGrid1.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HSM.Embedded.Decoding;
using QUADETOR._DepoSayim;
using QUADETOR._DepoSayim.YeniSayim;
using QUADETOR._DepoSayim.YeniSayim.TanimsizSayim;
using Xunit;

namespace QUADETOR.Tests
{
    public class SayimTests : Ekran
    {
        static int[] Listelenen(Form f)
        {
            // The first column is unboxed to int, so it must hold Int32 values.
            return ((DataTable)Al<DataGrid>(f, "dataGrid1").DataSource).Rows.Cast<DataRow>().Select(r => (int)r[0]).ToArray();
        }

        // Puts the grid's cursor on the row whose column holds the value, as a tap on it does
        static void Sec(Form f, int sutun, object deger)
        {
            // Single throws unless exactly one row matches; the cursor goes to column 0 of that
            // row.
            DataGrid grid = Al<DataGrid>(f, "dataGrid1");
            DataTable tablo = (DataTable)grid.DataSource;
            grid.CurrentCell = new DataGridCell(tablo.Rows.IndexOf(tablo.Rows.Cast<DataRow>().Single(r => r[sutun].Equals(deger))), 0);
        }

        static Action<Form> Ara(string barkod)
        {
            // A step that types a barcode into txtBarkod and presses btnAra on whatever form it is
            // handed.
            return f => { Yaz(f, "txtBarkod", barkod); Tikla(f, "btnAra"); };
        }

        static void YeniSayim(int id, DateTime tarih, int saat, int depo, bool saatiGelmedenSayilamasin)
        {
            // Columns are filled by position. For example, YeniSayim(40, 2026-02-01, 0, 1, false)
            // inserts (40, 'S40', '2026-02-01', 0, 1, 1, 1, 0) and assigns user 1 to count 40.
            Sorgu(string.Format("INSERT INTO LANRERO_001_DEPOSAYIMB VALUES ({0}, 'S{0}', '{1:yyyy-MM-dd}', {2}, 1, {3}, 1, {4}); INSERT INTO LANRERO_001_SAYIM_PERSONELLERI (SAYIM_ID, KULLANICI_ID) VALUES ({0}, 1)",
                id, tarih, saat, depo, saatiGelmedenSayilamasin ? 1 : 0));
        }

        static void SayimlariSil(string kosul)
        {
            // The same condition, for example "BETWEEN 40 AND 42", is appended after SAYIM_ID and
            // after ID, removing personnel rows before headers.
            Sorgu("DELETE FROM LANRERO_001_SAYIM_PERSONELLERI WHERE SAYIM_ID " + kosul + "; DELETE FROM LANRERO_001_DEPOSAYIMB WHERE ID " + kosul);
        }

        [Fact]
        public void SayimPlani_KullanicininDeposundakiAcikSayimlariListeler()
        {
            try
            {
                // A single step: the extra counts are inserted while the list is already open, and
                // btnYenile reloads it.
                Calistir(() => new frmDepoSayim().ShowDialog(), f =>
                {
                    DataTable liste = (DataTable)Al<DataGrid>(f, "dataGrid1").DataSource;
                    Assert.Equal(new[] { 1 }, Listelenen(f));
                    // From the sample, only count 1 is listed at first, with its time as the text
                    // "08:00:00" and its date 2026-01-05.
                    Assert.Equal("08:00:00", liste.Rows[0][3]);
                    Assert.Equal(new DateTime(2026, 1, 5), liste.Rows[0][2]);

                    // Count 40 is in warehouse 1 and assigned to user 1. Count 41 is in warehouse
                    // 2, and 42 is moved to user 2, so after reloading the list holds 1 and 40.
                    YeniSayim(40, new DateTime(2026, 2, 1), 0, 1, false);
                    YeniSayim(41, new DateTime(2026, 2, 1), 0, 2, false);
                    YeniSayim(42, new DateTime(2026, 2, 1), 0, 1, false);
                    Sorgu("UPDATE LANRERO_001_SAYIM_PERSONELLERI SET KULLANICI_ID = 2 WHERE SAYIM_ID = 42");
                    Tikla(f, "btnYenile");
                    Assert.Equal(new[] { 1, 40 }, Listelenen(f));
                    Tikla(f, "mnKapat");
                });
            }
            finally
            {
                // Runs even when an assert fails, so later tests see only the sample counts.
                SayimlariSil("BETWEEN 40 AND 42");
            }
        }

        [Fact]
        public void SayimaBasla_AcikSayimSayimSeciminiKoduVeTarihiyleAcar()
        {
            // Starting count 1 must show ": YIL SONU" and ": 05/01/2026" on two lines. Closing
            // that form with miKapat returns to the list, which mnKapat closes.
            Calistir(() => new frmDepoSayim().ShowDialog(),
                f => { Sec(f, 0, 1); Tikla(f, "mnSayimaBasla"); },
                f => { Assert.Equal(": YIL SONU\r\n: 05/01/2026", Al<Label>(f, "lblSayimBilgisi").Text); Tikla(f, "miKapat"); },
                f => Tikla(f, "mnKapat"));
        }

        [Fact]
        public void SayimaBasla_SaatiGelmeyenVeKapatilanSayimReddedilir()
        {
            // Count 43 is dated today at the value SaatiSayiya gives for 23:59:00 and has the flag
            // set, so starting it earlier is refused.
            YeniSayim(43, DateTime.Today, clsTools.SaatiSayiya(23, 59, 0), 1, true);
            try
            {
                // The first refusal must mention "Zamanı Gelmeden". Count 1 is then set to DURUM
                // 0, and starting it must give "Kapatılmıştır"; afterwards the grid lists only 43.
                Calistir(() => new frmDepoSayim().ShowDialog(),
                    f => { Sec(f, 0, 43); Tikla(f, "mnSayimaBasla"); },
                    Mesaj("Zamanı Gelmeden"),
                    f => { Sorgu("UPDATE LANRERO_001_DEPOSAYIMB SET DURUM = 0 WHERE ID = 1"); Sec(f, 0, 1); Tikla(f, "mnSayimaBasla"); },
                    Mesaj("Kapatılmıştır"),
                    f => { Assert.Equal(new[] { 43 }, Listelenen(f)); Tikla(f, "mnKapat"); });
            }
            finally
            {
                // Removes count 43 and reopens count 1 even if the test failed.
                SayimlariSil("= 43");
                Sorgu("UPDATE LANRERO_001_DEPOSAYIMB SET DURUM = 1 WHERE ID = 1");
            }
        }

        [Fact]
        public void BarkodOku_LotVeUrunBarkoduSayimFormunuAcar()
        {
            // Each Ara step is handed frmBarkodOkut again, since it is back on top and differs
            // from the product form just closed. LOT0001 opens the lot form with its lot filled
            // in, 8690001000011 opens it with an empty lot, and 8690001000028 opens
            // frmOkutulanUrun. The decoder handler is then called by reflection with a
            // SCAN_TIMEOUT result, which must bring a message.
            Calistir(() => new frmBarkodOkut(1).ShowDialog(),
                Ara("LOT0001"),
                f => { Assert.IsType<frmOkutulanLotluUrun>(f); Assert.Equal("LOT0001", Al<TextBox>(f, "txtLotNo").Text); Tikla(f, "btnKapat"); },
                Ara("8690001000011"),
                f => { Assert.IsType<frmOkutulanLotluUrun>(f); Assert.Equal("", Al<TextBox>(f, "txtLotNo").Text); Tikla(f, "btnKapat"); },
                Ara("8690001000028"),
                f => { Assert.IsType<frmOkutulanUrun>(f); Tikla(f, "btnKapat"); },
                f => f.GetType().GetMethod("decodeComponent1_DecodeEvent", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null,
                    new DecodeAssembly.DecodeEventArgs(DecodeAssembly.ResultCodes.SCAN_TIMEOUT, "") { DecodeException = new DecodeAssembly.DecodeException(DecodeAssembly.ResultCodes.SCAN_TIMEOUT, "") } }),
                Mesaj("Scan Timeout Exceeded"),
                f => Tikla(f, "miKapat"));
        }

        [Fact]
        public void BarkodOku_SayimDisiVeTanimsizBarkodUyarilir()
        {
            clsTools.BarkodOkuyucu = (int)clsTools.BarkodTipi.Intermec;
            // The first barcode must be reported as outside the count list, and YOK123 as neither
            // a product nor a serial-lot barcode.
            Calistir(() => new frmBarkodOkut(1).ShowDialog(),
                Ara("8690001000035"),
                Mesaj("sayım listesi içinde yer almıyor"),
                Ara("YOK123"),
                Mesaj("'YOK123' ürün barkodu veya serilot barkodu değildir"),
                f => Tikla(f, "miKapat"));
        }

        [Fact]
        public void LotluSayim_LotStokuVeFormulKilosuGosterilirKaydetSatiriToplar()
        {
            // Opened from lot LOT0001, the form shows six lines of product data. After the lot
            // box's LostFocus handler runs, it shows length 5000, quantity 77 and counted total 0,
            // then saves.
            Calistir(() => new frmOkutulanLotluUrun { OkutulanBarkod = "LOT0001", _LotNumarasindanGeliyor = true, _SayimID = 1 }.ShowDialog(), f =>
            {
                Assert.StartsWith("C45\r\nYUV-C45-50\r\nÇELİK A.Ş.\r\nALMANYA\r\nYUVARLAK\r\nHADDE", Al<Label>(f, "lblBilgiler").Text);
                Cagir(f, "txtLotNo_LostFocus");
                Assert.Equal("5000", Al<TextBox>(f, "txtBoy").Text);
                Assert.Equal("77", Al<TextBox>(f, "txtMiktar").Text);
                Assert.Equal("0", Al<Label>(f, "lblToplamSayim").Text);
                Tikla(f, "btnKaydet");
            });
            // Product 1 is counted again with lot LOT0002 and 10, in the same count.
            Calistir(() => new frmOkutulanLotluUrun { UrunSecim = true, UrunID = 1, _SayimID = 1 }.ShowDialog(), f =>
            {
                Yaz(f, "txtLotNo", "LOT0002");
                Yaz(f, "txtMiktar", "10");
                Tikla(f, "btnKaydet");
            });
            // Reopening LOT0001 now shows a counted total of 77 for that lot.
            Calistir(() => new frmOkutulanLotluUrun { OkutulanBarkod = "LOT0001", _LotNumarasindanGeliyor = true, _SayimID = 1 }.ShowDialog(), f =>
            {
                Cagir(f, "txtLotNo_LostFocus");
                Assert.Equal("77", Al<Label>(f, "lblToplamSayim").Text);
                Tikla(f, "btnKapat");
            });

            // The count line for unit 11 of user 1 adds both lots, 77 + 10 = 87, while the LOT0001
            // row keeps 77 and length 5000, read back as doubles.
            DataTable kayit = Sorgu("SELECT S.SAYILAN_M, L.MIKTAR, L.BOY FROM LANRERO_001_DEPOSAYIMS AS S JOIN LANRERO_001_SERILOT_SAYIMI AS L ON L.SAYIM_SATIR_ID = S.ID WHERE S.BASLIK_ID = 1 AND S.BIRIM_ID = 11 AND S.KULLANICI_ID = 1 AND L.LOTNO = 'LOT0001'");
            Assert.Equal(new object[] { 87d, 77d, 5000d }, kayit.Rows.Cast<DataRow>().Single().ItemArray);
        }

        [Fact]
        public void LotluSayim_FirmaFormuluSekilVeYuzeyeGoreKiloVerir()
        {
            clsTools.SecilenFirma = clsTools.firma.SYBEVIKTR;
            // Each save types a lot and a length of 5000 only; the quantity stored is whatever the
            // form computes.
            Func<string, Action<Form>> say = lot => f => { Yaz(f, "txtLotNo", lot); Yaz(f, "txtBoy", "5000"); Tikla(f, "btnKaydet"); };
            try
            {
                // The first count runs with surface DÖVME, and the second also with category TEL,
                // both for firm SYBEVIKTR in count 2.
                Sorgu("UPDATE LANRERO_001_MALZEME SET YUZEY = 'DÖVME' WHERE ID = 1");
                Calistir(() => new frmOkutulanLotluUrun { UrunSecim = true, UrunID = 1, _SayimID = 2 }.ShowDialog(), say("DOVME"));
                Sorgu("UPDATE LANRERO_001_KATEGORI SET ACIKLAMA = 'TEL' WHERE ID = 1");
                Calistir(() => new frmOkutulanLotluUrun { UrunSecim = true, UrunID = 1, _SayimID = 2 }.ShowDialog(), say("TEL"));
            }
            finally
            {
                // Restores the sample's HADDE surface and YUVARLAK category even when a save
                // fails.
                Sorgu("UPDATE LANRERO_001_MALZEME SET YUZEY = 'HADDE' WHERE ID = 1; UPDATE LANRERO_001_KATEGORI SET ACIKLAMA = 'YUVARLAK' WHERE ID = 1");
            }

            DataTable kayit = Sorgu("SELECT L.LOTNO, L.MIKTAR FROM LANRERO_001_DEPOSAYIMS AS S JOIN LANRERO_001_SERILOT_SAYIMI AS L ON L.SAYIM_SATIR_ID = S.ID WHERE S.BASLIK_ID = 2 ORDER BY L.LOTNO");
            Assert.Equal(new[] { "DOVME", "TEL" }, kayit.Rows.Cast<DataRow>().Select(r => r[0]));
            // Both computed quantities must equal 77 to six decimal places.
            Assert.All(kayit.Rows.Cast<DataRow>(), r => Assert.Equal(77, (double)r[1], 6));
        }

        [Fact]
        public void LotluSayim_LotNoKullanilmayanBirLotNumarasiVerir()
        {
            Calistir(() => new frmOkutulanLotluUrun { UrunSecim = true, UrunID = 1, _SayimID = 1, otoLotNo = true }.ShowDialog(), f =>
            {
                Tikla(f, "btnLotNo");
                string lot = Al<TextBox>(f, "txtLotNo").Text;
                // btnLotNo must give 19 digits that are not yet a LOT_NO in SERILOT.
                Assert.Matches(@"^\d{19}$", lot);
                Assert.Empty(Sorgu("SELECT ID FROM LANRERO_001_SERILOT WHERE LOT_NO = '" + lot + "'").Rows);
                Tikla(f, "btnKapat");
            });
        }

        [Fact]
        public void LotsuzSayim_KaydetKullanicininOncekiSayimininYerineGecer()
        {
            Calistir(() => new frmOkutulanUrun { OkutulanBarkod = "8690001000028", _SayimID = 1 }.ShowDialog(), f =>
            {
                Assert.StartsWith("ST37\r\nLAMA-ST37-10X50", Al<Label>(f, "lblBilgiler").Text);
                // The quantity is typed with clsTools.YanChar between 12 and 5; the next form
                // shows it as 12.5 in N2 format.
                Yaz(f, "txtMiktar", "12" + clsTools.YanChar + "5");
                Tikla(f, "btnKaydet");
            });
            Calistir(() => new frmOkutulanUrun { UrunSecim = true, UrunID = 2, _SayimID = 1 }.ShowDialog(), f =>
            {
                Assert.Equal(12.5.ToString("N2"), Al<Label>(f, "lblToplamSayim").Text);
                Yaz(f, "txtMiktar", "7");
                Tikla(f, "btnKaydet");
            });

            // A single row holding 7 shows the second save replaced the first rather than adding
            // to it, which would give 12.5 + 7 = 19.5.
            Assert.Equal(new object[] { 7d }, Sorgu("SELECT SAYILAN_M FROM LANRERO_001_DEPOSAYIMS WHERE BASLIK_ID = 1 AND BIRIM_ID = 12 AND KULLANICI_ID = 1").Rows.Cast<DataRow>().Select(r => r[0]));
        }

        [Fact]
        public void UrunSec_SekilKaliteOlcuVeUrunSecimiSayimFormunuAcar()
        {
            // The steps run through shape, quality, two size forms and the product list. Picking
            // LAMA lists quality 4; choosing ST37 leads to sizes 10 and then 50, and the product
            // list then shows product 2. Moving the cursor raises no Click, so dataGrid1_Click is
            // called directly, and two miKapat steps close what is left on top.
            Calistir(() => new frmSayimSecimi(1, "YIL SONU", new DateTime(2026, 1, 5)).ShowDialog(),
                f => Tikla(f, "btnUrunSec"),
                f =>
                {
                    Assert.Equal(new[] { "LAMA", "YUVARLAK" }, ((DataTable)Al<DataGrid>(f, "dataGrid1").DataSource).Rows.Cast<DataRow>().Select(r => r["Aciklama"].ToString()).OrderBy(a => a));
                    Sec(f, 1, "LAMA");
                    Tikla(f, "miSec");
                },
                f => { Assert.Equal(new[] { 4 }, Listelenen(f)); Sec(f, 1, "ST37"); Tikla(f, "miSec"); },
                f => { Assert.Equal(new object[] { 10d }, Olculer(f)); Sec(f, 0, 10d); Cagir(f, "dataGrid1_Click"); Tikla(f, "miDevam"); },
                f => { Assert.Equal(new object[] { 50d }, Olculer(f)); Sec(f, 0, 50d); Cagir(f, "dataGrid1_Click"); Tikla(f, "miDevam"); },
                f => { Assert.IsType<frmUrunListesi>(f); Assert.Equal(new[] { 2 }, Listelenen(f)); Tikla(f, "miSec"); },
                f => { Assert.IsType<frmOkutulanUrun>(f); Tikla(f, "btnKapat"); },
                f => Tikla(f, "miKapat"),
                f => Tikla(f, "miKapat"));
        }

        static object[] Olculer(Form f)
        {
            Assert.IsType<frmEkBilgiler>(f);
            // The first column's values come back as boxed objects, doubles for the sizes here.
            return ((DataTable)Al<DataGrid>(f, "dataGrid1").DataSource).Rows.Cast<DataRow>().Select(r => r[0]).ToArray();
        }

        [Fact]
        public void UrunSec_SecimYapilmadanKapatilanListeUyarilir()
        {
            // Closing the shape list without a choice must warn "ŞEKİL BİLGİSİ SEÇİLMEMİŞTİR"
            // before frmSayimSecimi is closed.
            Calistir(() => new frmSayimSecimi(1, "YIL SONU", new DateTime(2026, 1, 5)).ShowDialog(),
                f => Tikla(f, "btnUrunSec"),
                f => Tikla(f, "miKapat"),
                Mesaj("ŞEKİL BİLGİSİ SEÇİLMEMİŞTİR"),
                f => Tikla(f, "miKapat"));
        }

        [Fact]
        public void Sunucu_ReddedilenIfadeProgramaSqlExceptionOlarakUlasir()
        {
            // The update names a table the sample does not have, and the failure must reach the
            // caller of MyConnect as a SqlException.
            Assert.Throws<SqlException>(() => MyConnect.Ornekle.ExecuteNonQuery(clsTools.YouConnect, "UPDATE LANRERO_001_YOK SET ID = 1"));
        }
    }
}
