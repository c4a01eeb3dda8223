/*
 * Base for the UI tests. Its constructor sets the clsTools globals to a logged-in user, so any
 * form can be opened directly. Calistir runs a blocking call such as ShowDialog while a 100 ms
 * WinForms timer hands each new top form to the next queued step. Mesaj builds such a step for
 * message boxes, and the other helpers reach private fields and handlers of the forms by
 * reflection. Sorgu works directly on the server's SQLite file named by LANRERO_TEST_DB, so tests
 * can arrange and check data outside the program. Tests run one at a time in this assembly, as all
 * of them share these statics and Application.OpenForms.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QUADETOR.Tests
{
    // The program as a user meets it: the server settings that ./run test hands over, user DEPO1 of the sample
    // (firm 001, warehouse 1), and the forms driven step by step.
    public abstract class Ekran
    {
        /// <summary>
        /// Both come from the environment and are null if the variables are unset. Veritabani is a
        /// SQLite file path, and Baglanti is the connection string given to the program.
        /// </summary>
        protected static readonly string Veritabani = Environment.GetEnvironmentVariable("LANRERO_TEST_DB");
        protected static readonly string Baglanti = Environment.GetEnvironmentVariable("LANRERO_TEST_CNN");

        /// <summary>
        /// xUnit creates a new instance for each test, so every test starts from these values: test
        /// server, Honeywell_Scanpal reader, firm CALRORIX, and user 1 of firm 001 in warehouse 1.
        /// </summary>
        protected Ekran()
        {
            clsTools.YouConnect = Baglanti;
            clsTools.BarkodOkuyucu = (int)clsTools.BarkodTipi.Honeywell_Scanpal;
            clsTools.SecilenFirma = clsTools.firma.CALRORIX;
            clsTools.User = new Kullanici.clsUser { ID = 1 };
            clsTools.User.firmaBilgileri.FirmaKodu = "001";
            clsTools.User.ambarBilgileri.DEPO_ID = 1;
        }

        // Runs baslat; each time another form comes on top (one opens, or the one above it closes),
        // the next step is handed that form.
        protected static void Calistir(Action baslat, params Action<Form>[] adimlar)
        {
            Queue<Action<Form>> kalan = new Queue<Action<Form>>(adimlar);
            // The last form handed a step; while it stays on top, no further step is taken.
            Form sonEllenen = null;
            Exception hata = null;
            DateTime sinir = DateTime.Now.AddSeconds(60);
            // Only the first exception on the UI thread is kept, and every form is closed, which
            // ends the modal loop that baslat is blocked in.
            ThreadExceptionEventHandler yakala = (s, e) => { hata = hata ?? e.Exception; HepsiniKapat(); };
            // A WinForms timer ticks on this thread's message loop, so it keeps running inside the
            // modal loop of ShowDialog.
            System.Windows.Forms.Timer zamanlayici = new System.Windows.Forms.Timer { Interval = 100 };
            zamanlayici.Tick += delegate
            {
                // The top form is taken to be the last visible entry of Application.OpenForms;
                // with none visible, or after an error, the tick does nothing.
                Form ust = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if (ust == null || hata != null)
                    return;
                // Fails when 60 seconds pass, or when a new form comes on top with no step left.
                // For example, with two steps, a third distinct top form raises a TimeoutException
                // naming its type and caption.
                if (DateTime.Now > sinir || (ust != sonEllenen && kalan.Count == 0))
                {
                    hata = new TimeoutException("No step for " + ust.GetType().Name + " '" + ust.Text + "'");
                    HepsiniKapat();
                    return;
                }
                if (ust == sonEllenen)
                    return;
                sonEllenen = ust;
                Action<Form> adim = kalan.Dequeue();
                // The step is posted to run after this tick returns; an exception from it is kept
                // and closes all forms, as a thread exception does.
                ust.BeginInvoke((MethodInvoker)delegate
                {
                    try { adim(ust); }
                    catch (Exception ex) { hata = hata ?? ex; HepsiniKapat(); }
                });
            };
            Application.ThreadException += yakala;
            zamanlayici.Start();
            try
            {
                baslat();
            }
            finally
            {
                zamanlayici.Dispose();
                Application.ThreadException -= yakala;
            }
            // Errors are rethrown only once baslat has returned and the timer is gone, with the
            // first error as the inner exception.
            if (hata != null)
                throw new Exception("While driving the forms: " + hata.Message, hata);
            // Every step must have been used; if the dialog ends before reaching later forms, the
            // steps left over make the test fail here.
            Assert.Empty(kalan);
        }

        static void HepsiniKapat()
        {
            // Closes forms from the newest back, working over a copy because closing a form
            // changes OpenForms.
            foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList())
                f.Close();
        }

        // A step that takes frmMessagaBox, checks its text and closes it
        protected static Action<Form> Mesaj(string icerik)
        {
            // Passes when the message text contains the given part; it need not match the whole
            // text.
            return f =>
            {
                Assert.IsType<frmMessagaBox>(f);
                Assert.Contains(icerik, Al<TextBox>(f, "txtMsj").Text);
                f.Close();
            };
        }

        protected static T Al<T>(object nesne, string alan)
        {
            // An unknown field name makes GetField return null, so the call then fails with a
            // NullReferenceException.
            return (T)nesne.GetType().GetField(alan, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(nesne);
        }

        protected static void Cagir(object nesne, string metot)
        {
            // Calls a private event handler with a null sender and empty EventArgs, as if its
            // event had fired.
            nesne.GetType().GetMethod(metot, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(nesne, new object[] { null, EventArgs.Empty });
        }

        protected static void Tikla(Form f, string alan)
        {
            object o = Al<object>(f, alan);
            // The field must be a MenuItem or a Button; anything else fails the cast.
            if (o is MenuItem)
                ((MenuItem)o).PerformClick();
            else
                ((Button)o).PerformClick();
        }

        protected static void Yaz(Form f, string alan, string metin)
        {
            // Only Text is set, and no focus moves, so a handler such as a LostFocus one has to be
            // called separately with Cagir.
            Al<Control>(f, alan).Text = metin;
        }

        // The SQL Server stand-in's own SQLite file
        protected static DataTable Sorgu(string sql)
        {
            // Each call opens its own connection through the adapter, and tests pass several
            // statements separated by semicolons. A statement that returns no rows gives an empty
            // table.
            DataTable tablo = new DataTable();
            using (SqliteConnection baglanti = new SqliteConnection("Data Source=" + Veritabani))
            using (SqliteDataAdapter adaptor = new SqliteDataAdapter(sql, baglanti))
                adaptor.Fill(tablo);
            return tablo;
        }
    }
}
