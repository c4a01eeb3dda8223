/*
 * Gives access to one shared helper that starts and stops Intermec barcode readers.
 * barkodAyarlayici creates a reader and switches on threaded reading; if anything throws, it
 * returns false and a null reader. barkodKapatici switches threaded reading off and disposes the
 * reader, ignoring any error. Callers pair the two calls around the time they listen for scans.
 */
using System;
using Intermec.DataCollection;

namespace QUADETOR.OrtakClasslar
{
    internal sealed class clsIntermec
    {
        static clsIntermec __ornek;
        static object __kilit = new object();
        internal static clsIntermec Instance
        {
            get
            {
                lock (__kilit)
                {
                    if (__ornek == null)
                        __ornek = new clsIntermec();
                    return __ornek;
                }
            }
        }

        internal bool barkodAyarlayici(out BarcodeReader okuyucu)
        {
            try
            {
                okuyucu = new BarcodeReader();
                okuyucu.ThreadedRead(true);
                return true;
            }
            catch (Exception)
            {
                okuyucu = null;
                return false;
            }
        }

        internal void barkodKapatici(BarcodeReader okuyucu)
        {
            try
            {
                // Reading is turned off before Dispose. Any exception, including one from a null
                // reader, is swallowed.
                okuyucu.ThreadedRead(false);
                okuyucu.Dispose();
            }
            catch (Exception)
            {
            }
        }
    }
}
