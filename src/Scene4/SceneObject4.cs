/*
 * The Guild scene: an entry hall with a secretary, and an inner sanctum along the top of the map
 * where Y is below SanctumY. Each Update moves the NPCs and the avatar, then pushes the avatar
 * back to the sanctum edge while Global.SanctumAccess is false. While Global.YesNo is also false,
 * it has the secretary pose her membership question by running "Talk secretary" through the
 * parser. Walking into the doorway at the bottom returns to the city, and the props use InSanctum
 * to answer only from inside.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using MyFramework;

namespace Adventure.Scene4
{
    public class SceneObject4 : Scene
    {
        /// <summary>
        /// Subset of People holding the four hero NPCs, so that the hero group object can address
        /// them together.
        /// </summary>
        NPCCollection Heroes;

        /// <summary>
        /// Positions with Y below 14 belong to the inner sanctum.
        /// </summary>
        const int SanctumY = 14;

        internal static bool InSanctum()
        {
                // Reads the shared avatar, so it may only be called once Global.Avatar has been
                // set.
                return Global.Avatar.Position.Y < SanctumY;
        }

        public SceneObject4() : base("Adventurer's Guild™ Chapterhouse")
        {
            // InitNPCS must run before the NPCs group objects below are built, because they take
            // the People and Heroes collections.
            InitNPCS();
            Objects.Add(new Secretary());
            Objects.Add(new Desk());
            Objects.Add(new Guildmaster());
            Objects.Add(Global.guild);
            Objects.Add(new Scene2.Card());
            Objects.Add(new Scene2.Auth());
            Objects.Add(new Hero());
            Objects.Add(new Licence());
            Objects.Add(new NoticeBoard());
            // The generic person synonyms cover every NPC in People, while the hero synonyms cover
            // only Heroes.
            Objects.Add(new NPCs(new Word("Person", "People", "Villager", "Guy", "Man"), People));
            Objects.Add(new NPCs(new Word("Butch Hero Types", "Heroes"), Heroes));
        }

        private void InitNPCS()
        {
            People = new NPCCollection();
            Heroes = new NPCCollection();

            People.Add(new NPC(new Word("Secretary"), Global.Content.Load<Texture2D>("Sprites\\v3"), new Vector2(40, 18), new Rectangle(32, 18, 15, 1), true));
            People.Add(new NPC(new Word("Guildmaster"), Global.Content.Load<Texture2D>("Sprites\\v2"), new Vector2(70, 6), new Rectangle(70, 3, 2, 5), true));
            NPC person;
            // Each hero goes into both collections: it is updated and drawn through People, and
            // addressed as a group through Heroes.
            person = new NPC(new Word("Hero"), Global.Content.Load<Texture2D>("Sprites\\hero"), new Vector2(9, 6), new Rectangle(7, 4, 8, 7), true);
            People.Add(person);
            Heroes.Add(person);
            person = new NPC(new Word("Hero"), Global.Content.Load<Texture2D>("Sprites\\hero"), new Vector2(23, 10), new Rectangle(21, 9, 7, 3), true);
            People.Add(person);
            Heroes.Add(person);
            person = new NPC(new Word("Hero"), Global.Content.Load<Texture2D>("Sprites\\hero"), new Vector2(56, 6), new Rectangle(54, 4, 12, 8), true);
            People.Add(person);
            Heroes.Add(person);
            person = new NPC(new Word("Hero"), Global.Content.Load<Texture2D>("Sprites\\hero"), new Vector2(64, 9), new Rectangle(54, 4, 12, 8), true);
            People.Add(person);
            Heroes.Add(person);
        }

        public override void RebuildActorMap()
        {
            // A fresh all-false map sized to the grid drops the actors of the previous scene
            // before each NPC marks itself on it.
            Global.ActorCollisionMap = new bool[Global.Columns, Global.Rows];
            foreach (NPC Person in People)
                Person.AddToCollisionMap();
        }

        public override void Update()
        {
            foreach (NPC Person in this.People)
                Person.Update();
            HandleAvatarMovement();

            // Clamps Y to SanctumY, so the avatar stops at the sanctum edge. The secretary's line
            // repeats on every push until YesNo becomes true. Her Talk sets YesNo only when the
            // avatar is within 80 of her; otherwise it returns the too-far line and YesNo stays
            // false.
            if (Global.Avatar.Position.Y < SanctumY && !Global.SanctumAccess)
            {
                Global.Avatar.Position = new Vector2(Global.Avatar.Position.X, SanctumY);
                if (!Global.YesNo)
                    MessageBox.DisplayMessage(TextParser.ParseCommand("Talk secretary"));
            }
            // The exit doorway is X from 34 to 46 with Y at least 23. It switches to the city with
            // animation and places the avatar at (38, 10). YesNo is reset, so the secretary's
            // question comes up again on the next visit.
            if (Global.Avatar.Position.X >= 34 && Global.Avatar.Position.X <= 46 && Global.Avatar.Position.Y >= 23)
            {
                Game.ChangeScene(Global.FindScene("The city of D'Uh"), true);
                Global.Avatar.Position = new Vector2(38, 10);
                Global.YesNo = false;
            }
        }

        public override void Draw()
        {
            foreach (NPC Person in this.People)
                Person.Draw();
            DrawAvatar();
        }

        /// <summary>
        /// Look depends on whether the avatar is in the sanctum; every other action uses the base
        /// replies.
        /// </summary>
        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Look:
                    if (!InSanctum())
                        return "It's all terribly posh.";
                    return "The Inner Sanctum is bustling with all sorts of \0\x02SUbutch\x01 \0\x02SUhero\x01 \0\x02SUtypes\x01. There's a \0\x02SUdesk\x01 over on the right, and a \0\x02SUnoticeboard\x01 on the back wall.";
                default:
                    return base.DoAction(Action);
            }
        }

        public override string GetSceneCollision()
        {
            return Global.BaseDirectory + "Content\\Levels\\Scene4c.tnd";
        }

        public override string GetSceneFile()
        {
            return Global.BaseDirectory + "Content\\Levels\\Scene4.tnd";
        }
    }
}
