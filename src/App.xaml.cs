/*
 * Sets the injected navigation page as the root, pushes the loading page onto it, and once that
 * page has loaded passes the main display's width, height and density to the shared Scaling
 * instance.
 */
using RouletteMysteryMaze.Extension;
using RouletteMysteryMaze.Models;
using RouletteMysteryMaze.Views;

namespace RouletteMysteryMaze;

public partial class App : Application
{
    public App(NavigationPage navigationPage, LoadingPage loadingPage)
    {
        try
        {
            InitializeComponent();
            MainPage = navigationPage;
            MainPage.Navigation.PushPageAsync(loadingPage);
            loadingPage.Loaded += Page_Loaded;
        }
        catch (Exception)
        {
        }
    }

    private void Page_Loaded(object sender, EventArgs e)
    {
        // Width and height are in physical pixels of the current orientation, which the activity
        // locks to landscape, and Density is the pixel-per-unit factor.
        Scaling.Instance.SetScaling(DeviceDisplay.Current.MainDisplayInfo.Width,
                DeviceDisplay.Current.MainDisplayInfo.Height,
                DeviceDisplay.Current.MainDisplayInfo.Density);
    }
}
