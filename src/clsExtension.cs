/*
 * Extension methods that turn loosely typed values, such as database fields or typed text, into
 * typed ones, returning a default (false, DateTime.MinValue, 0 or an empty string) instead of an
 * exception. Most follow one pattern: null throws into the catch, the second attempt throws on
 * DBNull, and any other failure repeats the conversion once before falling to the default.
 * _ToDoubleR, _ToFloatR and the _StringTo helpers replace clsTools.YanChar with clsTools.AnaChar
 * before parsing.
 */
using System;

namespace QUADETOR
{
    public static class clsExtension
    {
        /// <summary>
        /// Null reaches the catch, where Convert.ToBoolean(null) returns false. Text such as "yes"
        /// fails both attempts and also yields false.
        /// </summary>
        public static bool _ToBooleanR(this object gelen)
        {
            try
            {
                if (gelen == null)
                    throw new Exception();
                return Convert.ToBoolean(gelen);
            }
            catch (Exception)
            {
                try
                {
                    if (gelen == DBNull.Value)
                        throw new Exception();
                    return Convert.ToBoolean(gelen);
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public static DateTime _ToDateTimeR(this object gelen)
        {
            try
            {
                if (gelen == null)
                    throw new Exception();
                return Convert.ToDateTime(gelen);
            }
            catch (Exception)
            {
                try
                {
                    if (gelen == DBNull.Value)
                        throw new Exception();
                    return Convert.ToDateTime(gelen);
                }
                catch (Exception)
                {
                    return DateTime.MinValue;
                }
            }
        }

        /// <summary>
        /// Keeps year, month and day and sets the time of day to midnight.
        /// </summary>
        public static DateTime _ToDateTimeOnly(this DateTime gelen)
        {
            try
            {
                return new DateTime(gelen.Year, gelen.Month, gelen.Day);
            }
            catch (Exception)
            {
                try
                {
                    return new DateTime(gelen.Year, gelen.Month, gelen.Day);
                }
                catch (Exception)
                {
                    return DateTime.MinValue;
                }
            }
        }

        public static decimal _ToDecimalR(this object gelen)
        {
            try
            {
                if (gelen == null)
                    throw new Exception();
                return Convert.ToDecimal(gelen);
            }
            catch (Exception)
            {
                try
                {
                    if (gelen == DBNull.Value)
                        throw new Exception();
                    return Convert.ToDecimal(gelen);
                }
                catch (Exception)
                {
                    return 0m;
                }
            }
        }

        /// <summary>
        /// Null ends in 0 because gelen.ToString() throws inside the second try; DBNull also gives
        /// 0.
        /// </summary>
        public static double _ToDoubleR(this object gelen)
        {
            try
            {
                if (gelen == null)
                    throw new Exception();
                return Convert.ToDouble(gelen.ToString().Replace(clsTools.YanChar, clsTools.AnaChar));
            }
            catch (Exception)
            {
                try
                {
                    if (gelen == DBNull.Value)
                        throw new Exception();
                    return Convert.ToDouble(gelen.ToString().Replace(clsTools.YanChar, clsTools.AnaChar));
                }
                catch (Exception)
                {
                    return 0d;
                }
            }
        }

        public static float _ToFloatR(this object gelen)
        {
            try
            {
                if (gelen == null)
                    throw new Exception();
                return float.Parse(gelen.ToString().Replace(clsTools.YanChar, clsTools.AnaChar));
            }
            catch (Exception)
            {
                // The retry parses the text without the swap. Null throws on ToString and empty
                // text is turned away, and both give 0.
                try
                {
                    if (string.IsNullOrEmpty(gelen.ToString()))
                        throw new Exception();
                    return float.Parse(gelen.ToString());
                }
                catch (Exception)
                {
                    return 0f;
                }
            }
        }

        /// <summary>
        /// Convert.ToInt32 rounds a double to the nearest even integer (2.5 gives 2, 3.5 gives 4),
        /// but text such as "2.5" fails and gives 0. A char gives its code, which frmEkBilgiler's
        /// key filter compares with 8.
        /// </summary>
        public static int _ToIntegerR(this object gelen)
        {
            try
            {
                if (gelen == null)
                    throw new Exception();
                return Convert.ToInt32(gelen);
            }
            catch (Exception)
            {
                try
                {
                    if (gelen == DBNull.Value)
                        throw new Exception();
                    return Convert.ToInt32(gelen);
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// DBNull.ToString() is empty, so null and DBNull both come back as an empty string.
        /// </summary>
        public static string _ToString(this object gelen)
        {
            try
            {
                if (gelen == null)
                    throw new Exception();
                return gelen.ToString();
            }
            catch (Exception)
            {
                try
                {
                    if (gelen == DBNull.Value)
                        throw new Exception();
                    return gelen.ToString();
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Null or empty text gives 0 before any parsing; _ToDoubleR then repeats the swap, which
        /// has no further effect.
        /// </summary>
        public static double _StringToDouble(this string gelen)
        {
            if (string.IsNullOrEmpty(gelen))
                return 0d;
            return _ToDoubleR(gelen.Replace(clsTools.YanChar, clsTools.AnaChar));
        }

        /// <summary>
        /// _ToDecimalR does no swap of its own, so the swap here is the only one on this decimal
        /// path.
        /// </summary>
        public static decimal _StringToDecimal(this string gelen)
        {
            if (string.IsNullOrEmpty(gelen))
                return 0m;
            return _ToDecimalR(gelen.Replace(clsTools.YanChar, clsTools.AnaChar));
        }
    }
}
