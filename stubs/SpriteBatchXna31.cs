// Stand-in for XNA 3.1's SpriteBatch.Begin overloads taking SpriteBlendMode and SaveStateMode, which
// MonoGame lacks: each hands on to MonoGame's Begin with the matching BlendState. MonoGame saves no
// device state, so SaveStateMode changes nothing.
namespace Microsoft.Xna.Framework.Graphics
{
    public enum SpriteBlendMode
    {
        None,
        AlphaBlend,
        Additive
    }

    public enum SaveStateMode
    {
        None,
        SaveState
    }

    public static class SpriteBatchXna31
    {
        public static void Begin(this SpriteBatch spriteBatch, SpriteBlendMode blendMode)
        {
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendStateFor(blendMode));
        }

        public static void Begin(this SpriteBatch spriteBatch, SpriteBlendMode blendMode, SpriteSortMode sortMode, SaveStateMode stateMode)
        {
            spriteBatch.Begin(sortMode, BlendStateFor(blendMode));
        }

        // XNA 3.1 blended straight (not premultiplied) alpha.
        static BlendState BlendStateFor(SpriteBlendMode blendMode)
        {
            switch (blendMode)
            {
                case SpriteBlendMode.AlphaBlend:
                    return BlendState.NonPremultiplied;
                case SpriteBlendMode.Additive:
                    return BlendState.Additive;
                default:
                    return BlendState.Opaque;
            }
        }
    }
}
