/*
 * Prints a transfer slip or an order slip on a mobile printer over a serial port. FisYazdir opens
 * the port named by clsTools.Com and builds the text with AmbarTransfer or SatisSiparisi. Those
 * methods query header and line tables prefixed with the user's firm code. The text passes through
 * Turkceyecevir and goes out in one WriteLine before the port is closed. The outcome comes back as
 * "OK" or a message carrying the exception text.
 */
using System;
using System.IO.Ports;
using System.Data;

namespace QUADETOR
{
    class clsYazdir
    {
        private static object __kilit = new object();
        private static clsYazdir __ornek;
        /// <summary>
        /// Lazily creates the one shared instance under a lock taken on every read.
        /// </summary>
        public static clsYazdir Ornekle
        {
            get
            {
                lock (__kilit)
                    if (__ornek == null) __ornek = new clsYazdir();
                return __ornek;
            }
        }

        /// <summary>
        /// nereden 0 prints the transfer slip for header ID, with _GC choosing the receiving or
        /// sending side. nereden 1 prints the order with header ID. Any other value writes nothing
        /// yet still returns "OK". Only creating, opening and closing the port are inside try
        /// blocks, so exceptions from the queries or the write reach the caller.
        /// </summary>
        public string FisYazdir(int ID, int nereden, int _GC)
        {
            SerialPort sp;
            try
            {
                // These settings (9600 baud, no parity, 8 data bits, one stop bit, no flow
                // control) must match the printer's.
                sp = new SerialPort(clsTools.Com, 9600, Parity.None, 8, StopBits.One);
                sp.Handshake = Handshake.None;
            }
            catch (Exception ex)
            {
                return "Mobil yazıcı portu tanımlı değil! Sebep:" + ex.Message;
            }
            try
            {
                if (!sp.IsOpen) sp.Open();
            }
            catch (Exception ex)
            {
                return "Mobil yazıcı portu açılamadı! Sebep:" + ex.Message;
            }
            if (nereden == 0)//Ambar Transfer
                sp.WriteLine(Turkceyecevir(AmbarTransfer(ID, _GC)));
            else if (nereden == 1)//Tedaruk Siparisi
                sp.WriteLine(Turkceyecevir(SatisSiparisi(ID)));
            // Kapatnadan Önce Gönderilemeyen Veri Kalmasın.
            try
            {
                if (sp.IsOpen)
                    sp.Close();
            }
            catch (Exception ex)
            {
                return "Yazıcı portu kapatılırken bir sorun oluştu. Sebep:" + ex.Message;
            }
            return "OK";
        }

