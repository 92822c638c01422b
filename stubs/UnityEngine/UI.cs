// Stand-in for the engine's UI module (not the engine itself): the game names the namespace but
// uses none of its types.
namespace UnityEngine.UI
{
}
