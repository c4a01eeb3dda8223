// Stand-in for the Honeywell decoding SDK (HSM.Embedded.Decoding, HSM.Embedded.Hardware): the scanner is a
// device, so this is plain. A connected DecodeComponent takes each line of standard input as one good scan.
using System;

namespace HSM.Embedded.Decoding
{
    public class DecodeComponent : IDisposable
    {
        public enum DecodeModes { AimLedOnEndScanOnTimeLimit }
        public enum ScanKeys { Green }
        public enum ScanKeyOptions { Cancel }
        public enum ScanningLightsModes { LimitedAlwaysOn }

        public delegate void DecodeEventHandler(object sender, DecodeAssembly.DecodeEventArgs e);
        public event DecodeEventHandler DecodeEvent;

        public DecodeModes DecodeMode { get; set; }
        public ScanKeys ScanKey { get; set; }
        public ScanKeyOptions ScanKeyOperation { get; set; }
        public ScanningLightsModes ScanningLightsMode { get; set; }

        public void Connect()
        {
            SatirOkuyucu.Ac(Okundu);
        }

        /// <summary>
        /// EnableSymbology has an empty body in this stub, so it ignores both arguments and every
        /// input line still arrives as a successful scan; on the device, the SDK decodes only the
        /// symbologies that are enabled.
        /// </summary>
        public void EnableSymbology(SymbologyConfigurator.Symbologies symbology, bool enable)
        {
        }

        /// <summary>
        /// Play has an empty body here, so no sound is made; on the device, the SDK plays the given
        /// sound.
        /// </summary>
        public void Play(Hardware.Sound.SoundTypes sound)
        {
        }

        public void Dispose()
        {
            SatirOkuyucu.Kapat(Okundu);
        }

        void Okundu(string veri)
        {
            DecodeEventHandler olay = DecodeEvent;
            if (olay != null)
                olay(this, new DecodeAssembly.DecodeEventArgs(DecodeAssembly.ResultCodes.SUCCESS, veri));
        }
    }

    public static class SymbologyConfigurator
    {
        public enum Symbologies
        {
            All, Code93, Code39, GS1DataBarExpanded, GS1DataMatrix, Code128, UpcA, MicroQr, Codabar, QrCode,
            GS1DataBarOmnidirectional, GS1DataBarLimited, Ean8
        }
    }

    public static class DecodeAssembly
    {
        // The two forms name the codes differently: each pair is one value under two names.
        public enum ResultCodes
        {
            SUCCESS = 0, DecodeComplete = 0,
            CANCELLED = 1, DecodeCanceled = 1,
            SCAN_TIMEOUT = 2, ScanTimeoutExceeded = 2
        }

        public class DecodeException : Exception
        {
            public DecodeException(ResultCodes resultCode, string message) : base(message)
            {
                ResultCode = resultCode;
            }
            public ResultCodes ResultCode { get; private set; }
        }

        public class DecodeEventArgs : EventArgs
        {
            public DecodeEventArgs(ResultCodes resultCode, string message)
            {
                ResultCode = resultCode;
                Message = message;
            }
            public ResultCodes ResultCode { get; private set; }
            public string Message { get; private set; }
            public DecodeException DecodeException { get; set; }
            public Exception Exception { get; set; }
        }
    }
}

namespace HSM.Embedded.Hardware
{
    public static class Sound
    {
        public enum SoundTypes { ERROR, Laser }
    }
}
