// Imported by GameOverController; nothing in it is used.
namespace ObmeLin.Config
{
}
