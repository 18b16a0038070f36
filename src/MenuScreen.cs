/*
 * Runs the main menu state. SwitchTo loads the menu scene, brings it in from random positions or
 * transitions from the current scene, and sets the state to Menu. Update advances the scene and
 * message box, then reads menu keys. Draw layers the scene, the resume prompt when a game is
 * running, the bloom pass and the message box.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using MyFramework;

namespace Adventure
{
	public static class Menu
	{
		private static Letters ResumeMessage;

		static Menu()
		{
			string Message = "Press \0\u0002SUSPACEBAR\u0001 to resume your game";
			// Centres within 640 px at 8 px per character. Length counts every character of the
			// string, control characters included. YPos is row 28 at 16 px per row.
			float XPos = (640 - Message.Length * 8) / 2;
			float YPos = 28 * 16;
			ResumeMessage = new Letters();
			Letters.CreateFromText(ResumeMessage, new Vector2(XPos, YPos), Message, Color.White);

		}

		public static void Draw()
		{
			Global.CurrentGraphics.Draw();
			if (Game.GameRunning)
				ResumeMessage.Draw();
			if (Global.Bloom != null)
			{
				// The batch is flushed before bloom draws, so the message box drawn afterwards is
				// not bloomed.
				Global.Batch.End();
				Global.Bloom.Draw(null);
				Global.Batch.Begin();
			}
			MessageBox.Draw();
		}

		public static void SwitchTo()
		{
			Global.Bloom.Settings = BloomPostprocess.BloomSettings.PresetSettings[0];
			Letters NewScene = Letters.LoadScene(Global.BaseDirectory + "Content\\MenuScreen.tnd");
			if (Global.CurrentGraphics == null)
			{
				NewScene.EnterFromRandom(45, 90);
				Global.CurrentGraphics = NewScene;
			}
			else
			{
				// TransitionScene's result replaces the current graphics, and the menu scene is
				// used only as its target.
				NewScene = Letters.TransitionScene(Global.CurrentGraphics, NewScene, 20, 40);
				Global.CurrentGraphics = NewScene;
			}
			Global.State = GameState.Menu;
		}

		public static void Update()
		{
			Global.CurrentGraphics.Update();
			MessageBox.Update();
			// Keys are ignored while a box is showing, and also while WasShowing is true.
			if (!(MessageBox.Showing || MessageBox.WasShowing))
			{
				if (KeyboardHandler.isKeyPressed(Keys.N))
				{
					Game.NewGame();
					Intro.SwitchTo();
				}
				if (KeyboardHandler.isKeyPressed(Keys.L))
				{
					MessageBox.DisplayMessage("Sorry, you cannot load games in the unregistered version of Ultimate Quest.\nUpgrade to \0\u0002SUDELUXE\u0001 \0\u0002SUEDITION\u0001 today!");
				}
				if (KeyboardHandler.isKeyPressed(Keys.S))
				{
					MessageBox.DisplayMessage("Sorry, you cannot save games in the unregistered version of Ultimate Quest.\nUpgrade to \0\u0002SUDELUXE\u0001 \0\u0002SUEDITION\u0001 today!");
				}
				if (KeyboardHandler.isKeyPressed(Keys.E) || KeyboardHandler.isKeyPressed(Keys.Escape))
				{
					Global.game.Exit();
				}
				// Space does nothing unless a game is already running.
				if (KeyboardHandler.isKeyPressed(Keys.Space))
				{
					if (Game.GameRunning)
						Game.SwitchTo();
				}
			}
		}
	}
}
