/*
 * Holds a user ID plus two nested records, one with a company code and one with a depot ID. Both
 * nested records are created along with the user object, so reading them never gives null unless a
 * caller assigns null. The product list query reads the company code from here to build its table
 * names.
 */
namespace QUADETOR.Kullanici
{
    public class clsUser
    {
        private int _iD;
        private clsFirmaBilgileri _firmaBilgileri = new clsFirmaBilgileri();
        private clsAmbarBilgileri _ambarBilgileri = new clsAmbarBilgileri();

        public int ID
        {
            get { return _iD; }
            set { _iD = value; }
        }

        public clsFirmaBilgileri firmaBilgileri
        {
            get { return _firmaBilgileri; }
            set { _firmaBilgileri = value; }
        }

        public clsAmbarBilgileri ambarBilgileri
        {
            get { return _ambarBilgileri; }
            set { _ambarBilgileri = value; }
        }
    }

    public class clsFirmaBilgileri
    {
        private string _firmaKodu;

        public string FirmaKodu
        {
            get { return _firmaKodu; }
            set { _firmaKodu = value; }
        }
    }

    public class clsAmbarBilgileri
    {
        private int _dEPO_ID;

        public int DEPO_ID
        {
            get { return _dEPO_ID; }
            set { _dEPO_ID = value; }
        }
    }
}
