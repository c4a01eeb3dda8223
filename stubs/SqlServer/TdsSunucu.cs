// Stand-in for Microsoft SQL Server: a small TDS 7.4 server that Mono's System.Data.SqlClient can talk to,
// running the program's T-SQL on one SQLite file (Mono.Data.Sqlite). Sign-in is not rebuilt: any login is
// accepted. It rewrites the T-SQL forms the program uses and SQLite lacks, and types the columns as SQL
// Server would (int, bigint, float, bit, nvarchar, datetime).
//   mono SqlServer.exe <port> <sqlite file> [script.sql ...]
// It listens on 127.0.0.1 only; the scripts (T-SQL, statements ended by ';') run when the file is new.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    static class TdsSunucu
    {
        static SqliteConnection veritabani;
        static readonly object kilit = new object();

        static void Main(string[] args)
        {
            bool yeni = !File.Exists(args[1]);
            veritabani = new SqliteConnection("Data Source=" + args[1]);
            veritabani.Open();
            if (yeni)
                foreach (string betik in args.Skip(2))
                    Calistir(Regex.Replace(File.ReadAllText(betik), @"--[^\n]*", ""), new Dictionary<string, object>(), true);

            TcpListener dinleyici = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            dinleyici.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:{0}, database {1}", args[0], args[1]);
            while (true)
            {
                TcpClient istemci = dinleyici.AcceptTcpClient();
                new Thread(() => Oturum(istemci)) { IsBackground = true }.Start();
            }
        }

        #region Paketler
        static void Oturum(TcpClient istemci)
        {
            using (istemci)
            {
                NetworkStream akim = istemci.GetStream();
                int paketBoyu = 4096;
                try
                {
                    byte tip;
                    byte[] mesaj;
                    while ((mesaj = MesajOku(akim, out tip)) != null)
                    {
                        if (tip == 0x10)
                        {
                            int istenen = BitConverter.ToInt32(mesaj, 8), yeniBoy = istenen >= 512 && istenen <= 32767 ? istenen : paketBoyu;
                            Gonder(akim, Giris(yeniBoy), paketBoyu);
                            paketBoyu = yeniBoy;
                            continue;
                        }
                        byte[] cevap;
                        try
                        {
                            // Only prelogin, login, SQL batch, RPC and attention messages are
                            // served; other types, such as a transaction manager request, get an
                            // error where SQL Server would serve them. Each message is answered in
                            // full before the next one is read, so an attention cancels nothing,
                            // unlike SQL Server, which stops the running request.
                            cevap = tip == 0x12 ? OnGiris()
                                : tip == 0x01 ? Calistir(Encoding.Unicode.GetString(mesaj, BitConverter.ToInt32(mesaj, 0), mesaj.Length - BitConverter.ToInt32(mesaj, 0)), new Dictionary<string, object>(), false)
                                : tip == 0x03 ? Rpc(mesaj)
                                : tip == 0x06 ? Bitti(0x20, 0, 0)
                                : Hata("Unsupported TDS message type " + tip, 0);
                        }
                        catch (Exception hata) when (!(hata is IOException))
                        {
                            cevap = Hata(hata.Message, 0);
                        }
                        Gonder(akim, cevap, paketBoyu);
                    }
                }
                catch (IOException) { }
                catch (SocketException) { }
            }
        }

        static byte[] MesajOku(Stream akim, out byte tip)
        {
            MemoryStream mesaj = new MemoryStream();
            byte[] baslik = new byte[8];
            tip = 0;
            do
            {
                if (!Oku(akim, baslik, 8))
                    return null;
                tip = baslik[0];
                byte[] govde = new byte[((baslik[2] << 8) | baslik[3]) - 8];
                if (!Oku(akim, govde, govde.Length))
                    return null;
                mesaj.Write(govde, 0, govde.Length);
            } while ((baslik[1] & 0x01) == 0);
            return mesaj.ToArray();
        }

        static bool Oku(Stream akim, byte[] tampon, int adet)
        {
            for (int okunan = 0, n; okunan < adet; okunan += n)
                if ((n = akim.Read(tampon, okunan, adet - okunan)) <= 0)
                    return false;
            return true;
        }

        static void Gonder(Stream akim, byte[] veri, int paketBoyu)
        {
            int parca = paketBoyu - 8, sira = 1;
            for (int i = 0; i == 0 || i < veri.Length; i += parca)
            {
                int n = Math.Min(parca, veri.Length - i);
                bool son = i + n >= veri.Length;
                byte[] paket = new byte[n + 8];
                paket[0] = 0x04;
                paket[1] = (byte)(son ? 0x01 : 0x00);
                paket[2] = (byte)((n + 8) >> 8);
                paket[3] = (byte)(n + 8);
                paket[6] = (byte)sira++;
                Buffer.BlockCopy(veri, i, paket, 8, n);
                akim.Write(paket, 0, paket.Length);
            }
        }
        #endregion

        #region Giriş
        // PRELOGIN answer: version 11.0, encryption not supported, no instance, no MARS
        static byte[] OnGiris()
        {
            return new byte[] { 0x00, 0, 21, 0, 6, 0x01, 0, 27, 0, 1, 0x02, 0, 28, 0, 1, 0x04, 0, 29, 0, 1, 0xFF,
                11, 0, 0x0C, 0x38, 0, 0, 0x02, 0x00, 0x00 };
        }

        static readonly byte[] harmanlama = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        static byte[] Giris(int paketBoyu)
        {
            BinaryWriter w = Yazici();
            // The database reported after login is always this fixed name, whatever the login
            // asked for, while SQL Server reports the database the session actually switched to.
            DegisimYaz(w, 1, "LANRERO", "master");
            w.Write((byte)0xE3);
            w.Write((ushort)(3 + harmanlama.Length));
            w.Write((byte)7);
            w.Write((byte)harmanlama.Length);
            w.Write(harmanlama);
            w.Write((byte)0);
            const string sunucuAdi = "Microsoft SQL Server";
            w.Write((byte)0xAD);
            w.Write((ushort)(10 + sunucuAdi.Length * 2));
            w.Write(new byte[] { 1, 0x74, 0, 0, 4 });
            BVarchar(w, sunucuAdi);
            w.Write(new byte[] { 11, 0, 0x0C, 0x38 });
            DegisimYaz(w, 4, paketBoyu.ToString(), "4096");
            w.Write(Bitti(0, 0, 0));
            return Bitir(w);
        }

        static void DegisimYaz(BinaryWriter w, byte tur, string yeni, string eski)
        {
            w.Write((byte)0xE3);
            w.Write((ushort)(3 + 2 * (yeni.Length + eski.Length)));
            w.Write(tur);
            BVarchar(w, yeni);
            BVarchar(w, eski);
        }
        #endregion

        #region RPC (sp_executesql)
        static byte[] Rpc(byte[] m)
        {
            int i = BitConverter.ToInt32(m, 0);
            ushort adBoyu = BitConverter.ToUInt16(m, i);
            i += 2;
            string yordam;
            if (adBoyu == 0xFFFF)
            {
                yordam = BitConverter.ToUInt16(m, i) == 10 ? "sp_executesql" : "#" + BitConverter.ToUInt16(m, i);
                i += 2;
            }
            else
            {
                yordam = Encoding.Unicode.GetString(m, i, adBoyu * 2);
                i += adBoyu * 2;
            }
            i += 2;
            // SQL Server runs any named or numbered stored procedure; this stub answers anything
            // but sp_executesql with an error.
            if (!yordam.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                return Hata("Only sp_executesql is served, not " + yordam, 0);

            List<KeyValuePair<string, object>> parametreler = new List<KeyValuePair<string, object>>();
            while (i < m.Length)
            {
                string ad = Encoding.Unicode.GetString(m, i + 1, m[i] * 2);
                i += 1 + m[i] * 2 + 1;
                parametreler.Add(new KeyValuePair<string, object>(ad, DegerOku(m, ref i)));
            }
            // The parameter declaration string is skipped, so declared parameter types are never
            // applied, whereas SQL Server converts each value to its declared type.
            return Calistir(parametreler[0].Value.ToString(), parametreler.Skip(2).ToDictionary(p => p.Key, p => p.Value), false);
        }

        static object DegerOku(byte[] m, ref int i)
        {
            byte tip = m[i++];
            if (tip == 0xE7 || tip == 0xEF || tip == 0xA7 || tip == 0xAF)
            {
                ushort enFazla = BitConverter.ToUInt16(m, i);
                i += 2 + 5;
                Encoding kodlama = tip == 0xE7 || tip == 0xEF ? Encoding.Unicode : Encoding.GetEncoding(1252);
                if (enFazla != 0xFFFF)
                {
                    ushort boy = BitConverter.ToUInt16(m, i);
                    i += 2;
                    if (boy == 0xFFFF)
                        return DBNull.Value;
                    i += boy;
                    return kodlama.GetString(m, i - boy, boy);
                }
                ulong toplam = BitConverter.ToUInt64(m, i);
                i += 8;
                if (toplam == ulong.MaxValue)
                    return DBNull.Value;
                MemoryStream parcalar = new MemoryStream();
                for (int parca; (parca = BitConverter.ToInt32(m, i)) > 0; i += parca)
                    parcalar.Write(m, i += 4, parca);
                i += 4;
                return kodlama.GetString(parcalar.ToArray());
            }

            byte hassasiyet = 0, olcek = 0;
            if (tip != 0x26 && tip != 0x68 && tip != 0x6D && tip != 0x6F && tip != 0x6A && tip != 0x6C)
                throw new NotSupportedException("Unsupported parameter type 0x" + tip.ToString("X2"));
            i++;
            if (tip == 0x6A || tip == 0x6C)
            {
                hassasiyet = m[i++];
                olcek = m[i++];
            }
            int n = m[i++];
            i += n;
            int b = i - n;
            if (n == 0)
                return DBNull.Value;
            switch (tip)
            {
                case 0x26: return n == 1 ? m[b] : n == 2 ? BitConverter.ToInt16(m, b) : n == 4 ? BitConverter.ToInt32(m, b) : (object)BitConverter.ToInt64(m, b);
                case 0x68: return m[b] != 0;
                case 0x6D: return n == 4 ? BitConverter.ToSingle(m, b) : BitConverter.ToDouble(m, b);
                case 0x6F: return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(m, b)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(m, b + 4) * 10 / 3.0));
                default:
                    int[] parcalar = new int[3];
                    for (int k = 0; k < 3 && 4 * k + 1 < n; k++)
                        parcalar[k] = BitConverter.ToInt32(m, b + 1 + 4 * k);
                    return new decimal(parcalar[0], parcalar[1], parcalar[2], m[b] == 0, olcek);
            }
        }
        #endregion

        #region T-SQL → SQLite
        internal static string Cevir(string sql)
        {
            RegexOptions io = RegexOptions.IgnoreCase;
            sql = Regex.Replace(sql, @"\bdbo\.", "", io);
            sql = Regex.Replace(sql, @"\bISNULL\s*\(", "IFNULL(", io);
            sql = Regex.Replace(sql, @"\bGETDATE\s*\(\s*\)", "strftime('%Y-%m-%d %H:%M:%f','now','localtime')", io);
            sql = Regex.Replace(sql, @"\bSCOPE_IDENTITY\s*\(\s*\)", "last_insert_rowid()", io);
            sql = Regex.Replace(sql, @"\bCONVERT\s*\(\s*N?VARCHAR\s*\(\s*(\d+|MAX)\s*\)\s*,\s*([^()]+?)\s*\)", "CAST($2 AS TEXT)", io);
            sql = Regex.Replace(sql, @"\+(?=\s*N?')|(?<='\s*)\+", "||");
            sql = Regex.Replace(sql, @"(?<![\w'])N'", "'");
            sql = Regex.Replace(sql, @"\bINT\s+IDENTITY\s*(\(\s*\d+\s*,\s*\d+\s*\))?\s+(NOT\s+NULL\s+)?PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", io);
            sql = Regex.Replace(sql, @"^\s*UPDATE\s+(\w+)\s+SET\s+(.+?)\s+FROM\s+(\S+)\s+(?:AS\s+)?\1\s+WHERE\b", "UPDATE $3 AS $1 SET $2 WHERE", io | RegexOptions.Singleline);
            return sql;
        }

        // Splits a batch at each ';' that stands outside quotes and brackets
        static IEnumerable<string> Bol(string toplu)
        {
            StringBuilder ifade = new StringBuilder();
            char kapanis = '\0';
            foreach (char c in toplu)
            {
                if (kapanis != '\0')
                {
                    if (c == kapanis)
                        kapanis = '\0';
                }
                else if (c == '\'' || c == '"')
                    kapanis = c;
                else if (c == '[')
                    kapanis = ']';
                else if (c == ';')
                {
                    if (ifade.ToString().Trim().Length > 0)
                        yield return ifade.ToString();
                    ifade.Clear();
                    continue;
                }
                ifade.Append(c);
            }
            if (ifade.ToString().Trim().Length > 0)
                yield return ifade.ToString();
        }
        #endregion

        #region Çalıştırma ve sonuçlar
        static byte[] Calistir(string toplu, Dictionary<string, object> parametreler, bool betik)
        {
            BinaryWriter w = Yazici();
            List<string> ifadeler = Bol(toplu).Select(Cevir).ToList();
            lock (kilit)
            {
                for (int s = 0; s < ifadeler.Count; s++)
                {
                    ushort devam = (ushort)(s < ifadeler.Count - 1 ? 0x01 : 0x00);
                    try
                    {
                        using (SqliteCommand komut = new SqliteCommand(ifadeler[s], veritabani))
                        {
                            // Decimal values are bound as double and dates as text, so a decimal
                            // can lose digits where SQL Server keeps it exact.
                            foreach (KeyValuePair<string, object> p in parametreler)
                                if (Regex.IsMatch(ifadeler[s], Regex.Escape(p.Key) + @"\b", RegexOptions.IgnoreCase))
                                    komut.Parameters.AddWithValue(p.Key, p.Value is decimal ? (double)(decimal)p.Value
                                        : p.Value is DateTime ? ((DateTime)p.Value).ToString("yyyy-MM-dd HH:mm:ss.fff") : p.Value);
                            using (SqliteDataReader okuyucu = komut.ExecuteReader())
                            {
                                if (okuyucu.FieldCount > 0)
                                    w.Write(Bitti((ushort)(0x10 | devam), 0xC1, SonucYaz(w, okuyucu)));
                                else
                                    w.Write(okuyucu.RecordsAffected >= 0 ? Bitti((ushort)(0x10 | devam), 0xC3, okuyucu.RecordsAffected) : Bitti(devam, 0, 0));
                            }
                        }
                    }
                    catch (SqliteException hata)
                    {
                        if (betik)
                            throw;
                        w.Write(Hata(hata.Message, 0));
                        break;
                    }
                }
            }
            return Bitir(w);
        }

        // i: int, l: bigint, f: float, b: bit, d: datetime, s: nvarchar
        static int SonucYaz(BinaryWriter w, SqliteDataReader okuyucu)
        {
            int sutunSayisi = okuyucu.FieldCount;
            List<object[]> satirlar = new List<object[]>();
            while (okuyucu.Read())
            {
                object[] satir = new object[sutunSayisi];
                okuyucu.GetValues(satir);
                satirlar.Add(satir);
            }
            char[] tipler = new char[sutunSayisi];
            for (int c = 0; c < sutunSayisi; c++)
            {
                Type tur = okuyucu.GetFieldType(c);
                object ilk = satirlar.Select(s => s[c]).FirstOrDefault(d => !(d is DBNull));
                // Where SQLite reports a column as object or string, the first non-null value
                // picks its type, so one column can be typed differently from one result to the
                // next; SQL Server always sends the column's declared type.
                if ((tur == typeof(object) || tur == typeof(string)) && ilk != null)
                    tur = ilk.GetType();
                tipler[c] = tur == typeof(bool) ? 'b' : tur == typeof(DateTime) ? 'd'
                    : tur == typeof(double) || tur == typeof(float) || tur == typeof(decimal) ? 'f'
                    : tur == typeof(long) ? (satirlar.All(s => s[c] is DBNull || Math.Abs((long)s[c]) <= int.MaxValue) ? 'i' : 'l')
                    : tur == typeof(int) || tur == typeof(short) || tur == typeof(byte) ? 'i' : 's';
            }

            w.Write((byte)0x81);
            w.Write((ushort)sutunSayisi);
            for (int c = 0; c < sutunSayisi; c++)
            {
                w.Write(0);
                w.Write((ushort)0x0001);
                switch (tipler[c])
                {
                    case 'i': w.Write(new byte[] { 0x26, 4 }); break;
                    case 'l': w.Write(new byte[] { 0x26, 8 }); break;
                    // Decimal and real columns alike go out as 8-byte float, while SQL Server
                    // sends decimal columns as decimal.
                    case 'f': w.Write(new byte[] { 0x6D, 8 }); break;
                    case 'b': w.Write(new byte[] { 0x68, 1 }); break;
                    case 'd': w.Write(new byte[] { 0x6F, 8 }); break;
                    default: w.Write((byte)0xE7); w.Write((ushort)8000); w.Write(harmanlama); break;
                }
                BVarchar(w, okuyucu.GetName(c));
            }

            foreach (object[] satir in satirlar)
            {
                w.Write((byte)0xD1);
                for (int c = 0; c < sutunSayisi; c++)
                {
                    object d = satir[c];
                    if (d is DBNull)
                    {
                        if (tipler[c] == 's')
                            w.Write((ushort)0xFFFF);
                        else
                            w.Write((byte)0);
                        continue;
                    }
                    switch (tipler[c])
                    {
                        case 'i': w.Write((byte)4); w.Write(Convert.ToInt32(d)); break;
                        case 'l': w.Write((byte)8); w.Write(Convert.ToInt64(d)); break;
                        case 'f': w.Write((byte)8); w.Write(Convert.ToDouble(d)); break;
                        case 'b': w.Write((byte)1); w.Write((byte)(Convert.ToBoolean(d) ? 1 : 0)); break;
                        case 'd':
                            DateTime t = (DateTime)d;
                            w.Write((byte)8);
                            w.Write((t.Date - new DateTime(1900, 1, 1)).Days);
                            w.Write((uint)Math.Round(t.TimeOfDay.TotalMilliseconds * 0.3));
                            break;
                        default:
                            string metin = Convert.ToString(d, System.Globalization.CultureInfo.InvariantCulture);
                            // Text over 4000 characters is cut to 4000, while SQL Server sends
                            // longer nvarchar(max) values whole.
                            if (metin.Length > 4000)
                                metin = metin.Substring(0, 4000);
                            w.Write((ushort)(metin.Length * 2));
                            w.Write(Encoding.Unicode.GetBytes(metin));
                            break;
                    }
                }
            }
            return satirlar.Count;
        }

        static byte[] Bitti(ushort durum, ushort komut, long adet)
        {
            BinaryWriter w = Yazici();
            w.Write((byte)0xFD);
            w.Write(durum);
            w.Write(komut);
            w.Write(adet);
            return Bitir(w);
        }

        static byte[] Hata(string mesaj, ushort durum)
        {
            const string sunucu = "SqlServerStandIn";
            BinaryWriter w = Yazici();
            w.Write((byte)0xAA);
            w.Write((ushort)(4 + 1 + 1 + 2 + mesaj.Length * 2 + 1 + sunucu.Length * 2 + 1 + 4));
            // Every error carries the same number, class and state, whatever SQLite reported,
            // while SQL Server sends the real number of each error.
            w.Write(50000);
            w.Write((byte)1);
            w.Write((byte)16);
            w.Write((ushort)mesaj.Length);
            w.Write(Encoding.Unicode.GetBytes(mesaj));
            BVarchar(w, sunucu);
            w.Write((byte)0);
            w.Write(1);
            w.Write(Bitti((ushort)(0x02 | durum), 0, 0));
            return Bitir(w);
        }
        #endregion

        static BinaryWriter Yazici()
        {
            return new BinaryWriter(new MemoryStream(), Encoding.Unicode);
        }

        static byte[] Bitir(BinaryWriter w)
        {
            w.Flush();
            return ((MemoryStream)w.BaseStream).ToArray();
        }

        static void BVarchar(BinaryWriter w, string metin)
        {
            w.Write((byte)metin.Length);
            w.Write(Encoding.Unicode.GetBytes(metin));
        }
    }
}
