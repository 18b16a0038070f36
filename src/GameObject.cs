/*
 * Base for every named thing the text parser can act on. It holds a Word name and an inventory
 * description, and supplies fallback replies for each GameAction. Subclasses override DoAction for
 * the actions they care about and pass the rest here, where the reply is either fixed or picked
 * with Global.Randomizer. Ask is the one action that depends on game state: it checks whether the
 * object implements IAskable and how close the nearest NPC in the current scene is.
 */
using System;

namespace Adventure
{
    public abstract class GameObject
    {
        public Word Name;
        public string InventoryDescription;

        public GameObject(Word name)
        {
            Name = name;
        }

        /// <summary>
        /// Returns the reply text. Each random pick calls Next(n) with n equal to the number of
        /// cases in its switch, and Next(n) returns 0 to n-1, so every reply can appear and no
        /// inner switch falls through to its break.
        /// </summary>
        public virtual string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Look:
                    // Next(4) yields 0 to 3, one value per reply below. Name.Name puts the
                    // object's primary name into the sentence.
                    switch (Global.Randomizer.Next(4))
                    {
                        case 0:
                            return "It looks more or less exactly like a " + Name.Name + ".";
                        case 1:
                            return "It looks, like, totally realistic.";
                        case 2:
                            return "Looking at the " + Name.Name + " has really changed your perspective on life and stuff.";
                        case 3:
                            return "Wow, the set guys did a fantastic job.";
                    }
                    break;
                case GameAction.Smell:
                    switch (Global.Randomizer.Next(2))
                    {
                        case 0:
                            return "It smells like hotdogs.";
                        case 1:
                            return "It smells like a rainbow.";
                    }
                    break;
                case GameAction.Kick:
                    switch (Global.Randomizer.Next(6))
                    {
                        case 0:
                            return "Is it worth the monumental risk of stubbing your toe?";
                        case 1:
                            return "THWAP!";
                        case 2:
                            return "DWAAAH!";
                        case 3:
                            return "Violence doesn't become you.";
                        case 4:
                            return "Oooh, you almost lost your shoe that time.";
                        case 5:
                            return "5(36): Critical failure. Cerebellum ruptured.";
                    }
                    break;
                case GameAction.Eat:
                    return "Mmm, tastes like chicken!";
                case GameAction.Lick:
                    switch (Global.Randomizer.Next(2))
                    {
                        case 0:
                            return "Your keenly developed sense of taste, courtesy of spliced wolf genes, confirms that this is, indeed, a " + Name.Name + ".";
                        case 1:
                            return "Mmmm, intriguing bouquet. There's a delicate hint of irony, with a twist of humour, garnished with a sprig of go fuck yourself.";
                    }
                    break;
                case GameAction.Open:
                    switch (Global.Randomizer.Next(4))
                    {
                        case 0:
                            return "Gnnnnnnnnhhh!\nIt won't budge.";
                        case 1:
                            return "14 vs DC99. Success not possible.";
                        case 2:
                            return "It's just a set piece. It doesn't open.";
                        case 3:
                            return "You didn't say the magic word.\nThere is no magic word.";
                    }
                    break;
                case GameAction.Take:
                    switch (Global.Randomizer.Next(5))
                    {
                        case 0:
                            return "What would you want with a " + Name.Name + "?";
                        case 1:
                            return "Computer says no.";
                        case 2:
                            return "It's all take, take, take with you.";
                        case 3:
                            return "You won't need a " + Name.Name + " where you're going, mister.";
                        case 4:
                            return "You think you'll need that, but I know better.";
                    }
                    break;
                case GameAction.Steal:
                    return "I'm telling mom!";
                case GameAction.Talk:
                    return "You deliver a carefully considered and ingeniously contrived diatribe against feudal hegemony.\nNobody hears you.";
                case GameAction.Use:
                    return "Umm... Can't do that, sorry. Try being more specific.";
                case GameAction.Ask:
                    if (this is IAskable)
                    {
                        if (Global.CurrentScene.People.ClosestDistance() <= 80)
                        {
                            NPC p = Global.CurrentScene.People.ClosestItem(Global.Avatar.ScreenPosition);
                            if ((this as IAskable).HasResponse(p))
                                return (this as IAskable).Response(p);
                            else
                                return "\"I don't know what you're talking about\"";
                        }
                        else
                            return "You're too far away to ask about that.";
                    }
                    else
                        return "There's no-one around who will talk about that";

                case GameAction.Buy:
                    return "They're not selling.";

                case GameAction.Give:
                    return "Um, what? How?";
                // Any action without a case here, including values added to GameAction later, gets
                // the generic refusal.
                default:
                        return "You can't do that";
            }
            // Reached only if an inner random switch falls through, which the range of Next rules
            // out.
            return "You can't do that";
        }


    }
}
