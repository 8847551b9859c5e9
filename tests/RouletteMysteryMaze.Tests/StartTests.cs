/*
 * Covers launch and the first screens. A fresh data folder ends on the privacy page with the menu
 * music playing. Accepting leads to the menu and is remembered when the app is launched again on
 * the same folder. The policy buttons open the browser, and the activity's window is set full
 * screen in landscape.
 */
using Android.Views;
using RouletteMysteryMaze.Models;
using RouletteMysteryMaze.Resources.ConstantValues;
using RouletteMysteryMaze.Views;

namespace RouletteMysteryMaze.Tests;

public class StartTests
{
    [Fact]
    public void AFreshStartFillsTheProgressAndEndsOnThePrivacyPage()
    {
        Phone.Start();

        Assert.IsType<PrivacyPage>(Phone.TopPage);
        // Loading has finished and its page has left the stack, with the progress counter at 12.
        Assert.DoesNotContain(Phone.TopPage.Navigation.NavigationStack, page => page is LoadingPage);
        Assert.Equal(12, ConstantNumber.ProgressBar);
        Assert.Contains("[audio] menu.mp3 plays", Phone.Output.ToString());
        Assert.Equal(2400, Scaling.Instance.Width);
        Assert.Equal(2.25 / 2.75, Scaling.Instance.ScalingValue, 6);
    }

    [Fact]
    public void AcceptOpensTheMenuAndTheNextStartGoesThereDirectly()
    {
        var folder = Directory.CreateTempSubdirectory().FullName;
        Phone.Start(folder);

        Phone.Tap("PrBtn");

        Assert.IsType<MenuPage>(Phone.TopPage);
        Assert.DoesNotContain(Phone.TopPage.Navigation.NavigationStack, page => page is PrivacyPage);
        // Launching again on the same folder stands for a new process reusing the stored data, so
        // the accepted policy puts the menu alone on the stack.
        Phone.Start(folder);
        Assert.IsType<MenuPage>(Phone.TopPage);
        Assert.Single(Phone.TopPage.Navigation.NavigationStack);
    }

    [Fact]
    public void ReadAndPrivacyOpenThePolicyInTheBrowser()
    {
        Phone.Start();
        Phone.Tap("ReadBtn");
        Assert.Contains("[phone] browser opens https://", Phone.Output.ToString());

        Phone.Tap("PrBtn"); // Accept
        // Output is cleared so the next check can match only a browser line from the menu's
        // Privacy button.
        Phone.Output.GetStringBuilder().Clear();
        Phone.Tap("PrBtn"); // the menu's Privacy
        Assert.Contains("[phone] browser opens https://", Phone.Output.ToString());
    }

    [Fact]
    public void TheActivityRunsFullScreenInLandscape()
    {
        var activity = Phone.Start();

        Assert.True(activity.Window.Flags.HasFlag(WindowManagerFlags.LayoutNoLimits));
        // Only these three visibility bits are compared; any other bits set are masked off.
        Assert.Equal(SystemUiFlags.Fullscreen | SystemUiFlags.HideNavigation | SystemUiFlags.ImmersiveSticky,
            (SystemUiFlags)activity.Window.DecorView.SystemUiVisibility & (SystemUiFlags.Fullscreen | SystemUiFlags.HideNavigation | SystemUiFlags.ImmersiveSticky));
        Assert.Equal(LayoutInDisplayCutoutMode.ShortEdges, activity.Window.Attributes.LayoutInDisplayCutoutMode);
        Assert.Contains("[phone] orientation requested: Landscape", Phone.Output.ToString());
    }
}
