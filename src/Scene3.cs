/*
 * Builds the supermarket scene. Interactive objects answer player actions with text, and
 * SceneObject3 owns the shoppers, cashiers and salesman that update, draw and block movement here.
 * Each object's DoAction switches on the GameAction and hands anything it does not handle to the
 * GameObject base. The goods on sale implement IAskable and give an answer only when asked of the
 * salesman NPC. Puzzle progress is held in shared Global flags, the inventory and the score. That
 * is why the spray must be bought before Use works, and why wool is needed before the chopsticks
 * make the jersey that is later traded for a card.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Adventure.Scene3
{
    /// <summary>
    /// Shopper object. It does not hold its NPC; it looks the NPC up in the shared People
    /// collection by its own name, so "Guy1" must match the Word given to that NPC in InitNPCS.
    /// </summary>
    public class Villager1 : GameObject
    {
        private NPCCollection People;
        
        public Villager1(NPCCollection people)
            : base(new Word("Guy1"))
        {
            People = people;
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Look:
                    return "He's wandering around aimlessly, all the while staring mesmerised at the floor.";
                case GameAction.Talk:
                    // Talk range is 80 screen units between the avatar's and the NPC's screen
                    // positions. An NPC 60 across and 50 down is about 78 away and answers; one 90
                    // away gets the shouting reply.
                    if ((Global.Avatar.ScreenPosition - People.getItem(Name.Name).ScreenPosition).Length() <= 80f)
                        return "\"The industrial quality proprietary floor polish that they used in here is amazing.\"";
                    else return "You'd have to shout to talk from so far. That's uncivilized.";
            }
            // Actions the switch does not handle, such as Take, get the generic GameObject reply.
            return base.DoAction(Action);
        }
    }

     /// <summary>
     /// Same lookup-and-range pattern as Villager1, keyed on "Guy3". Only Look and Talk are handled
     /// here.
     /// </summary>
     public class Villager3 : GameObject
    {
        private NPCCollection People;
        
        public Villager3(NPCCollection people)
            : base(new Word("Guy3"))
        {
            People = people;
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Look:
                    return "This bloke is staring at the massive selection of \0\u0002SU in stunned apprehension.";
                case GameAction.Talk:
                    if ((Global.Avatar.ScreenPosition - People.getItem(Name.Name).ScreenPosition).Length() <= 80f)
                        return "\"There's so much stuff here I don't even know what to buy!\"";
                    else return "You'd have to shout to talk from so far. That's uncivilized.";
            }
            return base.DoAction(Action);
        }
    }

    /// <summary>
    /// Same pattern again, keyed on "Guy4". Look works from any distance, while Talk needs the
    /// 80-unit range.
    /// </summary>
    public class Villager4 : GameObject
    {
        private NPCCollection People;
        
        public Villager4(NPCCollection people)
            : base(new Word("Guy4"))
        {
            People = people;
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Look:
                    return "You're almost certain you've seen someone who looks precisely like this guy.";
                case GameAction.Talk:
                    if ((Global.Avatar.ScreenPosition - People.getItem(Name.Name).ScreenPosition).Length() <= 80f)
                        return "\"You should visit the Gleaming Caverns of Ghrashakastan some day.\"";
                    else return "You'd have to shout to talk from so far. That's uncivilized.";
            }
            return base.DoAction(Action);
        }
    }

    /// <summary>
    /// Takes the Cashiers collection rather than People. The name lookup still finds "Dude1"
    /// because both cashier NPCs were added to Cashiers as well.
    /// </summary>
    public class Cashier1 : GameObject
    {
        private NPCCollection People;
        
        public Cashier1(NPCCollection people)
            : base(new Word("Dude1"))
        {
            People = people;
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Look:
                    return "This cashier looks EXACTLY like the other one. They must be twins.";
                case GameAction.Talk:
                    if ((Global.Avatar.ScreenPosition - People.getItem(Name.Name).ScreenPosition).Length() <= 80f)
                    {
                        // Range is checked before money, so a distant player gets the shouting
                        // reply whatever they carry. Within range, the reply depends only on
                        // Global.HasMoney, and no purchase happens either way.
                        if (Global.HasMoney)
                            return "You probably shouldn't start up a conversation with the cashier unless you know what you want to buy.";
                        else
                            return "\"I'm sorry, sir. You don't have any \0\u0002SUmoney\u0001.\"";
                    }
                        
                    else return "You'd have to shout to talk from so far. That's uncivilized.";
            }
            return base.DoAction(Action);
        }
    }

    /// <summary>
    /// Counterpart of Cashier1 for "Dude2". It differs only in its Look text and its no-money
    /// reply.
    /// </summary>
    public class Cashier2 : GameObject
    {
        private NPCCollection People;
        
        public Cashier2(NPCCollection people)
            : base(new Word("Dude2"))
        {
            People = people;
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Look:
                    return "You can't get over the uncanny resemblance this guy has with the other cashier.";
                case GameAction.Talk:
                    if ((Global.Avatar.ScreenPosition - People.getItem(Name.Name).ScreenPosition).Length() <= 80f)
                    {
                        if (Global.HasMoney)
                            return "You probably shouldn't start up a conversation with the cashier unless you know what you want to buy.";
                        else
                        return "\"Listen, dude. Our goods cost mucho dinero, which you don't have. Come back when you can afford what we sell.\"";
                    }
                    else return "You'd have to shout to talk from so far. That's uncivilized.";
            }
            return base.DoAction(Action);
        }
    }

    /// <summary>
    /// Stands for all the shelved goods at once. Its replies depend on where the avatar stands and
    /// on whether it has money, and no branch changes game state.
    /// </summary>
    public class Wares : GameObject
    {
        public Wares()
            : base(new Word("Wares", new[] {"Stock", "Goods"}))
        {
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Eat:
                    return "The store has a strict \"pay before you eat\" policy";
                case GameAction.Lick:
                    return "Eugh!\nWho knows how many other people have touched these.";
                case GameAction.Smell:
                    return "Smells kinda stale.";
                case GameAction.Talk:
                    return "The goods don't respond.";
                case GameAction.Look:
                    // The checks run in order on the avatar's grid position. The back wall (Y
                    // below 6) and the front area (Y above 18) take priority over any X band;
                    // after that, X picks an aisle from bands ending at 17, 27, 37, 47, 57 and 71.
                    // At (30, 10) this gives the hardware aisle, but at (30, 4) it gives the back
                    // wall.
                    if (Global.Avatar.Position.Y < 6)
                        return "The entire rear wall of the store is lined with vegetable produce. You're loath to say 'fresh' produce because, well... you're not sure about that bit.";
                    
                    if (Global.Avatar.Position.Y > 18)
                        return "So many things you probably can't afford.";
                    
                    if (Global.Avatar.Position.X < 17)
                        return "Toiletries. Many of them.";
                        
                    if (Global.Avatar.Position.X < 27)
                        return "Toilets. Many of them.\nAnd other plumbing not worthy of mention.";

                    if (Global.Avatar.Position.X < 37)
                        return "Hardware aisle. Axes, ploughs, wagons, thatch, chainsaws. You're favourite aisle so far.\nWait a minute... what the heck is a chainsaw?";

                    if (Global.Avatar.Position.X < 47)
                        return "Cow hides.\nStrange. D'Uh is known for it's sheep. These must be synthetic.";

                    if (Global.Avatar.Position.X < 57)
                        return "You're not quite sure what these things are.";

                    if (Global.Avatar.Position.X < 71)
                        return "Clothing department. You don't see any changing rooms, though. Barbarians.";
                        
                    // Positions at X 71 or beyond, within the middle Y range, fall through to the
                    // same reply as the front area.
                    return "So many things you probably can't afford.";
                case GameAction.Steal:
                    return "Too many people are watching, and you suspect that security cameras may be embedded in the floor tiles.\nYou would examine them more closely, but you're scared your eyes may rupture.";
                case GameAction.Take:
                    // Take never adds anything to the inventory; both branches only refuse, with
                    // the wording chosen by Global.HasMoney.
                    if (Global.HasMoney)
                        return "Whatever it is, you probably can't afford it.";
                    else 
                        return "You don't have any \0\u0002SUmoney\u0001 to pay for it.";
            }
            return base.DoAction(Action);
        }
    }

    /// <summary>
    /// Made by the Chopsticks Use action and spent by its own Give action, which trades it for a
    /// Scene2.Card.
    /// </summary>
    public class Jersey : GameObject
    {
        public Jersey() 
            : base(new Word("Hero Jersey", new[] { "Jersey" }))
        {
            InventoryDescription = "A Hero Jersey worthy of a king. Nothing quite like the hand-made touch.";
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Give:
                    // The hand-over only happens in the scene whose name matches this string. The
                    // recipient is whichever NPC in Global.SceneNPCs is nearest the avatar's
                    // screen position.
                    if (Global.CurrentScene.Name.Name == "The city of D'Uh")
                    {
                        NPC recipient = Global.SceneNPCs.ClosestItem(Global.Avatar.ScreenPosition);
                        // If the nearest NPC has a different name, or has the right name but is
                        // more than 80 units away, control reaches the "too far away" reply below
                        // and the jersey stays in the inventory.
                        if (recipient.Name.Name == "Henry")
                        {
                            if (Global.DistanceToPlayer(recipient.ScreenPosition) <= 80f) 
                            {
                                // The jersey leaves the inventory and the card arrives in the same
                                // branch, which also sets HasCard and adds two points, so the
                                // reward comes together with the loss of the jersey.
                                Global.Inventory.Remove(this);
                                Global.Inventory.Add(new Scene2.Card());
                                Global.HasCard = true;
                                Global.Score += 2;
                                return "Odin's eyeball! Me very own hero jersey! Ye shouldn't have! Here, take me guild membership card. I won't be needin' it anymore.";
                            }
                        }
                        return "He's too far away.";
                    }
                    else
                        return "There's no-one around who you should give that to.";
            }
            return base.DoAction(Action);
        }
    }
    
    /// <summary>
    /// Sold by the salesman and, once owned, the tool that turns wool into the jersey.
    /// </summary>
    public class Chopsticks : GameObject, IAskable
    {
        public Chopsticks()
            : base(new Word("Chopsticks"))
        {
            InventoryDescription = "A brand new pair of chopsticks all the way from Xanxania. They're frighteningly sharp.";
        }

    	/// <summary>
    	/// Answers only when asked of the NPC named "Dan". Response below is a fixed string for
    	/// that case.
    	/// </summary>
    	public bool HasResponse(NPC Person)
        {
			return (Person.Name.Name == "Dan");
		}
		
        public string Response(NPC Person)
        {
		    return "\"Look at these! They're amazing! They're like regular sticks, but you can eat with them! What will they think of next?\"";
        }
        
        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Buy:
                    // BoughtChopsticks stops a second purchase from adding this same instance to
                    // the inventory again and from scoring twice.
                    if (!Global.BoughtChopsticks)
                    {
                        Global.Inventory.Add(this);
                        Global.BoughtChopsticks = true;
                        Global.Score += 2;
                        return "Okay. Chopsticks could be useful. Somehow.";
                    }
                    else
                        return "You've already bought the chopsticks.";
                case GameAction.Use:
                    // Use requires HasWool. HasJersey then blocks a second jersey, and the reply
                    // for that case treats the wool as used up.
                    if (Global.HasWool)
                    {
                        if (!Global.HasJersey)
                        {
                            // HasJersey is set first; the steps after it have no early return, so
                            // the flag and the new jersey are always granted together.
                            Global.HasJersey = true;
                            GameObject wool = null;
                            // Finds the first Scene2.Wool item and removes it only after leaving
                            // the loop, so the inventory is not changed while it is being
                            // enumerated. If no wool item is found, the jersey is still made.
                            foreach (GameObject o in Global.Inventory)
                            {
                                if (o is Scene2.Wool)
                                {
                                    wool = o;
                                    break;
                                }
                            }
                            if (wool != null)
                                Global.Inventory.Remove(wool);
                            Global.Inventory.Add(new Scene3.Jersey());
                            Global.Score += 2;
                            return "You masterfully use the recently acquired wool and whip up a Hero Jersey worthy of any grand adventurer.\nYou're suddenly glad your mother mistook you for a girl and taught you how to knit, though you never expected to be doing it with chopsticks.";
                        }
                        else
                            return "You've used up all your wool.";
                    }
                    else
                        return "You don't have everything you need to use these.";
            }
            return base.DoAction(Action);
        }
    }
    
    /// <summary>
    /// Bought from the salesman and used once on the NPC named "ExclGuy" in the city, which yields
    /// Scene2.Scissors. Afterwards the same object stays in the inventory under an emptied name and
    /// description.
    /// </summary>
    public class PunctuationBegone : GameObject, IAskable
    {
        public PunctuationBegone()
            : base(new Word("Punctuation Begone!", new[] {"Punctuation Begone", "Aerosol", "Spray"}))
        {
            InventoryDescription = "A unique aerosol spray labelled Punctuation Begone! You can't fathom it's use.";
        }

    	public bool HasResponse(NPC Person)
        {
			return (Person.Name.Name == "Dan");
		}
		
        public string Response(NPC Person)
        {
		    return "\"Guaranteed to banish any errant or otherwise superfluous orthographical denotations!\"";
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Buy:
                    // BoughtSpray blocks a repeat purchase and a repeat score, and it is also the
                    // flag the Use branch below requires.
                    if (!Global.BoughtSpray)
                    {
                        Global.Score += 2;
                        Global.Inventory.Add(this);
                        Global.BoughtSpray = true;
                        return "Yes, that might come in useful. Like apostrophes.";
                    }
                    else return "You've already bought the Punctuation Begone\u2122 aerosol spray.";
                case GameAction.Use:
                    if (!Global.SavedExclGuy)
                    {
                        if (Global.BoughtSpray)
                        {
                            if (Global.CurrentScene.Name.Name == "The city of D'Uh")
                            {
                                NPC excla = Global.SceneNPCs.ClosestItem(Global.Avatar.ScreenPosition);
                                if (excla.Name.Name == "ExclGuy")
                                {
                                    if (Global.DistanceToPlayer(excla.ScreenPosition) <= 80f)
                                    {
                                        Global.SavedExclGuy = true;
                                        // The NPC leaves SceneNPCs and its cells are cleared from
                                        // the current actor collision map. It can then no longer
                                        // be picked as the nearest NPC, and its old cells stop
                                        // counting as occupied.
                                        Global.SceneNPCs.Remove(excla);
                                        excla.RemoveFromCollisionMap();
                                        Global.Inventory.Add(new Scene2.Scissors());
                                        Global.Score += 2;
                                        // The existing object is renamed rather than swapped, so
                                        // the same inventory entry now reads as the empty can.
                                        // SavedExclGuy keeps any further Use on the "already used"
                                        // reply.
                                        Name.Name = "Empty Punctuation Begone! aerosol";
                                        InventoryDescription = "An empty aerosol can, previously containing Punctuation Begone! spray.";
                                        return "\"What're you doin' fool, sprayin' me in the face with this horrid smelling odour.\n\"Oh, wait... What's this? Odin's toenails! It's gone! Thank you, lad. You have rid me of this curse at last.\n\"Take this. It was me grandmother's, the sharpest pair of scissors you'll ever see!\"";
                                    }
                                }
                            }
                            return "There's nothing I can use that on around here.";
                        }
                        else
                            return "There's nothing I can use that on around here.";
                    }
                    else
                        return "You've already used the spray.";
            }
            return base.DoAction(Action);
        }
    }

    /// <summary>
    /// Display-only stock. Buy always refuses without changing state, and the IAskable reply comes
    /// only from the NPC named "Dan".
    /// </summary>
    public class Monkeys : GameObject, IAskable
    {
        public Monkeys()
            : base(new Word("Barrelful of Monkeys", new[] {"Monkeys"}))
        {
        }

    	public bool HasResponse(NPC Person)
        {
			return (Person.Name.Name == "Dan");
		}
		
        public string Response(NPC Person)
        {
		    return "\"I got them from my cousin \0\u0002SUStan\u0001 in the Caribbean. Only 30 pieces of eight!\"";
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Buy:
                    return "\"You don't have any pieces of eight.\"";
            }
            return base.DoAction(Action);
        }
    }

    /// <summary>
    /// The Word's alternate names cover each phrase in the salesman's pitch, so any of them
    /// resolves to this one object. Buy only refuses.
    /// </summary>
    public class FavThings : GameObject, IAskable
    {
        public FavThings()
            : base(new Word("Raindrops on Roses", new[] {"Whiskers on Kittens", "Bright Copper Kettles", "Warm Woolen Mittens"}))
        {
        }

    	public bool HasResponse(NPC Person)
        {
			return (Person.Name.Name == "Dan");
		}
		
        public string Response(NPC Person)
        {
		    return "\"Ah, yes! These are a few of my FAVOURITE things, my friend. And a bargain at only three ounces of Nazi gold!\"";
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Buy:
                    return "\"You don't have any Nazi gold.\"";
            }
            return base.DoAction(Action);
        }
    }

    /// <summary>
    /// Not stock itself: asking the salesman about it returns a referral, and Buy deflects without
    /// any state change.
    /// </summary>
    public class Stan : GameObject, IAskable
    {
        public Stan()
            : base(new Word("Stan"))
        {
        }

    	public bool HasResponse(NPC Person)
        {
			return (Person.Name.Name == "Dan");
		}
		
        public string Response(NPC Person)
        {
		    return "\"He sells life insurance. You need life insurance? You should speak to Stan.\"";
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Buy:
                    return "\"Umm... You should probably talk to Stan about that.\"";
            }
            return base.DoAction(Action);
        }
    }

    /// <summary>
    /// Buy is always declined and the inventory is untouched; only the salesman has an IAskable
    /// answer.
    /// </summary>
    public class RubberBands : GameObject, IAskable
    {
        public RubberBands()
            : base(new Word("Rubber Bands"))
        {
        }

    	public bool HasResponse(NPC Person)
        {
			return (Person.Name.Name == "Dan");
		}
		
        public string Response(NPC Person)
        {
		    return "\"Look at these! They're fantastic! They're all bendy!\"";
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Buy:
                    return "On second thought, you don't really need those.";
            }
            return base.DoAction(Action);
        }
    }

    /// <summary>
    /// Another unbuyable item. Its only handled action is Buy, and that returns a fixed refusal.
    /// </summary>
    public class Map : GameObject, IAskable
    {
        public Map()
            : base(new Word("Map"))
        {
        }

    	public bool HasResponse(NPC Person)
        {
			return (Person.Name.Name == "Dan");
		}
		
        public string Response(NPC Person)
        {
		    return "\"Commissioned by King Graham himself!\"";
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Buy:
                    return "On second thought, you'd rather not. Daventry is a bit dull, anyway.";
            }
            return base.DoAction(Action);
        }
    }

    /// <summary>
    /// The Word accepts both spellings of the two-minute name alongside "Noodles". Buy always
    /// declines.
    /// </summary>
    public class Noodles : GameObject, IAskable
    {
        public Noodles()
            : base(new Word("Noodles", new[] {"Two-minute noodles", "2-minute noodles"}))
        {
        }

    	public bool HasResponse(NPC Person)
        {
			return (Person.Name.Name == "Dan");
		}
		
        public string Response(NPC Person)
        {
		    return "\"These are state-of-the-art!\"";
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Buy:
                    return "No, you're gluten-intolerant.";
            }
            return base.DoAction(Action);
        }
    }

    /// <summary>
    /// The short name "Orat" is accepted as an alternate. Buy returns a refusal and nothing else
    /// changes.
    /// </summary>
    public class Orat : GameObject, IAskable
    {
        public Orat()
            : base(new Word("Orat-on-a-stick", new[] {"Orat"}))
        {
        }

    	public bool HasResponse(NPC Person)
        {
			return (Person.Name.Name == "Dan");
		}
		
        public string Response(NPC Person)
        {
		    return "\"As used by Roger Wilco in Space Quest III! Just 2 buckazoids! Bargain!\"";
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Buy:
                    return "You don't have any buckazoids.";
            }
            return base.DoAction(Action);
        }
    }

    /// <summary>
    /// Fixed replies only: the salesman's IAskable pitch and a Buy refusal.
    /// </summary>
    public class Fruit : GameObject, IAskable
    {
        public Fruit()
            : base(new Word("Fruit"))
        {
        }

    	public bool HasResponse(NPC Person)
        {
			return (Person.Name.Name == "Dan");
		}
		
        public string Response(NPC Person)
        {
		    return "\"This is finest, high quality plastic fruit! It looks, like, totally realistic! And it smells like plastic!\"";
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Buy:
                    return "Um, no.";
            }
            return base.DoAction(Action);
        }
    }

    /// <summary>
    /// Buy declines with a fixed line; the item never enters the inventory.
    /// </summary>
    public class Postcard : GameObject, IAskable
    {
        public Postcard()
            : base(new Word("Postcard"))
        {
        }

    	public bool HasResponse(NPC Person)
        {
			return (Person.Name.Name == "Dan");
		}
		
        public string Response(NPC Person)
        {
		    return "\"They're postcards! They're awesome! Vicariously enjoy the sun-dappled vistas of somewhere you're never going to be!\"";
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Buy:
                    return "You won't need them. Well, you hope you won't. I'm not telling.";
            }
            return base.DoAction(Action);
        }
    }
    
    /// <summary>
    /// Answers to "Game" as well as its full name. Buy is refused like the other display stock.
    /// </summary>
    public class UQuest : GameObject, IAskable
    {
        public UQuest()
            : base(new Word("Ultimate Quest", new[] {"Game"}))
        {
        }

    	public bool HasResponse(NPC Person)
        {
			return (Person.Name.Name == "Dan");
		}
		
        public string Response(NPC Person)
        {
		    return "\"We've imported these all the way from the future!\"";
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Buy:
                    return "Your PC couldn't run it.";
            }
            return base.DoAction(Action);
        }
    }

    /// <summary>
    /// Wraps the salesman NPC passed in by SceneObject3. Unlike the villagers, it keeps the NPC
    /// reference directly instead of looking it up by name.
    /// </summary>
    public class Dan : GameObject
    {
        private NPC Person;
        
        public Dan(NPC person)
            : base(new Word("Dan", new[] {"Salesman"}))
        {
            Person = person;
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Look:
                    // Look allows 160 screen units against Talk's 80. At 120 units, for example,
                    // Look describes him but Talk gives the "can't get a good look" reply.
                    if ((Global.Avatar.ScreenPosition - Person.ScreenPosition).Length() <= 160f)
                        return "This guy is waving his arms around like an absolute lunatic. The shirt he's wearing is utterly cool, though.";
                    else return "You can't get a good look at him from here.";
                case GameAction.Talk:
                    if ((Global.Avatar.ScreenPosition - Person.ScreenPosition).Length() <= 80f)
                    {
                        // Without money he refuses to pitch. With money, the pitch lists the items
                        // the classes above answer to and points the player at asking in order to
                        // buy.
                        if (Global.HasMoney)
                            return "\"Roll up, roll up! Have I got a deal for you! Here, look at this - it's a \0\u0002SUbarrelful\u0001 \0\u0002SUof\u0001 \0\u0002SUmonkeys\u0001! Guaranteed to brighten up any dinner party! Just keep them fed and watered, because we don't exchange dead monkeys here. Haha! No, I'm serious.\n\"But look at THIS! \0\u0002SURaindrops\u0001 \0\u0002SUon\u0001 \0\u0002SUroses\u0001 and \0\u0002SUwhiskers\u0001 \0\u0002SUon\u0001 \0\u0002SUkittens\u0001, \0\u0002SUbright\u0001 \0\u0002SUcopper\u0001 \0\u0002SUkettles\u0001 and \0\u0002SUwarm\u0001 \0\u0002SUwoollen\u0001 \0\u0002SUmittens\u0001!\n\"Now look at this - a bargain! It's a \0\u0002SUmap\u0001 \0\u0002SUof\u0001 \0\u0002SUDaventry\u0001! But nevermind all of that - BEHOLD! \0\u0002SURubber\u0001 \0\u0002SUbands\u0001 from the goblin mines of Uggbadluk! Look, \0\u0002SUPunctuation\u0001 \0\u0002SUBegone!\u2122\u0001 aerosol spray!\n\"\0\u0002SUTwo-minute\u0001 \0\u0002SUnoodles\u0001 from Kamakamakameelian! An \0\u0002SUOrat-on-a-Stick\u0001 all the way from Keronia! Wooden \0\u0002SUchopsticks\u0001 from Xanxania! \0\u0002SUPlastic\u0001 \0\u0002SUfruit\u0001 from Taiwan! \0\u0002SUPostcards\u0001 from the Edge! A \0\u0002SU256-colour\u0001 \0\u0002SUSVGA\u0001 \0\u0002SUversion\u0001 \0\u0002SUof\u0001 \0\u0002SUUltimate\u0001 \0\u0002SUQuest\u0001 \0\u0002SUI\u0001 from the future!\nAnd... that's all I've got. \0\u0002SUAsk\u0001 if you want to \0\u0002SUbuy\u0001 something.";
                        else
                            return "\"It appears you haven't got any cash to spend. Come back when you have some \0\u0002SUmoney\u0001 and I'll give you the deal of your life.\"";
                    }
                    else return "You can't get a good look at him from here.";
            }
            return base.DoAction(Action);
        }
    }

    /// <summary>
    /// The supermarket Scene. People and Objects come from the Scene base; Cashiers holds two of
    /// the NPCs that are also in People.
    /// </summary>
    public class SceneObject3 : Scene
    {
        private NPCCollection Cashiers;
        /// <summary>
        /// Has the same name as the Dan class. In new Dan(Dan), the first Dan is the type and the
        /// second is this field.
        /// </summary>
        private NPC Dan;

        public SceneObject3()
            : base("D'Uh Qwik-E-Stop Supermarket")
        {
            // Must run before the objects below are built, because the villager, cashier and
            // salesman objects capture the People and Cashiers collections and this field when
            // they are constructed.
            InitNPCS();

            Objects.Add(new Wares());
            Objects.Add(new Dan(Dan));
            Objects.Add(new Villager1(People));
            Objects.Add(new Villager3(People));
            Objects.Add(new Villager4(People));
            Objects.Add(new Cashier1(Cashiers));
            Objects.Add(new Cashier2(Cashiers));
            Objects.Add(new Chopsticks());
            Objects.Add(new PunctuationBegone());
            Objects.Add(new Monkeys());
            Objects.Add(new FavThings());
            Objects.Add(new Stan());
            Objects.Add(new RubberBands());
            Objects.Add(new Map());
            Objects.Add(new Noodles());
            Objects.Add(new Orat());
            Objects.Add(new Fruit());
            Objects.Add(new Postcard());
            Objects.Add(new UQuest());
            // Group objects that stand for the whole People and Cashiers collections under these
            // words, alongside the individual objects above.
            Objects.Add(new NPCs(new Word("Person", new[] { "People", "Villager", "Guy", "Man" }), People));
            Objects.Add(new NPCs(new Word("Cashier", new[] { "Clerk" }), Cashiers));
        }

        private void InitNPCS()
        {
            People = new NPCCollection();
            Cashiers = new NPCCollection();

            // Each shopper gets a rectangle enclosing its start cell and true. For example, Guy1
            // starts at (10,6), inside the rectangle that begins at (8,6) and spans 8 by 18.
            People.Add(new NPC(new Word("Guy1"), Global.Content.Load<Texture2D>("Sprites\\v1"), new Vector2(10, 6), new Rectangle(8, 6, 8, 18), true));
            People.Add(new NPC(new Word("Guy3"), Global.Content.Load<Texture2D>("Sprites\\v3"), new Vector2(22, 9), new Rectangle(21, 8, 5, 3), true));
            People.Add(new NPC(new Word("Guy4"), Global.Content.Load<Texture2D>("Sprites\\v4"), new Vector2(63, 5), new Rectangle(62, 4, 8, 2), true));

            // The cashiers and the salesman get Rectangle.Empty and false instead. Each cashier
            // goes into both collections: People drives Update, Draw and the actor map, while
            // Cashiers backs the cashier objects and the Cashier group.
            var c1 = new NPC(new Word("Dude1"), Global.Content.Load<Texture2D>("Sprites\\v2"), new Vector2(28, 23), Rectangle.Empty, false);
            People.Add(c1);
            Cashiers.Add(c1);
            
            var c2 = new NPC(new Word("Dude2"), Global.Content.Load<Texture2D>("Sprites\\v2"), new Vector2(53, 23), Rectangle.Empty, false);
            People.Add(c2);
            Cashiers.Add(c2);
            
            // Loads frames "dan0" and "dan1" for the AnimatedNPC. Its X of 38.5 places it between
            // two columns.
            var dans = new Texture2D[2];
            for (int index = 0; index < 2; index++)
                dans[index] = Global.Content.Load<Texture2D>("Sprites\\dan"+index);

			Dan = new AnimatedNPC(new Word("Dan"), dans, new Vector2(38.5f, 4), Rectangle.Empty, false);
			People.Add(Dan);
        }
        
        /// <summary>
        /// Replaces the shared map with an empty Columns-by-Rows grid and marks only the NPCs in
        /// People; the avatar is not marked here.
        /// </summary>
        public override void RebuildActorMap()
        {
			Global.ActorCollisionMap = new bool[Global.Columns, Global.Rows];
			foreach (NPC n in People)
			{
			    n.AddToCollisionMap();
			}
        }
        
        public override void Update()
        {
			foreach (NPC n in People)
			{
			    n.Update();
			}
            // NPCs update before the avatar moves, so any changes they make to the actor map are
            // in place when the avatar's movement is checked.
            HandleAvatarMovement(true);

            // The exit is a strip along the bottom, between the two cashiers at X 28 and 53: grid
            // X from 32 to 49 inclusive with Y at least 23. At (40, 23.5) the player leaves; at
            // (31, 24) nothing happens.
            if (Global.Avatar.Position.X >= 32 && Global.Avatar.Position.X <= 49 && Global.Avatar.Position.Y >= 23)
            {
            	Game.ChangeScene(Global.FindScene("The city of D'Uh"), true);
            	// The avatar is placed after the scene change, so the Position setter's
            	// collision-map writes go to whatever map is current once the city scene is
            	// active. (58, 18) is the avatar's spot in the city.
            	Global.Avatar.Position = new Vector2(58, 18);
            }
        }

        public override void Draw()
        {
			// Every NPC in People is drawn first and the avatar last, so in call order the avatar
			// comes after all the NPCs.
			foreach (NPC n in People)
			{
			    n.Draw();
			}
            DrawAvatar();            
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Look:
                    // Room description; any other action on the scene itself goes to the Scene
                    // base.
                    return "This supermarket truly is massive on the inside. It has, like, 2 \0\u0002SUcashiers\u0001, and still has space for all these wandering \0\u0002SUshoppers\u0001. Not to mention the aisles upon aisles of miscellaneous \0\u0002SUwares\u0001\nOne shady looking \0\u0002SUsalesman\u0001 stands at the northern (or southern, you can't tell anymore) end of the store, scaring customers with his maniacal arm-waving.";
            }
            return base.DoAction(Action);
        }

        /// <summary>
        /// The collision layout and the scene layout are separate .tnd files under
        /// Global.BaseDirectory.
        /// </summary>
        public override string GetSceneCollision()
        {
            return Global.BaseDirectory + "Content\\Levels\\Scene3c.tnd";
        }

        public override string GetSceneFile()
        {
            return Global.BaseDirectory + "Content\\Levels\\Scene3.tnd";
        }
    }
}
