// Stand-in for XNA 3.1's Microsoft.Xna.Framework.Net, which MonoGame lacks: the game only names it in
// two using lines.
namespace Microsoft.Xna.Framework.Net
{
}
