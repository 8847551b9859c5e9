/*
 * Names two sound contexts, one for the menu and one for the game.
 */
namespace RouletteMysteryMaze.Enum
{
    public enum Sound
    {
        Menu,
        Game
    }
}
