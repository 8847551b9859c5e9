/*
 * Holds bindable state for a level page: the toolkit's source generator turns each marked field
 * into a property that raises change notifications when set.
 */
using System.Runtime.CompilerServices;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Maui.Controls;

namespace RouletteMysteryMaze.Models;

public partial class LevelPageBO : ObservableObject
{
    [ObservableProperty]
    private ImageSource _foregroundImage;

    [ObservableProperty] 
    private double _widthImage;
}
