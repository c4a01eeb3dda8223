/*
 * Runs one-off SQL commands against SQL Server and against a local SQL Server Compact file through
 * a single shared instance. Each SQL Server method opens its own connection from the connection
 * string it is passed. It builds the command through Komut, which binds the parameters and opens
 * the connection, then runs the command. The using block disposes the connection before the method
 * returns. The Compact methods follow the same open, run and dispose pattern without Komut. No
 * connection or command is kept between calls, so the only shared state is the lazily created
 * instance itself.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;

namespace QUADETOR
{
    public sealed class MyConnect
    {
        #region -> Tekil Nesne Tanımlaması
        static MyConnect __ornek = null;
        static object __kilit = new object();
        public static MyConnect Ornekle
        {
            get
            {
                // The lock makes the null check and the creation one step, so two threads asking
                // for the instance at the same time still get a single object.
                lock (__kilit)
                {
                    if (__ornek == null)
                        __ornek = new MyConnect();
                    return __ornek;
                }
            }
        }
        #endregion

        #region -> SQL Server
        /// <summary>
        /// Opens the connection before handing the command back, so callers only have to execute
        /// it. The caller's using block owns the connection and closes it afterwards. Every public
        /// SQL Server method calls this exactly once per call.
        /// </summary>
        private SqlCommand Komut(SqlConnection baglanti, string sql, CommandType tip, int zamanAsimi, KomutArgumanlari_[] argumanlar)
        {
            SqlCommand komut = new SqlCommand(sql, baglanti);
            komut.CommandType = tip;
            komut.CommandTimeout = zamanAsimi;
            foreach (KomutArgumanlari_ arguman in argumanlar)
                komut.Parameters.AddWithValue(arguman.ParametreAdi, arguman.Parametre ?? System.DBNull.Value);
            baglanti.Open();
            return komut;
        }

        public object ExecuteScalar(string cnn, string sql, CommandType tip = CommandType.Text, params KomutArgumanlari_[] argumanlar)
        {
            using (SqlConnection baglanti = new SqlConnection(cnn))
                return Komut(baglanti, sql, tip, 30, argumanlar).ExecuteScalar();
        }

        /// <summary>
        /// The only SQL Server method whose timeout can be set by the caller; the others always
        /// pass 30 seconds. Because zamanAsimi comes before the params array, a caller that passes
        /// arguments must also state the timeout.
        /// </summary>
        public int ExecuteScalar_Int(string cnn, string sql, CommandType tip = CommandType.Text, int zamanAsimi = 30, params KomutArgumanlari_[] argumanlar)
        {
            using (SqlConnection baglanti = new SqlConnection(cnn))
                return Komut(baglanti, sql, tip, zamanAsimi, argumanlar).ExecuteScalar()._ToIntegerR();
        }

        /// <summary>
        /// DataTable.Load reads every row while the reader and connection are still open, so the
        /// returned table stays usable after both are disposed.
        /// </summary>
        public DataTable ExecuteReader(string cnn, string sql, CommandType tip = CommandType.Text, params KomutArgumanlari_[] argumanlar)
        {
            DataTable tablo = new DataTable();
            using (SqlConnection baglanti = new SqlConnection(cnn))
            using (SqlDataReader okuyucu = Komut(baglanti, sql, tip, 30, argumanlar).ExecuteReader())
                tablo.Load(okuyucu);
            return tablo;
        }

        public int ExecuteNonQuery(string cnn, string sql, CommandType tip = CommandType.Text, params KomutArgumanlari_[] argumanlar)
        {
            using (SqlConnection baglanti = new SqlConnection(cnn))
                return Komut(baglanti, sql, tip, 30, argumanlar).ExecuteNonQuery();
        }
        #endregion

        #region -> SQL Server Compact (yerel ayarlar)
        public int CeExecuteNonQuery(string cnn, string sql, params KomutArgumanlari_[] argumanlar)
        {
            using (SqlCeConnection baglanti = new SqlCeConnection(cnn))
            using (SqlCeCommand komut = new SqlCeCommand(sql, baglanti))
            {
                foreach (KomutArgumanlari_ arguman in argumanlar)
                    komut.Parameters.AddWithValue(arguman.ParametreAdi, arguman.Parametre);
                baglanti.Open();
                return komut.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs the SQL text with no parameters. Fill copies all rows into the table inside the
        /// using scope before the connection closes.
        /// </summary>
        public DataTable CeExecuteReader(string cnn, string sql)
        {
            DataTable tablo = new DataTable();
            using (SqlCeConnection baglanti = new SqlCeConnection(cnn))
            using (SqlCeCommand komut = new SqlCeCommand(sql, baglanti))
            using (SqlCeDataAdapter adaptor = new SqlCeDataAdapter(komut))
            {
                baglanti.Open();
                adaptor.Fill(tablo);
            }
            return tablo;
        }
        #endregion
    }
}
