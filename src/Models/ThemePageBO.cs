/*
 * Holds the visuals of a theme page for binding: background and foreground images plus an image
 * width and height, each raising a change notification when set.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Maui.Controls;

namespace RouletteMysteryMaze.Models
{
    public partial class ThemePageBO : ObservableObject
    {
        [ObservableProperty]
        private ImageSource _backgroundImage;
        [ObservableProperty]
        private double _widthImage;
        [ObservableProperty]
        private double _heightImage;
        [ObservableProperty]
        private ImageSource _foregroundImage;
    }
}
