/*
 * Two plain mutable data holders with no validation or behavior: one carries identifiers, text
 * attributes and two numeric values for a record, the other pairs an ID with a text description.
 */
namespace QUADETOR._DepoSayim.YeniSayim
{
    /// <summary>
    /// Each property reads and writes its private field directly, so any value is stored as given,
    /// including null strings, negative IDs or NaN doubles; unset members keep their defaults of 0
    /// for ints and doubles and null for strings.
    /// </summary>
    public class clsUrunSayimi
    {
        private int _iD;
        private int _itemID;
        private int _birimID;

        private string _kalite;
        private string _tormevioKodu;
        private string _tedarikci;
        private string _mensei;
        private string _sekil;
        private string _yuzey;
        /// <summary>
        /// EnEt and CapKalinlik are doubles, so comparing them for equality may need a tolerance.
        /// </summary>
        private double _enEt;
        private double _capKalinlik;
        private string _faturaKodu;
        private string _LotNo;

        /// <summary>
        /// ID, ItemID and BirimID are independent fields; nothing here links them or checks them
        /// against each other.
        /// </summary>
        public int ID
        {
            get { return _iD; }
            set { _iD = value; }
        }

        public int ItemID
        {
            get { return _itemID; }
            set { _itemID = value; }
        }

        public int BirimID
        {
            get { return _birimID; }
            set { _birimID = value; }
        }

        public string Kalite
        {
            get { return _kalite; }
            set { _kalite = value; }
        }

        public string TormevioKodu
        {
            get { return _tormevioKodu; }
            set { _tormevioKodu = value; }
        }

        public string Tedarikci
        {
            get { return _tedarikci; }
            set { _tedarikci = value; }
        }

        public string Mensei
        {
            get { return _mensei; }
            set { _mensei = value; }
        }

        public string Sekil
        {
            get { return _sekil; }
            set { _sekil = value; }
        }

        public string Yuzey
        {
            get { return _yuzey; }
            set { _yuzey = value; }
        }

        public double EnEt
        {
            get { return _enEt; }
            set { _enEt = value; }
        }

        public double CapKalinlik
        {
            get { return _capKalinlik; }
            set { _capKalinlik = value; }
        }

        public string FaturaKodu
        {
            get { return _faturaKodu; }
            set { _faturaKodu = value; }
        }

        public string LotNo
        {
            get { return _LotNo; }
            set { _LotNo = value; }
        }
    }

    /// <summary>
    /// Same pattern: ID defaults to 0 and Aciklama to null until they are set.
    /// </summary>
    public class clsKategori
    {
        private int _id;
        private string _aciklama;

        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Aciklama
        {
            get { return _aciklama; }
            set { _aciklama = value; }
        }
    }
}
