/*
 * The outskirts scene. It holds scenery objects for the parser and two NPCs, and confines the
 * avatar to a strip on the east side of the map. Each Update moves the NPCs and the avatar. It
 * then either switches to the city once X reaches 78, or pushes the avatar back to BoundsX with a
 * message when X drops below it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using MyFramework;

namespace Adventure.Scene5
{
    class SceneObject5 : Scene
    {
        /// <summary>
        /// Left limit: an avatar X below 55 is clamped back to 55.
        /// </summary>
        const int BoundsX = 55;

        public SceneObject5(): base("D'Uh Outskirts")
        {
            Objects.Add(new Goblins());
            Objects.Add(new Treasure());
            Objects.Add(new Damsel());
            Objects.Add(new Dragon());
            Objects.Add(new Castle());

            InitNPCS();
        }

        private void InitNPCS()
        {
            People = new NPCCollection();
            // People is only filled here; unlike the Guild scene, no NPCs group object is built
            // from it.
            People.Add(new DragonAndDamsel());
            People.Add(new GoblinsNPC());
        }

        public override void RebuildActorMap()
        {
            Global.ActorCollisionMap = new bool[Global.Columns, Global.Rows];
            foreach (NPC Person in People)
                Person.AddToCollisionMap();
        }

        public override void Update()
        {
            foreach (NPC Person in this.People)
                Person.Update();
            HandleAvatarMovement();

            // At X 78 or more the scene switches to the city with animation and places the avatar
            // at (2, 14). Because of the else, only one of the two edge checks can act per frame.
            if (Global.Avatar.Position.X >= 78)
            {
                Game.ChangeScene(Global.FindScene("The city of D'Uh"), true);
                Global.Avatar.Position = new Vector2(2, 14);
            }
            else if (Global.Avatar.Position.X < BoundsX)
            {
                // The clamp comes before the message, and the message is shown again each time the
                // avatar gets past the limit.
                Global.Avatar.Position = new Vector2(BoundsX, Global.Avatar.Position.Y);
                    MessageBox.DisplayMessage("Uh uh uh. This is the demo version. All of that stuff it out of your reach. Prehensile fingers are nice and everything, but they can't stretch beyond this.\nUpgrade to \0\x02SUDELUXE\x01 \0\x02SUEDITION\x01 today!\nOr, alternatively, go back to Mort and see if you can coerce him into giving you the full version. Who knows, it may work.");
            }
        }

        public override void Draw()
        {
            foreach (NPC Person in this.People)
                Person.Draw();
            DrawAvatar();
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Look:
                    return "There's all sorts of awesome adventuresome stuff happening here. There's a bunch of menacing \0\x02SUgoblins\x01, a humongous pile of \0\x02SUtreasure\x01, a \0\x02SUdamsel\x01 in distress, a \0\x02SUdragon\x01, and, like, some sort of evil \0\x02SUcastle\x01 or something in the distance.";
                default:
                    return base.DoAction(Action);
            }
        }

        public override string GetSceneCollision()
        {
            return Global.BaseDirectory + "Content\\Levels\\Scene5c.tnd";
        }

        public override string GetSceneFile()
        {
            return Global.BaseDirectory + "Content\\Levels\\Scene5.tnd";
        }
    }
}
