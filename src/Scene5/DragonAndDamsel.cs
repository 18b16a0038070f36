using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Adventure.Scene5
{
    // The dragon with the damsel in distress, west of the demo's edge.
    public class DragonAndDamsel : NPC
    {
        /// <summary>
        /// It stands at X 30, past the X 55 line the avatar cannot cross.
        /// </summary>
        public DragonAndDamsel()
            : base(new Word("Dragon and Damsel"), Global.Content.Load<Texture2D>("Sprites\\dragon"), new Vector2(30, 8), Rectangle.Empty, false)
        {
        }
    }
}
