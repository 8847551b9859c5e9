// Stand-in for the phone's screen and touch: prints the top page as text, numbering every element
// that takes a tap, and taps an element as a finger would.
using System.Reflection;
using Microsoft.Maui.Controls;

namespace Device;

public static class Screen
{
    static readonly MethodInfo SendTapped = typeof(TapGestureRecognizer).GetMethod("SendTapped", BindingFlags.Instance | BindingFlags.NonPublic)!;

    /// <summary>The elements numbered on the last print, 1 first.</summary>
    public static List<View> Tappable { get; } = [];

    public static Page TopPage => ((NavigationPage)Application.Current!.Windows[0].Page!).CurrentPage;

    public static void Print(TextWriter output)
    {
        Tappable.Clear();
        var page = TopPage;
        output.WriteLine($"== {page.GetType().Name}{Describe(page.BackgroundImageSource, " on ")} ==");
        if (page is ContentPage { Content: { } content })
            Walk(content, output, "  ");
    }

    /// <summary>A touch on the element: its TapGestureRecognizer's Tapped event or Command.</summary>
    public static void Tap(View view)
    {
        var tap = view.GestureRecognizers.OfType<TapGestureRecognizer>().First();
        SendTapped.Invoke(tap, [view, null]);
    }

    static void Walk(Element element, TextWriter output, string indent)
    {
        if (element is VisualElement { IsVisible: false })
            return;

        var line = element switch
        {
            Label label => $"\"{label.Text}\"",
            Image image => Describe(image.Source, ""),
            VisualElement visual when visual.BackgroundColor != null => visual.BackgroundColor.ToArgbHex(),
            _ => ""
        };
        if (element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
        {
            Tappable.Add(view);
            line = $"[{Tappable.Count}] {line}";
        }
        if (line.Length > 0)
            output.WriteLine(indent + line);

        if (element is ItemsView { ItemsSource: { } items, ItemTemplate: { } template })
        {
            foreach (var item in items)
            {
                var content = (View)template.CreateContent();
                content.BindingContext = item;
                Walk(content, output, indent + "  ");
            }
            return;
        }

        var children = ((IVisualTreeElement)element).GetVisualChildren().OfType<Element>();
        if (element is Grid)
            children = children.OrderBy(child => Grid.GetRow((BindableObject)child)).ThenBy(child => Grid.GetColumn((BindableObject)child));
        foreach (var child in children)
            Walk(child, output, indent + "  ");
    }

    static string Describe(ImageSource? source, string prefix) =>
        source is FileImageSource { File: { } file } ? prefix + file : "";
}
