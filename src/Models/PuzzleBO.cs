/*
 * Holds one selectable puzzle entry for binding: an id, an image and a selected flag, each raising
 * change notifications.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Maui.Controls;

using System.Windows.Input;

namespace RouletteMysteryMaze.Models
{
    public partial class PuzzleBO : ObservableObject
    {
        [ObservableProperty]
        private int _id;
        [ObservableProperty]
        private ImageSource _image;

        [ObservableProperty]
        private bool _isSelected;

        /// <summary>
        /// This is a plain property, so replacing the command after binding does not notify the
        /// view.
        /// </summary>
        public ICommand SelectPuzzle{ get; set; }


    }
}
