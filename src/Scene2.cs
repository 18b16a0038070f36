/*
 * Defines the residential city scene and the NPC who wants his exclamation mark removed.
 * SceneObject2 builds its NPCs, registers its objects, and each frame updates the NPCs, moves the
 * avatar, then runs a fixed series of position checks. Those checks block the west exit until
 * Global.HasAuth is set and send the avatar to other scenes at fixed landing points.
 * Global.SavedExclGuy is read both at construction and on every action.
 */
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

namespace Adventure.Scene2
{
    public class ExclGuy : GameObject
    {
        public ExclGuy() : base(new Word("ExclGuy"))
        {
        }

        public override string DoAction(GameAction Action)
        {
            // Checked before the switch, so once SavedExclGuy is true every action, whatever it
            // is, returns "He's gone."
            if (!Global.SavedExclGuy)
            {
                switch (Action)
                {
                    case GameAction.Look:
                        // Same thresholds as the scene 1 villagers: 160 pixels for Look and 80 for
                        // Talk, measured to the NPC named "ExclGuy".
                        if ((Global.Avatar.ScreenPosition - Global.SceneNPCs.getItem(Name.Name).ScreenPosition).Length() <= 160f)
                        {
                            return "This guy has an exclamation mark floating over his head. He must be important, right?";
                        }
                        else
                        {
                            return "You're too far away from the villager to see anything.";
                        }
                    case GameAction.Talk:
                        if ((Global.Avatar.ScreenPosition - Global.SceneNPCs.getItem(Name.Name).ScreenPosition).Length() <= 80f)
                        {
                            return "\"Could you please find a way to get rid of this damnable exclamation mark!\"";
                        }
                        else
                        {
                            return "You'd have to shout to talk from so far. That's uncivilized.";
                        }
                }
            }
            else 
            {
                return "He's gone.";
            }
            // Reached only while he has not been saved and the action is neither Look nor Talk.
            return base.DoAction(Action);
        }
    }

    public class SceneObject2 : Scene
    {        
        /// <summary>
        /// Avatar X at or above 16 counts as inside the city.
        /// </summary>
        private const int CityX = 16;

        public SceneObject2() : base("The city of D'Uh")
        {
            // Must run before the final Objects.Add, which captures People.
            InitNPCs();

            // Add all objects in your scene here.   
            Objects.Add(Global.guild);
            Objects.Add(new Sign());
            Objects.Add(new Supermarket());
            Objects.Add(new Auth());
            Objects.Add(new Mayor());
            Objects.Add(new Sponsorship());
            Objects.Add(new Member());
            Objects.Add(new Card());
            Objects.Add(new Hero());

            // SavedExclGuy is read only here and in InitNPCs, so the object and its NPC are
            // skipped together and Look can always find his sprite by name.
            if (!Global.SavedExclGuy) Objects.Add(new ExclGuy());

            Objects.Add(Global.Henry);

            Objects.Add(new NPCs(new Word("Person", new string[] { "People", "Villager", "Guy", "Man" }), People));
        }

        private void InitNPCs()
        {
            People = new NPCCollection();

            if (!Global.SavedExclGuy) People.Add(new ExclamationNPC(new Word("ExclGuy"), new Vector2(44f, 10f)));

            // An empty rectangle with roam set to false means NPC.Update never picks a roaming
            // target, so Henry stays where he is placed.
            People.Add(new NPC(new Word("Henry"), Global.Content.Load<Texture2D>("Sprites\\guard"), new Vector2(17f, 14f), Rectangle.Empty, false));
        }

        internal static bool IsInCity()
        {
            return Global.Avatar.Position.X >= CityX;
        }

        public override void RebuildActorMap()
        {
            Global.ActorCollisionMap = new bool[Global.Columns, Global.Rows];

            foreach (NPC NPC in People)
            {
                NPC.AddToCollisionMap();
            }
        }

