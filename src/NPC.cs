#region Using Statements
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion


namespace Adventure
{
    /// <summary>
    /// Character that either stands still or, when Roam is set, now and then picks a random
    /// reachable tile inside Bounds and walks there at a constant speed.
    /// </summary>
    public class NPC : MovingCharacter
    {
        /// <summary>
        /// Pixels moved per Update while walking.
        /// </summary>
        internal const float MoveSpeed = 1f;
        /// <summary>
        /// An idle roaming NPC starts a walk on roughly 1 in 400 Updates.
        /// </summary>
        private const int MoveChance = 400;
        /// <summary>
        /// Limit in screen pixels, measured from the NPC's current position when a target is
        /// picked, not from its starting point.
        /// </summary>
        private const float MaxDist = 60f;      // maximum distance NPC will walk from initial position

        private bool Roam;  // whether this NPC roams or is static
        public Word Name;

        // Characters either stand completely still until they are asked to move,
        // or walk from location A to location B at a constant speed.
        // They may be able to roam in a small area or be static.
        private bool Moving;

        // Data characterising a destination the NPC is going to move to
        private Vector2 NewPos;     // New location in pixel coordinates
        /// <summary>
        /// Area in character coordinates, not pixels.
        /// </summary>
        Rectangle Bounds;           // Place where the NPC can move.

        public NPC(Word name, Texture2D Sprite, Vector2 position, Rectangle bounds, bool roam) : base(Sprite, position)
        {
            Moving = false;
            NewPos = position;
            Bounds = bounds;
            Roam = roam;
            Name = name;
        }

        public override void Update()
        {
            if (Moving)
            {
                // Step MoveSpeed toward NewPos; when less than one step is left, snap onto it so
                // the NPC never overshoots. For example, 0.4 pixels left snaps and stops.
                Vector2 delta = NewPos - ScreenPosition;
                if (delta.Length() >= NPC.MoveSpeed)
                {
                    delta.Normalize();
                    ScreenPosition += delta * NPC.MoveSpeed;
                }
                else
                {
                    ScreenPosition = NewPos;
                    Moving = false;
                }
            }
            else
            {
                if (Roam && Global.Randomizer.Next(MoveChance) == 0)
                {
                    bool IsLocationValid = false;
                    Vector2 CharCoordsLocation = Vector2.Zero;
                    // This loop only ends once a tile passes CanMoveTo and lies within MaxDist, so
                    // Bounds must hold such a tile near the NPC.
                    while (!IsLocationValid)
                    {
                        // Random.Next excludes its upper bound, so the +1 makes Right and Bottom
                        // reachable. Rectangle(34, 12, 1, 5) yields columns 34 to 35 and rows 12
                        // to 17.
                        CharCoordsLocation = new Vector2(Global.Randomizer.Next(Bounds.Left, Bounds.Right + 1), Global.Randomizer.Next(Bounds.Top, Bounds.Bottom + 1));
                        if (CanMoveTo(CharCoordsLocation))
                        {
                            // CanMoveTo takes character coordinates, but the distance test and
                            // NewPos use screen pixels.
                            CharCoordsLocation = Global.CharCoordsToScreenCoords(CharCoordsLocation);
                            if ((CharCoordsLocation - ScreenPosition).Length() <= MaxDist)
                                IsLocationValid = true;
                        }
                    }
                    NewPos = CharCoordsLocation;
                    Moving = true;
                }
            }
        }
    }

    /// <summary>
    /// NPC drawn as a looping sequence of frames.
    /// </summary>
    public class AnimatedNPC : NPC
    {
        protected Texture2D[] AnimSprite;

        int CurrentSprite = 0;
        /// <summary>
        /// Number of Draw calls each frame is shown.
        /// </summary>
        const int AnimSpeed = 15;
        int AnimCounter = AnimSpeed;

        /// <summary>
        /// The sprite array needs at least one frame; the first sets the base sprite and the
        /// origin.
        /// </summary>
        public AnimatedNPC(Word name, Texture2D[] sprite, Vector2 position, Rectangle bounds, bool roam)
            : base(name, sprite[0], position, bounds, roam)
        {
            // Draw around the centre of the first frame; integer division drops odd half-pixels.
            Origin = new Vector2(sprite[0].Width/2, sprite[0].Height/2);
            AnimSprite = sprite;
        }

        public override void Draw()
        {
           Global.Batch.Draw(AnimSprite[CurrentSprite], ScreenPosition, null, Color.White, 0f, Origin, 1f, SpriteEffects.None, 0f);

           // The frame advances with Draw calls, not Update, so the animation rate follows the
           // draw rate.
           AnimCounter--;
           if (AnimCounter <= 0)
           {
               AnimCounter = AnimSpeed;
               CurrentSprite++;
               // Wraps back to the first frame after the last.
               CurrentSprite %= AnimSprite.Length;
           }
        }
    }
}
