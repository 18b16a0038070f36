/*
 * Checks the hero's movement, the scene exits and roaming people by setting positions directly and
 * calling Move or Update. StepsFrom puts the hero at a point, makes one Move and returns how far
 * it went, so zero means the move was blocked. The tests replace the collision maps and the random
 * generator on the shared Global state.
 */
using System.IO;
using Adventure;
using Microsoft.Xna.Framework;
using Xunit;

namespace Adventure.Tests
{
    public class WorldTests
    {
        static float StepsFrom(float X, float Y, Vector2 Direction)
        {
            Global.Avatar.Position = new Vector2(X, Y);
            Global.Avatar.Move(Direction);
            return (Global.Avatar.Position - new Vector2(X, Y)).Length();
        }

        [Fact]
        public void WallsPeopleAndEdgesStopTheHero()
        {
            TestGame.NewGame();
            string FileName = Path.GetTempFileName();
            // A tiny hand-written collision map replaces the scene's; against it the step right
            // from (9, 5) is blocked, while the scene's own map, reloaded at the end, lets it
            // through.
            File.WriteAllText(FileName, "\u0018TUNDRA24\u0001\0\0\0\u0005\0\0\0\u000A#");
            Global.LoadCollisionMap(FileName);
            File.Delete(FileName);
            // With an empty actor map, only the bystander built at (20, 5) can block the step
            // right from (19, 5), so the constructor alone must mark its place.
            Global.ActorCollisionMap = new bool[80, 30];
            new NPC(new Word("Bystander"), null, new Vector2(20, 5), Rectangle.Empty, false);

            Assert.True(StepsFrom(30, 5, new Vector2(1, 0)) > 0);
            Assert.Equal(0, StepsFrom(9, 5, new Vector2(1, 0)));
            Assert.Equal(0, StepsFrom(19, 5, new Vector2(1, 0)));
            // Steps off the left edge, the bottom-right corner and the top edge of the 80 by 30
            // area go nowhere.
            Assert.Equal(0, StepsFrom(0, 5, new Vector2(-1, 0)));
            Assert.Equal(0, StepsFrom(79, 29, new Vector2(1, 1)));
            Assert.Equal(0, StepsFrom(10, 0, new Vector2(0, -1)));

            Global.LoadCollisionMap(Global.CurrentScene.GetSceneCollision());
            Assert.True(StepsFrom(9, 5, new Vector2(1, 0)) > 0);
        }

        [Fact]
        public void EachExitLeadsWhereItsSceneSays()
        {
            TestGame.NewGame();
            Global.HasAuth = true;
            // Each row names a scene, a point on one of its exits and the scene that point leads
            // to; HasAuth is set so the outskirts exit is not refused.
            var Exits = new (string From, Vector2 At, string To)[]
            {
                ("Outside the gates of D'Uh", new Vector2(1, 15), "The city of D'Uh"),
                ("The city of D'Uh", new Vector2(78, 14), "Outside the gates of D'Uh"),
                ("The city of D'Uh", new Vector2(58, 20), "D'Uh Qwik-E-Stop Supermarket"),
                ("D'Uh Qwik-E-Stop Supermarket", new Vector2(45, 24), "The city of D'Uh"),
                ("The city of D'Uh", new Vector2(37, 9), "Adventurer's Guild™ Chapterhouse"),
                ("Adventurer's Guild™ Chapterhouse", new Vector2(34, 23), "The city of D'Uh"),
                ("The city of D'Uh", new Vector2(1, 20), "D'Uh Outskirts"),
                ("D'Uh Outskirts", new Vector2(78, 14), "The city of D'Uh")
            };
            foreach (var Exit in Exits)
            {
                // Each row starts from its own scene, whichever scene the previous exit led to.
                Game.ChangeScene(Global.FindScene(Exit.From));
                Global.Avatar.Position = Exit.At;
                Global.CurrentScene.Update();
                Assert.Equal(Exit.To, Global.CurrentScene.Name.Name);
            }

            // Without authorisation, standing at (10, 15) in the city puts the hero back at x 17,
            // and a box mentions authorisation.
            Global.HasAuth = false;
            Global.Avatar.Position = new Vector2(10, 15);
            Global.CurrentScene.Update();
            Assert.Equal(17, Global.Avatar.Position.X);
            Assert.Contains("authorisation", TestGame.Text(MessageBox.PageGraphics));
            TestGame.CloseBox();

            // In the outskirts, standing at (40, 14) moves the hero to x 55 and opens a box, which
            // is then closed.
            Game.ChangeScene(Global.FindScene("D'Uh Outskirts"));
            Global.Avatar.Position = new Vector2(40, 14);
            Global.CurrentScene.Update();
            Assert.Equal(55, Global.Avatar.Position.X);
            TestGame.CloseBox();
        }

        [Fact]
        public void RoamingPeopleWanderInsideTheirBounds()
        {
            TestGame.NewGame();
            // A fixed seed gives the same walk on every run; over 5000 frames the walker must stay
            // inside its bounds, edges included, and must end up away from where it started.
            Global.Randomizer = new System.Random(7);
            // An empty actor map means no other actor can block the walker.
            Global.ActorCollisionMap = new bool[80, 30];
            Rectangle Bounds = new Rectangle(10, 10, 4, 2);
            NPC Walker = new NPC(new Word("Walker"), null, new Vector2(12, 11), Bounds, true);
            Vector2 Start = Walker.Position;
            for (int Frame = 0; Frame < 5000; Frame++)
            {
                Walker.Update();
                Assert.InRange(Walker.Position.X, Bounds.Left, Bounds.Right);
                Assert.InRange(Walker.Position.Y, Bounds.Top, Bounds.Bottom);
            }
            Assert.NotEqual(Start, Walker.Position);
        }
    }
}
