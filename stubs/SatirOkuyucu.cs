// Stand-in part shared by the scanner stand-ins (HSM.Embedded, Intermec.DataCollection):
// a scanner is a device, so each line of the program's standard input is taken as one scan
// and handed, on the UI thread, to the reader that is open at that moment (the last one opened).
using System;
using System.Collections.Generic;
using System.Threading;

internal static class SatirOkuyucu
{
    static readonly List<Action<string>> acikOkuyucular = new List<Action<string>>();
    static SynchronizationContext arayuz;
    static Thread girdi;

    internal static void Ac(Action<string> alici)
    {
        lock (acikOkuyucular)
        {
            acikOkuyucular.Remove(alici);
            acikOkuyucular.Add(alici);
            if (SynchronizationContext.Current != null)
                arayuz = SynchronizationContext.Current;
            if (girdi == null)
            {
                girdi = new Thread(Oku) { IsBackground = true };
                girdi.Start();
            }
        }
    }

    internal static void Kapat(Action<string> alici)
    {
        lock (acikOkuyucular)
            acikOkuyucular.Remove(alici);
    }

    static void Oku()
    {
        string satir;
        while ((satir = Console.In.ReadLine()) != null)
        {
            string okunan = satir.Trim();
            if (okunan.Length == 0)
                continue;
            SendOrPostCallback ilet = delegate
            {
                Action<string> son = null;
                lock (acikOkuyucular)
                    if (acikOkuyucular.Count > 0)
                        son = acikOkuyucular[acikOkuyucular.Count - 1];
                if (son != null)
                    son(okunan);
            };
            if (arayuz != null)
                arayuz.Post(ilet, null);
            else
                ilet(null);
        }
    }
}