        // Ambar Transfer
        string AmbarTransfer(int ID, int G_C)
        {
            // Builds the transfer slip. The header query for ID adds the header block and column
            // titles once per returned row. An unknown ID therefore yields only line items and the
            // signature box.
            string yazi = "-----------------------------------------------\n";
            string teslim_alan = "", gonderen = "";
            foreach (DataRow dr in MyConnect.Ornekle.ExecuteReader(clsTools.YouConnect,
                string.Format(
                "SELECT FIS_NO, TARIH, SAAT, AM1.ACIKLAMASI, AM2.ACIKLAMASI, KL1.UNVAN, KL2.UNVAN, FB.ALINMA_ZAMANI, FB.GONDERI_ZAMANI " +
                "FROM LANRERO_{0}_FBASLIK AS FB " +
                "LEFT OUTER JOIN LANRERO_AMBARLAR AM1 ON FB.AMBAR_ID1 = AM1.ID " +
                "LEFT OUTER JOIN LANRERO_AMBARLAR AS AM2 ON FB.AMBAR_ID2=AM2.ID " +
                "LEFT OUTER JOIN LANRERO_KULLANICILAR AS KL1 ON FB.GONDEREN_PERSONEL_ID = KL1.ID " +
                "LEFT OUTER JOIN LANRERO_KULLANICILAR AS KL2 ON FB.TESLIM_ALACAK_PERSONEL_ID = KL2.ID " +
                "WHERE FB.ID = {1}", clsTools.User.firmaBilgileri.FirmaKodu, ID)).Rows)
            {
                yazi += string.Format("FİŞ NO        : {0}\n", dr[0].ToString().ToUpper());
                yazi += string.Format("TARİH         : {0} - {1}\n", dr[1]._ToDateTimeR().ToString("dd/MM/yyyy"), clsTools.SayiyiSaate(dr[2]._ToIntegerR()));
                yazi += string.Format("TRANSFER      : {0} ==> {1}\n", dr[3].ToString().ToUpper(), dr[4].ToString().ToUpper());

                // G_C 0 prints the receiving time (column 7) and later the receiver's name; any
                // other value prints the sending time (column 8) and the sender.
                yazi += string.Format("{0}: {1}\n", G_C == 0 ? "ALINMA ZAMANI " : "GÖNDERİ ZAMANI", G_C == 0 ? dr[7]._ToDateTimeR().ToString("dd/MM/yyyy HH:mm") : dr[8]._ToDateTimeR().ToString("dd/MM/yyyy HH:mm"));



                // Column 6 comes from the TESLIM_ALACAK_PERSONEL_ID join and column 5 from
                // GONDEREN_PERSONEL_ID; with several header rows, the last row's names are kept.
                teslim_alan = dr[6].ToString();
                gonderen = dr[5].ToString();
                yazi += "URUN ADI                          ADET   BIRIM \n";
                yazi += "-------------------------------- ------ -------\n";
            }
            foreach (DataRow dr in MyConnect.Ornekle.ExecuteReader(clsTools.YouConnect,
                string.Format(
                "SELECT MZ.ACIKLAMASI, FS.MIKTAR, MB.KODU " +
                "FROM LANRERO_{0}_FSATIR AS FS " +
                "LEFT OUTER JOIN LANRERO_{0}_MALZEME AS MZ ON FS.ITEM_ID = MZ.ID " +
                "LEFT OUTER JOIN LANRERO_{0}_MALZEME_BIRIMI AS MB ON FS.BIRIM_ID = MB.ID " +
                "WHERE BASLIK_ID = {1} AND FS.TURU = 51", clsTools.User.firmaBilgileri.FirmaKodu, ID)).Rows)
            {
                // The name is padded to 40 and cut to 32 characters, and the amount is padded to
                // 10 and cut to 7. Short values get filled with spaces and long ones are
                // truncated. The unit is printed as is.
                yazi += string.Format("{0} {1} {2}\n", dr[0].ToString().PadRight(40, ' ').Substring(0, 32), dr[1]._ToString().PadRight(10, ' ').Substring(0, 7), dr[2]._ToString());
            }
            yazi += "-----------------------------------------------\n";

            yazi += "-----------------------------------------------\n";
            yazi += G_C == 0 ? "-------------TESLİM ALAN PERSONEL--------------\n" : "---------------GÖNDEREN PERSONEL---------------\n";
            // Centres the name between equal dash runs: 11 characters give (47 − 11) / 2 = 18, so
            // 18 + 11 + 18 = 47. An even length loses one character to integer division (10 gives
            // 46). A name over 47 characters makes yl negative, and new string throws.
            int yl = (47 - (G_C == 0 ? teslim_alan : gonderen).Length) / 2;
            yazi += G_C == 0 ? string.Format("{0}{1}{2}\n", new string('-', yl), teslim_alan, new string('-', yl)) : string.Format("{0}{1}{2}\n", new string('-', yl), gonderen, new string('-', yl));
            yazi += "-----------------------------------------------\n";
            yazi += "-------------------  İMZA  --------------------\n";
            yazi += "------|                                 |------\n";
            yazi += "------|                                 |------\n";
            yazi += "------|                                 |------\n";
            yazi += "------|                                 |------\n";
            yazi += "------|                                 |------\n";
            yazi += "-----------------------------------------------\n";
            // Two blank lines and a trailing escape sequence are appended for the printer.
            return yazi + "\n\n\x1Bm";
        }

