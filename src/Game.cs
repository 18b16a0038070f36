/*
 * Runs the in-game screen. It swaps scenes by pointing the shared Global state at a new Scene,
 * resets that state for a new game, and each frame updates graphics, UI and the current scene
 * before turning keystrokes into a command line. The line always keeps the two-character prompt ">
 * " at its start, and is redrawn as a fresh Letters object on every change through the Text
 * property. On Enter, the text after the prompt goes to TextParser.ParseCommand, and any non-null
 * reply is shown in a MessageBox.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using MyFramework;
using Microsoft.Xna.Framework.Input;

namespace Adventure
{
    public static class Game
    {
        static string PrevCommand;
        /// <summary>
        /// Backspace auto-repeat, counted in Update calls. A held key deletes once at once, then
        /// again 25 calls later, then once every 5 calls (Repeat 4 plus the call that resets it)
        /// for as long as it is held.
        /// </summary>
        const int RepeatDelay = 25, Repeat = 4;
        /// <summary>
        /// A BackSpaceRepeatDelay of -1 marks that Backspace was up on the previous call, so the
        /// next press deletes straight away.
        /// </summary>
        static int BackSpaceRepeatDelay, BackSpaceRepeat;
        static Vector2 TextPosition;
        static Letters TextGraphics;
        static string _text;
        public static bool GameRunning;

        #region Text setup
        /// <summary>
        /// Every assignment, including each += of a single character, rebuilds TextGraphics from
        /// scratch at TextPosition, so the drawn line always matches _text.
        /// </summary>
        static string Text
        {
            set
            {
                _text = value;
                TextGraphics = new Letters();
                if (!(_text.Equals("") || _text == null))
                    Letters.CreateFromText(TextGraphics, TextPosition, _text, Color.White);
            }
            get
            {
                return _text;
            }
        }
        #endregion 

        static Game()
        {
            // TextPosition must be set before Text is assigned, because the setter lays the
            // letters out from it.
            TextPosition = new Vector2(8, 464);
            Text = "> ";
        }

        /// <summary>
        /// The order matters: the collision map and the actor map are rebuilt for the new scene
        /// before its NPCs are published and its name shown. With Animate, SwitchTo also loads the
        /// scene graphics and transitions to them.
        /// </summary>
        public static void ChangeScene(Scene ToScene, bool Animate)
        {
            Global.CurrentScene = ToScene;
            Global.LoadCollisionMap(Global.CurrentScene.GetSceneCollision());
            Global.CurrentScene.RebuildActorMap();
            Global.SceneNPCs = ToScene.People;
            UI.ChangeMessage(ToScene.Name.Name);
            if (Animate)
                Game.SwitchTo();
        }

        public static void ChangeScene(Scene ToScene)
        {
            ChangeScene(ToScene, false);
        }

        public static void NewGame()
        {
            // Resets every progress flag, the score and the inventory, and builds all five scenes
            // fresh so that no scene object keeps state from an earlier game. It then enters the
            // first scene without animation.
            Global.Avatar = new Hero(new Vector2(74, 16));
            Scene FirstScene = new Scene1.SceneObject1();
            Global.HasMoney = false;
            Global.RightScreenMessage = false;
            Global.SupermarketMessage = false;
            Global.HasMoney = false;
            Global.BoughtChopsticks = false;
            Global.BoughtSpray = false;
            Global.SavedExclGuy = false;
            Global.HasWool = false;
            Global.HasJersey = false;
            Global.HasCard = false;
            Global.HasAuth = false;
            Global.GuildMessage = false;
            Global.YesNo = false;
            Global.SanctumAccess = false;
            Global.Score = 0;
            Global.FinalSceneEnter = false;
            Global.BonusScore = false;
            Global.Inventory.Clear();
            Global.Scenes.Clear();
            Global.Scenes.Add(FirstScene);
            Global.Scenes.Add(new Scene2.SceneObject2());
            Global.Scenes.Add(new Scene3.SceneObject3());
            Global.Scenes.Add(new Scene4.SceneObject4());
            Global.Scenes.Add(new Scene5.SceneObject5());
            Global.CurrentScene = null;
            PrevCommand = "";
            Game.ChangeScene(FirstScene);
            GameRunning = true;
        }

        public static void SwitchTo()
        {
            // With no graphics yet on screen, the new scene's letters enter from random places.
            // Otherwise the old graphics transition into the new ones, and the result becomes
            // CurrentGraphics.
            Letters NewGraphics = Letters.LoadScene(Global.CurrentScene.GetSceneFile());
            if (Global.CurrentGraphics == null)
            {
                NewGraphics.EnterFromRandom(45, 90);
                Global.CurrentGraphics = NewGraphics;
            }
            else
            {
                NewGraphics = Letters.TransitionScene(Global.CurrentGraphics, NewGraphics, 20, 40);
                Global.CurrentGraphics = NewGraphics;
            }
            Global.State = GameState.Game;
            // Bloom preset 5 is used only while the current scene is a SceneObject3; every other
            // scene gets preset 0.
            if (Global.CurrentScene is Scene3.SceneObject3)
                Global.Bloom.Settings = BloomPostprocess.BloomSettings.PresetSettings[5];
            else
                Global.Bloom.Settings = BloomPostprocess.BloomSettings.PresetSettings[0];
        }

        public static void Update()
        {
            Global.CurrentGraphics.Update();
            TextGraphics.Update();
            UI.Update();

            // While a message box is showing, or was showing, neither the scene nor the command
            // line reacts to input.
            if (!MessageBox.Showing && !MessageBox.WasShowing)
            {
                Global.CurrentScene.Update();
                // Keys.A to Keys.Z share their numeric values with the ASCII capitals, so the cast
                // appends an uppercase letter. Several letters pressed in the same frame are
                // appended in alphabetical order.
                for (int VirtKey = (int)Keys.A; VirtKey <= (int)Keys.Z; VirtKey++)
                    if (KeyboardHandler.isKeyPressed((Keys)VirtKey))
                        Text += (char)VirtKey;
                if (KeyboardHandler.isKeyPressed(Keys.Space))
                    Text += " ";
                if (KeyboardHandler.isKeyPressed(Keys.OemQuotes))
                    Text += "'";
                // Escape first clears a typed line; only a bare prompt switches to the menu.
                if (KeyboardHandler.isKeyPressed(Keys.Escape))
                    if (Text.Equals("> "))
                        Menu.SwitchTo();
                    else Text = "> ";
                // F3 replaces whatever has been typed with the last submitted command.
                if (KeyboardHandler.isKeyPressed(Keys.F3) && PrevCommand != "")
                    Text = "> " + PrevCommand;
                // Backspace never removes the prompt, because it only deletes while the line is
                // longer than "> ".
                if (KeyboardHandler.isKeyDown(Keys.Back))
                {
                    if (BackSpaceRepeatDelay == -1)
                    {
                        if (!Text.Equals("> "))
                            Text = Text.Substring(0, Text.Length - 1);
                        BackSpaceRepeatDelay = RepeatDelay;
                    }
                    if (BackSpaceRepeatDelay == 0)
                    {
                        if (BackSpaceRepeat == 0)
                        {
                            if (!Text.Equals("> "))
                                Text = Text.Substring(0, Text.Length - 1);
                            BackSpaceRepeat = Repeat;
                        }
                        else
                            BackSpaceRepeat--;
                    }
                    else
                    {
                        BackSpaceRepeatDelay--;
                    }
                }
                else
                {
                    BackSpaceRepeat = 0;
                    BackSpaceRepeatDelay = -1;
                }
                // Enter on a bare prompt does nothing. Otherwise the text after the prompt is kept
                // for F3, parsed, and the line is reset. For example, "> LOOK DESK" stores and
                // parses "LOOK DESK".
                if (KeyboardHandler.isKeyPressed(Keys.Enter))
                {
                    if (!Text.Equals("> "))
                    {
                        PrevCommand = Text.Substring(2, Text.Length - 2);
                        string ParseResponse = TextParser.ParseCommand(PrevCommand);
                        if (ParseResponse != null)
                            MessageBox.DisplayMessage(ParseResponse);
                        Text = "> ";
                    }
                }
            }
        }

        /// <summary>
        /// The batch is ended and restarted around the bloom pass, which runs after the scene
        /// graphics, UI and command line have been batched. Scene sprites and the message box are
        /// drawn after that pass.
        /// </summary>
        public static void Draw()
        {
            Global.CurrentGraphics.Draw();
            UI.Draw();
            TextGraphics.Draw();
            if (Global.Bloom != null)
            {
                Global.Batch.End();
                Global.Bloom.Draw(null);
                Global.Batch.Begin();
            }

            Global.CurrentScene.Draw();

            MessageBox.Draw();

        }
    }
}
