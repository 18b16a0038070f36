using System.Linq;
using Adventure;
using LANTALORXnaAdventureBase;
using Microsoft.Xna.Framework.Input;
using MyFramework;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Adventure.Tests
{
    // Starts the program's own game once (its window, content and title screen) and drives its screens by their Update.
    public static class TestGame
    {
        /// <summary>
        /// One game serves every test. Its state is shared, so tests run one at a time and each
        /// begins with Start or NewGame.
        /// </summary>
        static AdventureGame Running;

        public static void Start()
        {
            if (Running == null)
            {
                Running = new AdventureGame();
                // One frame loads the content and shows the title screen.
                Running.RunOneFrame();
            }
        }

        public static void NewGame()
        {
            Start();
            Game.NewGame();
            Game.SwitchTo();
            CloseBox();
        }

        // One frame in which these keys are down and were up in the frame before.
        public static void Press(params Keys[] Keys)
        {
            // Both states are set directly, so the next Update sees these keys as fresh presses
            // whatever was down before.
            KeyboardHandler.oldState = new KeyboardState();
            KeyboardHandler.keyState = new KeyboardState(Keys);
        }

        public static void CloseBox()
        {
            // Escape is repeated until every page is gone. A final frame with no keys keeps that
            // Escape from reaching the next screen.
            while (MessageBox.Showing)
            {
                Press(Keys.Escape);
                MessageBox.Update();
            }
            Press();
            MessageBox.Update();
        }

        // The characters of a set of letters, in order, spaces left out.
        public static string Text(Letters Shown)
        {
            return string.Concat(Shown.Select(L => L.Character));
        }
    }
}
