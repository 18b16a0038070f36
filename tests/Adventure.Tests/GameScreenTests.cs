/*
 * Checks the game screen through its real code: commands go straight to TextParser.ParseCommand,
 * and answers are read from its return value or from the letters of the message box. Keys are
 * faked with TestGame.Press before an Update is called. Most tests begin with TestGame.NewGame,
 * and all tests share one running game, which is why parallel runs are turned off for the
 * assembly.
 */
using Adventure;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Adventure.Tests
{
    public class GameScreenTests
    {
        /// <summary>
        /// Gives the parser's reply text; the inventory test shows it can be null when the answer
        /// goes into the message box instead.
        /// </summary>
        static string Say(string Command)
        {
            return TextParser.ParseCommand(Command);
        }

        [Fact]
        public void ParserAnswersWithTheNamedObject()
        {
            TestGame.NewGame();
            // The reply still holds its colour tags, because ParseCommand returns raw text before
            // any box renders it.
            Assert.StartsWith("The <RV>river</RV> appears preternaturally still.", Say("LOOK AT THE RIVER"));
            Assert.Equal("Too many stones to carry away all at once.", Say("GRAB CROSSING"));
            Assert.Contains("suspiciously still", Say("LOOK"));
            // Lower-case input is accepted, and ME names the hero.
            Assert.Equal("You're so hot right now.", Say("look me"));
            // An unknown verb comes back quoted inside the reply.
            Assert.Contains("\"frobnicate\"", Say("FROBNICATE THE RIVER"));
            Assert.Contains("unicorn", Say("LOOK UNICORN"));
        }

        [Fact]
        public void AskAboutIsAnsweredByTheNearestPerson()
        {
            TestGame.NewGame();
            // The guard is put two cells from the hero so the question is in range; the hero is
            // then moved to (60, 25) to get the distance refusal.
            Global.SceneNPCs.getItem("East Gate Guard").Position = new Vector2(34, 12);
            Global.Avatar.Position = new Vector2(36, 12);
            Assert.Contains("pig market", Say("ASK THE GUARD ABOUT THE CITY"));
            Global.Avatar.Position = new Vector2(60, 25);
            Assert.Equal("You're too far away to ask about that.", Say("ASK GUARD ABOUT CITY"));
        }

        [Fact]
        public void UseAndGiveNameWhatComesBeforeOnOrTo()
        {
            TestGame.NewGame();
            Global.Inventory.Add(new Scene3.Jersey());
            // In the opening scene the no-one-around reply comes back even though the jersey is
            // carried.
            Assert.Equal("There's no-one around who you should give that to.", Say("GIVE JERSEY TO GUARD"));
            Game.ChangeScene(Global.FindScene("D'Uh Qwik-E-Stop Supermarket"));
            // USE with ON and an unknown target is refused as a whole, while a known target such
            // as DAN gets a reply naming the missing item in lower case.
            Assert.Equal("Umm... Can't do that, sorry. Try being more specific.", Say("USE RAINDROPS ON ROSES"));
            Assert.Contains("can't see any raindrops on dan", Say("USE RAINDROPS ON DAN"));
        }

        [Fact]
        public void MessageBoxTurnsPagesShowsMarkupAndHoldsTheClosingKey()
        {
            TestGame.NewGame();
            // The letters between the opening SU tag and the closing RV tag take the colour
            // asserted below, and each newline starts a new page.
            MessageBox.DisplayMessage("First <SU>well</RV> page\nSecond page\n");
            Letter Well = null;
            foreach (Letter Shown in MessageBox.PageGraphics)
                if (Shown.Character == "w")
                    Well = Shown;
            Assert.Equal(new Color(2, 83, 85), Well.Colour);
            Assert.Equal("Firstwellpage", TestGame.Text(MessageBox.PageGraphics));
            // Letters after the closing tag go back to white.
            Assert.Equal(Color.White, MessageBox.PageGraphics.Last.Value.Colour);

            // Enter turns to the next page through UI.Update.
            TestGame.Press(Keys.Enter);
            UI.Update();
            Assert.Equal("Secondpage", TestGame.Text(MessageBox.PageGraphics));
            // A frame with no keys down leaves the last page up rather than closing it.
            TestGame.Press();
            Game.Update();
            Assert.True(MessageBox.Showing);

            // Escape closes the box, WasShowing stays true for that frame, and the state staying
            // Game shows the key was not also taken as the menu key.
            TestGame.Press(Keys.Escape);
            Game.Update();
            Assert.False(MessageBox.Showing);
            Assert.True(MessageBox.WasShowing);
            Assert.Equal(GameState.Game, Global.State);
        }

        [Fact]
        public void LongPagesWrapAndKeepTheirColour()
        {
            TestGame.Start();
            // Thirty words are far too long for one line, so the page has to wrap while still
            // inside the coloured span.
            MessageBox.DisplayMessage("<SU>" + string.Join(" ", System.Linq.Enumerable.Repeat("word", 30)) + "</RV> end");
            Letter Below = null;
            // Picks the first letter lower than the page's first letter, which is the start of the
            // second line.
            foreach (Letter Shown in MessageBox.PageGraphics)
                if (Shown.Position.Y > MessageBox.PageGraphics.First.Value.Position.Y && Below == null)
                    Below = Shown;
            // The wrapped line starts at the same X as the first line and keeps the span's colour.
            Assert.Equal(MessageBox.PageGraphics.First.Value.Position.X, Below.Position.X);
            Assert.Equal(new Color(2, 83, 85), Below.Colour);
            Assert.Equal(Color.White, MessageBox.PageGraphics.Last.Value.Colour);
            // Closed so that later tests on the shared game do not begin with the box open.
            TestGame.CloseBox();
        }

        [Fact]
        public void InventoryListsHighlightsAndDescribesWhatIsCarried()
        {
            TestGame.NewGame();
            // An empty inventory answers in text, but once anything is carried the reply is null
            // and a list opens in the message box.
            Assert.Equal("You aren't carrying anything.", Say("INVENTORY"));
            Global.Inventory.Add(new Scene1.Money());
            Global.Inventory.Add(new Scene2.Wool());
            Assert.Null(Say("INVENTORY"));
            Assert.True(MessageBox.Showing);
            // The > marks the selected item, and that item's description is shown with it.
            Assert.Contains(">Money", TestGame.Text(MessageBox.PageGraphics));
            Assert.Contains("stolefromD'Uh", TestGame.Text(MessageBox.PageGraphics));

            Vector2 Standing = Global.Avatar.Position;
            // Down moves the selection to the next item, and the unchanged hero position shows the
            // key went to the list rather than to walking.
            TestGame.Press(Keys.Down);
            Game.Update();
            Assert.Contains(">Wool", TestGame.Text(MessageBox.PageGraphics));
            Assert.Contains("ovinetreasure", TestGame.Text(MessageBox.PageGraphics));
            Assert.Equal(Standing, Global.Avatar.Position);

            TestGame.Press(Keys.Enter);
            UI.Update();
            Assert.False(MessageBox.Showing);
        }

        [Fact]
        public void SecretaryLetsInOnlyAMemberWithTheCard()
        {
            TestGame.NewGame();
            // Without the card both answers are refused, and each one clears the pending yes/no
            // question.
            foreach (string Answer in new[] { "NO", "YES" })
            {
                Global.YesNo = true;
                Say(Answer);
                Assert.False(Global.SanctumAccess);
                Assert.False(Global.YesNo);
            }
            // Only with the card and a pending question does YES grant access.
            Global.HasCard = true;
            Global.YesNo = true;
            Say("YES");
            Assert.True(Global.SanctumAccess);
        }
    }
}
