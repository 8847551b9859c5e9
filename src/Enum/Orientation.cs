/*
 * Screen orientation values; Unknown comes first and so is the default.
 */
namespace RouletteMysteryMaze.Enum
{
    public enum Orientation
    {
        Unknown,
        Portrait,
        Landscape
    }
}
