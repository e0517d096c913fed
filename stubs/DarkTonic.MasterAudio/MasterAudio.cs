// Stand-in for the Master Audio add-on (DarkTonic.MasterAudio): imported by the game, nothing used.
// A namespace shows in another assembly only through a type in it.
namespace DarkTonic.MasterAudio
{
    internal static class MasterAudio
    {
    }
}
