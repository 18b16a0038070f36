using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Adventure.Scene5
{
    // The horde of goblins, west of the demo's edge.
    public class GoblinsNPC : NPC
    {
        /// <summary>
        /// It stands at X 40, also past the outskirts' X 55 limit.
        /// </summary>
        public GoblinsNPC()
            : base(new Word("Goblins"), Global.Content.Load<Texture2D>("Sprites\\goblins"), new Vector2(40, 20), Rectangle.Empty, false)
        {
        }
    }
}
