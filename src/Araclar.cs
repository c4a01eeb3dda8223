/*
 * Static helpers and app-wide state for a WinForms program. The helpers turn a list of objects
 * into a DataTable, pack clock times and calendar dates into integers and unpack times back to
 * text, and build a connection string for a database file in the program's own folder. They also
 * read the current row of a bound DataGrid and compute the current Monday-to-Sunday week. Two
 * small classes carry a command's text, its CommandType and its named parameter values.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Globalization;

namespace QUADETOR
{
    public static class clsTools
    {
        /// <summary>
        /// TORMEVIO is set to -1 explicitly, so CALRORIX and IXRONO still get the implicit values 0
        /// and 1, and SYBEVIKTR is set to 2, so no two members share a value.
        /// </summary>
        public enum firma { CALRORIX, IXRONO, TORMEVIO = -1, SYBEVIKTR = 2 };
        public enum BarkodTipi { Honeywell_Scanpal, Intermec };

        /// <summary>
        /// Makes one column per property of T, using the underlying type for nullable properties,
        /// because a DataColumn cannot hold a Nullable type. Null property values are stored as
        /// DBNull. An empty list returns a table with all its columns and no rows.
        /// </summary>
        public static DataTable ToDataTable<T>(IList<T> data)
        {
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(typeof(T));
            DataTable table = new DataTable();
            foreach (PropertyDescriptor prop in props)

                table.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
            foreach (T item in data)
            {
                DataRow row = table.NewRow();
                foreach (PropertyDescriptor prop in props)
                    row[prop.Name] = prop.GetValue(item) ?? DBNull.Value;
                table.Rows.Add(row);
            }
            return table;
        }
        public static int SaatiSayiya(int saat, int dakika, int saniye)
        {
            // Puts hours in bits 24 and up, minutes in bits 16 to 23 and seconds in bits 8 to 15.
            // For example, 13:45:30 gives 218103808 + 2949120 + 7680 = 221060608. Arithmetic is
            // unchecked, so an hour of 128 or more wraps into the sign bit.
            return saat * 65536 * 256 + dakika * 65536 + saniye * 256;
        }
        public static string SayiyiSaate(int sayi)
        {
            int saat = 0, dakika = 0, saniye = 0;

            // This is the inverse of SaatiSayiya, and the low byte is ignored. Tracing 221060608:
            // the value minus its remainder by 65536 (7680), divided by 65536, is 3373, and 3373 /
            // 256 gives hour 13.
            saat = (sayi - (sayi % 65536)) / 65536 / 256;
            // 3373 - 13*256 = 45, which is the minute byte.
            dakika = (sayi - (sayi % 65536)) / 65536 - ((sayi - (sayi % 65536)) / 65536 / 256 * 256);
            // (7680 - 7680 % 256) / 256 = 30, which is the second byte.
            saniye = ((sayi % 65536) - (sayi % 65536) % 256) / 256;
            return string.Format("{0}:{1}:{2}", saat.ToString().PadLeft(2, '0'), dakika.ToString().PadLeft(2, '0'), saniye.ToString().PadLeft(2, '0'));
        }
        public static int TarihiSayiya(DateTime dt)
        {
            // Month and day each fit below 256, so comparing two packed integers orders them the
            // same way as the dates they came from.
            return dt.Year * 65536 + dt.Month * 256 + dt.Day;
        }

        public static string Path
        {
            // The name hides System.IO.Path inside this class, which is why the framework type is
            // written out in full. CodeBase is a URI, so it is converted to a local path before
            // the directory is taken.
            get { return System.IO.Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath); }
        }
        public static string MyConnect
        {
            get
            {
                return String.Format("Data Source={0}; Encrypt DataBase=True; Password=YOUR_DB_PASSWORD; File Mode=Shared read; Persist Security Info = False;", Path + "\\data\\LANRERO.sdf");
            }
        }
        private static string _youConnect;
        public static string YouConnect { get { return _youConnect; } set { _youConnect = value; } }
        private static string _com;
        public static string Com { get { return _com; } set { _com = value; } }

        public static string DbConfig
        {
            get { return "LANRERO_lanrero"; }
        }
        public static string DbUser
        {
            get { return "Usr4551"; }
        }

        private static Kullanici.clsUser _user;
        public static QUADETOR.Kullanici.clsUser User { get { return _user; } set { _user = value; } }


        public static DateTime FirstWeekDay
        {
            get
            {
                // DayOfWeek counts Sunday as 0, so Sunday goes back 6 days to reach Monday. Any
                // other day goes back FirstDay - 1 days, so Wednesday (3) goes back 2.
                int FirstDay = (int)DateTime.Now.DayOfWeek;

                if (FirstDay == 0)
                    return DateTime.Now.AddDays(-6)._ToDateTimeOnly();
                else
                    return DateTime.Now.AddDays(1 - FirstDay)._ToDateTimeOnly();
            }
        }
        public static DateTime LastWeekDay
        {
            get
            {
                // Six days after Monday is the Sunday that ends the same week.
                return FirstWeekDay.AddDays(6)._ToDateTimeOnly();
            }
        }


        public static bool GridKontrol(System.Windows.Forms.DataGrid grid)
        {
            // Returns true only when a data source is bound and its currency manager has at least
            // one row.
            if (grid.DataSource != null) if (grid.BindingContext[grid.DataSource].Count > 0) return true;
            return false;
        }


        /// <summary>
        /// Reads column ID_Kolon of the grid's current row. If nothing is bound or there are no
        /// rows, the four Veri_Getir methods return a default instead: 0, an empty string, or
        /// DateTime.MinValue.
        /// </summary>
        public static int Veri_Getir_Int(System.Windows.Forms.DataGrid grid, int ID_Kolon)
        {
            int ID = 0;
            if (grid.DataSource != null) { if (grid.BindingContext[grid.DataSource].Count > 0) ID = grid[grid.CurrentCell.RowNumber, ID_Kolon]._ToIntegerR(); }
            return ID;
        }
        public static string Veri_Getir(System.Windows.Forms.DataGrid grid, int ID_Kolon)
        {
            string ID = string.Empty;
            if (grid.DataSource != null) { if (grid.BindingContext[grid.DataSource].Count > 0) ID = grid[grid.CurrentCell.RowNumber, ID_Kolon]._ToString(); }
            return ID;
        }
        public static double Veri_Getir_Double(System.Windows.Forms.DataGrid grid, int ID_Kolon)
        {
            double ID = 0;
            if (grid.DataSource != null) { if (grid.BindingContext[grid.DataSource].Count > 0) ID = grid[grid.CurrentCell.RowNumber, ID_Kolon]._ToDoubleR(); }
            return ID;
        }
        public static DateTime Veri_Getir_DateTime(System.Windows.Forms.DataGrid grid, int ID_Kolon)
        {
            DateTime ID = DateTime.MinValue;
            if (grid.DataSource != null) { if (grid.BindingContext[grid.DataSource].Count > 0) ID = grid[grid.CurrentCell.RowNumber, ID_Kolon]._ToDateTimeR(); }
            return ID;
        }
        public static void Ortala(System.Windows.Forms.Form frm)
        {
            // Centers the form on the primary screen using integer division. A form larger than
            // the screen gets a negative position.
            frm.Top = (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - frm.Height) / 2;
            frm.Left = (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - frm.Width) / 2;
        }

        /// <summary>
        /// AnaChar is read once, when the class is first used, from the culture current at that
        /// moment.
        /// </summary>
        public static char AnaChar = System.Convert.ToChar((System.Globalization.CultureInfo.CurrentCulture).NumberFormat.NumberDecimalSeparator);
        /// <summary>
        /// Static field initializers run in the order they are written, so AnaChar is already set
        /// here. YanChar is whichever of '.' and ',' the decimal separator is not.
        /// </summary>
        public static char YanChar = (AnaChar == '.' ? ',' : '.');

        private static int _barkodOkuyucu;
        public static int BarkodOkuyucu { get { return _barkodOkuyucu; } set { _barkodOkuyucu = value; } }

        private static firma _secilenFirma;
        public static firma SecilenFirma { get { return _secilenFirma; } set { _secilenFirma = value; } }
    }
    public sealed class KomutArgumanlari_
    {
        private string _parametreAdi;
        public string ParametreAdi
        {
            get { return _parametreAdi; }
            set { _parametreAdi = value; }
        }
        private object _parametre;
        public object Parametre
        {
            get { return _parametre; }
            set { _parametre = value; }
        }

    }
    /// <summary>
    /// KomtTipi is the property that reads and writes _komutTipi.
    /// </summary>
    public sealed class TransacsionArgumanlari_
    {
        private string _komut;
        public string Komut
        {
            get { return _komut; }
            set { _komut = value; }
        }
        private KomutArgumanlari_[] _komutArgumanDizisi;
        public KomutArgumanlari_[] KomutArgumanDizisi
        {
            get { return _komutArgumanDizisi; }
            set { _komutArgumanDizisi = value; }
        }
        private CommandType _komutTipi;
        public CommandType KomtTipi
        {
            get { return _komutTipi; }
            set { _komutTipi = value; }
        }
    }
}
