/*
 * Keeps a scene of character glyphs as a linked list of Letter objects and animates them as a
 * group. Scenes come from a binary level file (LoadScene) or from a string (CreateFromText), and
 * both place letters on a character grid with foreground and background colours. The group methods
 * start move, colour, alpha or character animations on each letter with a random duration between
 * the given bounds. Update advances those animations on each call and drops letters flagged Kill.
 * TransitionScene and Morph build a new list whose letters animate from an old scene's look to a
 * new scene's, reusing or copying old letters so the picture seems to rearrange itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Adventure
{
    /// <summary>
    /// A scene is the list itself, so the usual LinkedList methods (AddLast, Remove, Count) work on
    /// it directly alongside the animation helpers.
    /// </summary>
    public class Letters : LinkedList<Letter>
    {
        public Letters() { }
        public Letters(IEnumerable<Letter> collection) : base(collection) { }

        /// <summary>
        /// Walks the nodes by hand rather than with foreach, because killed letters are removed
        /// during the walk and a foreach enumerator would throw once the list changes. A killed
        /// letter is removed without being updated. For example, with [A(killed), B], the cursor
        /// moves to B and A is removed; then B is updated and, having no Next, ends the loop.
        /// </summary>
        public void Update()
        {
            bool LastItemCheck = false;

            if (Count > 0)
            {
                // The Count check above keeps First from being null here, since the do-loop runs
                // at least once.
                LinkedListNode<Letter> CurLetter = First;

                do
                {
                    if (CurLetter.Value.Kill)
                    {
                        // Advance before removing so the cursor never points at a node that has
                        // left the list.
                        if (CurLetter.Next != null)
                        {
                            CurLetter = CurLetter.Next;
                            Remove(CurLetter.Previous);
                        }
                        else
                        {
                            // A killed tail node has no successor to move to, so removing it also
                            // ends the walk.
                            Remove(CurLetter);
                            LastItemCheck = true;
                        }
                    }
                    else
                    {
                        CurLetter.Value.Update();
                        if (CurLetter.Next != null)
                            CurLetter = CurLetter.Next;
                        else
                            LastItemCheck = true;
                    }
                } while (!LastItemCheck);
            }
        }

        /// <summary>
        /// Every letter draws through the shared Global.Batch, shifted by Offset.
        /// </summary>
        public void Draw(Vector2 Offset)
        {
            foreach (Letter CurLetter in this)
                CurLetter.Draw(Global.Batch, Offset);
        }

        /// <summary>
        /// Draws at the letters' own positions.
        /// </summary>
        public void Draw() { this.Draw(Vector2.Zero); }

        /// <summary>
        /// Sends every letter to the same Position. Each letter gets its own duration from
        /// Random.Next(Min, Max), which is inclusive of Min and exclusive of Max and throws if Min
        /// is greater than Max. The same holds for the other group methods.
        /// </summary>
        public void MoveTo(Vector2 Position, int MinAnimSpeed, int MaxAnimSpeed)
        {
            foreach (Letter CurLetter in this)
                CurLetter.MoveAnimate(Position, Global.Randomizer.Next(MinAnimSpeed, MaxAnimSpeed));
        }

        /// <summary>
        /// Shifts each letter by Amount from its current position, so the scene keeps its shape
        /// while moving.
        /// </summary>
        public void Offset(Vector2 Amount, int MinAnimSpeed, int MaxAnimSpeed)
        {
            foreach (Letter CurLetter in this)
                CurLetter.MoveAnimate(CurLetter.Position + Amount, Global.Randomizer.Next(MinAnimSpeed, MaxAnimSpeed));
        }

        /// <summary>
        /// Each letter picks one of four screen edges and a random point along it, then gets an
        /// alpha animation and a move animation that share the same duration Spd.
        /// </summary>
        public void EnterFromRandom(int MinAnimSpeed, int MaxAnimSpeed)
        {
            foreach (Letter CurLetter in this)
            {
                Vector2 EnterFrom = new Vector2();

                // Case 0 is the left edge (x = -20) and case 1 the right edge (x = 660), both with
                // y in [-20, 500). Case 2 is the top edge (y = -20) and case 3 the bottom edge (y
                // = 500), both with x in [-20, 660).
                switch (Global.Randomizer.Next(4))
                {
                    case 0:
                        EnterFrom.X = -20;
                        EnterFrom.Y = (float)Global.Randomizer.NextDouble() * 520 - 20;
                        break;
                    case 1:
                        EnterFrom.X = 660;
                        EnterFrom.Y = (float)Global.Randomizer.NextDouble() * 520 - 20;
                        break;
                    case 2:
                        EnterFrom.X = (float)Global.Randomizer.NextDouble() * 680 - 20;
                        EnterFrom.Y = -20;
                        break;
                    case 3:
                        EnterFrom.X = (float)Global.Randomizer.NextDouble() * 680 - 20;
                        EnterFrom.Y = 500;
                        break;
                }
                // One duration for both animations keeps the fade and the movement finishing
                // together.
                int Spd = Global.Randomizer.Next(MinAnimSpeed, MaxAnimSpeed);
                CurLetter.AlphaAnimate(1, 0, Spd);
                CurLetter.MoveAnimate(CurLetter.Position, EnterFrom, Spd);
            }
        }

        /// <summary>
        /// Keeps each letter's row and uses x = -20 as the edge point for its move animation.
        /// </summary>
        public void EnterFromLeft(int MinAnimSpeed, int MaxAnimSpeed)
        {
            foreach (Letter CurLetter in this)
            {
                Vector2 EnterFrom = new Vector2();

                EnterFrom.X = -20;
                EnterFrom.Y = CurLetter.Position.Y;

                CurLetter.MoveAnimate(CurLetter.Position, EnterFrom, Global.Randomizer.Next(MinAnimSpeed, MaxAnimSpeed));
            }
        }

        /// <summary>
        /// Keeps each letter's column and uses y = -20 as the edge point for its move animation.
        /// </summary>
        public void EnterFromTop(int MinAnimSpeed, int MaxAnimSpeed)
        {
            foreach (Letter CurLetter in this)
            {
                Vector2 EnterFrom = new Vector2();

                EnterFrom.Y = -20;
                EnterFrom.X = CurLetter.Position.X;

                CurLetter.MoveAnimate(CurLetter.Position, EnterFrom, Global.Randomizer.Next(MinAnimSpeed, MaxAnimSpeed));
            }
        }

        /// <summary>
        /// Moves every letter to y = 500 with a sideways drift, and hooks Letter.KillOnEvent to its
        /// MoveAnimFinished event.
        /// </summary>
        public void FallOffScreen(int MinAnimSpeed, int MaxAnimSpeed)
        {
            foreach (Letter CurLetter in this)
            {
                Vector2 EnterFrom = new Vector2();

                EnterFrom.Y = 500;
                // NextDouble() * 80 - 40 gives a drift in [-40, 40) around the current x.
                EnterFrom.X = CurLetter.Position.X + (float)(Global.Randomizer.NextDouble() * 80) - 40;

                CurLetter.MoveAnimate(EnterFrom, Global.Randomizer.Next(MinAnimSpeed, MaxAnimSpeed));
                // TransitionScene detaches this same handler from any letter it reuses, so a
                // letter that is still falling can be recycled into the next scene.
                CurLetter.MoveAnimFinished += new EventHandler(Letter.KillOnEvent);
            }
        }

        /// <summary>
        /// Builds the list that replaces OldScene and matches three groups of letters. First, each
        /// NewScene letter reuses an old letter with the same DestCharacter. If there is none, it
        /// takes a random old letter and animates its character. Once all old letters are used up,
        /// further NewScene letters are fresh copies of random OldScene letters. Any old letters
        /// left over are added too and animated toward a random NewScene letter. Reused letters
        /// keep their place and animate colour, position and background toward their NewScene
        /// counterpart over one shared random duration.
        /// </summary>
        public static Letters TransitionScene(Letters OldScene, Letters NewScene, int MinAnimSpeed, int MaxAnimSpeed)
        {
            // Old letters are taken from a copy of the list, so OldScene itself keeps all its
            // nodes for the later random picks.
            Letters OldSceneCopy = new Letters(OldScene), NewSceneCopy = new Letters();

            foreach (Letter CurLetter in NewScene)
            {
                bool ExistsInOld = false;

                // An empty copy means every old letter has been claimed, so the else branch clones
                // from OldScene instead.
                if (OldSceneCopy.Count > 0)
                {
                    //Is there a letter in the old scene that equals CurLetter?
                    foreach (Letter CopyLetter in OldSceneCopy)
                    {
                        // Letters match by the character they are heading toward, not the one
                        // currently shown, so a letter still mid-animation matches its final
                        // glyph.
                        if (CurLetter.DestCharacter.Equals(CopyLetter.DestCharacter))
                        {
                            //One exists, no need to animate a new one, so unanimate the old one
                            CopyLetter.MoveAnimFinished -= new EventHandler(Letter.KillOnEvent);
                            // The removal below happens inside the foreach over OldSceneCopy. The
                            // break at the end leaves the loop before the enumerator advances over
                            // the changed list, which would otherwise throw.
                            ExistsInOld = true;

                            OldSceneCopy.Remove(CopyLetter);
                            NewSceneCopy.AddLast(CopyLetter);

                            int Spd = Global.Randomizer.Next(MinAnimSpeed, MaxAnimSpeed);

                            if (CurLetter.Colour != CopyLetter.Colour)
                                CopyLetter.ColourAnimate(CurLetter.Colour, Spd);

                            if (CurLetter.Position != CopyLetter.Position)
                                CopyLetter.MoveAnimate(CurLetter.Position, Spd);

                            if (CurLetter.BackGround.Colour != CopyLetter.BackGround.Colour)
                            {
                                CopyLetter.BackGround.ColourAnimate(CurLetter.BackGround.Colour, Spd);
                            }

                            break;
                        }
                    }

                    if (!ExistsInOld)
                    {
                        //Take a random letter from the old scene
                        int CopyTo = Global.Randomizer.Next(OldSceneCopy.Count / 2);

                        // CopyTo is in [0, Count/2), and walking that far from a randomly chosen
                        // end picks a letter from either end's half. For example, Count 7 gives
                        // CopyTo 0 to 2, so from First it reaches one of the first three letters
                        // and from Last one of the last three.
                        LinkedListNode<Letter> CopyFrom;

                        switch (Global.Randomizer.Next(2))
                        {
                            case 0:
                                CopyFrom = OldSceneCopy.First;

                                for (int i = 0; i < CopyTo; i++)
                                    CopyFrom = CopyFrom.Next;

                                break;
                            case 1:
                                CopyFrom = OldSceneCopy.Last;

                                for (int i = 0; i < CopyTo; i++)
                                    CopyFrom = CopyFrom.Previous;

                                break;
                            default:
                                CopyFrom = new LinkedListNode<Letter>(new Letter());
                                break;
                        }

                        // The chosen letter moves from the old pool into the result and, unlike an
                        // exact match, always animates its character to the new glyph.
                        if (CopyFrom != null)
                        {
                            // Detaching KillOnEvent keeps a letter reused from a falling scene
                            // from ending up killed once its move finishes.
                            CopyFrom.Value.MoveAnimFinished -= new EventHandler(Letter.KillOnEvent);
                            OldSceneCopy.Remove(CopyFrom.Value);
                            NewSceneCopy.AddLast(CopyFrom.Value);

                            int Spd = Global.Randomizer.Next(MinAnimSpeed, MaxAnimSpeed);

                            if (CurLetter.Colour != CopyFrom.Value.Colour)
                                CopyFrom.Value.ColourAnimate(CurLetter.Colour, Spd);

                            if (CurLetter.Position != CopyFrom.Value.Position)
                                CopyFrom.Value.MoveAnimate(CurLetter.Position, Spd);

                            if (CurLetter.BackGround.Colour != CopyFrom.Value.BackGround.Colour)
                            {
                                CopyFrom.Value.BackGround.ColourAnimate(CurLetter.BackGround.Colour, Spd);
                            }

                            CopyFrom.Value.CharAnimate(CurLetter.DestCharacter, Spd);
                        }
                    }
                }
                else
                {
                    //Take a random letter from the pure scene
                    int CopyTo = Global.Randomizer.Next(OldScene.Count / 2);

                    // Same end-biased random pick as above, but over OldScene. If OldScene is
                    // empty, First and Last are null, so CopyFrom stays null and this NewScene
                    // letter gets no counterpart.
                    LinkedListNode<Letter> CopyFrom;

                    switch (Global.Randomizer.Next(2))
                    {
                        case 0:
                            CopyFrom = OldScene.First;

                            for (int i = 0; i < CopyTo; i++)
                                CopyFrom = CopyFrom.Next;

                            break;
                        case 1:
                            CopyFrom = OldScene.Last;

                            for (int i = 0; i < CopyTo; i++)
                                CopyFrom = CopyFrom.Previous;

                            break;
                        default:
                            CopyFrom = new LinkedListNode<Letter>(new Letter());
                            break;
                    }

                    if (CopyFrom != null)
                    {
                        // A new Letter is created rather than reusing the node, because every old
                        // letter is already placed in the result.
                        Letter NewLetter = new Letter(CopyFrom.Value.Character, CopyFrom.Value.Colour, CopyFrom.Value.Position);

                        NewSceneCopy.AddLast(NewLetter);

                        int Spd = Global.Randomizer.Next(MinAnimSpeed, MaxAnimSpeed);

                        if (CurLetter.Colour != NewLetter.Colour)
                            NewLetter.ColourAnimate(CurLetter.Colour, Spd);

                        if (CurLetter.Position != NewLetter.Position)
                            NewLetter.MoveAnimate(CurLetter.Position, Spd);

                        // The new copy only changes glyph when its DestCharacter differs from the
                        // target's.
                        if (!CurLetter.DestCharacter.Equals(NewLetter.DestCharacter))
                            NewLetter.CharAnimate(CurLetter.DestCharacter, Spd);

                        if (CurLetter.BackGround.Colour != NewLetter.BackGround.Colour)
                        {
                            NewLetter.BackGround.ColourAnimate(CurLetter.BackGround.Colour, Spd);
                        }
                    }
                }
            }

            // Leftover old letters take on the look of a random NewScene letter and are then
            // marked to be killed when their move animation ends. In effect they merge into
            // letters of the new scene and then vanish.
            foreach (Letter CurLetter in OldSceneCopy)
            {
                int CopyTo = Global.Randomizer.Next(NewScene.Count / 2);

                // Removing before adding the handler back at the end keeps a letter that already
                // carried it from getting it twice.
                CurLetter.MoveAnimFinished -= new EventHandler(Letter.KillOnEvent);

                LinkedListNode<Letter> CopyFrom;

                switch (Global.Randomizer.Next(2))
                {
                    case 0:
                        CopyFrom = NewScene.First;

                        for (int i = 0; i < CopyTo; i++)
                            CopyFrom = CopyFrom.Next;

                        break;
                    case 1:
                        CopyFrom = NewScene.Last;

                        for (int i = 0; i < CopyTo; i++)
                            CopyFrom = CopyFrom.Previous;

                        break;
                    default:
                        CopyFrom = new LinkedListNode<Letter>(new Letter());
                        break;
                }

                // With an empty NewScene, CopyFrom is null and the leftover letter is left out of
                // the result.
                if (CopyFrom != null)
                {
                    Letter NewLetter = CopyFrom.Value;

                    NewSceneCopy.AddLast(CurLetter);
                    int Spd = Global.Randomizer.Next(MinAnimSpeed, MaxAnimSpeed);

                    if (CurLetter.Colour != NewLetter.Colour)
                        CurLetter.ColourAnimate(NewLetter.Colour, Spd);

                    if (CurLetter.Position != NewLetter.Position)
                        CurLetter.MoveAnimate(NewLetter.Position, Spd);

                    if (!CurLetter.DestCharacter.Equals(NewLetter.DestCharacter))
                        CurLetter.CharAnimate(NewLetter.DestCharacter, Spd);

                    if (CurLetter.BackGround.Colour != NewLetter.BackGround.Colour)
                    {
                        CurLetter.BackGround.ColourAnimate(NewLetter.BackGround.Colour, Spd);
                    }

                    // Re-subscribed after the animations are started, so the finish of this move
                    // is what triggers it.
                    CurLetter.MoveAnimFinished += new EventHandler(Letter.KillOnEvent);
                }

            }

            // The result holds the matched and reused letters first, then the clones, then the
            // leftover letters, mixed in the order the loops reach them.
            return NewSceneCopy;
        }

        /// <summary>
        /// Uses durations between 45 and 90 inclusive-exclusive, the same default range as Morph.
        /// </summary>
        public static Letters TransitionScene(Letters OldScene, Letters NewScene) { return Letters.TransitionScene(OldScene, NewScene, 45, 90); }

        /// <summary>
        /// Builds a new list with one fresh Letter for each NewScene letter. Each is copied from a
        /// random MorphFrom letter (end-biased pick, as in TransitionScene) and animated toward its
        /// NewScene letter. Unlike TransitionScene, MorphFrom's letters are never moved or altered,
        /// and characters are compared by Character rather than DestCharacter.
        /// </summary>
        public static Letters Morph(Letters NewScene, Letters MorphFrom, int MinAnimSpeed, int MaxAnimSpeed)
        {
            Letters Out = new Letters();

            foreach (Letter CurLetter in NewScene)
            {
                // If MorphFrom is empty, CopyFrom is null and that NewScene letter produces
                // nothing.
                int CopyTo = Global.Randomizer.Next(MorphFrom.Count / 2);

                LinkedListNode<Letter> CopyFrom;

                switch (Global.Randomizer.Next(2))
                {
                    case 0:
                        CopyFrom = MorphFrom.First;

                        for (int i = 0; i < CopyTo; i++)
                            CopyFrom = CopyFrom.Next;

                        break;
                    case 1:
                        CopyFrom = MorphFrom.Last;

                        for (int i = 0; i < CopyTo; i++)
                            CopyFrom = CopyFrom.Previous;

                        break;
                    default:
                        CopyFrom = new LinkedListNode<Letter>(new Letter());
                        break;
                }

                if (CopyFrom != null)
                {
                    Letter NewLetter = new Letter(CopyFrom.Value.Character, CopyFrom.Value.Colour, CopyFrom.Value.Position, CopyFrom.Value.BackGround.Colour);

                    Out.AddLast(NewLetter);

                    int Spd = Global.Randomizer.Next(MinAnimSpeed, MaxAnimSpeed);

                    if (CurLetter.Colour != NewLetter.Colour)
                        NewLetter.ColourAnimate(CurLetter.Colour, Spd);

                    if (CurLetter.Position != NewLetter.Position)
                        NewLetter.MoveAnimate(CurLetter.Position, Spd);

                    if (!CurLetter.Character.Equals(NewLetter.Character))
                        NewLetter.CharAnimate(CurLetter.Character, Spd);

                    if (CurLetter.BackGround.Colour != NewLetter.BackGround.Colour)
                    {
                        // The background is not animated: it takes the target colour at once with
                        // Alpha set to 0.
                        NewLetter.BackGround._colour = CurLetter.BackGround.Colour;
                        NewLetter.BackGround.Alpha = 0;
                    }
                }
            }

            return Out;
        }

        public static Letters Morph(Letters NewScene, Letters MorphFrom) { return Letters.Morph(NewScene, MorphFrom, 45, 90); }

        /// <summary>
        /// Maps a byte from the level file's code page to the char drawn for it, and throws for any
        /// byte without a mapping. Bytes 32 to 127 pass through unchanged.
        /// </summary>
        public static char ASCIItoChar(byte Value)
        {
            if (Value == 5)
                return '\u2663'; //Club character

            if (Value >= 32 && Value < 128)
                return (char)Value; //Normal ascii

            // The three bytes map by a fixed offset, so 176 becomes char 9617 and 178 becomes
            // 9619.
            if (Value >= 176 && Value <= 178)
                return (char)(Value + 9441); //ASCII = Unicode difference

            if (Value == 219)
                return '\u2588'; //Solid rectangle character

            if (Value == 223) //Half Rectangles
                return '\u2580';

            if (Value == 220)
                return '\u2584';

            if (Value == 221)
                return '\u258C';

            if (Value == 222)
                return '\u2590';

            if (Value == 240)
                return '\u2261'; //3 lines character

            if (Value == 247)
                return '\u2248'; //Squiggle character

            // LoadScene reaches this throw for any unsupported byte in the file, which aborts the
            // whole load.
            throw new Exception("Unsupported characters are SHUNNNNNNNED. " + (char)Value);
        }

        /// <summary>
        /// Reads a level file into AppendTo and returns that same list, or null if the list ends up
        /// empty. After the header, each step reads one opcode byte. Opcode 1 moves the cursor.
        /// Opcodes 2, 4 and 6 read a character followed by a new foreground colour, a new
        /// background colour, or both. Any other byte is itself a character drawn in the current
        /// colours. Each character advances the cursor one column, and a space only advances it
        /// without adding a letter.
        /// </summary>
        public static Letters LoadScene(string FileName, Letters AppendTo, Vector2 Offset)
        {
            // AppendTo is filled in place, so a caller's list is modified even though it is also
            // returned.
            Letters Out = AppendTo;
            // Backslashes in FileName become the platform's directory separator, so paths written
            // with backslashes open on other systems too.
            using (System.IO.FileStream FStream = new System.IO.FileStream(FileName.Replace('\\', System.IO.Path.DirectorySeparatorChar), System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                using (System.IO.BinaryReader BReader = new System.IO.BinaryReader(FStream, System.Text.Encoding.ASCII))
                {
                    Vector2 CurPos = new Vector2(0, 0), LastCol = new Vector2(0, 0);

                    Color CurCol = Color.White;

                    Color CurBackCol = Color.Black;
                    // The first 9 chars must equal char 24 followed by "TUNDRA24"; otherwise the
                    // load throws before any letter is added.
                    char[] Header = BReader.ReadChars(9);
                    bool CorrectVersion = new string(Header).Equals(((char)24) + "TUNDRA24");
                    byte[] Bytes;

                    if (!CorrectVersion) throw new Exception("Incorrect level file version");

                    string Character;

                    Bytes = new byte[4];

                    // With the ASCII encoding, PeekChar returns -1 at end of stream, which ends
                    // the loop.
                    while (BReader.PeekChar() >= 0)
                    {
                        // Wraps after column 79. For example, once column 79 is written X becomes
                        // 80, and the next pass resets it to (0, Y + 1) before reading.
                        if (CurPos.X > 79)
                        {
                            CurPos.X = 0;
                            CurPos.Y++;
                        }
                        Bytes[0] = BReader.ReadByte();
                        // Opcode 1 has 3 ignored bytes, an Int32 row and a byte column, and it
                        // adds no letter.
                        if (Bytes[0] == 1)
                        {
                            BReader.ReadBytes(3);
                            CurPos.Y = BReader.ReadInt32();
                            CurPos.X = BReader.ReadByte();
                        }
                        else if (Bytes[0] == 2)
                        {
                            Character = Convert.ToString(ASCIItoChar(BReader.ReadByte()));
                            Bytes = BReader.ReadBytes(4);
                            // Each colour is 4 bytes whose first byte is ignored; bytes 1 to 3 are
                            // red, green and blue.
                            CurCol = new Color(Bytes[1], Bytes[2], Bytes[3]);

                            // Grid cell to screen: the cursor is scaled by Global.CharSize, then
                            // Letter.Origin and the caller's Offset are added.
                            if (!Character.Equals(" "))
                                Out.AddLast(new Letter(Character, CurCol, CurPos * Global.CharSize + Letter.Origin + Offset, CurBackCol));

                            // The cursor advances even for a space, which keeps later columns
                            // aligned.
                            CurPos.X++;
                        }
                        else if (Bytes[0] == 4)
                        {
                            Character = Convert.ToString(ASCIItoChar(BReader.ReadByte()));
                            Bytes = BReader.ReadBytes(4);
                            CurBackCol = new Color(Bytes[1], Bytes[2], Bytes[3]);

                            if (!Character.Equals(" "))
                                Out.AddLast(new Letter(Character, CurCol, CurPos * Global.CharSize + Letter.Origin + Offset, CurBackCol));

                            CurPos.X++;
                        }
                        else if (Bytes[0] == 6)
                        {
                            // Opcode 6 carries two colour blocks, foreground first and then
                            // background, for 9 bytes after the opcode.
                            Character = Convert.ToString(ASCIItoChar(BReader.ReadByte()));
                            Bytes = BReader.ReadBytes(4);
                            CurCol = new Color(Bytes[1], Bytes[2], Bytes[3]);

                            Bytes = BReader.ReadBytes(4);
                            CurBackCol = new Color(Bytes[1], Bytes[2], Bytes[3]);
                            if (!Character.Equals(" "))
                                Out.AddLast(new Letter(Character, CurCol, CurPos * Global.CharSize + Letter.Origin + Offset, CurBackCol));

                            CurPos.X++;
                        }
                        else
                        {
                            // A plain byte is drawn with whatever colours the last opcode set,
                            // starting from white on black.
                            Character = Convert.ToString(ASCIItoChar(Bytes[0]));
                            if (!Character.Equals(" "))
                                Out.AddLast(new Letter(Character, CurCol, CurPos * Global.CharSize + Letter.Origin + Offset, CurBackCol));

                            CurPos.X++;
                        }
                    }
                }
            }

            // An empty result becomes null, so callers can tell that nothing was loaded.
            if (Out.Count > 0)
                return Out;
            else return null;
        }

        /// <summary>
        /// Appends to an existing list at the file's own positions.
        /// </summary>
        public static Letters LoadScene(string FileName, Letters AppendTo) { return LoadScene(FileName, AppendTo, Vector2.Zero); }
        public static Letters LoadScene(string FileName, Vector2 Offset) { return LoadScene(FileName, new Letters(), Offset); }
        public static Letters LoadScene(string FileName) { return LoadScene(FileName, new Letters(), Vector2.Zero); }

        /// <summary>
        /// Appends one letter per visible character of Text, starting at Position and stepping 8
        /// pixels per character. Position is a struct parameter, so the caller's value is
        /// unchanged. Two control chars change colour: '\0' followed by three chars used as red,
        /// green and blue bytes, and char 1, which restores Colour. For example, "\0" + (char)255 +
        /// (char)0 + (char)0 + "Hi" + (char)1 + "!" draws H and i in red and ! in Colour.
        /// </summary>
        public static void CreateFromText(Letters AppendTo, Vector2 Position, string Text, Color Colour)
        {
            Color TempCol = Colour;

            for (int i = 0; i < Text.Length; i++)
            {
                char Current = Text[i];

                // A '\0' must be followed by at least three more chars, or the indexing below
                // throws.
                if (Current == '\0')
                {
                    byte Red = (byte)Text[i + 1];
                    byte Green = (byte)Text[i + 2];
                    byte Blue = (byte)Text[i + 3];

                    TempCol = new Color(Red, Green, Blue);

                    // Together with the loop's i++, this skips the marker and its three colour
                    // chars.
                    i += 3;
                }
                else if (Current == 1)
                {
                    TempCol = Colour;
                }
                else
                {
                    // Colour markers take no space, but a space still moves the position 8 pixels.
                    if (Current != ' ')
                        AppendTo.AddLast(new Letter(Convert.ToString(Current), TempCol, Position + Letter.Origin));

                    Position.X += 8;
                }
            }
        }
    }
}
