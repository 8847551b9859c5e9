/*
 * Describes one choice on a settings scale: an id and a color that notify the view on change, plus
 * a bindable command.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Maui.Controls;

using System.Windows.Input;
using Microsoft.Maui.Graphics;

namespace RouletteMysteryMaze.Models
{
    public partial class SettingsScale : ObservableObject
    {
        [ObservableProperty]
        private int _id;
        [ObservableProperty]
        private Color _color;

        public ICommand ChangeSettingsScale { get; set; }
    }
}