        string Turkceyecevir(string deger)
        {
            deger = deger.Replace('Ğ', 'G');
            deger = deger.Replace('Ş', 'S');
            deger = deger.Replace('Ü', 'U');
            deger = deger.Replace('İ', 'I');
            deger = deger.Replace('Ö', 'O');
            deger = deger.Replace('Ç', 'C');
            deger = deger.Replace('ğ', 'g');
            deger = deger.Replace('ş', 's');
            deger = deger.Replace('ü', 'u');
            deger = deger.Replace('ı', 'i');
            deger = deger.Replace('ö', 'o');
            deger = deger.Replace('ç', 'c');
            deger = deger.Replace('ç', 'c');
            deger = deger.Replace('ü', 'u');
            deger = deger.Replace('ö', 'o');
            deger = deger.Replace('Ç', 'C');
            deger = deger.Replace('Ü', 'U');
            deger = deger.Replace('Ö', 'O');


            // Done last, so every line the builders ended with \n reaches the printer as CR LF.
            deger = deger.Replace("\n", "\r\n");
            return deger;
        }


        // Satış Tedarik Sipariş
        string SatisSiparisi(int ID)
        {
            // Builds the order slip like AmbarTransfer: one header block per SIPARIS_B row, then
            // every SIPARIS_S line of that header, with no signature box.
            string yazi = "-----------------------------------------------\n";
            foreach (DataRow dr in MyConnect.Ornekle.ExecuteReader(clsTools.YouConnect,
                string.Format(
                "SELECT FIS_NO, TARIH, SAAT, AM1.ACIKLAMASI, CR.ACIKLAMASI " +
                "FROM LANRERO_{0}_SIPARIS_B AS FB " +
                "LEFT OUTER JOIN LANRERO_AMBARLAR AM1 ON FB.AMBAR_ID = AM1.ID " +
                "LEFT OUTER JOIN LANRERO_{0}_CARILER AS CR ON FB.CARI_ID = CR.ID " +
                "WHERE FB.ID = {1}", clsTools.User.firmaBilgileri.FirmaKodu, ID)).Rows)
            {
                yazi += string.Format("FİŞ NO    : {0}\n", dr[0].ToString().ToUpper());
                yazi += string.Format("TARİH     : {0} - {1}\n", dr[1]._ToDateTimeR().ToString("dd/MM/yyyy"), clsTools.SayiyiSaate(dr[2]._ToIntegerR()));
                yazi += string.Format("CARİ      : {0}\n", dr[4]._ToString().ToUpper());
                yazi += string.Format("AMBAR     : {0}\n", dr[3].ToString().ToUpper());
                yazi += "URUN ADI              MKT   BRM   FYT    TUTAR \n";
                yazi += "-------------------- ----- ----- ----- --------\n";
            }
            foreach (DataRow dr in MyConnect.Ornekle.ExecuteReader(clsTools.YouConnect,
                string.Format(
                "SELECT MZ.ACIKLAMASI, FS.MIKTAR, MB.KODU, FS.BIRIM_FIYAT, FS.TUTAR " +
                "FROM LANRERO_{0}_SIPARIS_S AS FS " +
                "LEFT OUTER JOIN LANRERO_{0}_MALZEME AS MZ ON FS.ITEM_ID = MZ.ID " +
                "LEFT OUTER JOIN LANRERO_{0}_MALZEME_BIRIMI AS MB ON FS.BIRIM_ID = MB.ID " +
                "WHERE BASLIK_ID = {1}", clsTools.User.firmaBilgileri.FirmaKodu, ID)).Rows)
            {
                // The name is cut to 21 and the amount and unit to 6 each. Price and total use the
                // culture's "n" format and are padded to 6 but never cut, so a value like 1,234.50
                // widens the line.
                yazi += string.Format("{0} {1} {2} {3} {4}\n",
                    dr[0].ToString().PadRight(30, ' ').Substring(0, 21),
                    dr[1]._ToString().PadRight(10, ' ').Substring(0, 6),
                    dr[2]._ToString().PadRight(10, ' ').Substring(0, 6),
                    dr[3]._ToDoubleR().ToString("n").PadRight(6, ' '),
                    dr[4]._ToDoubleR().ToString("n").PadRight(6, ' ')
                    );
            }
            yazi += "-----------------------------------------------\n";
            return yazi + "\n\n\x1Bm";
        }
    }
}
