/*
 * Scan screen for a count. The constructor attaches whichever scanner the settings name, either a
 * Honeywell decode component or an Intermec reader, to a handler that passes the decoded text to
 * UrunGetir. The text box and the ARA button send a typed barcode down the same path. UrunGetir
 * detaches the scanner, classifies the barcode as product, lot or unknown, and checks that the
 * product belongs to the count. It then opens the lot or non-lot entry form and attaches the
 * scanner again afterwards. Closing the form detaches the scanner.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using HSM.Embedded.Decoding;
using Intermec.DataCollection;
using QUADETOR.OrtakClasslar;
namespace QUADETOR._DepoSayim.YeniSayim
{
    public class frmBarkodOkut : Form
    {
        /// <summary>
        /// Count ID received from the caller and passed to every entry form opened from this
        /// screen.
        /// </summary>
        int _SayimID;
        private Intermec.DataCollection.BarcodeReader bcr;
        private DecodeComponent Barkod;
        private System.ComponentModel.IContainer components = null;
        public frmBarkodOkut(int SayimID)
        {
            InitializeComponent();
            _SayimID = SayimID;
            BarkodReferanslari();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Each call creates a new scanner object, which is why UrunGetir detaches the previous one
        /// before the next call. The two checks are independent. A setting that matches neither
        /// type leaves no scanner attached, so only typed barcodes work.
        /// </summary>
        void BarkodReferanslari()
        {
            if (clsTools.BarkodOkuyucu == (int)clsTools.BarkodTipi.Honeywell_Scanpal)
            {
                Barkod = new DecodeComponent();
                clsHoneywell_S60.Instance.barkodAyarlayici(Barkod);
                Barkod.DecodeEvent += new DecodeComponent.DecodeEventHandler(decodeComponent1_DecodeEvent);
            }
            if (clsTools.BarkodOkuyucu == (int)clsTools.BarkodTipi.Intermec)
            {
                clsIntermec.Instance.barkodAyarlayici(out bcr);
                bcr.BarcodeRead += new Intermec.DataCollection.BarcodeReadEventHandler(bcr_BarcodeRead);
            }
        }
        /// <summary>
        /// Handles Honeywell decode results. A completed decode goes to UrunGetir. A canceled
        /// decode is ignored. A timeout or any other decode error plays the laser sound and shows
        /// an error box. A result with no decode exception shows e.Exception's message. Any
        /// exception thrown while handling all this is shown in a plain message box titled OKUTMA
        /// HATASI.
        /// </summary>
        void decodeComponent1_DecodeEvent(object sender, HSM.Embedded.Decoding.DecodeAssembly.DecodeEventArgs e)
        {
            try
            {
                if (e.ResultCode == DecodeAssembly.ResultCodes.DecodeComplete)
                {
                    UrunGetir(e.Message);
                }
                else if (e.DecodeException != null)
                {
                    switch (e.DecodeException.ResultCode)
                    {
                        case DecodeAssembly.ResultCodes.DecodeCanceled:
                            {
                                break;
                            }
                        case DecodeAssembly.ResultCodes.ScanTimeoutExceeded:
                            {
                                Barkod.Play(HSM.Embedded.Hardware.Sound.SoundTypes.Laser);
                                new frmMessagaBox(frmMessagaBox.gelisTipi.Hata, "Scan Timeout Exceeded").ShowDialog();
                                break;
                            }
                        default:
                            {
                                Barkod.Play(HSM.Embedded.Hardware.Sound.SoundTypes.Laser);
                                new frmMessagaBox(frmMessagaBox.gelisTipi.Hata, e.DecodeException.Message).ShowDialog();
                                break;
                            }
                    }
                }
                else
                {
                    new frmMessagaBox(frmMessagaBox.gelisTipi.Hata, e.Exception.Message).ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "OKUTMA HATASI");
            }
        }
        
        void bcr_BarcodeRead(object sender, BarcodeReadEventArgs bre)
        {
            // Carriage returns become spaces and Trim then drops them from the ends, so a buffer
            // of "ABC123\r" reaches UrunGetir as "ABC123". A carriage return inside the text stays
            // as a space.
            string decodeData = bre.strDataBuffer.Replace('\r', ' ').Trim();
            UrunGetir(decodeData);
        }
        void BarkodKapatici()
        {
            if (clsTools.BarkodOkuyucu == (int)clsTools.BarkodTipi.Honeywell_Scanpal)
            {
                // Removing a newly created delegate works because delegates compare equal when
                // their target and method match, so this detaches the handler added in
                // BarkodReferanslari.
                Barkod.DecodeEvent -= new DecodeComponent.DecodeEventHandler(decodeComponent1_DecodeEvent);
                clsHoneywell_S60.Instance.barkodKapatici(Barkod);
            }
            if (clsTools.BarkodOkuyucu == (int)clsTools.BarkodTipi.Intermec)
            {
                bcr.BarcodeRead -= new Intermec.DataCollection.BarcodeReadEventHandler(bcr_BarcodeRead);
                clsIntermec.Instance.barkodKapatici(bcr);
            }

        }
        void UrunGetir(string barkod)
        {
            // The scanner is detached before any dialog opens, so scans made while an entry form
            // or message is showing do not start another UrunGetir. It is attached again at the
            // end of this method.
            BarkodKapatici();
            switch (clsSayim.Instance.GelenBarkod(barkod))
            {
                case clsSayim.BarkodTipi.Urun:
                    //Önce barkodun Sayıma uygun olup olmadığı kontrol edilip, uygun ise sayıma devam edilir.
                    if (clsSayim.Instance.SayimaUygun(_SayimID, clsSayim.Instance.UrunIDGetir(barkod)))
                    {
                        // If the product's serial or lot type is neither of the two handled
                        // values, no form opens and the method goes straight on to reattach the
                        // scanner.
                        switch (clsSayim.Instance.UrunSeriLotTipi(barkod))
                        {
                            case clsSayim.SerilotTipi.SeriLotlu:
                                frmOkutulanLotluUrun frmyeni = new frmOkutulanLotluUrun();
                                frmyeni.OkutulanBarkod = barkod;
                                frmyeni._SayimID = _SayimID;
                                frmyeni.ShowDialog();
                                frmyeni.Dispose();
                                break;
                            case clsSayim.SerilotTipi.SeriLotsuz:
                                frmOkutulanUrun frmYeni2 = new frmOkutulanUrun();
                                frmYeni2.OkutulanBarkod = barkod;
                                frmYeni2._SayimID = _SayimID;
                                frmYeni2.ShowDialog();
                                frmYeni2.Dispose();
                                break;
                        }
                    }
                    else
                        new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, "Okutulan ürün sayım listesi içinde yer almıyor.").ShowDialog();
                    break;
                case clsSayim.BarkodTipi.Lot:
                    //Önce barkodun Sayıma uygun olup olmadığı kontrol edilip, uygun ise sayıma devam edilir.
                    if (clsSayim.Instance.SayimaUygun(_SayimID, clsSayim.Instance.UrunLotundanUrunIDGetir(barkod)))
                    {
                        frmOkutulanLotluUrun frmyeni = new frmOkutulanLotluUrun();
                        frmyeni.OkutulanBarkod = barkod;
                        // Only the lot-barcode path sets this flag, so the lot form knows that
                        // OkutulanBarkod holds a lot barcode and not a product barcode.
                        frmyeni._LotNumarasindanGeliyor = true;
                        frmyeni._SayimID = _SayimID;
                        frmyeni.ShowDialog();
                        frmyeni.Dispose();
                    }
                    else
                        new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, "Okutulan ürün sayım listesi içinde yer almıyor.").ShowDialog();
                    break;
                case clsSayim.BarkodTipi.Tanimsiz:
                    new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, string.Format("Okutulan barkod '{0}' ürün barkodu veya serilot barkodu değildir.", barkod)).ShowDialog();
                    break;
            }
            // Runs after every branch, including an unknown barcode, so scanning resumes once the
            // dialog or warning is closed.
            BarkodReferanslari();
        }

        /// <summary>
        /// Detaches the scanner when the form closes, whether through KAPAT or otherwise.
        /// </summary>
        private void frmBarkodOkut_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            BarkodKapatici();
        }

        private void miKapat_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnAra_Click(object sender, EventArgs e)
        {
            // Sends typed text through the same path as a scan, including detaching and
            // reattaching the scanner. Unlike the Intermec path, the text is not trimmed.
            UrunGetir(txtBarkod.Text);
        }
       

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.miKapat = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.txtBarkod = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnAra = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.miKapat);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "----";
            // 
            // miKapat
            // 
            this.miKapat.Text = "KAPAT";
            this.miKapat.Click += new System.EventHandler(this.miKapat_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(34, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(173, 20);
            this.label1.Text = "BARKOD OKUTUNUZ";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // txtBarkod
            // 
            this.txtBarkod.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtBarkod.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.txtBarkod.Location = new System.Drawing.Point(3, 83);
            this.txtBarkod.Name = "txtBarkod";
            this.txtBarkod.Size = new System.Drawing.Size(234, 39);
            this.txtBarkod.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.label5.Location = new System.Drawing.Point(10, 66);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(220, 14);
            this.label5.Text = "ÜRÜN BARKODU";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnAra
            // 
            this.btnAra.Location = new System.Drawing.Point(65, 128);
            this.btnAra.Name = "btnAra";
            this.btnAra.Size = new System.Drawing.Size(110, 36);
            this.btnAra.TabIndex = 7;
            this.btnAra.Text = "ARA";
            this.btnAra.Click += new System.EventHandler(this.btnAra_Click);
            // 
            // frmBarkodOkut
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.btnAra);
            this.Controls.Add(this.txtBarkod);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu1;
            this.Name = "frmBarkodOkut";
            this.Text = "BARKOD OKUT";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmBarkodOkut_Closing);
            this.ResumeLayout(false);
        }


        #endregion

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem miKapat;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtBarkod;
        private System.Windows.Forms.Label label5;
        private Button btnAra;
    }
}
