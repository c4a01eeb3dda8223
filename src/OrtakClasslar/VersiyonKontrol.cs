/*
 * Checks a remote XML file for a version string that differs from the running assembly's, and
 * downloads a setup CAB into clsTools.Path while a SplashScreen shows progress. Both methods are
 * reached through the lazily created shared instance from Ornekle. CheckUpdates installs
 * TrustAllCertificatePolicy on ServicePointManager for the whole process. A later HTTPS request in
 * DownloadFile therefore also goes through that policy.
 */
using System;

using System.Threading;
using System.Reflection;
using System.Xml;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Net;

namespace QUADETOR.OrtakClasslar
{
    public sealed class VersiyonKontrol
    {
        #region Singletion
        static object __kilit = new object();
        static VersiyonKontrol __ornek;
        /// <summary>
        /// Creates the single instance on first read. The lock makes concurrent first reads share
        /// one object, and every read still takes the lock.
        /// </summary>
        public static VersiyonKontrol Ornekle
        {
            get
            {
                lock (__kilit)
                    if (__ornek == null) __ornek = new VersiyonKontrol();
                return VersiyonKontrol.__ornek;
            }
        }
        #endregion

        const string versiyonUrl = "https://updates.example/Files/Products/Projects/CELIK/versiyon.xml";
        const string dosyaUrl = "https://updates.example/Files/Products/Projects/CELIK/setup.CAB";

        internal bool CheckUpdates(out string newMessage)
        {
            // Replaces the process-wide certificate policy, which affects every later
            // ServicePointManager-based request and not only this one.
            ServicePointManager.CertificatePolicy = new TrustAllCertificatePolicy();

            Assembly myAssemb = Assembly.GetExecutingAssembly();
            XmlTextReader textReader = new XmlTextReader(versiyonUrl);
            textReader.ProhibitDtd = true;
            string _version = "";
            newMessage = "Güncel Versiyon\n";
            try
            {
                ServicePointManager.Expect100Continue = false;
                while (textReader.Read())
                {
                    if (textReader.Name == "Ver")
                        _version = textReader.ReadString();
                    else if (textReader.Name == "New")
                    {
                        // Reading stops at the first New element, so a Ver after it is ignored;
                        // the version shown is the last Ver seen before New.
                        newMessage += string.Format("{0}\n{1}", _version, textReader.ReadString());
                        break;
                    }
                }
                return _version == myAssemb.GetName().Version.ToString();
            }
            catch (Exception e)
            {
                newMessage = e.Message;
                return true;
            }
            finally { textReader.Close(); }

        }


        /// <summary>
        /// Streams dosyaUrl into setup.cab, overwriting any earlier copy. Returns true only when
        /// the whole response was read and written without an exception; on failure the splash
        /// shows the error and the partial file is removed.
        /// </summary>
        internal bool DownloadFile()
        {
            string bak = Path.Combine(clsTools.Path, "setup.cab");
            bool success = false;
            HttpWebRequest httpWReq = null;
            WebResponse httpWResp = null;
            Stream respStrm = null;
            FileStream saveFile_stream = null;
            SplashScreen splh = new SplashScreen("Yeni Sürüm İndiriliyor...");
            splh.Show();
            // Pumps pending messages so the splash paints before the blocking request starts.
            Application.DoEvents();

            try
            {
                // Download Setup.CAB
                httpWReq = (HttpWebRequest)HttpWebRequest.Create(dosyaUrl);
                httpWReq.Method = "GET";
                // Milliseconds, so GetResponse waits up to 100 seconds.
                httpWReq.Timeout = 100000;
                httpWResp = httpWReq.GetResponse();

                // fileSize is the divisor for the percentage, in integer math: 5120 bytes read of
                // 20480 gives 100 * 5120 / 20480 = 25.
                int fileSize = Convert.ToInt32(httpWResp.ContentLength);
                respStrm = httpWResp.GetResponseStream();


                // FileMode.Create truncates an existing file, and FileShare.None keeps others out
                // while it is written.
                saveFile_stream = File.Open(bak, FileMode.Create, FileAccess.Write, FileShare.None);

                // Bu değer çok önemli. Burası dosyayı download ederken kullandığımız okuma byte dizisinin büyüklüğünü
                // belirler. Biz bir bilgisayardan değil mobil cihaz ve çok yavaş şebeke ile download edierken
                // çok büyük byteArray ile okursan hata veriyor. Mesela 100*1024 = 100K boyutlu dizi kullandığımda download
                // ederken hata alıyorduk. şimdi 10K=10*1024 yaparak sorunu çözdük.
                int BufferSize = 10 * 1024;

                byte[] byteArray = new byte[BufferSize];
                int bytesRead = 0;
                int ToplamOkunan = 0;
                //write each read iteration
                while ((bytesRead = respStrm.Read(byteArray, 0, BufferSize)) > 0)
                {
                    ToplamOkunan += bytesRead;

                    splh.ShowProgress((100 * ToplamOkunan) / fileSize, "Yeni Sürüm İndiriliyor...");
                    saveFile_stream.Write(byteArray, 0, bytesRead);
                }
                splh.ShowProgress(100, "İndirme Tamamlandı");
                splh.Close();
                success = true;
            }
            catch (Exception ex)
            {
                success = false;
                System.Diagnostics.Debug.WriteLine(ex);
                splh.ShowProgress(100, "Hata:" + ex);
                splh.Close();
            }
            finally
            {
                // Runs on both success and failure. The save stream must be closed here before the
                // delete below can remove the file.
                if (null != respStrm) respStrm.Close();
                if (null != httpWResp) httpWResp.Close();
                if (null != saveFile_stream) saveFile_stream.Close();
            }

            // Placed after finally so the file handle is already released when a failed attempt
            // deletes the partly written file.
            if (!success && File.Exists(bak))
                File.Delete(bak);


            return success;
        }
    }

    public class TrustAllCertificatePolicy : ICertificatePolicy
    {
        public TrustAllCertificatePolicy()
        {

        }

        #region ICertificatePolicy Members

        /// <summary>
        /// Accepts a certificate only when problem is 0, meaning no validation problem was
        /// reported; any nonzero code rejects it.
        /// </summary>
        public bool CheckValidationResult(ServicePoint sp,
            System.Security.Cryptography.X509Certificates.X509Certificate cert,
            WebRequest req, int problem)
        {
            return problem == 0;
        }

        #endregion
    }
}
