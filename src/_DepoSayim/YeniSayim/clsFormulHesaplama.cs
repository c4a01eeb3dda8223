/*
 * Estimates an item's weight from its shape (skl), process (yzy), dimensions and length through
 * the shared Instance. formulGetir picks one private formula by exact, case-sensitive string
 * match. It uses one table for the firm tested in clsTools.SecilenFirma and a shape-only table for
 * every other firm. A process-aware fallback table runs whenever the result is still 0. Most
 * formulas multiply a cross-section term by a factor and by length over 1000, and most *Boy
 * methods solve the same expression back for length from a weight.
 */
using System;

namespace QUADETOR._DepoSayim.YeniSayim
{
    public class clsFormulHesaplama
    {
        #region Singeltion
        private static object __kilit = new object();
        private static clsFormulHesaplama __ornek;
        /// <summary>
        /// Lazily creates the one shared instance under a lock taken on every read.
        /// </summary>
        public static clsFormulHesaplama Instance
        {
            get
            {
                lock (__kilit)
                    if (__ornek == null) __ornek = new clsFormulHesaplama();
                return __ornek;
            }
        }
        #endregion


       
        /// <summary>
        /// Round section: cap 20 and boy 1000 give 400 × 0.00616 × 1000 / 1000 = 2.464.
        /// </summary>
        double formul1(double cap, double boy)// kg
        {
            return Math.Pow(cap, 2) * 0.00616 * boy / 1000;
        }
        /// <summary>
        /// Inverse of formul1: 2.464 kilo with cap 20 gives 2.464 × 1000 / 2.464 = 1000. With cap
        /// 0, double division yields infinity (NaN for kilo 0) rather than throwing.
        /// </summary>
        double formul1Boy(double cap, double kilo)//metre
        {
            return kilo * 1000 / (Math.Pow(cap, 2) * 0.00616);
        }
        /// <summary>
        /// Same as formul1 but with 5 added to cap before squaring, so cap 20 is computed as 25².
        /// </summary>
        double formul2(double cap, double boy)// kg
        {
            return Math.Pow(cap + 5, 2) * 0.00616 * boy / 1000;
        }
        double formul2Boy(double cap, double kilo)//metre
        {
            return kilo * 1000 / (Math.Pow(cap + 5, 2) * 0.00616);
        }
        /// <summary>
        /// Rectangular section: 10 × 50 × 0.008 = 4, so boy 2000 gives 8.
        /// </summary>
        double formul3(double kalinlik, double en, double boy)// kg
        {
            return kalinlik * en * 0.008 * boy / 1000;
        }
        double formul3Boy(double kalinlik, double en, double kilo)//metre
        {
            return kilo * 1000 / (kalinlik * en * 0.008);
        }
        /// <summary>
        /// formul3 with allowances on both sides, so 10 × 50 is computed as 13 × 55.
        /// </summary>
        double formul4(double kalinlik, double en, double boy)// kg
        {
            return (kalinlik + 3) * (en + 5) * 0.008 * boy / 1000;
        }
        double formul4Boy(double kalinlik, double en, double kilo)//metre
        {
            return kilo * 1000 / ((kalinlik + 3) * (en + 5) * 0.008);
        }
        /// <summary>
        /// formul3 with 20 added to en only.
        /// </summary>
        double formul5(double kalinlik, double en, double boy)// kg
        {
            return kalinlik * (en + 20) * 0.008 * boy / 1000;
        }
        double formul5Boy(double kalinlik, double en, double kilo)//metre
        {
            return kilo * 1000 / (kalinlik * (en + 20) * 0.008);
        }
        /// <summary>
        /// Round section like formul1 but with the factor 0.00685.
        /// </summary>
        double formul6(double cap, double boy)
        {
            return Math.Pow(cap, 2) * 0.00685 * boy / 1000;
        }
        double formul6Boy(double cap, double kilo)//metre
        {
            return kilo * 1000 / (Math.Pow(cap, 2) * 0.00685);
        }
        /// <summary>
        /// Tube from outer size cap and wall et: cap 60 and et 5 give 55 × 0.125 = 6.875 per 1000
        /// of boy.
        /// </summary>
        double formul7(double cap, double et, double boy)
        {
            return (cap - et) * (et / 40) * boy / 1000;
        }
        double formul7Boy(double cap, double et, double kilo)//metre
        {
            // Returns 0 instead of dividing when cap equals et; et 0 still leaves a zero divisor
            // and gives infinity.
            return ((cap - et) == 0) ? 0 : kilo * 1000 / ((cap - et) * (et / 40));
        }
        /// <summary>
        /// Same form as formul3 with the factor 0.00785 instead of 0.008.
        /// </summary>
        double formul8(double kalinlik, double en, double boy)
        {
            return kalinlik * en * 0.00785 * boy / 1000;
        }
        double formul8Boy(double kalinlik, double en, double kilo)//metre
        {
            return kilo * 1000 / (kalinlik * en * 0.00785);
        }
        /// <summary>
        /// Kalinlik 5 and en 50 give 0.04 × 95 = 3.8 per 1000 of boy.
        /// </summary>
        double formul9(double kalinlik, double en, double boy)
        {
            return ((kalinlik * 0.008) * boy / 1000) * ((2 * en) - kalinlik);
        }
        double formul9Boy(double kalinlik, double en, double kilo)//metre
        {
            return kilo * 1000 / ((kalinlik * 0.008) * ((2 * en) - kalinlik));
        }

