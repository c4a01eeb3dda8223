/*
 * Provides the database operations for a warehouse stock count: it identifies a scanned code as a
 * lot or a product barcode, loads product details, and records, reads and totals each user's
 * counted quantities. Every query builds its table names from the current firm code and scopes its
 * rows to the logged-in user's ID or depot. The usual flow is to call GelenBarkod first, then the
 * lot-based or barcode-based lookup it points to, and then SayimSatirEkle or SayimSatirEkleLotlu
 * to store the count. All shared state lives in the database and clsTools; the class itself keeps
 * only the singleton instance.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace QUADETOR._DepoSayim.YeniSayim
{
    public sealed class clsSayim
    {
        #region INSTANCE
        private static clsSayim __ornek;
        private static object __kilit = new object();

        /// <summary>
        /// Lazily creates the single instance. The lock is taken on every read, so two threads can
        /// never each build their own instance.
        /// </summary>
        public static clsSayim Instance
        {
            get
            {
                lock (__kilit)
                {
                    if (__ornek == null)
                        __ornek = new clsSayim();
                    return __ornek;
                }
            }
        }
        #endregion

        #region ENUM
        public enum BarkodTipi
        {
            Urun,
            Lot,
            Tanimsiz
        }
        public enum SerilotTipi
        {
            SeriLotlu,
            SeriLotsuz
        }
        /// <summary>
        /// The numeric values match the KATEGORI.TUR codes that the queries filter on: 0 for
        /// quality in KaliteListe and 5 for shape in SekilListe.
        /// </summary>
        public enum kategoriTipi
        {
            Kalite = 0,
            Sekil = 5
        }
        #endregion

        #region METOT
        /// <summary>
        /// Matches by prefix, since LIKE gets the barcode followed by '%'. The lot table is checked
        /// first, so a code that prefixes both a lot number and a product barcode is reported as
        /// Lot. A null barcode is sent as an empty string, so the pattern becomes '%' and matches
        /// any non-null value.
        /// </summary>
        public BarkodTipi GelenBarkod(string barkod)
        {
            if (MyConnect.Ornekle.ExecuteScalar_Int(clsTools.YouConnect, string.Format("SELECT COUNT(ID) FROM LANRERO_{0}_SERILOT WHERE LOT_NO LIKE @BARKOD + '%'", clsTools.User.firmaBilgileri.FirmaKodu), System.Data.CommandType.Text, 60
                , new KomutArgumanlari_() { Parametre = barkod ?? "", ParametreAdi = "@BARKOD" }) > 0)
                return BarkodTipi.Lot;

            if (MyConnect.Ornekle.ExecuteScalar_Int(clsTools.YouConnect, string.Format("SELECT COUNT(ID) FROM LANRERO_{0}_BARKOD WHERE BARKOD LIKE @BARKOD + '%'", clsTools.User.firmaBilgileri.FirmaKodu), System.Data.CommandType.Text, 60
                , new KomutArgumanlari_() { Parametre = barkod ?? "", ParametreAdi = "@BARKOD" }) > 0)
                return BarkodTipi.Urun;

            return BarkodTipi.Tanimsiz;
        }

        /// <summary>
        /// True when at least one count group of the given count has a UST_GRUP_ID equal to the
        /// product's UST_GRUP. The WHERE on TM.ID drops the unmatched rows of the outer join, so
        /// the result is the same as an inner join.
        /// </summary>
        public bool SayimaUygun(int sayimID,int urunID)
        {
            return MyConnect.Ornekle.ExecuteScalar_Int(clsTools.YouConnect,string.Format("SELECT COUNT(SG.ID) FROM LANRERO_{0}_SAYILACAK_GRUPLAR AS SG LEFT OUTER JOIN LANRERO_{0}_MALZEME AS TM ON TM.UST_GRUP = SG.UST_GRUP_ID WHERE SG.SAYIM_ID = {1} AND TM.ID = {2}",clsTools.User.firmaBilgileri.FirmaKodu,sayimID,urunID))>0;
        }

        /// <summary>
        /// Reads SERI_LOT from an active product (DURUMU = 0) whose barcode starts with the given
        /// code. The value is converted to a boolean, and a true value means the product is handled
        /// by lot.
        /// </summary>
        public SerilotTipi UrunSeriLotTipi(string barkod)
        {
            if (MyConnect.Ornekle.ExecuteScalar(clsTools.YouConnect, string.Format("SELECT SERI_LOT FROM LANRERO_{0}_MALZEME AS TM LEFT OUTER JOIN LANRERO_{0}_BARKOD AS BR ON TM.ID = BR.ITEM_ID WHERE TM.DURUMU = 0 AND BR.BARKOD LIKE @BARKOD + '%'", clsTools.User.firmaBilgileri.FirmaKodu), System.Data.CommandType.Text
                , new KomutArgumanlari_() { Parametre = barkod ?? "", ParametreAdi = "@BARKOD" })._ToBooleanR())
                return SerilotTipi.SeriLotlu;
            return SerilotTipi.SeriLotsuz;
        }

        /// <summary>
        /// Loads an active product by barcode prefix. Each returned row overwrites the previous
        /// object, so when several rows match, the last one wins. The result is null when no row
        /// matches. Columns 0 and 11 both read TM.ID, so ID and ItemID always get the same value.
        /// LotNo is not set here.
        /// </summary>
        public clsUrunSayimi UrunGetir(string barkod)
        {
            clsUrunSayimi uSayimi = null;
            foreach (DataRow satir in MyConnect.Ornekle.ExecuteReader(clsTools.YouConnect, string.Format("SELECT TM.ID, TM.KALITE, TM.KODU, TEDARIKCI.ACIKLAMA, MENSEI.ACIKLAMA, SEKIL.ACIKLAMA, TM.YUZEY, TM.EN_ET, TM.CAP_KALINLIK, TM.LOGO_KODU, TM.ANABIRIM_ID, TM.ID FROM LANRERO_{0}_MALZEME AS TM LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS TEDARIKCI ON TM.TEDARIKCI_ID = TEDARIKCI.ID LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS MENSEI ON TM.MENSEI_ID = MENSEI.ID LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS SEKIL ON TM.SEKIL_ID = SEKIL.ID LEFT OUTER JOIN LANRERO_{0}_BARKOD AS BR ON TM.ID = BR.ITEM_ID WHERE TM.DURUMU = 0 AND BR.BARKOD LIKE @BARKOD + '%'", clsTools.User.firmaBilgileri.FirmaKodu), System.Data.CommandType.Text
                , new KomutArgumanlari_() { Parametre = barkod ?? "", ParametreAdi = "@BARKOD" }).Rows)
            {
                uSayimi = new clsUrunSayimi();
                
                uSayimi.ID = satir[0]._ToIntegerR();
                uSayimi.Kalite = satir[1].ToString();
                uSayimi.TormevioKodu = satir[2].ToString();
                uSayimi.Tedarikci = satir[3].ToString();
                uSayimi.Mensei = satir[4].ToString();
                uSayimi.Sekil = satir[5].ToString();
                uSayimi.Yuzey = satir[6].ToString();
                uSayimi.EnEt = satir[7]._ToDoubleR();
                uSayimi.CapKalinlik = satir[8]._ToDoubleR();
                uSayimi.FaturaKodu = satir[9].ToString();
                
                uSayimi.BirimID = satir[10]._ToIntegerR();
                uSayimi.ItemID = satir[11]._ToIntegerR();
            }
            return uSayimi;
        }

        /// <summary>
        /// Returns the TM.ID of the first row that the scalar call reads. When several active
        /// products share the barcode prefix, the database decides which one comes first.
        /// </summary>
        public int UrunIDGetir(string barkod)
        {            
            return MyConnect.Ornekle.ExecuteScalar_Int(clsTools.YouConnect, string.Format("SELECT TM.ID FROM LANRERO_{0}_MALZEME AS TM LEFT OUTER JOIN LANRERO_{0}_BARKOD AS BR ON TM.ID = BR.ITEM_ID WHERE TM.DURUMU = 0 AND BR.BARKOD LIKE @BARKOD + '%'", clsTools.User.firmaBilgileri.FirmaKodu), System.Data.CommandType.Text, 60
                , new KomutArgumanlari_() { Parametre = barkod ?? "", ParametreAdi = "@BARKOD" });
        }

        /// <summary>
        /// Same mapping as the barcode overload, but selected by primary key, so at most one
        /// product is expected. LotNo is set to an empty string to show that no lot is involved.
        /// </summary>
        public clsUrunSayimi UrunGetir(int urunID)
        {
            clsUrunSayimi uSayimi = null;
            foreach (DataRow satir in MyConnect.Ornekle.ExecuteReader(clsTools.YouConnect, string.Format("SELECT TM.ID, TM.KALITE, TM.KODU, TEDARIKCI.ACIKLAMA, MENSEI.ACIKLAMA, SEKIL.ACIKLAMA, TM.YUZEY, TM.EN_ET, TM.CAP_KALINLIK, TM.LOGO_KODU, TM.ANABIRIM_ID, TM.ID FROM LANRERO_{0}_MALZEME AS TM LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS TEDARIKCI ON TM.TEDARIKCI_ID = TEDARIKCI.ID LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS MENSEI ON TM.MENSEI_ID = MENSEI.ID LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS SEKIL ON TM.SEKIL_ID = SEKIL.ID WHERE TM.ID = {1}", clsTools.User.firmaBilgileri.FirmaKodu, urunID)).Rows)
            {
                uSayimi = new clsUrunSayimi();

                uSayimi.ID = satir[0]._ToIntegerR();
                uSayimi.Kalite = satir[1].ToString();
                uSayimi.TormevioKodu = satir[2].ToString();
                uSayimi.Tedarikci = satir[3].ToString();
                uSayimi.Mensei = satir[4].ToString();
                uSayimi.Sekil = satir[5].ToString();
                uSayimi.Yuzey = satir[6].ToString();
                uSayimi.EnEt = satir[7]._ToDoubleR();
                uSayimi.CapKalinlik = satir[8]._ToDoubleR();
                uSayimi.FaturaKodu = satir[9].ToString();

                uSayimi.BirimID = satir[10]._ToIntegerR();
                uSayimi.ItemID = satir[11]._ToIntegerR();
                uSayimi.LotNo = "";
            }
            return uSayimi;
        }

        /// <summary>
        /// Precondition: at least one lot must match the code, because the first lot row is read by
        /// index. A caller can ensure this by getting Lot from GelenBarkod first. The product is
        /// then loaded by that lot's ITEM_ID, and its LotNo is the stored lot number rather than
        /// the scanned prefix.
        /// </summary>
        public clsUrunSayimi UrunLotundanGetir(string barkod)
        {
            DataTable LotDetay = MyConnect.Ornekle.ExecuteReader(clsTools.YouConnect, string.Format("SELECT ITEM_ID, LOT_NO FROM LANRERO_{0}_SERILOT WHERE LOT_NO LIKE @BARKOD + '%'", clsTools.User.firmaBilgileri.FirmaKodu), System.Data.CommandType.Text
                , new KomutArgumanlari_() { Parametre = barkod ?? "", ParametreAdi = "@BARKOD" });
            clsUrunSayimi uSayimi = null;
            // The BARKOD join has no condition on the barcode, so a product with several barcodes
            // returns several identical rows. The loop keeps the last one, which holds the same
            // data.
            foreach (DataRow satir in MyConnect.Ornekle.ExecuteReader(clsTools.YouConnect, string.Format("SELECT TM.ID, TM.KALITE, TM.KODU, TEDARIKCI.ACIKLAMA, MENSEI.ACIKLAMA, SEKIL.ACIKLAMA, TM.YUZEY, TM.EN_ET, TM.CAP_KALINLIK, TM.LOGO_KODU, TM.ANABIRIM_ID, TM.ID FROM LANRERO_{0}_MALZEME AS TM LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS TEDARIKCI ON TM.TEDARIKCI_ID = TEDARIKCI.ID LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS MENSEI ON TM.MENSEI_ID = MENSEI.ID LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS SEKIL ON TM.SEKIL_ID = SEKIL.ID LEFT OUTER JOIN LANRERO_{0}_BARKOD AS BR ON TM.ID = BR.ITEM_ID WHERE TM.ID = {1}", clsTools.User.firmaBilgileri.FirmaKodu, LotDetay.Rows[0][0]._ToIntegerR())).Rows)
            {
                uSayimi = new clsUrunSayimi();

                uSayimi.ID = satir[0]._ToIntegerR();
                uSayimi.Kalite = satir[1].ToString();
                uSayimi.TormevioKodu = satir[2].ToString();
                uSayimi.Tedarikci = satir[3].ToString();
                uSayimi.Mensei = satir[4].ToString();
                uSayimi.Sekil = satir[5].ToString();
                uSayimi.Yuzey = satir[6].ToString();
                uSayimi.EnEt = satir[7]._ToDoubleR();
                uSayimi.CapKalinlik = satir[8]._ToDoubleR();
                uSayimi.FaturaKodu = satir[9].ToString();

                uSayimi.BirimID = satir[10]._ToIntegerR();
                uSayimi.ItemID = satir[11]._ToIntegerR();
                uSayimi.LotNo = LotDetay.Rows[0][1].ToString();
            }
            return uSayimi;
        }

        /// <summary>
        /// Gives the ITEM_ID of the first lot whose number starts with the code. It matches by the
        /// same prefix rule as GelenBarkod and UrunLotundanGetir.
        /// </summary>
        public int UrunLotundanUrunIDGetir(string barkod)
        {
            return MyConnect.Ornekle.ExecuteScalar_Int(clsTools.YouConnect, string.Format("SELECT ITEM_ID FROM LANRERO_{0}_SERILOT WHERE LOT_NO LIKE @BARKOD + '%'", clsTools.User.firmaBilgileri.FirmaKodu), System.Data.CommandType.Text, 60
                , new KomutArgumanlari_() { Parametre = barkod ?? "", ParametreAdi = "@BARKOD" });
        }

        /// <summary>
        /// Replaces, rather than adds to, the user's count for this header and unit. The delete
        /// runs before the insert, so counting 5 and then 3 leaves a single row of 3.
        /// </summary>
        public void SayimSatirEkle(int baslikID, int birimID, double miktar)
        {            
            MyConnect.Ornekle.ExecuteNonQuery(clsTools.YouConnect, string.Format("DELETE FROM LANRERO_{0}_DEPOSAYIMS WHERE BASLIK_ID = @BASLIK_ID AND BIRIM_ID = @BIRIM_ID AND KULLANICI_ID = @KULLANICI_ID", clsTools.User.firmaBilgileri.FirmaKodu), System.Data.CommandType.Text
                ,new KomutArgumanlari_(){Parametre=baslikID,ParametreAdi="@BASLIK_ID"}
                ,new KomutArgumanlari_(){Parametre=birimID,ParametreAdi="@BIRIM_ID"}
                ,new KomutArgumanlari_(){Parametre=clsTools.User.ID,ParametreAdi="@KULLANICI_ID"});            

            MyConnect.Ornekle.ExecuteNonQuery(clsTools.YouConnect, string.Format("INSERT INTO LANRERO_{0}_DEPOSAYIMS (BASLIK_ID, BIRIM_ID, SAYILAN_M, KULLANICI_ID) VALUES (@BASLIK_ID, @BIRIM_ID, @SAYILAN_M, @KULLANICI_ID)", clsTools.User.firmaBilgileri.FirmaKodu), System.Data.CommandType.Text
                , new KomutArgumanlari_() { Parametre = baslikID, ParametreAdi = "@BASLIK_ID" }
                , new KomutArgumanlari_() { Parametre = birimID, ParametreAdi = "@BIRIM_ID" }
                , new KomutArgumanlari_() { Parametre = miktar, ParametreAdi = "@SAYILAN_M" }
                , new KomutArgumanlari_() { Parametre = clsTools.User.ID, ParametreAdi = "@KULLANICI_ID" });
        }

        /// <summary>
        /// Keeps one count row for each header, unit and user, and keeps one lot row under it for
        /// each lot number. The row's total is then recomputed from all of its lots.
        /// </summary>
        public void SayimSatirEkleLotlu(int baslikID, int birimID, double miktar,string lotNo,decimal boy)
        {
            int satirID = MyConnect.Ornekle.ExecuteScalar_Int(clsTools.YouConnect, string.Format("SELECT ID FROM LANRERO_{0}_DEPOSAYIMS WHERE BASLIK_ID = @BASLIK_ID AND BIRIM_ID = @BIRIM_ID AND KULLANICI_ID = @KULLANICI_ID", clsTools.User.firmaBilgileri.FirmaKodu), System.Data.CommandType.Text, 60
                , new KomutArgumanlari_() { Parametre = baslikID, ParametreAdi = "@BASLIK_ID" }
                , new KomutArgumanlari_() { Parametre = birimID, ParametreAdi = "@BIRIM_ID" }
                , new KomutArgumanlari_() { Parametre = clsTools.User.ID, ParametreAdi = "@KULLANICI_ID" });

            // A zero ID means no count row exists yet, so one is inserted. SCOPE_IDENTITY returns
            // the new ID, which the lot rows below attach to. The SAYILAN_M written here is only a
            // starting value, because the UPDATE at the end overwrites it.
            if (satirID == 0)
            {
                satirID = MyConnect.Ornekle.ExecuteScalar_Int(clsTools.YouConnect, string.Format("INSERT INTO LANRERO_{0}_DEPOSAYIMS (BASLIK_ID, BIRIM_ID, SAYILAN_M, KULLANICI_ID) VALUES (@BASLIK_ID, @BIRIM_ID, @SAYILAN_M, @KULLANICI_ID); SELECT SCOPE_IDENTITY()", clsTools.User.firmaBilgileri.FirmaKodu), System.Data.CommandType.Text, 60
                    , new KomutArgumanlari_() { Parametre = baslikID, ParametreAdi = "@BASLIK_ID" }
                    , new KomutArgumanlari_() { Parametre = birimID, ParametreAdi = "@BIRIM_ID" }
                    , new KomutArgumanlari_() { Parametre = miktar, ParametreAdi = "@SAYILAN_M" }
                    , new KomutArgumanlari_() { Parametre = clsTools.User.ID, ParametreAdi = "@KULLANICI_ID" });
            }
            // Deleting any earlier entry for the same lot makes a re-scan replace that lot's
            // quantity instead of adding a duplicate row.
            MyConnect.Ornekle.ExecuteNonQuery(clsTools.YouConnect, string.Format("DELETE FROM LANRERO_{0}_SERILOT_SAYIMI WHERE SAYIM_SATIR_ID = @SAYIM_SATIR_ID AND LOTNO = @LOTNO", clsTools.User.firmaBilgileri.FirmaKodu), System.Data.CommandType.Text
                , new KomutArgumanlari_() { Parametre = satirID, ParametreAdi = "@SAYIM_SATIR_ID" }
                , new KomutArgumanlari_() { Parametre = lotNo, ParametreAdi = "@LOTNO" });

            MyConnect.Ornekle.ExecuteNonQuery(clsTools.YouConnect, string.Format("INSERT INTO LANRERO_{0}_SERILOT_SAYIMI (SAYIM_SATIR_ID, MIKTAR, LOTNO, BOY) VALUES (@SAYIM_SATIR_ID, @MIKTAR, @LOTNO, @BOY)", clsTools.User.firmaBilgileri.FirmaKodu), System.Data.CommandType.Text
                , new KomutArgumanlari_() { Parametre = satirID, ParametreAdi = "@SAYIM_SATIR_ID" }
                , new KomutArgumanlari_() { Parametre = miktar, ParametreAdi = "@MIKTAR" }
                , new KomutArgumanlari_() { Parametre = lotNo, ParametreAdi = "@LOTNO" }
                , new KomutArgumanlari_() { Parametre = boy, ParametreAdi = "@BOY" });
            // Sets the count row's quantity to the sum of its lot quantities, or 0 when there are
            // none. For example, lot A = 4 and lot B = 6 give 10; scanning A again with 2 leaves A
            // = 2 and B = 6, so the total becomes 8.
            MyConnect.Ornekle.ExecuteNonQuery(clsTools.YouConnect, string.Format("UPDATE FS SET SAYILAN_M = ISNULL((SELECT SUM(MIKTAR) FROM LANRERO_{0}_SERILOT_SAYIMI WHERE SAYIM_SATIR_ID = FS.ID), 0) FROM LANRERO_{0}_DEPOSAYIMS AS FS WHERE FS.ID = {1}", clsTools.User.firmaBilgileri.FirmaKodu, satirID));
        }

        /// <summary>
        /// Sums the current user's counted quantity for one header and unit. Because SayimSatirEkle
        /// and SayimSatirEkleLotlu keep one row per key, this is normally that single row's value.
        /// </summary>
        public double UrunMiktari(int baslikID, int birimID)
        {
            return MyConnect.Ornekle.ExecuteScalar(clsTools.YouConnect, string.Format("SELECT SUM(SAYILAN_M) FROM LANRERO_{0}_DEPOSAYIMS WHERE BASLIK_ID = {1} AND BIRIM_ID = {2} AND KULLANICI_ID = {3}", clsTools.User.firmaBilgileri.FirmaKodu, baslikID, birimID, clsTools.User.ID))._ToDoubleR();
        }

        /// <summary>
        /// Sums lot quantities under the user's count rows for the header and unit, matching lot
        /// numbers by prefix. A short prefix can therefore add up several lots.
        /// </summary>
        public double UrunLotSayimMiktari(int baslikID, int birimID, string lotNo)
        {
            return MyConnect.Ornekle.ExecuteScalar(clsTools.YouConnect, string.Format("SELECT SUM(SS.MIKTAR) FROM LANRERO_{0}_DEPOSAYIMS AS FB LEFT OUTER JOIN LANRERO_{0}_SERILOT_SAYIMI AS SS ON FB.ID = SS.SAYIM_SATIR_ID WHERE BASLIK_ID = {1} AND BIRIM_ID = {2} AND KULLANICI_ID = {3} AND SS.LOTNO LIKE @LOTNO + '%'", clsTools.User.firmaBilgileri.FirmaKodu, baslikID, birimID, clsTools.User.ID), System.Data.CommandType.Text
                , new KomutArgumanlari_() { Parametre = lotNo ?? "", ParametreAdi = "@LOTNO" })._ToDoubleR();
        }

        /// <summary>
        /// Returns the stock the depot holds for one lot of one product, read from the firm's
        /// LotListesi view. The shape of the result depends on the selected firm.
        /// </summary>
        public DataTable UrunLotDepo(int urunID,string lotNo)
        {
            string sql = "";
            // Returns one row with the remaining length and weight. Multiplication binds before
            // subtraction, so each expression is the G_C = 0 sum minus (the other sum × -1). For
            // example, sums of 10 and 4 give 10 - (-4) = 14. Rows with TUR 12 are excluded.
            if (clsTools.SecilenFirma == clsTools.firma.CALRORIX)
                sql = string.Format("SELECT SUM(CASE FB.G_C WHEN 0 THEN BOY ELSE 0 END)-SUM(CASE FB.G_C WHEN 0 THEN 0 ELSE BOY END) * -1 AS [KALAN BOY], SUM(CASE FB.G_C WHEN 0 THEN [ANA MİKTAR] ELSE 0 END) -SUM(CASE FB.G_C WHEN 0 THEN 0 ELSE [ANA MİKTAR] END) * -1 [KALAN KILO] FROM DBO.LotListesi{0} AS FB WHERE  ITEM_ID = {1} and AMBAR_ID = {2} AND LOT_NO=@LOTNO AND FB.TUR<>12 ", clsTools.User.firmaBilgileri.FirmaKodu, urunID, clsTools.User.ambarBilgileri.DEPO_ID);
            else
                sql = string.Format("SELECT BOY_GKT BOY, SUM([ANA MİKTAR]) FROM DBO.LotListesi{0} WHERE ITEM_ID = {1} AND AMBAR_ID = {2} AND LOT_NO = @LOTNO GROUP BY BOY_GKT", clsTools.User.firmaBilgileri.FirmaKodu, urunID, clsTools.User.ambarBilgileri.DEPO_ID);

            return MyConnect.Ornekle.ExecuteReader(clsTools.YouConnect, sql, System.Data.CommandType.Text
                , new KomutArgumanlari_() { Parametre = lotNo ?? "", ParametreAdi = "@LOTNO" });
        }

        /// <summary>
        /// Lists the open counts (DURUM = 1) of the user's depot to which the user is assigned as
        /// counting staff. It leaves out counts flagged SAATI_GELMEDEN_SAYILAMASIN whose TARIH is
        /// still in the future.
        /// </summary>
        internal DataTable Sayimlar()
        {
                DataTable Veri = MyConnect.Ornekle.ExecuteReader(clsTools.YouConnect, string.Format("SELECT FB.ID, FB.ACIKLAMA AS [KODU], FB.TARIH AS TARİH, CONVERT(NVARCHAR(20), FB.SAAT) AS SAAT, KC.UNVAN AS SORUMLU, SAATI_GELMEDEN_SAYILAMASIN FROM LANRERO_{1}_DEPOSAYIMB AS FB LEFT OUTER JOIN LANRERO_KULLANICILAR AS KC ON FB.KULLANICI_ID=KC.ID LEFT OUTER JOIN LANRERO_{1}_SAYIM_PERSONELLERI AS SP ON FB.ID = SP.SAYIM_ID WHERE FB.DURUM = 1 AND FB.ID NOT IN (SELECT ID FROM LANRERO_{1}_DEPOSAYIMB WHERE DURUM = 1 AND SAATI_GELMEDEN_SAYILAMASIN = 1 AND TARIH > GETDATE()) AND FB.DEPO_ID = {0} AND SP.KULLANICI_ID = {2}", clsTools.User.ambarBilgileri.DEPO_ID, clsTools.User.firmaBilgileri.FirmaKodu, clsTools.User.ID));
                // The SAAT column arrives as text converted from a number. It is made writable so
                // that each value can be replaced with the time string that SayiyiSaate produces
                // from that number.
                Veri.Columns[3].ReadOnly = false;
                for (int i = 0; i < Veri.Rows.Count; i++)
                {
                    Veri.Rows[i][3] = clsTools.SayiyiSaate(Veri.Rows[i][3]._ToIntegerR());
                }

                return Veri;
        }

        /// <summary>
        /// Returns the header's DURUM value converted to a boolean.
        /// </summary>
        internal bool SayimKapalimi(int ID)
        {
            return MyConnect.Ornekle.ExecuteScalar(clsTools.YouConnect, String.Format("SELECT DURUM FROM LANRERO_{1}_DEPOSAYIMB WHERE ID = {0}", ID, clsTools.User.firmaBilgileri.FirmaKodu))._ToBooleanR();
        }

        /// <summary>
        /// Lists the distinct shape categories (TUR = 5, compared through SEKIL_ID) of products
        /// that belong to the count's groups.
        /// </summary>
        internal List<clsKategori> SekilListe(int sayimID)
        {
            string sql = string.Format("SELECT DISTINCT KT.ID, KT.ACIKLAMA FROM LANRERO_{0}_SAYILACAK_GRUPLAR AS SG LEFT OUTER JOIN LANRERO_{0}_MALZEME AS TM ON SG.UST_GRUP_ID = TM.UST_GRUP LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS KT ON TM.SEKIL_ID = KT.ID WHERE SG.SAYIM_ID = {1} AND KT.TUR = 5",clsTools.User.firmaBilgileri.FirmaKodu,sayimID);
            List<clsKategori> liste = new List<clsKategori>();
            foreach (DataRow satir in MyConnect.Ornekle.ExecuteReader(clsTools.YouConnect,sql).Rows)
            {
                liste.Add(new clsKategori() { ID = satir[0]._ToIntegerR(), Aciklama = satir[1].ToString() });
            }

            return liste;
        }

        /// <summary>
        /// Lists the distinct quality categories (TUR = 0) under parent ustID for products in the
        /// count's groups. Products are joined to categories by their KALITE text equal to
        /// ACIKLAMA, not by an ID.
        /// </summary>
        internal List<clsKategori> KaliteListe(int sayimID,int ustID)
        {
            List<clsKategori> liste = new List<clsKategori>();
            foreach (DataRow satir in MyConnect.Ornekle.ExecuteReader(clsTools.YouConnect, string.Format("SELECT DISTINCT KT.ID, KT.ACIKLAMA FROM LANRERO_{0}_SAYILACAK_GRUPLAR AS SG LEFT OUTER JOIN LANRERO_{0}_MALZEME AS TM ON SG.UST_GRUP_ID = TM.UST_GRUP LEFT OUTER JOIN LANRERO_{0}_KATEGORI AS KT ON TM.KALITE = KT.ACIKLAMA WHERE SG.SAYIM_ID = {1} AND KT.TUR = 0 AND KT.UST_ID = {2}",clsTools.User.firmaBilgileri.FirmaKodu,sayimID,ustID)).Rows)
            {
                liste.Add(new clsKategori() { ID = satir[0]._ToIntegerR(), Aciklama = satir[1].ToString() });
            }

            return liste;
        }
        #endregion
    }
}
