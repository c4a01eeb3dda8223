/*
 * Lets the user edit the four local settings. On load it shows the values held in clsTools. On
 * save it rewrites the PARAM table in the local database with what the form holds, then closes. It
 * does not update clsTools itself; frmKullaniciGirisi reads PARAM back after this dialog returns.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace QUADETOR
{
    public class frmAyarlar : Form
    {
        private MainMenu mainMenu1;
        private MenuItem mnKaydet;
        private MenuItem mnKapat;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private TextBox txtCNN;
        private ComboBox cmbBarkod;
        private TextBox txtCom;
        private ComboBox cmbFirma;
        private System.ComponentModel.IContainer components = null;

        public frmAyarlar()
        {
            InitializeComponent();
            // Items are the boxed enum values, so a later SelectedItem assignment selects one only
            // when it is given a value of the same enum type.
            foreach (object tip in Enum.GetValues(typeof(clsTools.BarkodTipi)))
                cmbBarkod.Items.Add(tip);
            foreach (object firma in Enum.GetValues(typeof(clsTools.firma)))
                cmbFirma.Items.Add(firma);
        }

        private void frmAyarlar_Load(object sender, EventArgs e)
        {
            txtCNN.Text = clsTools.YouConnect;
            // BarkodOkuyucu is held as an int, so it is cast to BarkodTipi first, because a plain
            // int would not equal any boxed enum item in the list.
            cmbBarkod.SelectedItem = (clsTools.BarkodTipi)clsTools.BarkodOkuyucu;
            txtCom.Text = clsTools.Com;
            cmbFirma.SelectedItem = clsTools.SecilenFirma;
        }

        private void mnKaydet_Click(object sender, EventArgs e)
        {
            if (txtCNN.Text.Trim().Length == 0)
            {
                new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, "Sunucu bağlantısı boş geçilemez.").ShowDialog();
                return;
            }

            // Deleting every row before the insert keeps PARAM at a single row, which the login
            // form reads as Rows[0].
            MyConnect.Ornekle.CeExecuteNonQuery(clsTools.MyConnect, "DELETE FROM PARAM");
            MyConnect.Ornekle.CeExecuteNonQuery(clsTools.MyConnect, "INSERT INTO PARAM (CNN, BARKOD, COM, firma) VALUES (@CNN, @BARKOD, @COM, @firma)"
                , new KomutArgumanlari_() { Parametre = txtCNN.Text.Trim(), ParametreAdi = "@CNN" }
                , new KomutArgumanlari_() { Parametre = (int)(clsTools.BarkodTipi)cmbBarkod.SelectedItem, ParametreAdi = "@BARKOD" }
                , new KomutArgumanlari_() { Parametre = txtCom.Text.Trim(), ParametreAdi = "@COM" }
                , new KomutArgumanlari_() { Parametre = (int)(clsTools.firma)cmbFirma.SelectedItem, ParametreAdi = "@firma" });
            Close();
        }

        private void mnKapat_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnKaydet = new System.Windows.Forms.MenuItem();
            this.mnKapat = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtCNN = new System.Windows.Forms.TextBox();
            this.cmbBarkod = new System.Windows.Forms.ComboBox();
            this.txtCom = new System.Windows.Forms.TextBox();
            this.cmbFirma = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            //
            // mainMenu1
            //
            this.mainMenu1.MenuItems.Add(this.mnKaydet);
            this.mainMenu1.MenuItems.Add(this.mnKapat);
            //
            // mnKaydet
            //
            this.mnKaydet.Text = "KAYDET";
            this.mnKaydet.Click += new System.EventHandler(this.mnKaydet_Click);
            //
            // mnKapat
            //
            this.mnKapat.Text = "KAPAT";
            this.mnKapat.Click += new System.EventHandler(this.mnKapat_Click);
            //
            // label1
            //
            this.label1.Location = new System.Drawing.Point(3, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(234, 16);
            this.label1.Text = "SUNUCU BAĞLANTISI";
            //
            // txtCNN
            //
            this.txtCNN.Location = new System.Drawing.Point(3, 22);
            this.txtCNN.Multiline = true;
            this.txtCNN.Name = "txtCNN";
            this.txtCNN.Size = new System.Drawing.Size(234, 70);
            this.txtCNN.TabIndex = 0;
            //
            // label2
            //
            this.label2.Location = new System.Drawing.Point(3, 98);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(234, 16);
            this.label2.Text = "BARKOD OKUYUCU";
            //
            // cmbBarkod
            //
            this.cmbBarkod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBarkod.Location = new System.Drawing.Point(3, 116);
            this.cmbBarkod.Name = "cmbBarkod";
            this.cmbBarkod.Size = new System.Drawing.Size(234, 22);
            this.cmbBarkod.TabIndex = 1;
            //
            // label3
            //
            this.label3.Location = new System.Drawing.Point(3, 144);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(234, 16);
            this.label3.Text = "YAZICI PORTU";
            //
            // txtCom
            //
            this.txtCom.Location = new System.Drawing.Point(3, 162);
            this.txtCom.Name = "txtCom";
            this.txtCom.Size = new System.Drawing.Size(234, 21);
            this.txtCom.TabIndex = 2;
            //
            // label4
            //
            this.label4.Location = new System.Drawing.Point(3, 190);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(234, 16);
            this.label4.Text = "FİRMA";
            //
            // cmbFirma
            //
            this.cmbFirma.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFirma.Location = new System.Drawing.Point(3, 208);
            this.cmbFirma.Name = "cmbFirma";
            this.cmbFirma.Size = new System.Drawing.Size(234, 22);
            this.cmbFirma.TabIndex = 3;
            //
            // frmAyarlar
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.cmbFirma);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtCom);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbBarkod);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtCNN);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu1;
            this.Name = "frmAyarlar";
            this.Text = "AYARLAR";
            this.Load += new System.EventHandler(this.frmAyarlar_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
