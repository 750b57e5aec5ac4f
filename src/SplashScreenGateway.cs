/*
 * Keeps at most one splash screen with a progress bar: Show creates it with numberOfSteps steps
 * unless one is already open, each UpdateProgress advances one step with a message, and Close
 * hides it and clears the field so Show can create another. Calls while none is open do nothing.
 */
using TORLATIX.WinCan.SplashScreen;
using System.Windows.Forms;

using TORLATIX.App.WinCan.VX;

namespace TORLATIX.App.WinCan.VX
{
    class SplashScreenGateway
    {
        static SplashScreen splash = null;

        public static void Show(System.Windows.Forms.Form parentForm, int numberOfSteps)
        {
            if (splash == null)
            {
                splash = new SplashScreen(SplashScreen.SplashScreenType.WIN_FORM_TYPE, parentForm, new SplashScreenProgressBarSettings() { 
                    MinValue = 0, MaxValue = numberOfSteps, Step = 1, InitialValue = 0 }
                    );
                splash.ShowSplashScreen();
            }
        }

        public static void UpdateProgress(string message)
        {
            if (splash != null)
            {
                splash.PerformStep(message);
            }
        }

        public static void Close()
        {
            if (splash != null)
            {
                splash.CloseSplashScreen();
                splash = null;
            }
        }
    }
}
