using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Adventure.Scene2
{
    // A villager who stands still with an exclamation mark floating over his head.
    public class ExclamationNPC : NPC
    {
        public ExclamationNPC(Word name, Vector2 position)
            : base(name, Global.Content.Load<Texture2D>("Sprites\\v1"), position, Rectangle.Empty, false)
        {
        }

        public override void Draw()
        {
            base.Draw();
            Global.Batch.DrawString(Global.Font, "!", ScreenPosition - new Vector2(0, Global.CharSize.Y), Color.Yellow, 0f, Letter.Origin, 1f, SpriteEffects.None, 0f);
        }
    }
}
