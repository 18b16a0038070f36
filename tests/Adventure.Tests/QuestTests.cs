/*
 * Plays the whole quest from a new game by placing the hero at chosen spots, letting the scene
 * update fire its exits and triggers, and typing the needed commands. Each step asserts the flag
 * it should set, and the run ends in the outskirts with a score of 19.
 */
using Adventure;
using Microsoft.Xna.Framework;
using Xunit;

namespace Adventure.Tests
{
    public class QuestTests
    {
        static string Say(string Command)
        {
            return TextParser.ParseCommand(Command);
        }

        // Puts the hero somewhere and lets the scene take its turn, as a frame of the game would.
        static void WalkTo(float X, float Y)
        {
            // Any box left by the last command is closed first, before the hero is moved.
            TestGame.CloseBox();
            Global.Avatar.Position = new Vector2(X, Y);
            Global.CurrentScene.Update();
        }

        [Fact]
        public void TheQuestPlaysFromANewGameToTheOutskirts()
        {
            TestGame.NewGame();

            WalkTo(27, 20);
            // Guy1 is put at (5, 20), well away from the hero at (27, 20), before the theft is
            // tried.
            Global.SceneNPCs.getItem("Guy1").Position = new Vector2(5, 20);
            Say("LOOK AT THE WELL");
            Assert.Contains("scoop up the coins", Say("STEAL COINS"));
            Assert.True(Global.HasMoney);
            // A second theft is sent, but its reply is not checked.
            Say("STEAL COINS");

            // The first spot is on an exit of the current scene and the second is a spot in the
            // scene it leads to.
            WalkTo(1, 15);
            WalkTo(58, 19);
            Assert.Equal("D'Uh Qwik-E-Stop Supermarket", Global.CurrentScene.Name.Name);
            Say("BUY SPRAY");
            Say("BUY CHOPSTICKS");

            WalkTo(40, 23);
            WalkTo(45, 10);
            Assert.Contains("It's gone!", Say("USE SPRAY ON MAN"));
            Assert.Null(Global.SceneNPCs.getItem("ExclGuy"));

            WalkTo(78, 14);
            WalkTo(60, 5);
            Say("USE SCISSORS");
            Assert.True(Global.HasWool);
            Say("USE CHOPSTICKS");
            Assert.True(Global.HasJersey);

            WalkTo(1, 15);
            WalkTo(18, 14);
            Say("GIVE JERSEY TO HENRY");
            Assert.True(Global.HasCard);

            WalkTo(38, 8);
            Assert.Equal("Adventurer's Guild™ Chapterhouse", Global.CurrentScene.Name.Name);
            // The secretary stands just below the hero's target, so stepping to row 13 leaves the
            // hero at row 14 with the yes/no question asked.
            Global.SceneNPCs.getItem("Secretary").Position = new Vector2(40, 18);
            WalkTo(40, 13);
            Assert.Equal(14, Global.Avatar.Position.Y);
            Assert.True(Global.YesNo);
            Say("YES");
            Assert.True(Global.SanctumAccess);

            Global.SceneNPCs.getItem("Guildmaster").Position = new Vector2(70, 6);
            WalkTo(69, 6);
            Say("ASK GUILDMASTER ABOUT AUTHORISATION");
            Assert.True(Global.HasAuth);

            WalkTo(40, 23);
            WalkTo(10, 10);
            WalkTo(1, 10);
            Assert.Equal("D'Uh Outskirts", Global.CurrentScene.Name.Name);
            // Reaching the outskirts with authorisation ends with a score of 19.
            Assert.Equal(19, Global.Score);
        }
    }
}
