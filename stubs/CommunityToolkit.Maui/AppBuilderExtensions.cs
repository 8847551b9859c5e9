// Stand-in for CommunityToolkit.Maui (not served by NuGet here): the builder hook MauiProgram calls.
using Microsoft.Maui.Controls;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Behaviors")]

namespace CommunityToolkit.Maui;

public static class AppBuilderExtensions
{
    /// <summary>The toolkit registers its handlers here; the stand-in has none to register.</summary>
    public static MauiAppBuilder UseMauiCommunityToolkit(this MauiAppBuilder builder) => builder;
}
