/*
 * Shows a message dialog whose icon, system sound and visible buttons depend on the gelisTipi
 * given to the constructor. The constructor stores the type and the message. On Load, exactly one
 * branch sets the picture, plays a sound, fills the text box and hides or relabels buttons. The
 * caller reads the choice from DialogResult, which the designer sets on the buttons: Yes, OK and
 * No.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using QUADETOR.OrtakClasslar;
namespace QUADETOR
{
    public partial class frmMessagaBox : Form
    {
        public enum gelisTipi
        {
            /// <summary>
            /// Hata, Uyari and Bilgilendirme show only TAMAM. Uyari_YES_NO and Soru_YES_NO show
            /// only EVET and HAYIR. Soru_YES_CN_NO shows all three buttons.
            /// </summary>
            Hata, Uyari, Uyari_YES_NO, Soru_YES_NO, Soru_YES_CN_NO, Bilgilendirme
        }

        gelisTipi gelen;
        string gelenMsj;
        public frmMessagaBox(gelisTipi gelisi, string mesaj)
        {
            InitializeComponent();
            gelen = gelisi;
            // The multiline TextBox needs "\r\n" to break lines, so "Satir1\nSatir2" becomes
            // "Satir1\r\nSatir2". A null mesaj throws here.
            gelenMsj = mesaj.Replace("\n", "\r\n");
        }

        private void frmMessagaBox_Load(object sender, EventArgs e)
        {
            #region "Hata"
            if (gelen == gelisTipi.Hata)
            {
                pictureBox1.Image = Properties.Resources.icn64_Error;
                System.Media.SystemSounds.Hand.Play();
                txtMsj.Text = gelenMsj;
                this.btnEvet.Visible = this.btnHayir.Visible = false;
            }
            #endregion
            #region "Uyari"
            else if (gelen == gelisTipi.Uyari)
            {
                pictureBox1.Image = Properties.Resources.icn64_Warning;
                System.Media.SystemSounds.Exclamation.Play();
                txtMsj.Text = gelenMsj;
                this.btnEvet.Visible = this.btnHayir.Visible = false;
            }
            #endregion
            #region "Uyari_YES_NO"
            else if (gelen == gelisTipi.Uyari_YES_NO)
            {
                pictureBox1.Image = Properties.Resources.icn64_Warning;
                System.Media.SystemSounds.Question.Play();
                txtMsj.Text = gelenMsj;
                // With TAMAM hidden, only Yes or No can come from a button.
                this.btnTamam.Visible = false;
            }
            #endregion
            #region "Soru_YES_NO"
            else if (gelen == gelisTipi.Soru_YES_NO)
            {
                pictureBox1.Image = Properties.Resources.icn64_Question;
                System.Media.SystemSounds.Question.Play();
                txtMsj.Text = gelenMsj;
                this.btnTamam.Visible = false;
            }
            #endregion
            #region "Soru_YES_CN_NO"
            else if (gelen == gelisTipi.Soru_YES_CN_NO)
            {
                pictureBox1.Image = Properties.Resources.icn64_Question;
                System.Media.SystemSounds.Question.Play();
                txtMsj.Text = gelenMsj;
                // Only the label changes, so pressing KONTROL still returns DialogResult.OK.
                this.btnTamam.Text = "KONTROL";
            }
            #endregion
            #region "Bilgilendirme"
            else if (gelen == gelisTipi.Bilgilendirme)
            {
                pictureBox1.Image = Properties.Resources.icn64_Info;
                System.Media.SystemSounds.Asterisk.Play();
                txtMsj.Text = gelenMsj;
                this.btnEvet.Visible = this.btnHayir.Visible = false; 
            }
            #endregion
        }
    }
}
