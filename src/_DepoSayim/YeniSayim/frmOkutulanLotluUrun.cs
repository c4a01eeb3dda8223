/*
 * A Windows Forms dialog that records one lot-tracked line of a stock count. The caller sets the
 * public properties before the form is shown, because the Load handler reads them to fetch the
 * product row from clsSayim. That row's attributes are then displayed. A lot number comes from
 * typing, a Honeywell or Intermec scan wired in the constructor, or the generate button, and each
 * refreshes the counted total, length and weight for that lot. Saving writes the line through
 * clsSayim and closes the form, and closing releases the scanner.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Intermec.DataCollection;
using HSM.Embedded.Decoding;
using System.Data;
using QUADETOR.OrtakClasslar;

namespace QUADETOR._DepoSayim.YeniSayim
{
    public class frmOkutulanLotluUrun : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblToplamSayim;
        private System.Windows.Forms.Button btnKapat;
        private System.Windows.Forms.Button btnKaydet;
        private System.Windows.Forms.TextBox txtMiktar;
        private System.Windows.Forms.Label lblBilgiler;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtLotNo;
        private System.Windows.Forms.TextBox txtBoy;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnLotNo;
        #region Ana Değerler
        private Intermec.DataCollection.BarcodeReader bcr;
        private HSM.Embedded.Decoding.DecodeComponent Barkod;
        /// <summary>
        /// Product row loaded in the Load handler; every later handler reads its IDs and shape
        /// attributes, so it is only filled once Load has run.
        /// </summary>
        private clsUrunSayimi satir;
        private string okutulanBarkod;
        private int okutulanID;
        private int sayimID;
        /// <summary>
        /// When true, the product is looked up from OkutulanBarkod as a lot number, and the lot box
        /// is prefilled from the row.
        /// </summary>
        private bool lotNumarasindanGeliyor;
        private bool urunSecim;
        private int urunID;
        /// <summary>
        /// Only controls whether the lot-number generator button is visible.
        /// </summary>
        private bool otomatikLotNo;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOkutulanLotluUrun));
            this.lblToplamSayim = new System.Windows.Forms.Label();
            this.btnKapat = new System.Windows.Forms.Button();
            this.btnKaydet = new System.Windows.Forms.Button();
            this.txtMiktar = new System.Windows.Forms.TextBox();
            this.lblBilgiler = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtLotNo = new System.Windows.Forms.TextBox();
            this.txtBoy = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btnLotNo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblToplamSayim
            // 
            this.lblToplamSayim.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.lblToplamSayim.Location = new System.Drawing.Point(5, 214);
            this.lblToplamSayim.Name = "lblToplamSayim";
            this.lblToplamSayim.Size = new System.Drawing.Size(66, 29);
            this.lblToplamSayim.Text = "--";
            this.lblToplamSayim.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnKapat
            // 
            this.btnKapat.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnKapat.Location = new System.Drawing.Point(36, 249);
            this.btnKapat.Name = "btnKapat";
            this.btnKapat.Size = new System.Drawing.Size(81, 38);
            this.btnKapat.TabIndex = 5;
            this.btnKapat.Text = "KAPAT";
            this.btnKapat.Click += new System.EventHandler(this.btnKapat_Click);
            // 
            // btnKaydet
            // 
            this.btnKaydet.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnKaydet.Location = new System.Drawing.Point(123, 249);
            this.btnKaydet.Name = "btnKaydet";
            this.btnKaydet.Size = new System.Drawing.Size(81, 38);
            this.btnKaydet.TabIndex = 6;
            this.btnKaydet.Text = "KAYDET";
            this.btnKaydet.Click += new System.EventHandler(this.btnKaydet_Click);
            // 
            // txtMiktar
            // 
            this.txtMiktar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtMiktar.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.txtMiktar.Location = new System.Drawing.Point(158, 204);
            this.txtMiktar.Name = "txtMiktar";
            this.txtMiktar.Size = new System.Drawing.Size(75, 39);
            this.txtMiktar.TabIndex = 4;
            this.txtMiktar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMiktar_KeyDown);
            this.txtMiktar.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMiktar_KeyPress);
            // 
            // lblBilgiler
            // 
            this.lblBilgiler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBilgiler.Location = new System.Drawing.Point(111, 2);
            this.lblBilgiler.Name = "lblBilgiler";
            this.lblBilgiler.Size = new System.Drawing.Size(302, 134);
            this.lblBilgiler.Text = ":\r\n:\r\n:\r\n:\r\n:\r\n";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(95, 2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(10, 134);
            this.label2.Text = ":\r\n:\r\n:\r\n:\r\n:\r\n:\r\n:\r\n:\r\n:";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.label4.Location = new System.Drawing.Point(5, 184);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(66, 30);
            this.label4.Text = "SAYILAN\r\nKİLO";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(102, 134);
            this.label1.Text = "KALİTE\r\nGARVANOR KODU\r\nTEDARİKÇİ\r\nMENŞEİ\r\nŞEKİL\r\nYÜZEY\r\nEN / ET\r\nÇAP / KALINLIK\r\nFATU" +
                "RA KODU";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.label3.Location = new System.Drawing.Point(3, 135);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(102, 14);
            this.label3.Text = "LOT NO";
            // 
            // txtLotNo
            // 
            this.txtLotNo.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.txtLotNo.Location = new System.Drawing.Point(5, 152);
            this.txtLotNo.Name = "txtLotNo";
            this.txtLotNo.Size = new System.Drawing.Size(161, 29);
            this.txtLotNo.TabIndex = 0;
            this.txtLotNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLotNo_KeyDown);
            this.txtLotNo.LostFocus += new System.EventHandler(this.txtLotNo_LostFocus);
            // 
            // txtBoy
            // 
            this.txtBoy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtBoy.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.txtBoy.Location = new System.Drawing.Point(77, 204);
            this.txtBoy.Name = "txtBoy";
            this.txtBoy.Size = new System.Drawing.Size(75, 39);
            this.txtBoy.TabIndex = 3;
            this.txtBoy.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBoy_KeyDown);
            this.txtBoy.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMiktar_KeyPress);
            this.txtBoy.LostFocus += new System.EventHandler(this.txtBoy_LostFocus);
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.label5.Location = new System.Drawing.Point(84, 187);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(61, 14);
            this.label5.Text = "BOY";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.label6.Location = new System.Drawing.Point(165, 187);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(61, 14);
            this.label6.Text = "KİLO";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnLotNo
            // 
            this.btnLotNo.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.btnLotNo.Location = new System.Drawing.Point(165, 152);
            this.btnLotNo.Name = "btnLotNo";
            this.btnLotNo.Size = new System.Drawing.Size(72, 29);
            this.btnLotNo.TabIndex = 5;
            this.btnLotNo.Text = "LOT NO ";
            this.btnLotNo.Click += new System.EventHandler(this.btnLotNo_Click);
            // 
            // frmOkutulanLotluUrun
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.btnLotNo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtLotNo);
            this.Controls.Add(this.lblToplamSayim);
            this.Controls.Add(this.btnKapat);
            this.Controls.Add(this.btnKaydet);
            this.Controls.Add(this.txtBoy);
            this.Controls.Add(this.txtMiktar);
            this.Controls.Add(this.lblBilgiler);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmOkutulanLotluUrun";
            this.Text = "OKUTULAN LOTLU ÜRÜN";
            this.Load += new System.EventHandler(this.frmOkutulanLotluUrun_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmOkutulanLotluUrun_Closing);
            this.ResumeLayout(false);

        }
        #endregion
        private System.ComponentModel.IContainer components = null;
        public frmOkutulanLotluUrun()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Runs after InitializeComponent so that scan events can write into controls that
            // already exist.
            BarkodReferanslari();
        }
        #region Barkod
        /// <summary>
        /// Picks the reader from clsTools.BarkodOkuyucu; if it matches neither type, no scanner is
        /// hooked and the lot can only be typed or generated.
        /// </summary>
        private void BarkodReferanslari()
        {
            if (clsTools.BarkodOkuyucu == (int)QUADETOR.clsTools.BarkodTipi.Honeywell_Scanpal)
            {
                Barkod = new DecodeComponent();
                clsHoneywell_S60.Instance.barkodAyarlayici(Barkod);
                Barkod.DecodeEvent += new DecodeComponent.DecodeEventHandler(decodeComponent1_DecodeEvent);
            }
            else if (clsTools.BarkodOkuyucu == (int)clsTools.BarkodTipi.Intermec)
            {
                clsIntermec.Instance.barkodAyarlayici(out bcr);
                bcr.BarcodeRead += new BarcodeReadEventHandler(bcr_BarcodeRead);
            }
        }
        /// <summary>
        /// A successful decode passes the message on as a lot number. A cancel is ignored silently,
        /// while a timeout or other decode error beeps and shows a dialog. A failure with no
        /// DecodeException shows the general exception message.
        /// </summary>
        private void decodeComponent1_DecodeEvent(object sender, HSM.Embedded.Decoding.DecodeAssembly.DecodeEventArgs e)
        {
            try
            {
                if (e.ResultCode == HSM.Embedded.Decoding.DecodeAssembly.ResultCodes.SUCCESS)
                {
                    UrunGetir(e.Message);
                }
                else if (e.DecodeException != null)
                {
                    switch (e.DecodeException.ResultCode)
                    {
                        case HSM.Embedded.Decoding.DecodeAssembly.ResultCodes.CANCELLED:
                            break;
                        case HSM.Embedded.Decoding.DecodeAssembly.ResultCodes.SCAN_TIMEOUT:
                            Barkod.Play(HSM.Embedded.Hardware.Sound.SoundTypes.ERROR);
                            new frmMessagaBox(frmMessagaBox.gelisTipi.Hata, "Scan Timeout Exceeded").ShowDialog();
                            break;
                        default:
                            Barkod.Play(HSM.Embedded.Hardware.Sound.SoundTypes.ERROR);
                            new frmMessagaBox(frmMessagaBox.gelisTipi.Hata, e.DecodeException.Message).ShowDialog();
                            break;
                    }
                }
                else
                    new frmMessagaBox(frmMessagaBox.gelisTipi.Hata, e.Exception.Message).ShowDialog();
            }
            catch (Exception hata)
            {
                MessageBox.Show(hata.Message, "OKUTMA HATASI");
            }
        }
        private void bcr_BarcodeRead(object sender, BarcodeReadEventArgs bre)
        {
            // Carriage returns in the Intermec buffer become spaces and are trimmed off, so
            // "L123\r" becomes "L123".
            string skuString = bre.strDataBuffer.Replace('\r', ' ').Trim();
            UrunGetir(skuString);
        }
        /// <summary>
        /// Mirrors BarkodReferanslari for the same reader type; removing a new delegate instance
        /// works because delegates compare equal by target and method.
        /// </summary>
        private void BarkodKapatici()
        {
            if (clsTools.BarkodOkuyucu == (int)QUADETOR.clsTools.BarkodTipi.Honeywell_Scanpal)
            {
                this.Barkod.DecodeEvent -= new DecodeComponent.DecodeEventHandler(decodeComponent1_DecodeEvent);
                clsHoneywell_S60.Instance.barkodKapatici(Barkod);
            }
            if (clsTools.BarkodOkuyucu == (int)clsTools.BarkodTipi.Intermec)
            {
                this.bcr.BarcodeRead -= new BarcodeReadEventHandler(bcr_BarcodeRead);
                clsIntermec.Instance.barkodKapatici(bcr);
            }
        }
        #endregion
        #region Propertyler
        public string OkutulanBarkod { get { return okutulanBarkod; } set { okutulanBarkod = value; } }
        public int OkutulanID { get { return okutulanID; } set { okutulanID = value; } }
        public int _SayimID { get { return sayimID; } set { sayimID = value; } }
        public bool _LotNumarasindanGeliyor { get { return lotNumarasindanGeliyor; } set { lotNumarasindanGeliyor = value; } }
        public bool UrunSecim { get { return urunSecim; } set { urunSecim = value; } }
        public int UrunID { get { return urunID; } set { urunID = value; } }
        public bool otoLotNo { get { return otomatikLotNo; } set { otomatikLotNo = value; } }
        #endregion
        #region FormEvents
        private void frmOkutulanLotluUrun_Load(object sender, System.EventArgs e)
        {
            btnLotNo.Visible = otoLotNo;
            // The nested conditional gives UrunSecim priority, then the lot flag; otherwise
            // OkutulanBarkod is treated as a product barcode.
            satir =
                UrunSecim == true ? clsSayim.Instance.UrunGetir(UrunID) :
                _LotNumarasindanGeliyor == true ? clsSayim.Instance.UrunLotundanGetir(OkutulanBarkod) :
                clsSayim.Instance.UrunGetir(OkutulanBarkod);

            if (_LotNumarasindanGeliyor == true)
            {
                txtLotNo.Text = satir.LotNo;
                txtBoy.Focus();
            }

            // The nine values follow the same order as the nine captions in label1.
            lblBilgiler.Text = string.Format("{0}\r\n{1}\r\n{2}\r\n{3}\r\n{4}\r\n{5}\r\n{6}\r\n{7}\r\n{8}", satir.Kalite, satir.TormevioKodu, satir.Tedarikci, satir.Mensei, satir.Sekil, satir.Yuzey, satir.EnEt, satir.CapKalinlik, satir.FaturaKodu);
            txtLotNo.SelectAll();
            txtLotNo.Focus();
        }
        /// <summary>
        /// Called from both scanner handlers with the scanned text as the lot number. It refreshes
        /// totals and stock values for that lot, then moves focus to the weight box.
        /// </summary>
        private void UrunGetir(string lotNo)
        {
            txtLotNo.Text = lotNo;
            MiktarGetir();
            txtMiktar.Focus();
        }

        private void btnKaydet_Click(object sender, System.EventArgs e)
        {
            // Swapping YanChar for AnaChar lets either decimal separator parse.
            double dBoy = txtBoy.Text.Replace(clsTools.YanChar, clsTools.AnaChar)._StringToDouble();
            // For SYBEVIKTR the saved weight is recomputed from the length by formula and the
            // weight box is ignored; other companies save what was typed.
            double dMiktar = clsTools.SecilenFirma == clsTools.firma.SYBEVIKTR ? clsFormulHesaplama.Instance.formulGetir(satir.Sekil, satir.Yuzey, satir.CapKalinlik, satir.EnEt, dBoy, 0) : txtMiktar.Text.Replace(clsTools.YanChar, clsTools.AnaChar)._StringToDouble();
            clsSayim.Instance.SayimSatirEkleLotlu(this._SayimID, satir.BirimID, dMiktar, txtLotNo.Text, dBoy._ToDecimalR());
            this.Close();
        }
        /// <summary>
        /// Enter in the weight box saves straight away; null arguments are passed because the save
        /// handler does not read them.
        /// </summary>
        private void txtMiktar_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnKaydet_Click(null, null);
        }
        private void txtMiktar_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Shared by the length and weight boxes, so the box being checked comes from sender.
            TextBox kutu = sender as TextBox ?? txtMiktar;
            // Allows digits, backspace (code 8) and one AnaChar. With "12" already typed, AnaChar
            // is accepted, a second AnaChar is rejected, and a letter is rejected.
            if (e.KeyChar == clsTools.AnaChar && kutu.Text.IndexOf(e.KeyChar) > -1)
                e.Handled = true;
            else if (!Char.IsDigit(e.KeyChar) && e.KeyChar != clsTools.AnaChar && e.KeyChar._ToIntegerR() != 8)
                e.Handled = true;
            else
                e.Handled = false;
        }

        private void txtLotNo_LostFocus(object sender, System.EventArgs e)
        {
            MiktarGetir();
        }
        /// <summary>
        /// The label shows the quantity already counted for this count, unit and lot, formatted N0
        /// with no decimals. In the lot stock table, column 0 of the first row fills length and
        /// column 1 fills weight. CALRORIX instead computes weight from the length, and an empty
        /// table leaves the boxes unchanged.
        /// </summary>
        private void MiktarGetir()
        {
            lblToplamSayim.Text = clsSayim.Instance.UrunLotSayimMiktari(_SayimID, satir.BirimID, txtLotNo.Text).ToString("N0");
            DataTable dt = clsSayim.Instance.UrunLotDepo(satir.ItemID, txtLotNo.Text);
            if (dt.Rows.Count > 0)
                txtBoy.Text = dt.Rows[0][0].ToString();
            if (clsTools.SecilenFirma == QUADETOR.clsTools.firma.CALRORIX)
                KiloHsabiGetir();
            else if (dt.Rows.Count > 0)
                txtMiktar.Text = dt.Rows[0][1].ToString();
        }
        private void btnKapat_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void txtLotNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                txtMiktar.Focus();
        }

        /// <summary>
        /// Unhooks and releases the scanner taken in the constructor whichever way the form closes.
        /// </summary>
        private void frmOkutulanLotluUrun_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            BarkodKapatici();
        }

        private void txtBoy_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                txtMiktar.Focus();
        }

        /// <summary>
        /// Editing the length refreshes the weight: by formula for CALRORIX, otherwise by reloading
        /// the stored lot weight.
        /// </summary>
        private void txtBoy_LostFocus(object sender, System.EventArgs e)
        {
            if (clsTools.SecilenFirma == QUADETOR.clsTools.firma.CALRORIX)
                KiloHsabiGetir();
            else
            {
                DataTable dt = clsSayim.Instance.UrunLotDepo(satir.ItemID, txtLotNo.Text);
                if (dt.Rows.Count > 0)
                    txtMiktar.Text = dt.Rows[0][1].ToString();
            }
        }
        /// <summary>
        /// Weight from shape, surface, diameter or thickness, width and the entered length,
        /// formatted N0 so the box holds a whole number.
        /// </summary>
        private void KiloHsabiGetir()
        {
            double dBoy = txtBoy.Text.Replace(clsTools.YanChar, clsTools.AnaChar)._StringToDouble();
            txtMiktar.Text = clsFormulHesaplama.Instance.formulGetir(satir.Sekil, satir.Yuzey, satir.CapKalinlik, satir.EnEt, dBoy, 0).ToString("N0");
        }
        #endregion

        private void btnLotNo_Click(object sender, EventArgs e)
        {
            Random rand = new Random();
            string lot;
            DateTime simdi;
            do
            {
                simdi = DateTime.Now;
                // For SYBEVIKTR, Next(1, 999999) excludes the upper bound and the result is
                // zero-padded, so 4217 becomes "004217". Otherwise the lot is the date, seconds
                // and seven fraction-of-second digits, with "00" copied literally.
                lot = clsTools.SecilenFirma == clsTools.firma.SYBEVIKTR ? rand.Next(1, 999999).ToString().PadLeft(6, '0') : simdi.ToString("yyyyMMddssfffffff00");
            } while (MyConnect.Ornekle.ExecuteScalar_Int(QUADETOR.clsTools.YouConnect, string.Format("SELECT COUNT(ID) from LANRERO_{0}_SERILOT WHERE LOT_NO = '{1}'", clsTools.User.firmaBilgileri.FirmaKodu, lot), CommandType.Text, 60) > 0);

            txtLotNo.Text = lot;
        }
    }
}