        /// <summary>
        /// Gives the same value as formul1.
        /// </summary>
        double formul10(double cap, double boy)// kg
        {
            return Math.Pow(cap, 2) * 0.00616 * boy / 1000;
        }
        double formul10Boy(double cap, double kilo)//metre
        {
            return kilo / (Math.Pow(cap, 2) * 0.00616);
        }

        /// <summary>
        /// Diameter or thickness goes in cap_kalinlik, width or wall in en_et and length in _boy.
        /// The result is 0 when no table matches the pair. A genuine zero result, such as _boy 0,
        /// also falls into the fallback and comes out 0 again.
        /// </summary>
        public double formulGetir(string skl, string yzy, double cap_kalinlik, double en_et, double _boy, double kilo)
        {
            double tmp = 0;
            // Keys on shape and process together, and the first matching branch wins: KARE with
            // SOĞUK takes formul8 and never reaches the formul4 list that also names it.
            if (clsTools.SecilenFirma == clsTools.firma.CALRORIX)
            {
                if ((skl == "YUVARLAK" && yzy == "HADDE") ||
                    (skl == "YUVARLAK" && yzy == "K.SOYMA") ||
                   (skl == "YUVARLAK" && yzy == "TORNALI") ||
                   (skl == "YUVARLAK" && yzy == "SOĞUK") ||
                    (skl == "YUVARLAK" && yzy == "Y.DOĞ.") ||
                   (skl == "MİL" && yzy == "SOĞUK") ||
                   (skl == "OTOMAT" && yzy == "HADDE") ||
                   (skl == "OTOMAT" && yzy == "SOĞUK"))
                    tmp = formul1(cap_kalinlik, _boy);
                else if (skl == "YUVARLAK" && yzy == "DÖVME")
                    tmp = formul2(cap_kalinlik, _boy);
                else if (skl == "TEL" && yzy == "SOĞUK")
                    tmp = formul10(cap_kalinlik, _boy);
                else if ((skl == "LAMA" && yzy == "HADDE") ||
                          (skl == "KARE" && yzy == "HADDE") ||
                          (skl == "RULO" && yzy == "HADDE"))
                    tmp = formul3(cap_kalinlik, en_et, _boy);
                else if ((skl == "LAMA" && yzy == "SOĞUK") ||
                         (skl == "RULO" && yzy == "SOĞUK") ||
                         (skl == "KARE" && yzy == "SOĞUK"))
                    tmp = formul8(cap_kalinlik, en_et, _boy);
                else if ((skl == "LAMA" && yzy == "DÖVME") ||
                            (skl == "LAMA" && yzy == "FREZE") ||
                            (skl == "LAMA" && yzy == "PLANYA") ||
                            (skl == "KARE" && yzy == "DÖVME") ||
                         (skl == "KARE" && yzy == "FREZE") ||
                         (skl == "KARE" && yzy == "SOĞUK") ||
                         (skl == "KARE" && yzy == "PLANYA"))
                    tmp = formul4(cap_kalinlik, en_et, _boy);
                else if ((skl == "SAC" && yzy == "HADDE") ||
                            (skl == "SAC" && yzy == "SOĞUK"))
                    tmp = formul5(cap_kalinlik, en_et, _boy);// Sac Kısa Kenar ile Yapılır
                else if ((skl == "ALTIKÖŞE" && yzy == "HADDE") ||
                         (skl == "ALTIKÖŞE" && yzy == "SOĞUK"))
                    tmp = formul6(cap_kalinlik, _boy);
                else if ((skl == "BORU" && yzy == "Ç.ÇEKME") ||
                            (skl == "BORU" && yzy == "DÖVME") ||
                         (skl == "BORU" && yzy == "ŞAFT"))
                    tmp = formul7(cap_kalinlik, en_et, _boy);
                else if (skl == "KÖŞEBENT" && yzy == "SICAK")
                    tmp = formul9(cap_kalinlik, en_et, _boy);
            }
            else
            {
                // Keys on shape alone and ignores yzy. KARE passes cap_kalinlik as both sides, so
                // a 20 square with boy 1000 gives 20 × 20 × 0.008 = 3.2.
                if (skl == "YUVARLAK")
                    tmp = formul1(cap_kalinlik, _boy);
                else if (skl == "TEL")
                    tmp = formul10(cap_kalinlik, _boy);
                else if (skl == "LAMA" || skl == "RULO")
                    tmp = formul3(cap_kalinlik, en_et, _boy);
                else if (skl == "KARE")
                    tmp = formul3(cap_kalinlik, cap_kalinlik, _boy);
                else if (skl == "SAC")
                    tmp = formul5(cap_kalinlik, en_et, _boy);
                else if (skl == "ALTIKÖŞE" || skl == "OTOMAT")
                    tmp = formul6(cap_kalinlik, _boy);
                else if (skl == "BORU")
                    tmp = formul7(cap_kalinlik, en_et, _boy);
                else if (skl == "KÖŞEBENT")
                    tmp = formul9(cap_kalinlik, en_et, _boy);
            }
            // The whole if/else-if chain below is this if's body, so it runs only when nothing
            // above produced a nonzero value. It repeats the first firm's pairs except TEL and
            // KÖŞEBENT, and adds OTOMAT with ALTIKÖŞE to formul6. A pair missing here too leaves
            // 0.
            if (tmp == 0)// firmaya göre formül bulunamadıysa
            if ((skl == "YUVARLAK" && yzy == "HADDE") ||
                    (skl == "YUVARLAK" && yzy == "K.SOYMA") ||
                   (skl == "YUVARLAK" && yzy == "TORNALI") ||
                   (skl == "YUVARLAK" && yzy == "SOĞUK") ||
                    (skl == "YUVARLAK" && yzy == "Y.DOĞ.") ||
                   (skl == "MİL" && yzy == "SOĞUK") ||
                   (skl == "OTOMAT" && yzy == "HADDE") ||
                   (skl == "OTOMAT" && yzy == "SOĞUK"))
                tmp = formul1(cap_kalinlik, _boy);
            else if (skl == "YUVARLAK" && yzy == "DÖVME")
                tmp = formul2(cap_kalinlik, _boy);
            else if ((skl == "LAMA" && yzy == "HADDE") ||
                      (skl == "KARE" && yzy == "HADDE") ||
                      (skl == "RULO" && yzy == "HADDE"))
                tmp = formul3(cap_kalinlik, en_et, _boy);
            else if ((skl == "LAMA" && yzy == "SOĞUK") ||
                     (skl == "RULO" && yzy == "SOĞUK") ||
                     (skl == "KARE" && yzy == "SOĞUK"))
                tmp = formul8(cap_kalinlik, en_et, _boy);
            else if ((skl == "LAMA" && yzy == "DÖVME") ||
                        (skl == "LAMA" && yzy == "FREZE") ||
                        (skl == "LAMA" && yzy == "PLANYA") ||
                        (skl == "KARE" && yzy == "DÖVME") ||
                     (skl == "KARE" && yzy == "FREZE") ||
                     (skl == "KARE" && yzy == "PLANYA"))
                tmp = formul4(cap_kalinlik, en_et, _boy);
            else if ((skl == "SAC" && yzy == "HADDE") ||
                        (skl == "SAC" && yzy == "SOĞUK"))
                tmp = formul5(cap_kalinlik, en_et, _boy);// Sac Kısa Kenar ile Yapılır
            else if ((skl == "ALTIKÖŞE" && yzy == "HADDE") ||
                     (skl == "ALTIKÖŞE" && yzy == "SOĞUK") ||
                     (skl == "OTOMAT" && yzy == "ALTIKÖŞE"))
                tmp = formul6(cap_kalinlik, _boy);
            else if ((skl == "BORU" && yzy == "Ç.ÇEKME") ||
                        (skl == "BORU" && yzy == "DÖVME") ||
                     (skl == "BORU" && yzy == "ŞAFT"))
                tmp = formul7(cap_kalinlik, en_et, _boy);

            return tmp;
        }
    }
}
