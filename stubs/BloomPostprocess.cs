// Stand-in for the XNA Bloom Postprocess sample, a post-processing renderer that is not part of
// MonoGame. It keeps the members that the game calls and draws the frame without any effect.
using Microsoft.Xna.Framework;

namespace BloomPostprocess
{
    /// <summary>
    /// This holds no bloom values, unlike the sample's settings class.
    /// </summary>
    public class BloomSettings
    {
        // The presets that the screens choose from; the stand-in renderer reads none of them.
        public static BloomSettings[] PresetSettings =
        {
            new BloomSettings(), new BloomSettings(), new BloomSettings(),
            new BloomSettings(), new BloomSettings(), new BloomSettings(),
        };
    }

    public class BloomComponent
    {
        public BloomSettings Settings = BloomSettings.PresetSettings[0];

        public void Draw(GameTime gameTime)
        {
        }
    }
}
