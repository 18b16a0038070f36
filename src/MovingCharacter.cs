/*
 * Keeps a character's grid position and screen position in step and mirrors the cells it covers in
 * the shared Global.ActorCollisionMap. Either position setter clears the old cells, stores both
 * forms and marks the new cells, so the map follows every assignment. CanMoveTo briefly lifts the
 * character out of the map so that its own cells do not block the test. Draw uses the half-cell
 * Origin, so the sprite's top-left corner lands on the grid position times CharSize.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using LANTALORXnaAdventureBase;

namespace Adventure
{
    public abstract class MovingCharacter
    {
        protected Texture2D Sprite;

        private Vector2 _Position;
        /// <summary>
        /// Grid coordinates, possibly fractional. If CharSize were (16,16), setting Position (2,3)
        /// would give ScreenPosition (40,56).
        /// </summary>
        public Vector2 Position
        {
            get { return _Position; }
            set
            {
                RemoveFromCollisionMap();
                _Position = value;
                _ScreenPosition = _Position * Global.CharSize + Origin;
                AddToCollisionMap();
            }
        }

        private Vector2 _ScreenPosition;
        public Vector2 ScreenPosition
        {
            get { return _ScreenPosition; }
            set
            {
                RemoveFromCollisionMap();
                _ScreenPosition = value;
                _Position = (_ScreenPosition - Origin) / Global.CharSize;
                AddToCollisionMap();
            }
        }

        /// <summary>
        /// Half of CharSize, so a screen position names the centre of a cell. It serves both for
        /// the grid conversion and as the draw origin.
        /// </summary>
        protected Vector2 Origin;

        public MovingCharacter(Texture2D sprite, Vector2 position)
        {
            // Origin has to be set before Position, because the Position setter uses it to compute
            // the screen position.
            Origin = Global.CharSize / 2;

            Sprite = sprite;
            Position = position;
        }

        /// <summary>
        /// A fractional position straddles cells, so the floor and ceiling of each axis cover up to
        /// four cells. At (3.5, 2) the cells are (3,2) and (4,2); a whole-number position clears
        /// just one cell.
        /// </summary>
        public void RemoveFromCollisionMap()
        {
            Global.ActorCollisionMap[(int)Math.Floor(Position.X), (int)Math.Floor(Position.Y)] = false;
            Global.ActorCollisionMap[(int)Math.Floor(Position.X), (int)Math.Ceiling(Position.Y)] = false;
            Global.ActorCollisionMap[(int)Math.Ceiling(Position.X), (int)Math.Floor(Position.Y)] = false;
            Global.ActorCollisionMap[(int)Math.Ceiling(Position.X), (int)Math.Ceiling(Position.Y)] = false;
        }

        /// <summary>
        /// Marks the same cells RemoveFromCollisionMap clears, so the two calls pair up around each
        /// position change.
        /// </summary>
        public void AddToCollisionMap()
        {
            Global.ActorCollisionMap[(int)Math.Floor(Position.X), (int)Math.Floor(Position.Y)] = true;
            Global.ActorCollisionMap[(int)Math.Floor(Position.X), (int)Math.Ceiling(Position.Y)] = true;
            Global.ActorCollisionMap[(int)Math.Ceiling(Position.X), (int)Math.Floor(Position.Y)] = true;
            Global.ActorCollisionMap[(int)Math.Ceiling(Position.X), (int)Math.Ceiling(Position.Y)] = true;
        }

        /// <summary>
        /// Takes a grid position, not a screen position. The character's own cells are cleared
        /// first so it cannot collide with itself, and they are marked again before returning, so
        /// the map is the same after the call as before.
        /// </summary>
        public bool CanMoveTo(Vector2 testPosition)
        {
            RemoveFromCollisionMap();
            bool CanMove = !Global.isCollision(testPosition);
            AddToCollisionMap();

            return CanMove;
        }

        public void WarpTo(Vector2 position)
        {
            Position = position;
        }

        public virtual void Update()
        {
        }

        public virtual void Draw()
        {
            Global.Batch.Draw(Sprite, ScreenPosition, null, Color.White, 0f, Origin, 1f, SpriteEffects.None, 0f);
        }
    }
}
