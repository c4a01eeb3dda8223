namespace QUADETOR._DepoSayim.YeniSayim
{
    partial class frmSayimSecimi
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSayimSecimi));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.miKapat = new System.Windows.Forms.MenuItem();
            this.btnBarkodOkut = new System.Windows.Forms.Button();
            this.btnUrunSec = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblSayimBilgisi = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.miKapat);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "-----";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // miKapat
            // 
            this.miKapat.Text = "KAPAT";
            this.miKapat.Click += new System.EventHandler(this.miKapat_Click);
            // 
            // btnBarkodOkut
            // 
            this.btnBarkodOkut.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnBarkodOkut.Location = new System.Drawing.Point(0, 41);
            this.btnBarkodOkut.Name = "btnBarkodOkut";
            this.btnBarkodOkut.Size = new System.Drawing.Size(121, 227);
            this.btnBarkodOkut.TabIndex = 0;
            this.btnBarkodOkut.Text = "BARKOD OKUT";
            this.btnBarkodOkut.Click += new System.EventHandler(this.btnBarkodOkut_Click);
            // 
            // btnUrunSec
            // 
            this.btnUrunSec.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnUrunSec.Location = new System.Drawing.Point(121, 41);
            this.btnUrunSec.Name = "btnUrunSec";
            this.btnUrunSec.Size = new System.Drawing.Size(119, 227);
            this.btnUrunSec.TabIndex = 1;
            this.btnUrunSec.Text = "ÜRÜN SEÇ";
            this.btnUrunSec.Click += new System.EventHandler(this.btnUrunSec_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblSayimBilgisi);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 41);
            // 
            // lblSayimBilgisi
            // 
            this.lblSayimBilgisi.Location = new System.Drawing.Point(98, 6);
            this.lblSayimBilgisi.Name = "lblSayimBilgisi";
            this.lblSayimBilgisi.Size = new System.Drawing.Size(142, 30);
            this.lblSayimBilgisi.Text = ": {0}\r\n: {1}";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 30);
            this.label1.Text = "SAYIM KODU\r\nSAYIM TARİHİ";
            // 
            // frmSayimSecimi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.btnUrunSec);
            this.Controls.Add(this.btnBarkodOkut);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "frmSayimSecimi";
            this.Text = "SAYIM SEÇİMİ";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Button btnBarkodOkut;
        private System.Windows.Forms.Button btnUrunSec;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem miKapat;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblSayimBilgisi;
    }
}
