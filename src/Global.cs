/*
 * Holds state shared by every screen as static fields: the graphics objects set at load, the
 * current scene and player, story flags, the score and the inventory. It also keeps two 80-by-30
 * grids of character cells, which isCollision reads together. One grid holds the walls that
 * LoadCollisionMap rebuilds for each scene, and the other marks cells taken by actors. Positions
 * are kept either in character cells or in screen pixels, and CharCoordsToScreenCoords converts
 * from the first to the second.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Adventure
{
    public static class Global
    {
        public const int Columns = 80, Rows = 30;

        public static Microsoft.Xna.Framework.Game game;
        public static ContentManager Content;
        public static SpriteBatch Batch;
        public static SpriteFont Font;
        public static BloomPostprocess.BloomComponent Bloom;

        public static GameState State;
        public static Letters CurrentGraphics;
        public static Random Randomizer = new Random();
        public static string BaseDirectory = AppContext.BaseDirectory;
        /// <summary>
        /// This is the pixel size of one character cell, and every conversion between cells and
        /// pixels goes through it.
        /// </summary>
        public static Vector2 CharSize = new Vector2(8, 16);

        public static bool HasMoney, RightScreenMessage, SupermarketMessage, BoughtChopsticks, BoughtSpray, SavedExclGuy;
        public static bool HasWool, HasJersey, HasCard, HasAuth, GuildMessage, YesNo, SanctumAccess, FinalSceneEnter, BonusScore;
        public static int Score;
        public static Collection<GameObject> Inventory = new Collection<GameObject>();

        public static List<Scene> Scenes = new List<Scene>();
        public static Scene CurrentScene;
        public static NPCCollection SceneNPCs;
        public static Hero Avatar;
        public static Self PlayerObject = new Self();
        public static Scene2.Guard Henry = new Scene2.Guard();
        public static Scene2.Guild guild = new Scene2.Guild();

        /// <summary>
        /// This grid is public and is set outside this class, unlike the wall grid, which only
        /// LoadCollisionMap replaces.
        /// </summary>
        public static bool[,] ActorCollisionMap = new bool[Columns, Rows];
        static bool[,] CollisionMap = new bool[Columns, Rows];

        /// <summary>
        /// Returns the first scene whose name is exactly equal to Name, or null when none matches.
        /// </summary>
        public static Scene FindScene(string Name)
        {
            foreach (Scene CurScene in Scenes)
                if (CurScene.Name.Name == Name)
                    return CurScene;
            return null;
        }

        public static Vector2 CharCoordsToScreenCoords(Vector2 CharCoords)
        {
            // Returns the pixel centre of a cell: cell (2, 3) becomes (2*8+4, 3*16+8) = (20, 56).
            return CharCoords * CharSize + CharSize / 2;
        }

        public static float DistanceToPlayer(Vector2 ScreenPosition)
        {
            return (Avatar.ScreenPosition - ScreenPosition).Length();
        }

        // Every letter of a scene's collision file is a wall.
        public static void LoadCollisionMap(string FileName)
        {
            // A fresh grid clears the previous scene's walls, even when LoadScene returns null.
            CollisionMap = new bool[Columns, Rows];
            Letters Walls = Letters.LoadScene(FileName);
            if (Walls != null)
                foreach (Letter Wall in Walls)
                {
                    // Subtracting Letter.Origin undoes the offset added to the letter's pixel
                    // position, and dividing by CharSize gives its cell; a letter at (24, 32) plus
                    // the origin maps to cell (3, 2).
                    Vector2 Cell = (Wall.Position - Letter.Origin) / CharSize;
                    CollisionMap[(int)Cell.X, (int)Cell.Y] = true;
                }
        }

        // A position in character cells collides when any cell it touches is off the screen, a wall or taken by someone.
        public static bool isCollision(Vector2 Position)
        {
            // Testing the floor and ceiling of each axis covers a position between cells: (3.5, 2)
            // tests cells (3,2) and (4,2), and a whole-number position tests one cell twice.
            foreach (int X in new[] { (int)Math.Floor(Position.X), (int)Math.Ceiling(Position.X) })
                foreach (int Y in new[] { (int)Math.Floor(Position.Y), (int)Math.Ceiling(Position.Y) })
                    if (X < 0 || Y < 0 || X >= Columns || Y >= Rows || CollisionMap[X, Y] || ActorCollisionMap[X, Y])
                        return true;
            return false;
        }
    }
}
