/*
 * Async setup hook that PushPageAsync starts while pushing the bound page.
 */
using System.Threading.Tasks;

namespace RouletteMysteryMaze.Interfaces
{
    public interface IInitializationViewModel
    {
        Task Init();
    }
}
