/*
 * Startup entry point: when VersiyonKontrol's CheckUpdates returns true, the login form runs as
 * the main form. Otherwise its message is shown, and if DownloadFile succeeds,
 * clsTools.Path\setup.cab is started with "run" and the app exits.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace QUADETOR
{
    static class Program
    {
        [MTAThread]
        static void Main()
        {
            string mesaj;
            if (OrtakClasslar.VersiyonKontrol.Ornekle.CheckUpdates(out mesaj))
            {
                Application.Run(new frmKullaniciGirisi());
            }
            else
            {
                new frmMessagaBox(frmMessagaBox.gelisTipi.Bilgilendirme, mesaj).ShowDialog();
                if (OrtakClasslar.VersiyonKontrol.Ornekle.DownloadFile())
                {
                    Process.Start(clsTools.Path + "\\setup.cab", "run");
                    Application.Exit();
                }
            }
        }
    }
}
