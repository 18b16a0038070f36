/*
 * Moves the player character by a fixed step each call and lets it slide along obstacles. A
 * blocked step falls back first to its horizontal part and then to its vertical part, and each try
 * is checked against the collision map in grid units.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Adventure
{
    /// <summary>
    /// Player character; everything about where it is and what blocks it comes from
    /// MovingCharacter, and this class only adds steered movement.
    /// </summary>
    public class Hero : MovingCharacter
    {
        private const float MoveSpeed = 2f;

        public Hero(Vector2 position)
            : base(Global.Content.Load<Texture2D>("Sprites\\hero"), position)
        {
        }

        /// <summary>
        /// Normalising makes a full step MoveSpeed screen units long whatever the input length.
        /// Each fallback keeps only one normalised component, so a diagonal (1,1) blocked on Y
        /// slides on X by about 1.41 units. If all three tries are blocked, the hero stays put.
        /// </summary>
        public void Move(Vector2 Direction)
        {
            Direction.Normalize();
            {
                Vector2 TestPosition = ScreenPosition + Direction * MoveSpeed;
                // The candidate is in screen units; subtracting Origin and dividing by CharSize
                // turns it back into grid cells, the same conversion ScreenPosition's setter uses.
                if (CanMoveTo((TestPosition - Origin) / Global.CharSize))
                {
                    ScreenPosition = TestPosition;
                    return;
                }
            }
            {
                Vector2 TestPosition = ScreenPosition;
                TestPosition.X += Direction.X * MoveSpeed;
                if (CanMoveTo((TestPosition - Origin) / Global.CharSize))
                {
                    ScreenPosition = TestPosition;
                    return;
                }
            }
            {
                Vector2 TestPosition = ScreenPosition;
                TestPosition.Y += Direction.Y * MoveSpeed;
                if (CanMoveTo((TestPosition - Origin) / Global.CharSize))
                {
                    ScreenPosition = TestPosition;
                    return;
                }
            }
        }
    }
}
