/*
 * Bundles a game outcome: a win flag, plus time and steps stored as strings.
 */
namespace RouletteMysteryMaze.Models
{
    public class ResultDto
    {
        public bool IsWin { get; set; }
        public string Time { get; set; }
        public string Steps { get; set; }
    }
}
