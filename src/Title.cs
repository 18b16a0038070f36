/*
 * Runs the title screen state. SwitchTo loads the title layout, animates it in, or transitions to
 * it from whatever is on screen, and sets GameState.Title. Update advances the graphics and reacts
 * to keys, and Draw renders them with an optional bloom pass.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using MyFramework;
#endregion

namespace Adventure
{
    public static class Title
    {
         public static void Update()
        {
            Global.CurrentGraphics.Update();

            if(KeyboardHandler.isKeyPressed(Keys.Space) || (KeyboardHandler.isKeyPressed(Keys.Enter)))
            {
                // Update keeps going after the switch, so Escape is still checked in the same
                // frame.
                Menu.SwitchTo();
            }

            if (KeyboardHandler.isKeyPressed(Keys.Escape))
            {
                Global.game.Exit();
            }
        }

        public static void SwitchTo()
         {
             Letters AdventureTitle = Letters.LoadScene(Global.BaseDirectory + "Content\\TitleScreen.tnd");
             // Null means nothing has been shown yet, so the title animates in by itself;
             // otherwise it is built as a transition from the current graphics.
             if (Global.CurrentGraphics == null)
             {
                 AdventureTitle.EnterFromRandom(45, 90);
                 Global.CurrentGraphics = AdventureTitle;
             }
             else
             {
                 AdventureTitle = Letters.TransitionScene(Global.CurrentGraphics, AdventureTitle, 20, 40);
                 Global.CurrentGraphics = AdventureTitle;
             }

             Global.State = GameState.Title;
         }

        public static void Draw()
        {
             Global.CurrentGraphics.Draw();
             if (Global.Bloom != null)
            {
                // Ending the batch flushes what has been drawn before the bloom pass, and Begin
                // reopens it so later drawing has an open batch.
                Global.Batch.End();
                Global.Bloom.Draw(null);
                Global.Batch.Begin();
            }
        }
    }
}
