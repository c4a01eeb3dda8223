/*
 * Shows a small borderless progress form: a cached background image, a red status message and a
 * black progress bar. The image and message are static, so they are shared by every instance.
 * Callers set the text through the constructor or ShowProgress. ShowProgress repaints the form
 * first and then draws the bar straight onto the screen.
 */
using System.Windows.Forms;
using System.Drawing;

namespace QUADETOR
{
    public class SplashScreen : Form
    {
        /// <summary>
        /// Full pixel width of the progress bar outline. The filled part is scaled against this
        /// value.
        /// </summary>
        static int barwidth = 122;
        /// <summary>
        /// Loaded from the resources on the first paint and then reused by every later paint and
        /// every instance.
        /// </summary>
        static Bitmap backgroundBmp = null;
        static string _msg = string.Empty;
        static string _nkt = string.Empty;
        private System.ComponentModel.IContainer components = null;


        public SplashScreen(string msg)
        {
            InitializeComponent();
            _msg = msg;
        }

        /// <summary>
        /// Draws the cached image from the origin and the message at (75,75). The bar is not
        /// painted here, so any repaint wipes it until the next ShowProgress call.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Font font = new Font("Arial", 10, FontStyle.Bold);
            if (backgroundBmp == null)
                backgroundBmp = (Bitmap)QUADETOR.Properties.Resources.ResourceManager.GetObject("AraYuz");
            e.Graphics.DrawImage(backgroundBmp, 0, 0);
            using (SolidBrush firca = new SolidBrush(Color.Red))
                e.Graphics.DrawString(_msg+_nkt, font, firca, 75, 75);
            font.Dispose();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            //We don't need the background, so this is over-raided and left rather blank!
        }

        /// <summary>
        /// Invalidate, Update and Refresh force a synchronous repaint before the bar is drawn.
        /// Without that, a pending paint could later draw over the new bar.
        /// </summary>
        public void ShowProgress(int percentage,string msg)
        {
            _msg = msg;
            Invalidate();
            Update();
            Refresh();

            using (Graphics g = CreateGraphics())
            using (Pen kalem = new Pen(Color.Black))
            using (SolidBrush firca = new SolidBrush(Color.Black))
            {
                g.DrawRectangle(kalem, new Rectangle(65, 95,barwidth, 12));
                // The fill width uses integer math: at 50 percent, 122 * 50 / 100 = 61 pixels; at
                // 100 percent it fills all 122.
                g.FillRectangle(firca, new Rectangle(65, 95,(barwidth * percentage) / 100, 12));
            }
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
            this.SuspendLayout();
            // 
            // SplashScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 126);
            this.ControlBox = false;
            this.Name = "SplashScreen";
            this.Text = "İŞLEM YAPILIYOR";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
