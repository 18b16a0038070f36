/*
 * Defines the nouns of one game area as GameObject subclasses, each named by a Word with its
 * synonyms. Objects that override DoAction answer certain GameActions with fixed text and pass
 * anything else to base.DoAction. Several of them answer only while Global.CurrentScene is a
 * SceneObject2. IAskable objects supply NPC replies keyed on the NPC's name string, and
 * HasResponse and Response in each class cover the same names. A few replies and actions change
 * shared state in Global, such as HasAuth, HasWool, Score and the Inventory, so they pay out only
 * once.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Adventure.Scene2
{
    /// <summary>
    /// The guild building: seen up close in its own scene, visible from afar elsewhere, and a topic
    /// three NPCs can be asked about.
    /// </summary>
    public class Guild : GameObject, IAskable
    {
        public Guild()
            : base(new Word("Guild", "Chapterhouse"))
        {

        }

        /// <summary>
        /// Look, Kick and Lick have custom text only inside SceneObject2. Elsewhere only Look is
        /// answered, and every other case falls through to base.DoAction.
        /// </summary>
        public override string DoAction(GameAction Action)
        {
            if (Global.CurrentScene is SceneObject2)
            {
                switch (Action)
                {
                    case GameAction.Look:
                        return "The local Adventurer's Guild chapterhouse. Many come here for training and diversion, as well as those in need of services.\nYou suspect the fancy \0\u0002SUsign\u0001 has something to do with the appeal.";
                    case GameAction.Kick:
                        return "It's not wise to vandalise a structure belonging to and occupied by many formidable warriors.";
                    case GameAction.Lick:
                        return "You lick the mouldy walls hoping that some of its mighty essense imbues you with power.\n";

                    default:
                        break;
                }
            }
            else if (Action == GameAction.Look)
                return "You can just barely see the Guild to the West.";

            return base.DoAction(Action);
        }
        /// <summary>
        /// NPCs are matched by exact name string, so a renamed NPC silently loses these replies.
        /// </summary>
        public bool HasResponse(NPC Person) { return Person.Name.Name == "East Gate Guard" || Person.Name.Name == "Henry" || Person.Name.Name == "Secretary"; }
        /// <summary>
        /// Returns null for any name HasResponse rejects and a fixed reply for each name it
        /// accepts.
        /// </summary>
        public string Response(NPC Person)
        {
            if (Person.Name.Name == "East Gate Guard")
                return "\"The Adventurer's Guild™ franchise of correspondence schools and recruitment agencies is the only first stop for any self-respecting aspirant adventurer these days. \0\u0002SUHenry\u0001 at the West Gate used to be a member, he did.\"";

            if (Person.Name.Name == "Henry")
                return "\"Aye, I used to be a \0\u0002SUmember\u0001, meself. Dreamed o' bein' a \0\u0002SUhero\u0001-type, I did, with me own hero jersey 'n everythin'. Until me wifey forced me to take this guardsman job instead. The rotten hag.\"";

            if (Person.Name.Name == "Secretary")
                return "\"This is the D'Uh chapter of the Pan-Baronial Confederation of Adventurer's Guild™ Franchises, a syndicated conglomerate of heroic and semi-heroic enterprise facilitators.\n\"Without an Adventurer's Guild™ endorsed adventurer's \0\u0002SUlicence\u0001 and an Adventurer's Guild™ adventure endorsement \0\u0002SUauthorisation\u0001, you can't so much as throw a pebble at a badger these days.\n\"Remember, the Adventurer's Guild™ cares.";

            return null;
        }
    }

    /// <summary>
    /// The gate guard, named Henry, who can also be asked about by the East Gate Guard.
    /// </summary>
    public class Guard : GameObject, IAskable
    {
        public bool HasResponse(NPC Person) { return Person.Name.Name == "East Gate Guard"; }
        public string Response(NPC Person)
        {
            if (Person.Name.Name == "East Gate Guard")
                return "\"He works at the West Gate, on the other side of the city.\"";

            return null;
        }
        public Guard()
            : base(new Word("Henry", "West Gate Guard"))
        {

        }

        /// <summary>
        /// Look and Talk depend on distance: the distance between the avatar's screen position and
        /// this NPC's is compared with 160 for Look and 80 for Talk. The NPC's position comes from
        /// Global.SceneNPCs, looked up by this object's own Name.
        /// </summary>
        public override string DoAction(GameAction Action)
        {
            if (Global.CurrentScene is SceneObject2)
            {
                switch (Action)
                {
                    case GameAction.Look:
                            if ((Global.Avatar.ScreenPosition - Global.SceneNPCs.getItem(Name.Name).ScreenPosition).Length() <= 160)
                            return "This aged looking guard stands vigil over the Western City gate, preventing access.";
                            else return "You're too far away from the guard to see anything.";
                        
                    case GameAction.Talk:
                        // Talking needs half the distance that looking does, so a player standing
                        // between 80 and 160 away can see him but not talk to him.
                        if ((Global.Avatar.ScreenPosition - Global.SceneNPCs.getItem(Name.Name).ScreenPosition).Length() <= 80)
                        return "\"Ye can't pass here without \0\u0002SUauthorisation\u0001.\"";
                        else return "You'd have to shout to talk from so far. That's uncivilized.";

                    default:
                        break;
                }
            }
            else if (Action == GameAction.Look)
                return "He doesn't appear to be here.";

            return base.DoAction(Action);
        }
    }

    /// <summary>
    /// The authorisation topic. Asking the Guildmaster is what actually grants it.
    /// </summary>
    public class Auth : GameObject, IAskable
    {
        public Auth() : base(new Word("Authorization","Authorisation","Enterprise")) { }

        public bool HasResponse(NPC Person) { return Person.Name.Name == "Henry" || Person.Name.Name == "Secretary" || Person.Name.Name == "Guildmaster"; }
        public string Response(NPC Person) {

            if (Person.Name.Name == "Henry")
                return "\"Ye'd need a letter from the \0\u0002SUmayor\u0001 or an \0\u0002SUadventure\u0001 \0\u0002SUendorsement\u0001 \0\u0002SUsponsorship\u0001 from the \0\u0002SUAdventurer's\u0001 \0\u0002SUGuild™\u0001.\"";

            if (Person.Name.Name == "Secretary")
                return "\"Please speak to the \0\u0002SUGuildmaster\u0001 about acquiring an Adventurer's Guild™ adventure endorsement \0\u0002SUauthorisation.\u0001\"";

            if (Person.Name.Name == "Guildmaster")
            {
                // Global.HasAuth makes the grant and its 2 points happen only on the first ask;
                // later asks get the refusal text.
                if (!Global.HasAuth)
                {
                    Global.HasAuth = true;
                    Global.Score += 2;
                    return "\"Ah, yes.  You'll be needing an Adventurer's Guild™ adventure endorsement authorisation. Here you go.\"\nHe stamps your membership card.";
                }
                else return "\"I've already given you the required authorisation.\"";
            }

                
            return null;
        }
    }

    /// <summary>
    /// A topic only Henry answers.
    /// </summary>
    public class Mayor : GameObject, IAskable
    {
        public Mayor() : base(new Word("Mayor")) { }
        public bool HasResponse(NPC Person) { return Person.Name.Name=="Henry"; }
        public string Response(NPC Person)
        {
            if (Person.Name.Name == "Henry")
                return "\"Aye, he's out of town on business.\"";

            return null;
        }
    }

    public class Sponsorship : GameObject, IAskable
    {
        public Sponsorship() : base(new Word("Sponsorship")) { }
        public bool HasResponse(NPC Person) { return Person.Name.Name == "Henry"; }
        public string Response(NPC Person)
        {
            if (Person.Name.Name == "Henry")
                return "\"Aye, the hero business is syndicated these days. Can't be killin' the local dragons without permission.\"";

            return null;
        }
    }

    /// <summary>
    /// A topic only Henry answers, about his guild membership.
    /// </summary>
    public class Member : GameObject, IAskable
    {
        public Member() : base(new Word("Member")) { }
        public bool HasResponse(NPC Person) { return Person.Name.Name == "Henry"; }
        public string Response(NPC Person)
        {
            if (Person.Name.Name == "Henry")
                return "\"Aye, I've still got me membership card, but me wifey won't let me go adventurin'. The ghastly harridan.\"";

            return null;
        }
    }

    /// <summary>
    /// An inventory item and a topic; Henry's reply changes with Global.HasCard.
    /// </summary>
    public class Card : GameObject, IAskable
    {
        public Card()
            : base(new Word("Membership Card", "Card", "Membership"))
        {
            InventoryDescription = "An Adventurer's Guild™ Membership Card.";
        }
        public bool HasResponse(NPC Person) { return Person.Name.Name == "Henry" || Person.Name.Name == "Secretary"; }
        public string Response(NPC Person)
        {
            if (Person.Name.Name == "Henry")
            {
                if (Global.HasCard)
                return "\"I hope it serves you better than it did me.\"";
                else return "\"It's all I've got to remind me o' me adventurin' days. *sigh*\"";
            }
            if (Person.Name.Name == "Secretary")
                return "\"I'm afraid our photocopier has run out of toner. Please come back later.\"";

            return null;
        }
    }

    /// <summary>
    /// A topic only Henry answers; his reply names the card, membership and guild topics defined in
    /// this area.
    /// </summary>
    public class Hero : GameObject, IAskable
    {
        public Hero() : base(new Word("Hero")) { }
        public bool HasResponse(NPC Person) { return Person.Name.Name == "Henry"; }
        public string Response(NPC Person)
        {
            if (Person.Name.Name == "Henry")
                return "\"Aye, I'd rather be some sort of hero than arsing around this gate all day. But all I've got is this \0\u0002SUAdventurer's \0\u0002SUGuild™\u0001 \0\u0002SUmembership\u0001 \0\u0002SUcard\u0001. *sigh*\"";

            return null;
        }
    }

    #region Wool & Scissors
    /// <summary>
    /// Inventory item added by Scissors; using it on its own only gives a hint.
    /// </summary>
    public class Wool : GameObject
    {
        public Wool()
            : base(new Word("Wool"))
        {
            InventoryDescription = "A fluffy bundle of ovine treasure, forcefully taken.";
        }
        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Use:
                    return "You need proper tools to work with wool.";
                default:
                    break;
            }

            return base.DoAction(Action);
        }
    }

    /// <summary>
    /// Using the scissors is the only way shown here to get Wool, and it works once.
    /// </summary>
    public class Scissors : GameObject
    {
        public Scissors()
            : base(new Word("Scissors"))
        {
            InventoryDescription = "Your reward for removing superfluous punctuation.";
        }
        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Use:
                    // The scene is matched by its display name, so renaming the scene would
                    // disable this action.
                    if (Global.CurrentScene.Name.Name == "Outside the gates of D'Uh")
                    {
                        // Only counts when the avatar is at X of 58 or more and Y below 10;
                        // anywhere else falls through to the message at the end.
                        if ((Global.Avatar.Position.X >= 58 && Global.Avatar.Position.Y < 10))
                        {
                            // Global.HasWool blocks a repeat even if the Wool item later leaves
                            // the inventory. On success the scissors are renamed in place, so they
                            // answer to the new name.
                            if (!Global.HasWool)
                            {
                                Global.Score += 3;
                                Name.Name = "Blunt Scissors";
                                InventoryDescription = "Dulled scissors. They were obviously never created with shearing in mind.";
                                Global.Inventory.Add(new Wool());
                                Global.HasWool = true;
                                return "You stealthily approach a sheep, wielding your scissors at the ready. It doesn't see you approach, and you manage to shear off a significant piece of wool from the hapless animal before it makes its escape.\nYou repeat the process on other unwitting specimens until your blade no longer holds an edge.";
                            }
                            else
                                return "The sheep are wary now. No chance of surprising them with this ruse again.";
                        }
                    }
                    // Reached for a wrong scene or a wrong position, so both get the same refusal.
                    return "There's nothing to do that on.";

                default:
                    break;
            }

            return base.DoAction(Action);
        }
    }
    #endregion
    /// <summary>
    /// Scenery with a custom Look; other actions use base.DoAction.
    /// </summary>
    public class Supermarket : GameObject
    {
        public Supermarket() : base(new Word("Supermarket","Market","Mart","Store")) { }
        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Look:
                    return "Many a maiden makes the long trek to the massive mart in the months of harvest to stock up on amenities.\nThe unheard of convenience of being able to buy everything under one roof (which you sadly did not thatch. Damned corporate businesses) attracts the crowds.";
                default:
                    break;
            }
            return base.DoAction(Action);
        }
    }

    /// <summary>
    /// Scenery with custom Look, Kick, Take and Steal text; other actions use base.DoAction.
    /// </summary>
    public class Sign : GameObject
    {
        public Sign() : base(new Word("Sign","Neon")) { }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Look:
                    return "A fancy schmancy neon sign hangs outside the \0\u0002SUAdventurer's\u0001 \0\u0002SUGuild\u0001.\nIt feels anachronistic somehow.";
                case GameAction.Kick:
                    return "It's hanging, like, 1 meter off the ground.\nEveryone knows game characters can't jump, so how do you expect to kick that.";
                // Take and Steal share one refusal.
                case GameAction.Take:
                case GameAction.Steal:
                    return "It may not be wise to take something belonging to a bunch of sword-wielding deliverers of distressed damsels.";

                default:
                    break;
            }
            return base.DoAction(Action);
        }
    }

}
