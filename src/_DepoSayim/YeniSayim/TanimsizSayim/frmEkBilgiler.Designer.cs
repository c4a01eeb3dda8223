namespace QUADETOR._DepoSayim.YeniSayim.TanimsizSayim
{
    partial class frmEkBilgiler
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
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.miKapat = new System.Windows.Forms.MenuItem();
            this.miDevam = new System.Windows.Forms.MenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.lblBilgi = new System.Windows.Forms.Label();
            this.lblCiftNokta = new System.Windows.Forms.Label();
            this.lblVeri = new System.Windows.Forms.Label();
            this.lblSecilen = new System.Windows.Forms.Label();
            this.txtVeri = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.miKapat);
            this.mainMenu1.MenuItems.Add(this.miDevam);
            // 
            // miKapat
            // 
            this.miKapat.Text = "KAPAT";
            this.miKapat.Click += new System.EventHandler(this.miKapat_Click);
            // 
            // miDevam
            // 
            this.miDevam.Text = "DEVAM";
            this.miDevam.Click += new System.EventHandler(this.miDevam_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtVeri);
            this.panel1.Controls.Add(this.lblVeri);
            this.panel1.Controls.Add(this.lblCiftNokta);
            this.panel1.Controls.Add(this.lblSecilen);
            this.panel1.Controls.Add(this.lblBilgi);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 201);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 67);
            // 
            // dataGrid1
            // 
            this.dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid1.Location = new System.Drawing.Point(0, 0);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(240, 201);
            this.dataGrid1.TabIndex = 0;
            this.dataGrid1.Click += new System.EventHandler(this.dataGrid1_Click);
            // 
            // lblBilgi
            // 
            this.lblBilgi.Location = new System.Drawing.Point(3, 3);
            this.lblBilgi.Name = "lblBilgi";
            this.lblBilgi.Size = new System.Drawing.Size(45, 41);
            this.lblBilgi.Text = "ŞEKİL\r\nKALİTE";
            // 
            // lblCiftNokta
            // 
            this.lblCiftNokta.Location = new System.Drawing.Point(54, 3);
            this.lblCiftNokta.Name = "lblCiftNokta";
            this.lblCiftNokta.Size = new System.Drawing.Size(10, 41);
            this.lblCiftNokta.Text = ":\r\n:";
            // 
            // lblVeri
            // 
            this.lblVeri.Location = new System.Drawing.Point(70, 3);
            this.lblVeri.Name = "lblVeri";
            this.lblVeri.Size = new System.Drawing.Size(167, 41);
            this.lblVeri.Text = ":\r\n:";
            // 
            // lblSecilen
            // 
            this.lblSecilen.Location = new System.Drawing.Point(3, 44);
            this.lblSecilen.Name = "lblSecilen";
            this.lblSecilen.Size = new System.Drawing.Size(110, 23);
            this.lblSecilen.Text = "SEÇİLEN KAYIT";
            // 
            // txtVeri
            // 
            this.txtVeri.Location = new System.Drawing.Point(119, 43);
            this.txtVeri.Name = "txtVeri";
            this.txtVeri.Size = new System.Drawing.Size(100, 21);
            this.txtVeri.TabIndex = 4;
            this.txtVeri.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtVeri_KeyPress);
            // 
            // frmEkBilgiler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.dataGrid1);
            this.Controls.Add(this.panel1);
            this.Menu = this.mainMenu1;
            this.Name = "frmEkBilgiler";
            this.Text = "EK BİLGİLER";
            this.Load += new System.EventHandler(this.frmEkBilgiler_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem miKapat;
        private System.Windows.Forms.MenuItem miDevam;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.TextBox txtVeri;
        private System.Windows.Forms.Label lblVeri;
        private System.Windows.Forms.Label lblCiftNokta;
        private System.Windows.Forms.Label lblSecilen;
        private System.Windows.Forms.Label lblBilgi;
    }
}
