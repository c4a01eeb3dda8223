/*
 * Data holder for a code, a description and three doubles; O_G is recomputed on each read as D_M
 * minus I_M (10 − 4 = 6).
 */
namespace QUADETOR.OrtakClasslar
{
    public class clsNegatif
    {
        public string  Kodu { get; set; }
        public string  Aciklamasi { get; set; }
        public double  D_M { get; set; }
        public double  I_M { get; set; }
        public double  K_M { get; set; }
        public double O_G
        {
            get
            {
                return D_M - I_M;
            }
        }
    }
}
