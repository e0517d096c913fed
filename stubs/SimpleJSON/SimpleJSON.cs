// Stand-in for the SimpleJSON library (namespace SimpleJSON): imported by the game, nothing used.
// A namespace shows in another assembly only through a type in it.
namespace SimpleJSON
{
    internal static class JSON
    {
    }
}
