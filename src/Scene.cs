/*
 * Abstract base for a location. A scene is itself a GameObject whose name has synonyms such as
 * Scene and Around, and it holds its NPCs and the objects the parser can address. It also gives
 * subclasses shared keyboard-driven avatar movement and avatar drawing. Subclasses fill People and
 * add objects in their constructors, and supply their update, their drawing and the paths of their
 * scene and collision files.
 */
using System;
using System.Collections.ObjectModel;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using MyFramework;

namespace Adventure
{
    public abstract class Scene : GameObject
    {
        public NPCCollection People;
        public Collection<GameObject> Objects;

        public abstract void RebuildActorMap();
        public abstract string GetSceneFile();
        public abstract string GetSceneCollision();
        

        /// <summary>
        /// Every scene's object list starts with the scene itself, the player object and a score
        /// object, so those names resolve in any scene. Global.PlayerObject must already exist when
        /// a scene is built.
        /// </summary>
        public Scene(string name) : base(new Word(name, "Scene", "Around", "Surroundings", "Location"))
        {
            Objects = new Collection<GameObject>();
            Objects.Add(this);
            Objects.Add(Global.PlayerObject);
            Objects.Add(new Adventure.Scene1.Score());
        }

        public abstract void Update();
        public abstract void Draw();

        /// <summary>
        /// Searches linearly in insertion order and returns the first object whose Word matches, so
        /// an earlier entry wins over a later one that shares a synonym. Returns null if nothing
        /// matches.
        /// </summary>
        public GameObject getObject(string name)
        {

            foreach (GameObject Item in Objects)
            {
                if (Word.CompareTo(name, Item.Name))
                    return Item;
            }
            return null;
        }

        /// <summary>
        /// Each arrow key adds a unit step, so opposite keys cancel and two perpendicular keys give
        /// a diagonal such as (1,-1). invert flips every direction. Move is skipped when the steps
        /// sum to zero.
        /// </summary>
        protected void HandleAvatarMovement(bool invert)
        {
            Vector2 MoveDir = Vector2.Zero;
            if (KeyboardHandler.isKeyDown(Keys.Up))
            {
                if (!invert)
                    MoveDir += new Vector2(0, -1);
                else
                    MoveDir += new Vector2(0, 1);
            }
            if (KeyboardHandler.isKeyDown(Keys.Down))
            {
                if (!invert)
                    MoveDir += new Vector2(0, 1);
                else
                    MoveDir += new Vector2(0, -1);
            }
            if (KeyboardHandler.isKeyDown(Keys.Left))
            {
                if (!invert)
                    MoveDir += new Vector2(-1, 0);
                else
                    MoveDir += new Vector2(1, 0);
            }
            if (KeyboardHandler.isKeyDown(Keys.Right))
            {
                if (!invert)
                    MoveDir += new Vector2(1, 0);
                else
                    MoveDir += new Vector2(-1, 0);
            }
            if (MoveDir.X != 0 || MoveDir.Y != 0)
                Global.Avatar.Move(MoveDir);
        }

        protected void HandleAvatarMovement()
        {
            HandleAvatarMovement(false);
        }

        protected void DrawAvatar()
        {
            Global.Avatar.Draw();
        }
    }
}
