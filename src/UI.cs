/*
 * Keeps the status line on the top row as Letters: the scene name at column 1 and the score
 * right-aligned in yellow. The line is rebuilt when either one changes. Update also drives
 * MessageBox, so the box reacts to keys only while UI.Update is being called.
 */
using Microsoft.Xna.Framework;

namespace Adventure
{
    // The status line at the top of the game screen: the scene's name and the score.
    public static class UI
    {
        static string SceneName = "";
        static int ShownScore;
        internal static Letters StatusLine = new Letters();

        public static void ChangeMessage(string Message)
        {
            SceneName = Message;
            ShowStatus();
        }

        static void ShowStatus()
        {
            ShownScore = Global.Score;
            string Score = "Score: " + ShownScore;
            StatusLine = new Letters();
            Letters.CreateFromText(StatusLine, new Vector2(1, 0) * Global.CharSize, SceneName, Color.White);
            // The score ends one column short of the right edge: "Score: 40" has 9 characters and
            // starts at column 80 - 1 - 9 = 70.
            Letters.CreateFromText(StatusLine, new Vector2(Global.Columns - 1 - Score.Length, 0) * Global.CharSize, Score, Color.Yellow);
        }

        public static void Update()
        {
            // Comparing with the last shown score means the line is rebuilt only when the score
            // has changed.
            if (Global.Score != ShownScore)
                ShowStatus();
            MessageBox.Update();
        }

        public static void Draw()
        {
            StatusLine.Draw();
        }
    }
}
