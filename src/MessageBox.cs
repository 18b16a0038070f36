/*
 * Builds pages of wrapped lines from a message or from the inventory list. It turns the current
 * page into Letters and draws them in a bordered box centred vertically on the screen.
 * DisplayMessage and DisplayInventory fill Pages and call Open. Update, run once a frame, then
 * steps through the pages or moves the inventory selection, and closes the box at the end.
 * Selected also sets the mode: it is -1 for a message, and otherwise it is the index of the
 * highlighted inventory item.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using MyFramework;

namespace Adventure
{
    // A box over the screen that shows a message page by page ('\n' starts a page, '\r' a line),
    // or the inventory. While it shows, the screens below it stand still.
    public static class MessageBox
    {
        /// <summary>
        /// The text starts at column 5 and is 70 columns wide. With 24 lines per page, a page plus
        /// its border rows fits within the 30 screen rows.
        /// </summary>
        const int Left = 5, Width = 70, MaxLines = 24;
        /// <summary>
        /// A colour run opens with a four-character marker that starts with '\0', and it closes at
        /// Plain; Wrap and VisibleLength both depend on that marker length.
        /// </summary>
        const string Highlight = "\0\u0002SU", Plain = "\u0001";

        static List<List<string>> Pages = new List<List<string>>();
        static int Page;
        static int Selected = -1;
        internal static Letters PageGraphics = new Letters();
        static Rectangle Box;
        static Texture2D Pixel;

        public static bool Showing, WasShowing;

        public static void DisplayMessage(string Message)
        {
            // Tags are replaced before wrapping, so Wrap measures widths with the invisible marker
            // characters already in place.
            Message = Message.Replace("<SU>", Highlight).Replace("<RV>", "\0\u0002RV").Replace("</RV>", Plain);
            Pages.Clear();
            // Blank pages are skipped. If no page remains, Open is not called.
            foreach (string PageText in Message.Split('\n'))
                if (PageText.Trim().Length > 0)
                    AddPages(Wrap(PageText));
            if (Pages.Count > 0)
            {
                Selected = -1;
                Open();
            }
        }

        public static void DisplayInventory()
        {
            // Selected 0 turns on inventory mode with the first item highlighted. ShowInventory
            // reads Global.Inventory[Selected], so the inventory must not be empty; ParseCommand
            // checks this before calling.
            Selected = 0;
            ShowInventory();
            Open();
        }

        static void Open()
        {
            Page = 0;
            ShowPage();
            Showing = true;
        }

        static void ShowInventory()
        {
            // The list gets one line per item, with the selected item marked. A blank line and the
            // selected item's wrapped description follow. AddPages splits a list longer than 24
            // lines.
            List<string> Lines = new List<string> { "You are carrying:", "" };
            for (int i = 0; i < Global.Inventory.Count; i++)
                Lines.Add(i == Selected ? Highlight + "> " + Global.Inventory[i].Name.Name + Plain : "  " + Global.Inventory[i].Name.Name);
            Lines.Add("");
            Lines.AddRange(Wrap(Global.Inventory[Selected].InventoryDescription));
            Pages.Clear();
            AddPages(Lines);
        }

        static void AddPages(List<string> Lines)
        {
            // Cuts the lines into pages of MaxLines each: 50 lines give pages of 24, 24 and 2.
            for (int i = 0; i < Lines.Count; i += MaxLines)
                Pages.Add(Lines.GetRange(i, System.Math.Min(MaxLines, Lines.Count - i)));
        }

        // Breaks a page into lines of at most Width visible characters; a colour that is open at a break goes on.
        static List<string> Wrap(string Text)
        {
            List<string> Lines = new List<string>();
            foreach (string Paragraph in Text.Split('\r'))
            {
                string Line = "", Colour = "";
                int Length = 0;
                bool Start = true;
                foreach (string Word in Paragraph.Split(' '))
                {
                    int WordLength = VisibleLength(Word);
                    // A word goes to a new line only when the current line already holds a word,
                    // so a single word longer than Width stays alone on an over-long line.
                    if (!Start && Length + 1 + WordLength > Width)
                    {
                        Lines.Add(Line);
                        // The new line starts with the colour that is still open, so highlighting
                        // carries across the break. Length stays 0 because the marker is
                        // invisible.
                        Line = Colour;
                        Length = 0;
                        Start = true;
                    }
                    Line += (Start ? "" : " ") + Word;
                    Length += (Start ? 0 : 1) + WordLength;
                    Start = false;
                    // Whichever comes later in the word, the last marker start or the last Plain,
                    // decides whether a colour is still open after it. Substring then copies the
                    // four-character marker.
                    int Opened = Word.LastIndexOf('\0'), Closed = Word.LastIndexOf(Plain[0]);
                    if (Opened > Closed)
                        Colour = Word.Substring(Opened, 4);
                    else if (Closed > Opened)
                        Colour = "";
                }
                Lines.Add(Line);
            }
            return Lines;
        }

        /// <summary>
        /// Counts only the characters that are drawn. A '\0' skips itself and the three marker
        /// characters after it, and Plain is not counted, so Highlight + "card" + Plain counts 4.
        /// </summary>
        static int VisibleLength(string Text)
        {
            int Length = 0;
            for (int i = 0; i < Text.Length; i++)
            {
                if (Text[i] == '\0')
                    i += 3;
                else if (Text[i] != Plain[0])
                    Length++;
            }
            return Length;
        }

        static void ShowPage()
        {
            List<string> Lines = Pages[Page];
            // Centres the page vertically: 10 lines on 30 rows give Top 10.
            int Top = (Global.Rows - Lines.Count) / 2;
            PageGraphics = new Letters();
            for (int i = 0; i < Lines.Count; i++)
                Letters.CreateFromText(PageGraphics, new Vector2(Left, Top + i) * Global.CharSize, Lines[i], Color.White);
            // The box reaches one cell beyond the text on every side, so it is Width + 2 columns
            // by the line count + 2 rows, converted to pixels.
            Box = new Rectangle((new Vector2(Left - 1, Top - 1) * Global.CharSize).ToPoint(), (new Vector2(Width + 2, Lines.Count + 2) * Global.CharSize).ToPoint());
        }

        static void Close()
        {
            Showing = false;
            WasShowing = true;
            Selected = -1;
        }

        public static void Update()
        {
            // This is cleared at the start of each Update, so WasShowing is true from Close only
            // until the next Update, which lets code running later in the same frame see that the
            // box has just closed.
            WasShowing = false;
            if (!Showing)
                return;
            if (Selected >= 0)
            {
                // In inventory mode, Up and Down move within the list and Enter or Escape closes
                // the box. The page is rebuilt only when the selection has changed.
                int WasSelected = Selected;
                if (KeyboardHandler.isKeyPressed(Keys.Up) && Selected > 0)
                    Selected--;
                if (KeyboardHandler.isKeyPressed(Keys.Down) && Selected < Global.Inventory.Count - 1)
                    Selected++;
                if (KeyboardHandler.isKeyPressed(Keys.Enter) || KeyboardHandler.isKeyPressed(Keys.Escape))
                    Close();
                else if (Selected != WasSelected)
                {
                    ShowInventory();
                    ShowPage();
                }
            }
            else if (KeyboardHandler.isKeyPressed(Keys.Enter) || KeyboardHandler.isKeyPressed(Keys.Space) || KeyboardHandler.isKeyPressed(Keys.Escape))
            {
                // In message mode, each press moves on one page, and the box closes after the last
                // page.
                Page++;
                if (Page < Pages.Count)
                    ShowPage();
                else
                    Close();
            }
        }

        public static void Draw()
        {
            if (!Showing)
                return;
            // A 1x1 white texture is created on the first draw and stretched over rectangles. A
            // black rectangle inset by 2 pixels inside the white one leaves a 2-pixel border.
            if (Pixel == null)
            {
                Pixel = new Texture2D(Global.Batch.GraphicsDevice, 1, 1);
                Pixel.SetData(new[] { Color.White });
            }
            Global.Batch.Draw(Pixel, Box, Color.White);
            Global.Batch.Draw(Pixel, new Rectangle(Box.X + 2, Box.Y + 2, Box.Width - 4, Box.Height - 4), Color.Black);
            PageGraphics.Draw();
        }
    }
}
