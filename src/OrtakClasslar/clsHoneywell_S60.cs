/*
 * Provides one shared object that sets up, reconfigures and releases a barcode decoder that the
 * caller creates and owns. The Instance getter builds the object lazily under a lock, so every
 * caller gets the same instance. barkodAyarlayici connects the decoder, applies the scan settings
 * and enables every symbology. barkodDevamEt applies the same settings without connecting, then
 * narrows decoding to a fixed list. barkodKapatici disposes the decoder. The class keeps no
 * decoder state of its own, so the caller decides the order of calls.
 */
using System;
using System.Linq;
using HSM.Embedded.Decoding;

namespace QUADETOR.OrtakClasslar
{
    internal sealed class clsHoneywell_S60
    {
        /// <summary>
        /// Cached instance; stays null until Instance is first read.
        /// </summary>
        static clsHoneywell_S60 __ornek;
        /// <summary>
        /// Lock object that serialises the null check and construction in Instance.
        /// </summary>
        static object __kilit = new object();
        internal static clsHoneywell_S60 Instance
        {
            get
            {
                try
                {
                    System.Threading.Monitor.Enter(__kilit);

                    // The check runs while the lock is held, so two threads reading Instance at
                    // once cannot each construct an object.
                    if (__ornek == null)
                        __ornek = new clsHoneywell_S60();
                    return __ornek;
                }
                finally
                {
                    System.Threading.Monitor.Exit(__kilit);
                }
            }
        }

        /// <summary>
        /// Returns false on any exception and drops the exception itself. If a step fails, the
        /// steps before it stay applied, for example a connected decoder with only DecodeMode
        /// changed.
        /// </summary>
        internal bool barkodAyarlayici(DecodeComponent okuyucu)
        {
            try
            {
                okuyucu.Connect();
                okuyucu.DecodeMode = DecodeComponent.DecodeModes.AimLedOnEndScanOnTimeLimit;
                okuyucu.ScanKey = DecodeComponent.ScanKeys.Green;
                okuyucu.ScanKeyOperation = DecodeComponent.ScanKeyOptions.Cancel;
                okuyucu.ScanningLightsMode = DecodeComponent.ScanningLightsModes.LimitedAlwaysOn;
                okuyucu.EnableSymbology(SymbologyConfigurator.Symbologies.All, true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// On success hata is string.Empty; on failure it holds the exception message and the
        /// method returns false.
        /// </summary>
        internal bool barkodDevamEt(DecodeComponent okuyucu, out string hata)
        {
            try
            {
                okuyucu.DecodeMode = DecodeComponent.DecodeModes.AimLedOnEndScanOnTimeLimit;
                okuyucu.ScanKey = DecodeComponent.ScanKeys.Green;
                okuyucu.ScanKeyOperation = DecodeComponent.ScanKeyOptions.Cancel;
                okuyucu.ScanningLightsMode = DecodeComponent.ScanningLightsModes.LimitedAlwaysOn;
                // Turning off all symbologies first leaves only the list below enabled. Without
                // it, anything enabled earlier, such as All from barkodAyarlayici, would stay on.
                okuyucu.EnableSymbology(SymbologyConfigurator.Symbologies.All, false);
                okuyucu.EnableSymbology(SymbologyConfigurator.Symbologies.Code93, true);
                okuyucu.EnableSymbology(SymbologyConfigurator.Symbologies.Code39, true);
                okuyucu.EnableSymbology(SymbologyConfigurator.Symbologies.GS1DataBarExpanded, true);
                okuyucu.EnableSymbology(SymbologyConfigurator.Symbologies.GS1DataMatrix, true);
                okuyucu.EnableSymbology(SymbologyConfigurator.Symbologies.Code128, true);
                okuyucu.EnableSymbology(SymbologyConfigurator.Symbologies.UpcA, true);
                okuyucu.EnableSymbology(SymbologyConfigurator.Symbologies.MicroQr, true);
                okuyucu.EnableSymbology(SymbologyConfigurator.Symbologies.Codabar, true);
                okuyucu.EnableSymbology(SymbologyConfigurator.Symbologies.QrCode, true);
                okuyucu.EnableSymbology(SymbologyConfigurator.Symbologies.GS1DataBarOmnidirectional, true);
                okuyucu.EnableSymbology(SymbologyConfigurator.Symbologies.GS1DataBarLimited, true);
                okuyucu.EnableSymbology(SymbologyConfigurator.Symbologies.Ean8, true);
                hata = string.Empty;
                return true;
            }
            catch (Exception o)
            {
                hata = o.Message;
                return false;
            }
        }
        /// <summary>
        /// Exceptions from Dispose are swallowed, so closing never throws to the caller.
        /// </summary>
        internal void barkodKapatici(DecodeComponent okuyucu)
        {
            try
            {
                okuyucu.Dispose();
            }
            catch (Exception)
            {
            }
        }
    }
}
