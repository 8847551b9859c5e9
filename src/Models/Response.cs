/*
 * Carries two strings, accessLink and bannerId, with no logic.
 */
using Newtonsoft.Json.Linq;
using System.Text.Json;

namespace RouletteMysteryMaze.Models
{
    public class Response
    {
        public string accessLink { get; set; }
        public string bannerId { get; set; }
    }
}
