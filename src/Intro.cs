/*
 * Runs the intro screen: SwitchTo loads the intro picture, morphs the current letters into it and
 * sets the state, and Update plays that morph until Space or Enter starts the game.
 */
using Microsoft.Xna.Framework.Input;
using MyFramework;

namespace Adventure
{
    public static class Intro
    {
        public static void Update()
        {
            Global.CurrentGraphics.Update();

            // The check runs on every frame, so either key ends the intro even while the morph is
            // still playing.
            if (KeyboardHandler.isKeyPressed(Keys.Space) || KeyboardHandler.isKeyPressed(Keys.Enter))
            {
                Game.SwitchTo();
            }
        }

        public static void SwitchTo()
        {
            Letters IntroScreen = Letters.LoadScene(Global.BaseDirectory + "Content\\Intro.tnd");
            Global.CurrentGraphics = Letters.TransitionScene(Global.CurrentGraphics, IntroScreen, 20, 40);
            Global.State = GameState.Intro;
        }

        public static void Draw()
        {
            Title.Draw();
        }
    }
}
