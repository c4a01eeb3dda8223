/*
 * Static helpers for a Windows CE terminal: wireless signal checks, an update version check, a
 * file download with progress, form centering and device identity. The three wireless helpers go
 * through OpenNETCF's interface list and look only at interfaces whose exact runtime type is
 * WirelessNetworkInterface. CheckUpdates reads a remote XML version document and also compares a
 * desktop version with one stored in the database. DownloadFile streams a response to disk behind
 * a SplashScreen progress bar. GetDeviceID calls the kernel through P/Invoke and grows its buffer
 * until the call succeeds.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Threading;
using System.Data;
namespace QUADETOR
{
    class clsTerminal
    {
        const int ERROR_NOT_SUPPORTED = 50;
        const int ERROR_INSUFFICIENT_BUFFER = 122;

        static int METHOD_BUFFERED = 0;
        static int FILE_ANY_ACCESS = 0;
        static int FILE_DEVICE_HAL = 0x101;
        /// <summary>
        /// Computed as 0x101 &lt;&lt; 16 = 0x01010000, plus 21 &lt;&lt; 2 = 0x54, giving
        /// 0x01010054; the access and method terms are zero.
        /// </summary>
        static int IOCTL_HAL_GET_DEVICEID = (FILE_DEVICE_HAL << 16) |
                                            (FILE_ANY_ACCESS << 14) |
                                            (21 << 2) |
                                            (METHOD_BUFFERED);

        [DllImport("coredll.dll", EntryPoint = "KernelIoControl", SetLastError = true)]
        static extern bool KernelIoControl(
            int dwIoControlCode,
            IntPtr lpInBuf,
            int nInBufSize,
            byte[] lpOutBuf,
            int nOutBufSize,
            ref int lpBytesReturned);

        /// <summary>
        /// Returns one "strength (decibels)" text per wireless interface, or an empty array when
        /// there are none.
        /// </summary>
        internal static string[] GetWirelessStrength()
        {
            List<string> lst = new List<string>();

            foreach (OpenNETCF.Net.NetworkInformation.INetworkInterface networkInterface in OpenNETCF.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
            {
                // Exact type comparison, so a subclass of WirelessNetworkInterface would be
                // skipped.
                if (networkInterface.GetType() == typeof(OpenNETCF.Net.NetworkInformation.WirelessNetworkInterface))
                {
                    lst.Add(
                        string.Format("{0} ({1})", (networkInterface as OpenNETCF.Net.NetworkInformation.WirelessNetworkInterface).SignalStrength.Strength,
                            (networkInterface as OpenNETCF.Net.NetworkInformation.WirelessNetworkInterface).SignalStrength.Decibels)
                    );
                }
            }

            return lst.ToArray();
        }

        /// <summary>
        /// True only when at least one wireless interface exists and every one reports Good,
        /// VeryGood or Excellent. The first weaker interface ends the loop with false, and no
        /// wireless interface at all also gives false.
        /// </summary>
        internal static bool CheckWirelessStrength()
        {
            bool say = false;

            foreach (OpenNETCF.Net.NetworkInformation.INetworkInterface networkInterface in OpenNETCF.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
            {
                if (networkInterface.GetType() == typeof(OpenNETCF.Net.NetworkInformation.WirelessNetworkInterface))
                {
                    if ((networkInterface as OpenNETCF.Net.NetworkInformation.WirelessNetworkInterface).SignalStrength.Strength == OpenNETCF.Net.NetworkInformation.StrengthType.Excellent ||
                        (networkInterface as OpenNETCF.Net.NetworkInformation.WirelessNetworkInterface).SignalStrength.Strength == OpenNETCF.Net.NetworkInformation.StrengthType.VeryGood ||
                        (networkInterface as OpenNETCF.Net.NetworkInformation.WirelessNetworkInterface).SignalStrength.Strength == OpenNETCF.Net.NetworkInformation.StrengthType.Good )
                    {
                        say = true;
                    }
                    else
                    {
                        say = false;
                        break;
                    }
                }
            }

            return say;
        }

        /// <summary>
        /// True as soon as any wireless interface reports NoSignal or NotAWirelessAdapter; the loop
        /// stops there. With no wireless interfaces it returns false.
        /// </summary>
        internal static bool AslaIzinVerme()
        {
            bool say = false;
            foreach (OpenNETCF.Net.NetworkInformation.INetworkInterface networkInterface in OpenNETCF.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
            {
                if (networkInterface.GetType() == typeof(OpenNETCF.Net.NetworkInformation.WirelessNetworkInterface))
                {
                    if ((networkInterface as OpenNETCF.Net.NetworkInformation.WirelessNetworkInterface).SignalStrength.Strength == OpenNETCF.Net.NetworkInformation.StrengthType.NoSignal ||
                         (networkInterface as OpenNETCF.Net.NetworkInformation.WirelessNetworkInterface).SignalStrength.Strength == OpenNETCF.Net.NetworkInformation.StrengthType.NotAWirelessAdapter )
                    {
                        say = true;
                        break;
                    }
                    else
                        say = false;
                }
            }
            return say;
        }


        /// <summary>
        /// Returns the remote version as a decimal, or -1 when reading fails. On failure strx gets
        /// the stack trace; otherwise strx gets the "New" element text if that element is reached.
        /// The out message is set in finally, so it is assigned on both paths.
        /// </summary>
        internal static decimal CheckUpdates(ref string strx, out string MasaustuVersiyonDurumu)
        {
            decimal d = 0;
            XmlTextReader reader = new XmlTextReader(@"http://files.example/Files/App/App.xml");
            string ver = "";
            string DesktopVer = "";
            try
            {
                // Stops the request from sending an Expect: 100-continue header and waiting for
                // the server's interim reply.
                System.Net.ServicePointManager.Expect100Continue = false;
                // Elements are matched by name in document order. The version text is built as the
                // MajorVer text, then clsTools.AnaChar, then the MinorVer text. Reading stops at
                // "New", so elements after it are not looked at.
                while (reader.Read())
                {
                    if (reader.Name == "MajorVer")
                        ver = reader.ReadString() + clsTools.AnaChar;
                    else if (reader.Name == "MinorVer")
                        ver += reader.ReadString();
                    else if (reader.Name == "MasaustuVer")
                        DesktopVer = reader.ReadString();
                    else if (reader.Name == "New")
                    {
                        strx = reader.ReadString();
                        break;
                    }
                }
                d = ver._ToDecimalR();

            }
            catch (Exception ex)
            {
                strx = ex.StackTrace;
                d = -1;
            }
            finally
            {
                // This runs even when the XML read failed. An empty MasaustuVer counts as a match,
                // so only a non-empty, different value produces the warning text.
                string _DesktopVer = MyConnect.Ornekle.ExecuteScalar(clsTools.YouConnect, "SELECT SURUM FROM LANRERO_SURUM", CommandType.Text)._ToString();
                if (_DesktopVer!=DesktopVer && !string.IsNullOrEmpty(DesktopVer))
                    MasaustuVersiyonDurumu = string.Format("Terminalin Çalıştığı Masaüstü Versiyonu \"{0}\" İle DEPOMAX programının versiyonu \"{1}\" birbirinden farklıdır.\nLütfen sürüm güncellemesi yapınız.",DesktopVer,_DesktopVer);
                else
                    MasaustuVersiyonDurumu = "OK";

                reader.Close();
            }
            return d;
        }
        /// <summary>
        /// Returns true after the whole body is written to destination. On any failure the
        /// partially written file is deleted and false is returned.
        /// </summary>
        internal static bool DownloadFile(string url, string destination)
        {
            bool dwnl = false;
            HttpWebRequest httpWebRequest = null;
            WebResponse webResponse = null;
            System.IO.Stream stream = null;
            System.IO.FileStream fileStream = null;
            SplashScreen sp = new SplashScreen("Yeni Sürüm İndiriliyor...");
            sp.Show();
            // Lets the splash form paint before the blocking request starts.
            Application.DoEvents();
            try
            {
                httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                httpWebRequest.Method = "GET";
                // The timeout is in milliseconds, so 100000 is 100 seconds.
                httpWebRequest.Timeout = 100000;
                webResponse = httpWebRequest.GetResponse();
                // ContentLength is -1 when the server does not send a length; the progress line
                // below then shows 0 percent.
                int filesize = Convert.ToInt32(webResponse.ContentLength);
                stream = webResponse.GetResponseStream();
                fileStream = System.IO.File.Open(destination, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
                int bufferSize = 1024 * 10;
                byte[] buffer = new byte[bufferSize];

                int read = 0;
                int totalRead = 0;
                while ((read = stream.Read(buffer, 0, bufferSize)) > 0)
                {
                    totalRead += read;
                    // The long multiply keeps large files from overflowing. For example, 30720 of
                    // 102400 bytes gives 3072000 / 102400 = 30 percent.
                    sp.ShowProgress(filesize > 0 ? (int)(100L * totalRead / filesize) : 0, "Yeni Sürüm İndiriliyor...");
                    fileStream.Write(buffer, 0, read);
                }
                sp.ShowProgress(100, "İndirme Tamamlandı");
                sp.Close();
                dwnl = true;
            }
            catch (Exception ex)
            {
                dwnl = false;
                System.Diagnostics.Debug.WriteLine(ex);
                sp.ShowProgress(100, "Hata:" + ex);
                sp.Close();
            }
            finally
            {
                if (null != stream) stream.Close();
                if (null != webResponse) webResponse.Close();
                if (null != fileStream) fileStream.Close();
            }
            // The delete runs after finally has closed the file stream, so the file is no longer
            // held open.
            if (!dwnl && System.IO.File.Exists(destination))
                System.IO.File.Delete(destination);
            return dwnl;
        }

        /// <summary>
        /// Centers on the primary screen. A 240x268 form on a 240x320 screen gets Top (320 - 268) /
        /// 2 = 26 and Left 0.
        /// </summary>
        internal static void FormuOrtala(Form gelenFrm)
        {
            gelenFrm.Top = (Screen.PrimaryScreen.Bounds.Height - gelenFrm.Height) / 2;
            gelenFrm.Left = (Screen.PrimaryScreen.Bounds.Width - gelenFrm.Width) / 2;
        }

        /// <summary>
        /// Returns the raw identifier bytes and the vendor bytes as uppercase hex, joined by "-".
        /// The first four bytes of the buffer carry its size into and out of the call.
        /// </summary>
        private static string GetDeviceID()
        {
            byte[] outBuff = new byte[20];
            int bytesReturned = 0;
            bool done = false;

            // get out first so we know how big the buff should be
            int buffSize = outBuff.Length;
            // The buffer size is written into the first four bytes before the first call.
            BitConverter.GetBytes(buffSize).CopyTo(outBuff, 0);

            // loop until done
            while (!done)
            {
                if (!KernelIoControl(
                    IOCTL_HAL_GET_DEVICEID,
                    IntPtr.Zero,
                    0,
                    outBuff,
                    buffSize,
                    ref bytesReturned))
                {
                    int err = Marshal.GetLastWin32Error();

                    switch (err)
                    {
                        case ERROR_NOT_SUPPORTED:
                            throw new NotSupportedException(
                                "IOCTL_HAL_GET_DEVICEID is not supported on this device",
                                new Win32Exception(err));
                        case ERROR_INSUFFICIENT_BUFFER:
                            // After an insufficient-buffer failure, the first four bytes hold the
                            // needed size. A buffer of that size is allocated, stamped with its
                            // size and the call is retried.
                            buffSize = BitConverter.ToInt32(outBuff, 0);
                            outBuff = new byte[buffSize];
                            BitConverter.GetBytes(buffSize).CopyTo(outBuff, 0);
                            break;
                        default:
                            throw new Win32Exception(err, "Unexpected error");
                    }
                }
                else
                {
                    done = true;
                }
            }

            int offset;
            int rawDataSize;
            int vendorOffset;
            int vendorDataSize;
            StringBuilder ret = new StringBuilder();

            // The result is read as four integers at bytes 4, 8, 12 and 16: the offset and length
            // of the raw identifier, then the offset and length of the vendor data.
            offset = BitConverter.ToInt32(outBuff, 4);
            rawDataSize = BitConverter.ToInt32(outBuff, 8);
            vendorOffset = BitConverter.ToInt32(outBuff, 12);
            vendorDataSize = BitConverter.ToInt32(outBuff, 16);

            for (int i = offset; i < offset + rawDataSize; i++)
            {
                // Each byte becomes two uppercase hex digits; bytes 0x0A and 0xFF give "0AFF".
                ret.Append(string.Format("{0:X2}", outBuff[i]));
            }
            ret.Append("-");
            for (int i = vendorOffset; i < vendorOffset + vendorDataSize; i++)
            {
                ret.Append(string.Format("{0:X2}", outBuff[i]));
            }

            return ret.ToString();
        }

        public static string DeviceID()
        {
            //Return the Device ID
            return GetDeviceID();
        }

        /// <summary>
        /// Returns the network host name, not the hardware identifier from DeviceID.
        /// </summary>
        public static string DeviceName()
        {
            //Return the macine name
            return Dns.GetHostName();
        }

    }
}
