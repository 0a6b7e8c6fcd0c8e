using HeadlessForms;
using ObsaVik.Dimensions.Interfaces;
using Xamarin.Forms;

namespace ObsaVik.Dimensions.Host
{
    /// <summary>
    /// The platform project's part: starts Forms, registers the platform's services, creates the
    /// app and shows it.
    /// </summary>
    public static class Startup
    {
        public static App Start(string databasePath)
        {
            Platform.Init();
            DependencyService.RegisterSingleton<IDatabase>(new Database(databasePath));
            DependencyService.Register<IAd, FullscreenAd>();

            var app = new App();
            Platform.LoadApplication(app);
            return app;
        }
    }
}
