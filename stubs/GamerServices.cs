// Stand-in for the XNA namespace Microsoft.Xna.Framework.GamerServices, which MonoGame lacks.
// The game's files only import it and use none of its types, so it stays empty.
namespace Microsoft.Xna.Framework.GamerServices
{
}
