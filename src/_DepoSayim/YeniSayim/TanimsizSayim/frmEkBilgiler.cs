/*
 * Modal picker that lists the distinct diameter/thickness or width/thickness values for one shape,
 * quality and count, and hands the chosen number back in Secilen. The caller must set _Sekil,
 * _Kalite, _SayimID and TipSecimi before ShowDialog, plus CapKalinlik in EnEt mode, because the
 * Load handler builds its query and labels from them. A grid click copies the row's first column
 * into txtVeri, and the key filter keeps that box numeric. DEVAM parses the box into Secilen and
 * closes; KAPAT closes without touching Secilen.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SqlServerCe;

namespace QUADETOR._DepoSayim.YeniSayim.TanimsizSayim
{
    public partial class frmEkBilgiler : Form
    {

        /// <summary>
        /// Stays 0 when the form is closed with KAPAT, and _StringToDouble also turns an empty or
        /// unparsable entry into 0.
        /// </summary>
        public double Secilen{ get; set; }
        public clsKategori _Sekil { get; set; }
        public clsKategori _Kalite { get; set; }
        public EkTip TipSecimi { get; set; }
        public double CapKalinlik { get; set; }
        public int _SayimID { get; set; }

        public enum EkTip
        {
            CapKalinlik,
            EnEt
        }

        public frmEkBilgiler()
        {
            InitializeComponent();
        }

        private void miDevam_Click(object sender, EventArgs e)
        {
            Secilen = clsExtension._StringToDouble(txtVeri.Text);
            Close();
        }

        private void dataGrid1_Click(object sender, EventArgs e)
        {
            txtVeri.Text = clsTools.Veri_Getir(dataGrid1, 0);
        }

        private void miKapat_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmEkBilgiler_Load(object sender, EventArgs e)
        {
            //giden bilginin çap kalınlık olmasından ötürü çap kalınlık için gerekli ekranı gösteriyoruz
            if (TipSecimi == EkTip.CapKalinlik)
            {
                // Table names are formatted from the firm code and _SayimID, while the shape ID
                // and quality text go in as parameters. The WHERE on SG.SAYIM_ID keeps only
                // materials whose UST_GRUP is listed for this count, and DISTINCT with ORDER BY 1
                // gives each value once, sorted.
                EkranTasarimi(MyConnect.Ornekle.ExecuteReader(clsTools.YouConnect, string.Format("SELECT DISTINCT CAP_KALINLIK [ÇAP KALINLIK] FROM LANRERO_{0}_MALZEME AS TM LEFT OUTER JOIN LANRERO_{0}_SAYILACAK_GRUPLAR AS SG ON TM.UST_GRUP = SG.UST_GRUP_ID WHERE KALITE = @KALITE AND SEKIL_ID = @SEKIL_ID AND SG.SAYIM_ID = {1} ORDER BY 1", clsTools.User.firmaBilgileri.FirmaKodu, _SayimID),CommandType.Text, new KomutArgumanlari_ { Parametre = _Sekil.ID, ParametreAdi = "@SEKIL_ID" }, new KomutArgumanlari_ { Parametre = _Kalite.Aciklama, ParametreAdi = "@KALITE" }));
                lblBilgi.Text = "ŞEKİL\r\nKALİTE";
                lblCiftNokta.Text = ":\r\n:";
                lblVeri.Text = string.Format("{0}\r\n{1}", _Sekil.Aciklama, _Kalite.Aciklama);
                lblSecilen.Text = string.Format(lblSecilen.Text, ".a");
            }
            else //çapın seçilmiş olması ötürü en / et kısmının ekranı
            {
                // Same query, narrowed by the diameter/thickness chosen in the previous step.
                EkranTasarimi(MyConnect.Ornekle.ExecuteReader(clsTools.YouConnect, string.Format("SELECT DISTINCT EN_ET [EN / ET] FROM LANRERO_{0}_MALZEME AS TM LEFT OUTER JOIN LANRERO_{0}_SAYILACAK_GRUPLAR AS SG ON TM.UST_GRUP = SG.UST_GRUP_ID WHERE KALITE = @KALITE AND SEKIL_ID = @SEKIL_ID AND CAP_KALINLIK = @CAP_KALINLIK AND SG.SAYIM_ID = {1} ORDER BY 1", clsTools.User.firmaBilgileri.FirmaKodu, _SayimID), CommandType.Text, new KomutArgumanlari_ { Parametre = _Sekil.ID, ParametreAdi = "@SEKIL_ID" }, new KomutArgumanlari_ { Parametre = CapKalinlik, ParametreAdi = "@CAP_KALINLIK" }, new KomutArgumanlari_ { Parametre = _Kalite.Aciklama, ParametreAdi = "@KALITE" }));
                lblBilgi.Text = "ŞEKİL\r\nKALİTE\r\nÇAP / KALİTE";
                lblCiftNokta.Text = ":\r\n:\r\n:";
                lblVeri.Text = string.Format("{0}\r\n{1}\r\n{2}", _Sekil.Aciklama, _Kalite.Aciklama, CapKalinlik.ToString());
            }
        }

        /// <summary>
        /// Rebuilds the grid style for whatever table it gets: one 250-wide text column per
        /// DataColumn, headed by the column name, which is the alias from the SQL.
        /// </summary>
        private void EkranTasarimi(DataTable _dt)
        {
            dataGrid1.DataSource = _dt;
            dataGrid1.TableStyles.Clear();

            DataGridTableStyle CSType = new DataGridTableStyle();
            // The style only takes effect when its MappingName matches the bound table's name.
            CSType.MappingName = _dt.TableName;

            foreach (DataColumn _d in _dt.Columns)
            {
                DataGridTextBoxColumn txtCol = new DataGridTextBoxColumn();
                txtCol.Width = 250;
                txtCol.HeaderText = _d.ColumnName;
                txtCol.MappingName = _d.ColumnName;
                CSType.GridColumnStyles.Add(txtCol);
            }

            dataGrid1.TableStyles.Add(CSType);
        }

        /// <summary>
        /// Accepts digits, code 8 (backspace) and clsTools.AnaChar, the last only while the box
        /// does not already hold one. For example, with "12" typed, AnaChar is accepted, but a
        /// second AnaChar or any letter is dropped.
        /// </summary>
        private void txtVeri_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(e.KeyChar == clsTools.AnaChar && txtVeri.Text.IndexOf(e.KeyChar) > -1))
            {
                if (!Char.IsDigit(e.KeyChar) && e.KeyChar != clsTools.AnaChar && e.KeyChar._ToIntegerR() != 8)
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            else
                e.Handled = true;
        }
    }
}
