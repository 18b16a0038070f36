/*
 * Runs the game loop. The constructor sizes the window to a grid of character cells. LoadContent
 * fills the shared Global fields and opens the title screen. Each frame, Update and Draw pass
 * control to whichever screen Global.State names. Key state is refreshed before any screen reads
 * it, and every screen draws inside the one sprite batch that Draw begins and ends.
 */
using Adventure;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MyFramework;

namespace LANTALORXnaAdventureBase
{
    public class AdventureGame : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager Graphics;

        public AdventureGame()
        {
            Graphics = new GraphicsDeviceManager(this);
            // With 80 by 30 cells of 8 by 16 pixels, the back buffer is 640 by 480 pixels.
            Graphics.PreferredBackBufferWidth = Global.Columns * (int)Global.CharSize.X;
            Graphics.PreferredBackBufferHeight = Global.Rows * (int)Global.CharSize.Y;
            Content.RootDirectory = "Content";
            Window.Title = "Ultimate Quest";
        }

        protected override void LoadContent()
        {
            // These fields are filled here, before any screen's Update or Draw reads Global.Batch
            // or Global.Font.
            Global.game = this;
            Global.Content = Content;
            Global.Batch = new SpriteBatch(GraphicsDevice);
            Global.Font = Content.Load<SpriteFont>("Font");
            Global.Bloom = new BloomPostprocess.BloomComponent();
            Title.SwitchTo();
        }

        protected override void Update(GameTime gameTime)
        {
            // This runs first so that every screen's Update sees this frame's key presses.
            KeyboardHandler.Update();
            switch (Global.State)
            {
                case GameState.Title:
                    Title.Update();
                    break;
                case GameState.Menu:
                    Menu.Update();
                    break;
                case GameState.Intro:
                    Intro.Update();
                    break;
                case GameState.Game:
                    Adventure.Game.Update();
                    break;
            }
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            // Screens draw between this Begin and End, so they must not call Begin on Global.Batch
            // again: SpriteBatch allows only one Begin before End.
            Global.Batch.Begin();
            switch (Global.State)
            {
                case GameState.Title:
                    Title.Draw();
                    break;
                case GameState.Menu:
                    Menu.Draw();
                    break;
                case GameState.Intro:
                    Intro.Draw();
                    break;
                case GameState.Game:
                    Adventure.Game.Draw();
                    break;
            }
            Global.Batch.End();
            base.Draw(gameTime);
        }
    }
}