        public override void Update()
        {
            foreach (NPC NPC in People)
            {
                NPC.Update();                
            }

            
            // Handle Keyboard input
            HandleAvatarMovement();

            // Check for scene transition
            if (Global.Avatar.Position.X < 17f && !Global.HasAuth)
            {
                // The clamp runs before the X <= 1 exit check, so the west exit cannot be reached
                // without HasAuth. For example, stepping to X = 16 resets X to 17 and shows
                // Henry's TALK reply.
                Global.Avatar.Position = new Vector2(17f, Global.Avatar.Position.Y);
                MessageBox.DisplayMessage(TextParser.ParseCommand("TALK HENRY"));
            }

            if (Global.Avatar.Position.X <= 1f)
            {
                // The avatar lands at (77,14) in the next scene.
                Game.ChangeScene(Global.FindScene("D'Uh Outskirts"), true);
                Global.Avatar.Position = new Vector2(77f, 14f);

                // FinalSceneEnter makes the score point and the message happen on the first
                // crossing only.
                if (!Global.FinalSceneEnter)
                {
                    Global.Score++;
                    Global.FinalSceneEnter = true;
                    MessageBox.DisplayMessage("WOW! ADVENTURE AWAITS!\nThere's all sorts of awesome adventuresome stuff happening here. There's a bunch of menacing <SU>goblins</RV>, a humongous pile of <SU>treasure</RV>, a <SU>damsel</RV> in distress, a <SU>dragon</RV>, and, like, some sort of evil <SU>castle</RV> or something in the distance.");
                }
            }

            if (Global.Avatar.Position.X >= 78f)
            {
                Game.ChangeScene(Global.FindScene("Outside the gates of D'Uh"), true);
                // Lands at (2,15), which is right of scene 1's X <= 1 exit, so scene 1 does not
                // immediately send the avatar back.
                Global.Avatar.Position = new Vector2(2f, 15f);
            }


            // Door region X 57..59 and Y 19..20. The disorientation message is shown once, but the
            // scene change happens on every entry.
            if (Global.Avatar.Position.X >=57f && Global.Avatar.Position.X <= 59 && Global.Avatar.Position.Y >=19f && Global.Avatar.Position.Y <= 20f)
            {
                if (!Global.SupermarketMessage)
                {
                    MessageBox.DisplayMessage("You feel momentarily disoriented as you enter the supermarket.\nYour sense of direction seems to have been completely inverted. This seems to be compounded by the fact that time and space have evidently come to some sort of bilaterally beneficial arrangement here. This place really is much bigger on the inside than it looks from outside.");
                    Global.SupermarketMessage = true;
                }
                Game.ChangeScene(Global.FindScene("D'Uh Qwik-E-Stop Supermarket"), true);
                Global.Avatar.Position = new Vector2(40f, 20f);
            }

            // Door region X 37..39 and Y 8..9, with the same one-time message pattern. Each
            // earlier landing point lies outside this range, so a transition made earlier in the
            // same Update does not also trigger this one.
            if (Global.Avatar.Position.X >= 37f && Global.Avatar.Position.X <= 39 && Global.Avatar.Position.Y >= 8f && Global.Avatar.Position.Y <= 9f)
            {
                if (!Global.GuildMessage)
                {
                    MessageBox.DisplayMessage("Oh, wow. It's sort of how you always imagined Valhalla would be. The sounds of beer glasses clinking and boisterous voices emanate from the grand double doors beyond.\nThere's a <SU>secretary</RV> staring at you from the counter just ahead.");
                    Global.GuildMessage = true;
                }
                Game.ChangeScene(Global.FindScene("Adventurer's Guild™ Chapterhouse"), true);
                Global.Avatar.Position = new Vector2(40f, 22f);
            }
        }

        public override void Draw()
        {
            // NPCs are drawn first and the avatar last.
            foreach (NPC NPC in People)
            {
                NPC.Draw();
            }

            DrawAvatar();
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Look:
                    // Text depends on whether the avatar is at or east of CityX.
                    if (IsInCity())
                        return "The residential district of D'Uh, with its many homes and its legendary palm-lined avenue.\nA bright neon <SU>sign</RV> advertises the <SU>Adventurer's</RV> <SU>Guild</RV>.\nD'Uh's Qwik-E-Stop <SU>supermarket</RV> lies in the large structure to the south.";
                    else
                        return "The city of D'Uh looks imposing from here.\nBut not quite as imposing as the unknown region lying to the West.";
            }
            return base.DoAction(Action);
        }

        public override string GetSceneCollision()
        {
            return Global.BaseDirectory + "Content\\Levels\\Scene2c.tnd";
        }

        public override string GetSceneFile()
        {
            return Global.BaseDirectory + "Content\\Levels\\Scene2.tnd";
        }
    }
}
