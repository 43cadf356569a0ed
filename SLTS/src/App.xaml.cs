/*
 * Creates a splash screen from splash.png and times how long building the main window takes. It
 * then waits out the rest of a 1.5 second minimum, closes the splash with a half-second fade and
 * shows the window.
 */
using System;
using System.Windows;
using System.Diagnostics;
using System.Threading;

namespace SLTS
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : System.Windows.Application
    {

        const int MINIMUM_SPLASH_TIME = 1500;    // Miliseconds
        const int SPLASH_FADE_TIME = 500;    // Miliseconds

        protected override void OnStartup(StartupEventArgs e)
        {
            SplashScreen splashScreen = new SplashScreen("splash.png");
            splashScreen.Show(false);
            Stopwatch timer = new Stopwatch();
            timer.Start();

            base.OnStartup(e);

            // This is where you can load resources or time consuming code
            MainWindow index = new MainWindow();
            
            // Only base startup and window construction are timed.
            timer.Stop();

            // Calc delta time and correct for it
            int remainingTimeToShowSplash = MINIMUM_SPLASH_TIME - (int)timer.ElapsedMilliseconds;
            // If construction took 400 ms, the UI thread sleeps another 1100 ms. At 1500 ms or
            // more, the result is zero or negative and there is no wait.
            if (remainingTimeToShowSplash > 0)
                Thread.Sleep(remainingTimeToShowSplash);

            // close the splash banner
            splashScreen.Close(TimeSpan.FromMilliseconds(SPLASH_FADE_TIME));

            // and show the main application form
            index.Show();
        }

    }
}
