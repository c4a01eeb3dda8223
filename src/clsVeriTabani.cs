/*
 * Builds a local SQL Server Compact database file, LANRERO.sdf, in a data folder under
 * clsTools.Path and fills it with its tables and indexes. The statements are sent through
 * MyConnect.Ornekle using the clsTools.MyConnect connection string. A shared instance is handed
 * out by the Ornekle property, which creates it under a lock on first use. tabloKontrol reads back
 * every table and column name so the schema built by DataBaseOlustur can be checked.
 */
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;

namespace QUADETOR
{
    public sealed class clsVeriTabani
    {

        #region -> Tekil Nesne Tanımlaması

        /// <summary>
        /// Shared instance returned by Ornekle; stays null until the first access.
        /// </summary>
        static clsVeriTabani __ornek = null;
        /// <summary>
        /// Lock object that serializes the first creation of the shared instance.
        /// </summary>
        static object __kilit = new object();
        public clsVeriTabani()
        {
        }
        public static clsVeriTabani Ornekle
        {
            get {
                lock (__kilit) {


                    // The null check sits inside the lock, so two threads cannot both see null and
                    // each create an instance.
                    if (__ornek == null)
                        __ornek = new clsVeriTabani();

                    return __ornek;
                }
            }
        }

        #endregion -> Tekil Nesne Tanımlaması

        public bool DataBaseOlustur()
        {
            //Öncelikle oluşturlacağı klasörden eğer varsa silme işlemini yapar
            System.IO.DirectoryInfo sDir = new System.IO.DirectoryInfo(clsTools.Path + @"\data");
            //Eğer Data klasoru yoksa Oluşturur
            if (!sDir.Exists)
                sDir.Create();

            // An existing file is removed so the database is always rebuilt empty; any data stored
            // in it is lost.
            if (System.IO.File.Exists(clsTools.Path + @"\data\LANRERO.sdf"))
                System.IO.File.Delete(clsTools.Path + @"\data\LANRERO.sdf");

            //SDF dosyasını oluşturuyoruz
            using (SqlCeEngine sqlDB = new SqlCeEngine(clsTools.MyConnect))
                sqlDB.CreateDatabase();

            // TablolariOlustur always returns true after issuing its statements, so this result
            // does not reflect each statement's outcome.
            return TablolariOlustur();
        }

        //Gerekli tabloları oluşturmak için kullanılan metot
        private bool TablolariOlustur()
        {
            // Statements run in order, and each CREATE INDEX comes after the CREATE TABLE it
            // names; moving an index earlier would target a table that does not exist yet.
            MyConnect.Ornekle.CeExecuteNonQuery(clsTools.MyConnect, "CREATE TABLE PARAM (ID int IDENTITY PRIMARY KEY, CNN nvarchar(1000), BARKOD int, COM nvarchar(10), firma int)");
            MyConnect.Ornekle.CeExecuteNonQuery(clsTools.MyConnect, "CREATE TABLE CARI(CARI_ID int, KODU nvarchar(50),UNVAN nvarchar(250), BAKIYE float, KARALISTE bit)");
            MyConnect.Ornekle.CeExecuteNonQuery(clsTools.MyConnect, "CREATE INDEX inxCARI_KODU ON CARI (KODU)");
            MyConnect.Ornekle.CeExecuteNonQuery(clsTools.MyConnect, "CREATE INDEX inxCARI_UNVAN ON CARI (UNVAN)");
            MyConnect.Ornekle.CeExecuteNonQuery(clsTools.MyConnect, "CREATE TABLE URUN (URUNREF int, GRUP nvarchar(25), KODU nvarchar(25), CINSI nvarchar(51))");
            MyConnect.Ornekle.CeExecuteNonQuery(clsTools.MyConnect, "CREATE INDEX inxURUN_GRUP ON URUN (GRUP)");
            MyConnect.Ornekle.CeExecuteNonQuery(clsTools.MyConnect, "CREATE INDEX inxURUN_CINSI ON URUN (CINSI)");
            MyConnect.Ornekle.CeExecuteNonQuery(clsTools.MyConnect, "CREATE INDEX inxURUN_KOD ON URUN (KODU)");
            MyConnect.Ornekle.CeExecuteNonQuery(clsTools.MyConnect, "CREATE TABLE BARKOD (URUNREF int, BIRIM_ID int, BARKOD nvarchar(25), BIRIM_KODU nvarchar(25), CARPAN1 float, CARPAN2 float)");
            MyConnect.Ornekle.CeExecuteNonQuery(clsTools.MyConnect, "CREATE INDEX inxBARKOD_BARKOD ON BARKOD (BARKOD)");
            MyConnect.Ornekle.CeExecuteNonQuery(clsTools.MyConnect, "CREATE TABLE AMBAR (AID int, ACIKLAMA nvarchar(50))");

            return true;
        }
        //Oluşturulan tabloların kontrolu için kullanılan metot. Tüm tabloları ve yine tüm 
        //alanları Select eder
        public DataTable tabloKontrol()
        {
            // Ordering by 1,2 sorts by table name, then column name, so AMBAR.ACIKLAMA comes
            // before AMBAR.AID.
            return MyConnect.Ornekle.CeExecuteReader(clsTools.MyConnect, "SELECT TABLE_NAME, COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS order by 1,2");
        }
    }
}
