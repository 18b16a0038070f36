/*
 * Drives the screens through their Update methods with faked key presses and checks the resulting
 * GameState: title to menu, menu to intro to game, the refused load and save, Escape to the menu
 * and back, and the command line's editing keys. The last test writes its own small scene file to
 * a temp path, reads it, reads it again while the file cannot be written, and then checks that a
 * file with only its opening string gives null.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using Adventure;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Adventure.Tests
{
    public class ScreenTests
    {
        [Fact]
        public void TitleGoesToTheMenu()
        {
            TestGame.Start();
            Title.SwitchTo();
            TestGame.Press(Keys.Space);
            Title.Update();
            Assert.Equal(GameState.Menu, Global.State);

            // A letter the new screen has no place for goes at the speed asked for too.
            Letters Shown = Letters.TransitionScene(new Letters(new[] { new Letter("A", Color.White, Vector2.Zero), new Letter("B", Color.White, Vector2.Zero) }), new Letters(new[] { new Letter("A", Color.White, Vector2.One) }), 20, 40);
            // The old set has two letters and the new set one, so one old letter has no match;
            // every speed still falls from 20 to 39, below the upper bound of 40.
            Assert.All(Shown, L => Assert.InRange(L.MoveAnimSpeed, 20, 39));
        }

        [Fact]
        public void NewGameShowsTheIntroThenTheFirstScene()
        {
            TestGame.Start();
            Menu.SwitchTo();
            // N starts a new game and shows the intro first.
            TestGame.Press(Keys.N);
            Menu.Update();
            Assert.Equal(GameState.Intro, Global.State);
            // Space on the intro loads the first scene and creates the hero.
            TestGame.Press(Keys.Space);
            Intro.Update();
            Assert.Equal(GameState.Game, Global.State);
            Assert.IsType<Scene1.SceneObject1>(Global.CurrentScene);
            Assert.NotNull(Global.Avatar);
        }

        [Fact]
        public void LoadAndSaveAreRefusedAndNothingChanges()
        {
            TestGame.NewGame();
            // A score set before the menu opens shows that neither refused key resets the game.
            Global.Score = 5;
            Menu.SwitchTo();
            // L and S each put up a box saying the version is unregistered; the text has no spaces
            // because TestGame.Text drops them.
            foreach (Keys Key in new[] { Keys.L, Keys.S })
            {
                TestGame.Press(Key);
                Menu.Update();
                Assert.True(MessageBox.Showing);
                Assert.Contains("unregisteredversion", TestGame.Text(MessageBox.PageGraphics));
                TestGame.CloseBox();
            }
            Assert.Equal(GameState.Menu, Global.State);
            Assert.Equal(5, Global.Score);
        }

        [Fact]
        public void EscapeOnAnEmptyLineOpensTheMenuAndSpaceResumes()
        {
            TestGame.NewGame();
            Scene Playing = Global.CurrentScene;
            // With nothing typed, Escape goes to the menu, and Space resumes the very same scene
            // object.
            TestGame.Press(Keys.Escape);
            Game.Update();
            Assert.Equal(GameState.Menu, Global.State);
            TestGame.Press(Keys.Space);
            Menu.Update();
            Assert.Equal(GameState.Game, Global.State);
            Assert.Same(Playing, Global.CurrentScene);
        }

        [Fact]
        public void CommandLineTypesDeletesRecallsAndSends()
        {
            TestGame.NewGame();
            // O is pressed, released for a frame and pressed again, so once X is deleted the line
            // reads LOOK.
            foreach (Keys Key in new[] { Keys.L, Keys.O, Keys.K, Keys.X, Keys.Back })
            {
                TestGame.Press(Key);
                Game.Update();
                if (Key == Keys.O)
                {
                    TestGame.Press();
                    Game.Update();
                    TestGame.Press(Key);
                    Game.Update();
                }
            }
            // Enter sends LOOK, whose answer mentions the river.
            TestGame.Press(Keys.Enter);
            Game.Update();
            string Answer = TestGame.Text(MessageBox.PageGraphics);
            Assert.Contains("river", Answer);
            TestGame.CloseBox();

            // F3 recalls the last command, and sending it again gives the same answer.
            TestGame.Press(Keys.F3);
            Game.Update();
            TestGame.Press(Keys.Enter);
            Game.Update();
            Assert.Equal(Answer, TestGame.Text(MessageBox.PageGraphics));
            TestGame.CloseBox();

            // With Q typed, Escape does not open the menu but empties the line, since the
            // following Enter brings up no box.
            TestGame.Press(Keys.Q);
            Game.Update();
            TestGame.Press(Keys.Escape);
            Game.Update();
            TestGame.Press(Keys.Enter);
            Game.Update();
            Assert.False(MessageBox.Showing);
            Assert.Equal(GameState.Game, Global.State);
        }

        [Fact]
        public void LoadScenePlacesLettersColoursAndCursorMovesAsTheFileSays()
        {
            // Builds a small scene file by hand; the asserts give what it must yield, A, B and two
            // block characters.
            string FileName = Path.GetTempFileName();
            using (BinaryWriter Writer = new BinaryWriter(File.Create(FileName)))
            {
                Writer.Write(("\u0018TUNDRA24").ToCharArray());
                Writer.Write(new byte[] { 1, 0, 0, 0 });
                Writer.Write(3);
                Writer.Write((byte)5);
                Writer.Write(new byte[] { 2, (byte)'A', 0, 10, 20, 30, (byte)'B', (byte)' ', 4, 219, 0, 1, 2, 3, 176 });
            }
            Letters Loaded = Letters.LoadScene(FileName);
            // Letters come out in file order.
            Assert.Equal(new[] { "A", "B", "\u2588", "\u2591" }, Loaded.Select(L => L.Character));
            // Expected positions are written as a column times 8 plus 4 and a row times 16 plus 8;
            // the first and last letters share row 3, at columns 5 and 9.
            Assert.Equal(new Vector2(5 * 8 + 4, 3 * 16 + 8), Loaded.First.Value.Position);
            Assert.Equal(new Vector2(9 * 8 + 4, 3 * 16 + 8), Loaded.Last.Value.Position);
            // The last letter has its own foreground colour and a background letter with a colour
            // of its own.
            Assert.Equal(new Color(10, 20, 30), Loaded.Last.Value.Colour);
            Assert.Equal(new Color(1, 2, 3), Loaded.Last.Value.BackGround.Colour);

            // A read-only file, for root too, as in a read-only install.
            File.SetUnixFileMode(FileName, UnixFileMode.UserRead);
            // chattr +i makes the file immutable, so even root cannot write it, and loading must
            // still give all four letters.
            Process.Start("chattr", new[] { "+i", FileName }).WaitForExit();
            try
            {
                Assert.Equal(4, Letters.LoadScene(FileName).Count);
            }
            finally
            {
                // Undone in finally so that the file can still be rewritten and deleted if the
                // load throws.
                Process.Start("chattr", new[] { "-i", FileName }).WaitForExit();
                File.SetUnixFileMode(FileName, UnixFileMode.UserRead | UnixFileMode.UserWrite);
            }

            // A file holding only this opening string gives null rather than an empty set.
            File.WriteAllText(FileName, "\u0018TUNDRA24");
            Assert.Null(Letters.LoadScene(FileName));
            File.Delete(FileName);
        }
    }
}
