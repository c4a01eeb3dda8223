using System.Windows.Forms;

namespace QUADETOR.Wait
{
    class clsSplashKullanim
    {
        private void deneme()
        {
            SplashScreen mySplashForm = new SplashScreen("İndiriliyor...");
            mySplashForm.Show();  // Show your splash screen form
            Application.DoEvents();

            // Set progress percentage
            mySplashForm.ShowProgress(100, "");
            mySplashForm.Close();  // Close our splash screen form
        }
    }
}
