// Stand-in for the Intermec scanner SDK (Intermec.DataCollection): the scanner is a device, so this is plain.
// While ThreadedRead(true) is on, each line of standard input is one scan, raised as BarcodeRead.
using System;

namespace Intermec.DataCollection
{
    public delegate void BarcodeReadEventHandler(object sender, BarcodeReadEventArgs bre);

    public class BarcodeReadEventArgs : EventArgs
    {
        public BarcodeReadEventArgs(string data)
        {
            strDataBuffer = data;
        }
        public string strDataBuffer { get; private set; }
    }

    public class BarcodeReader : IDisposable
    {
        public event BarcodeReadEventHandler BarcodeRead;

        public void ThreadedRead(bool start)
        {
            if (start)
                SatirOkuyucu.Ac(Okundu);
            else
                SatirOkuyucu.Kapat(Okundu);
        }

        public void Dispose()
        {
            ThreadedRead(false);
        }

        void Okundu(string veri)
        {
            BarcodeReadEventHandler olay = BarcodeRead;
            if (olay != null)
                olay(this, new BarcodeReadEventArgs(veri));
        }
    }
}
