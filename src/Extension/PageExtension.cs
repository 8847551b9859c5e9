/*
 * Pushes a page onto the navigation stack. If the page's binding context implements
 * IInitializationViewModel, its Init runs alongside the push, and the returned task finishes when
 * both are done.
 */
using Microsoft.Maui.Controls;
using RouletteMysteryMaze.Interfaces;
using System.Threading.Tasks;

namespace RouletteMysteryMaze.Extension
{
    public static class PageExtension
    {
        public static Task PushPageAsync(this INavigation navigation, Page pushPage)
        {
            if (pushPage.BindingContext is IInitializationViewModel baseVM)
                return Task.WhenAll(baseVM.Init(), navigation.PushAsync(pushPage));
            return navigation.PushAsync(pushPage);
        }
    }
}
