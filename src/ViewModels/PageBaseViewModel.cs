/*
 * Base for page view models: it holds the INavigation that subclasses pass in and leaves the
 * asynchronous Init to each subclass.
 */
using RouletteMysteryMaze.Interfaces;

using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Extensions.DependencyInjection;



namespace RouletteMysteryMaze.ViewModels;

public abstract class PageBaseViewModel : ObservableObject, IInitializationViewModel
{
	protected PageBaseViewModel(INavigation navigation)
	{
		Navigation = navigation;
	}

	private INavigation navigation;

	public INavigation Navigation
    {
		get => navigation;
		// Only subclasses can replace the navigation after construction.
		protected set => navigation = value;
    }

    public abstract Task Init();
}
