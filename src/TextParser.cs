/*
 * ParseCommand splits the command on spaces and first handles a yes or no answer to a pending
 * question and the inventory command. Otherwise it matches the first word against Verbs to get a
 * GameAction. Act drops leading words it does not need and looks up the rest as an object in the
 * current scene or the inventory. It returns that object's answer, or the scene's answer when no
 * object is named. The result is null for an empty command and when the inventory box opens
 * instead of a text reply.
 */
using System;
using System.Collections.Generic;

namespace Adventure
{
    // Turns a typed command into the answer of the object that it names: the first word is the verb, the rest the object.
    public static class TextParser
    {
        /// <summary>
        /// Each entry holds a verb, its synonyms and its action. Entries are tried in this order,
        /// and the first match wins.
        /// </summary>
        static Word[] Verbs =
        {
            new Word("Look", new[] { "Examine", "Read" }, GameAction.Look),
            new Word("Smell", new[] { "Sniff" }, GameAction.Smell),
            new Word("Kick", GameAction.Kick),
            new Word("Eat", GameAction.Eat),
            new Word("Lick", new[] { "Taste" }, GameAction.Lick),
            new Word("Open", GameAction.Open),
            new Word("Take", new[] { "Get", "Grab" }, GameAction.Take),
            new Word("Steal", new[] { "Rob" }, GameAction.Steal),
            new Word("Talk", new[] { "Speak" }, GameAction.Talk),
            new Word("Use", GameAction.Use),
            new Word("Ask", GameAction.Ask),
            new Word("Buy", new[] { "Purchase" }, GameAction.Buy),
            new Word("Give", GameAction.Give)
        };
        static Word Inventory = new Word("Inventory", "Inv");
        static Word Yes = new Word("Yes"), No = new Word("No");
        /// <summary>
        /// "To" is both a filler and a joint: a leading "to" is dropped, while a "to" later in a
        /// Use or Give command can split off the target.
        /// </summary>
        static Word Fillers = new Word("The", "At", "To"), Joints = new Word("On", "To", "With"), About = new Word("About");

        public static string ParseCommand(string Command)
        {
            List<string> Words = new List<string>(Command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            if (Words.Count == 0)
                return null;
            string VerbText = Words[0];
            Words.RemoveAt(0);

            // Yes and No count as answers only while Global.YesNo is set. Otherwise they fall
            // through to the verb list and get the unknown-verb reply.
            if (Global.YesNo && (Word.CompareTo(VerbText, Yes) || Word.CompareTo(VerbText, No)))
                return AnswerSecretary(Word.CompareTo(VerbText, Yes));
            if (Word.CompareTo(VerbText, Inventory))
            {
                if (Global.Inventory.Count == 0)
                    return "You aren't carrying anything.";
                // The inventory opens as a box, so there is no text to return.
                MessageBox.DisplayInventory();
                return null;
            }
            foreach (Word Verb in Verbs)
                if (Word.CompareTo(VerbText, Verb))
                    return Act(Verb.Action, Words);
            return "You don't know how to \"" + VerbText.ToLower() + "\".";
        }

        static string Act(GameAction Action, List<string> Words)
        {
            // For Ask, every word up to and including "about" is dropped: "ask guard about card"
            // leaves "card", so the topic is looked up, not the person.
            int AboutAt = Words.FindIndex(W => Word.CompareTo(W, About));
            if (Action == GameAction.Ask && AboutAt >= 0)
                Words.RemoveRange(0, AboutAt + 1);
            // Leading fillers are dropped: "look at the door" leaves "door".
            while (Words.Count > 0 && Word.CompareTo(Words[0], Fillers))
                Words.RemoveAt(0);
            // When no object is left, the scene answers the bare verb.
            if (Words.Count == 0)
                return Global.CurrentScene.DoAction(Action);

            string Name = string.Join(" ", Words);
            GameObject Target = FindObject(Name);
            // For Use and Give, when the whole name matches nothing, the words before the first
            // joint are tried: "use key on door" looks up "key". A joint as the first word is not
            // used.
            int JointAt = Words.FindIndex(W => Word.CompareTo(W, Joints));
            if (Target == null && (Action == GameAction.Use || Action == GameAction.Give) && JointAt > 0)
                Target = FindObject(string.Join(" ", Words.GetRange(0, JointAt)));
            if (Target == null)
                return "You can't see any " + Name.ToLower() + " here.";
            return Target.DoAction(Action);
        }

        static GameObject FindObject(string Name)
        {
            // The scene is searched first, so a scene object hides an inventory item with the same
            // name.
            GameObject Found = Global.CurrentScene.getObject(Name);
            if (Found == null)
                foreach (GameObject Item in Global.Inventory)
                    if (Word.CompareTo(Name, Item.Name))
                        return Item;
            return Found;
        }

        static string AnswerSecretary(bool Yes)
        {
            // YesNo is cleared whatever the answer, so the question is answered only once. Access
            // is granted only on yes while Global.HasCard is set.
            Global.YesNo = false;
            if (Yes && Global.HasCard)
            {
                Global.SanctumAccess = true;
                return "\"Ah, a fellow member. Do go through to the Inner Sanctum.\"";
            }
            if (Yes)
                return "\"Then I'm sure you won't mind showing me your \0\u0002SUmembership\u0001 \0\u0002SUcard\u0001. No? Members only, I'm afraid.\"";
            return "\"Then I'm afraid the Inner Sanctum is for members only.\"";
        }
    }
}
