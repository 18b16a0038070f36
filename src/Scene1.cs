/*
 * Defines the objects of the scene outside the gates of D'Uh and the scene itself. Each object
 * answers a parsed GameAction with text, and some answers depend on the distance from the avatar
 * to an NPC or to the well. SceneObject1 first builds two NPC collections, sheep and villagers,
 * then registers the objects, some of which capture those collections. Each frame it updates the
 * NPCs, moves the avatar and checks the screen-edge exits. State is shared through Global:
 * HasMoney, Score, BonusScore, Inventory and CurrentScene.Objects, and the coins only become an
 * object after the well is looked at from inside the city.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace Adventure.Scene1
{
    /// <summary>
    /// Text responses for the villager whose Word name "Guy1" matches the NPC created in
    /// InitVillagerNPCS; that shared name is how DoAction finds the sprite to measure distance
    /// from.
    /// </summary>
    public class Villager1 : GameObject
    {
        public Villager1() : base(new Word("Guy1"))
        {
        }

        /// <summary>
        /// Look allows up to 160 pixels between the avatar and this villager's NPC, and Talk allows
        /// 80. For example, at 100 pixels Look gives the description but Talk gives the shouting
        /// refusal.
        /// </summary>
        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Look:
                    // The lookup uses Name.Name, so the string passed to the constructor must
                    // spell the NPC's name exactly as it was added to the scene's NPC collection.
                    if ((Global.Avatar.ScreenPosition - Global.SceneNPCs.getItem(Name.Name).ScreenPosition).Length() <= 160f)
                    {
                        return "This guy's wearing a hideous mono-coloured top with a 1 on it.\nIt's like, so last season.";
                    }
                    else
                    {
                        return "You're too far away from the villager to see anything.";
                    }
                case GameAction.Talk:
                    if ((Global.Avatar.ScreenPosition - Global.SceneNPCs.getItem(Name.Name).ScreenPosition).Length() <= 80f)
                    {
                        return "\"I don't mix with proles.\"";
                    }
                    else
                    {
                        return "You'd have to shout to talk from so far. That's uncivilized.";
                    }
            }
            // Reached only for actions other than Look and Talk, because both of those cases
            // always return.
            return base.DoAction(Action);
        }
    }

    /// <summary>
    /// The same distance-gated pattern as Villager1, tied to the NPC named "Guy4".
    /// </summary>
    public class Villager4 : GameObject
    {
        public Villager4() : base(new Word("Guy4"))
        {
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Look:
                    if ((Global.Avatar.ScreenPosition - Global.SceneNPCs.getItem(Name.Name).ScreenPosition).Length() <= 160f)
                    {
                        return "This guy's wearing a bright mono-coloured top with a 4 on it.\nProbably one of the most stylish pieces of attire you've ever laid your eyes on.";
                    }
                    else
                    {
                        return "You're too far away from the villager to see anything.";
                    }
                case GameAction.Talk:
                    if ((Global.Avatar.ScreenPosition - Global.SceneNPCs.getItem(Name.Name).ScreenPosition).Length() <= 80f)
                    {
                        return "\"Shove off, smelly person.\"";
                    }
                    else
                    {
                        return "You'd have to shout to talk from so far. That's uncivilized.";
                    }
            }
            return base.DoAction(Action);
        }
    }

    /// <summary>
    /// Name.Name is the first string, "East Gate Guard", and it is what the NPC lookup uses. The
    /// extra "Guard" string plays no part in that lookup.
    /// </summary>
    public class Guard : GameObject
    {
        public Guard(): base(new Word("East Gate Guard", new string[] { "Guard" }))
        {
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Look:
                    // The thresholds are the same as for the villagers: 160 pixels for Look and 80
                    // for Talk.
                    if ((Global.Avatar.ScreenPosition - Global.SceneNPCs.getItem(Name.Name).ScreenPosition).Length() <= 160f)
                    {
                        return "What a boring job this guy has, guarding the city gates the whole day.\nWhy do you need to guard gates that are always open?";
                    }
                    else
                    {
                        return "You're too far away from the guard to see anything.";
                    }
                case GameAction.Talk:
                    if ((Global.Avatar.ScreenPosition - Global.SceneNPCs.getItem(Name.Name).ScreenPosition).Length() <= 80f)
                    {
                        return "\"Greetings, peasant. Welcome to <SU>D'Uh</RV>.\"";
                    }
                    else
                    {
                        return "You'd have to shout to talk from so far. That's uncivilized.";
                    }
            }
            return base.DoAction(Action);
        }
    }

    /// <summary>
    /// Fixed replies with no state or distance checks; other actions go to the base class.
    /// </summary>
    public class Image : GameObject
    {
        public Image() : base(new Word("Satellite Image"))
        {
        }

        public override string DoAction(GameAction Action)
        {
            switch(Action)
            {
                case GameAction.Look:
                    return "You're already looking at it, silly.";
                case GameAction.Take:
                    return "Print screen?";
                default:
                    return base.DoAction(Action);
            }
        }
    }

    /// <summary>
    /// The coins in the wishing well. Look and Take only reply with text, while Steal moves this
    /// object from the scene into the inventory once conditions are met.
    /// </summary>
    public class Money : GameObject
    {
        /// <summary>
        /// Static, so the well's cell (26,21) is converted to screen coordinates once, when the
        /// Money type is first used. The 80 and DistanceThreshold limits below are compared against
        /// distances from this screen-space point.
        /// </summary>
        private static Vector2 WellLocation = Global.CharCoordsToScreenCoords(new Vector2(26f, 21f));
        /// <summary>
        /// Every NPC must be farther than this from the well for a theft to succeed. For example, a
        /// villager 90 away blocks it, and one 101 away does not.
        /// </summary>
        const float DistanceThreshold = 100f;

        public Money() : base(new Word("Money", new string[] { "Coins" }))
        {
            // Extra text kept on the object for when it sits in the inventory.
            InventoryDescription = "A bunch of coins that you stole from D'Uh's wishing well.";
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Look:
                    // Look and Take use the same 80 limit around the well but change no state.
                    if (Global.DistanceToPlayer(WellLocation) <= 80f)
                    {
                        return "That's an awful big heap of coins right there.";
                    }
                    else
                    {
                        return "You're too far away from the <SU>well</RV>.";
                    }
                case GameAction.Take:
                    if (Global.DistanceToPlayer(WellLocation) <= 80f)
                    {
                        return "Let's not prevaricate. What you're trying to do is <SU>steal.</RV>";
                    }
                    else
                    {
                        return "You're too far away from the <SU>well</RV>.";
                    }
                case GameAction.Steal:
                    // Once the coins are taken, Steal skips every check and falls through to
                    // base.DoAction.
                    if (Global.HasMoney)
                        break;
                    if (Global.DistanceToPlayer(WellLocation) <= 80f)
                    {
                        // Uses whatever NPCs Global.SceneNPCs holds, measured from the well rather
                        // than from the player.
                        if (Global.SceneNPCs.ClosestDistance(WellLocation) > DistanceThreshold)
                        {
                            // The object is removed from the scene before it is added to the
                            // inventory, so it sits in exactly one list. HasMoney then stops Well
                            // from adding it back and makes later Steal attempts fall through, so
                            // the 3 points are awarded once.
                            Global.CurrentScene.Objects.Remove(this);
                            Global.Inventory.Add(this);
                            Global.HasMoney = true;
                            Global.Score += 3;
                            return "You reach into the well and scoop up the coins.\nYou got <SU>money</RV>!\nCongratulations. You've just acquired your first item.\nTo look at which items you have, type <SU>inventory</RV>. You can then highlight specific items to see more detail about them.";
                        }
                        else
                        {                                                        
                            // No state changes on a refusal, so the player can retry once the NPCs
                            // have wandered away from the well.
                            return "Too many people are watching.";
                        }
                    }
                    else
                    {
                        return "You're too far away from the <SU>well</RV>.";
                    }
                case GameAction.Use:
                    return "You don't have anything to use that on.";
                case GameAction.Talk:
                    // Talk is handled by the base class.
                    break;
            }
            return base.DoAction(Action);
        }
    }

    /// <summary>
    /// Holds the Money instance created by the scene constructor, which is not in the scene's
    /// object list until the well is looked at.
    /// </summary>
    public class Well : GameObject
    {
        Money money;

        public Well(Money moneyObject) : base(new Word("Well", new string[] {  "Wishing Well" }))
        {
            money = moneyObject;
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Look:
                    // Uses the X <= CityX test, so the well can only be examined from inside the
                    // walls.
                    if (SceneObject1.IsInCity())
                    {
                        // Both conditions are needed. HasMoney keeps stolen coins from
                        // reappearing, and Contains keeps repeated looks from adding the same
                        // object twice.
                        if (!Global.HasMoney && !Global.CurrentScene.Objects.Contains(money))
                            Global.CurrentScene.Objects.Add(money);     // Money is added only when player looks at well.
                        return "Hundreds of <SU>coins</RV> of varied monetary values glint from the shallow water.\nYou realise you could use some cash.";
                    }
                    else
                        return "You can't see it clearly from here.";
                case GameAction.Take:
                    return "It'll be rather akward to carry away the entire well.\nPeople might notice.";
                default:
                    return base.DoAction(Action);
            }
        }
    }

    /// <summary>
    /// Fixed replies. The Kick reply mentions moving away, but no position changes.
    /// </summary>
    public class Gate : GameObject
    {
        public Gate() : base(new Word("Gate", new string[] { "Gates" }))
        {
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Look:
                    return "Massive wrought iron <RV>gates</RV> stand open.\nA <SU>guard</RV> stands, er... guard at the gates.";
                case GameAction.Take:
                    return "The guard wouldn't like that.";
                case GameAction.Open:
                    return "It's already open, silly.";
                case GameAction.Kick:
                    return "*CLANG*\nYou hastily move away as the guard takes aversion to your blatant vandalism of his charge.";
                default:
                    return base.DoAction(Action);
            }
        }
    }

    /// <summary>
    /// Fixed replies for the field. The Take reply describes an item being lost, and the inventory
    /// is never touched.
    /// </summary>
    public class Grass : GameObject
    {
        public Grass(): base(new Word("Field", new string[] { "Lawn", "Grass" }))
        {
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Look:
                    return "There are bold looking <SU>sheep</RV> roaming in this field.\nSuch boring lives they lead.";
                case GameAction.Take:
                    return "You pluck a blade of grass.\nAlas, before you can stow it away in your bottomless inventory, a freak gust of wind wrenches it from your grip.";
                case GameAction.Lick:
                    return "It's kinda prickly on the tongue.";
                case GameAction.Eat:
                    return "Oh well, if it's good for the sheep...\n*MUNCH*";
                case GameAction.Kick:
                    return "The blades of grass seem to dodge your boot. They're quite good at it in fact.\nYou remind yourself to come back later and practice some more. If only you weren't so busy.";
                default:
                    return base.DoAction(Action);
            }
        }
    }

    /// <summary>
    /// Fixed replies with no state or distance checks.
    /// </summary>
    public class River : GameObject
    {
        public River() : base(new Word("River"))
        {
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Look:
                    return "The <RV>river</RV> appears preternaturally still.\nYou attribute this odd fact to the same unknown force that causes this <RV>satellite image</RV> to appear so very strange.";
                case GameAction.Take:
                    return "I'm not certain, but I don't think you have a bottle big enough for that.";
                case GameAction.Lick:
                    return "Tantalizing.";
                case GameAction.Eat:
                    return "Good ol' free water. You can't imagine a world where you have to pay for the stuff.";
                case GameAction.Kick:
                    return "You can't seem to hurt it, no matter how hard you kick.";
                default:
                    return base.DoAction(Action);
            }
        }
    }

    /// <summary>
    /// Fixed replies; unlisted actions go to the base class.
    /// </summary>
    public class Bridge : GameObject
    {
        public Bridge() : base(new Word("Bridge", new string[] { "Crossing" }))
        {
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Look:
                    return "A sturdy looking stone <RV>bridge</RV> spans the river.";
                case GameAction.Take:
                    return "Too many stones to carry away all at once.";
                case GameAction.Open:
                    return "This bridge's unique design means it's always open. Unlike those silly drawbridges they always have in games like this.\nBesides, if it was a drawbridge, those things are always opened from within a guard tower or something. You wouldn't be able to do that from here.";
                case GameAction.Eat:
                    return "You wouldn't be able to fit the whole thing in your mouth. Perhaps you should break it into bite-sized chunks first.";
                default:
                    return base.DoAction(Action);
            }
        }
    }

    /// <summary>
    /// Fixed replies; unlisted actions go to the base class.
    /// </summary>
    public class Road : GameObject
    {
        public Road() : base(new Word("Road", new string[] { "Path" }))
        {
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Look:
                    return "A cobbled <RV>path</RV> runs in an east-west direction.";
                case GameAction.Take:
                    return "What would you do with it once you had it?";
                case GameAction.Eat:
                    return "*CRUNCH*\nThis can't be good for your teeth.";
                case GameAction.Lick:
                    return "Nothing like the taste of fresh cobblestones in the morning.";
                default:
                    return base.DoAction(Action);
            }
        }
    }

    /// <summary>
    /// Besides the usual action replies, this object can be asked about through IAskable.
    /// HasResponse restricts answers to one NPC.
    /// </summary>
    public class City : GameObject, IAskable
    {
        public City() : base(new Word("City", new string[] { "Town", "D'Uh" }))
        {
        }

        public bool HasResponse(NPC Person)
        {
            // Compares against the exact name given to the guard NPC in InitVillagerNPCS.
            // Villagers, sheep and any other NPC get false.
            return Person.Name.Name == "East Gate Guard";
        }

        public string Response(NPC Person)
        {
            // Returns the same text whatever NPC is passed, so HasResponse alone decides who may
            // answer.
            return "\"Oh, 'tis the gleaming pride of the Eastern baronies. We've got a pig market on Saturdays, and our very own chapterhouse of the <SU>Adventurer's Guild™</RV> adventurer's guild franchise.\"";
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Look:
                    // Inside and outside text is chosen by SceneObject1.IsInCity, so the reply
                    // changes as the avatar crosses X = 35.
                    if (SceneObject1.IsInCity())
                        return "D'Uh looks much less magnificent from the inside.\nExcept for that really cool <SU>wishing</RV> <SU>well</RV>.";
                    else
                        return "The mighty <RV>city</RV> of D'Uh lies ahead.";
                case GameAction.Take:
                    return "Could be difficult to fit in your pocket";
                case GameAction.Eat:
                    return "Your mouth is too small";
                case GameAction.Lick:
                    return "Your mother always told you not to lick city walls. You should probably listen to her.";
                default:
                    return base.DoAction(Action);
            }
        }
    }

    /// <summary>
    /// Keeps the scene's own sheep collection rather than Global.SceneNPCs, so Talk measures
    /// distance to sheep only.
    /// </summary>
    public class Sheep : GameObject
    {
        private NPCCollection sheep;

        public Sheep(NPCCollection SheepCollection) : base(new Word("Sheep"))
        {
            sheep = SheepCollection;
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Look:
                    return "They're formed by the magnificence of the letter 'S'.\nIf they had a second, more different 'S', you might've mistaken them for dragons.";
                case GameAction.Take:
                // Take and Eat share one reply through the stacked case labels.
                case GameAction.Eat:
                    return "They're protected property.";
                case GameAction.Talk:
                    // The nearest sheep, as computed by the collection's ClosestDistance, must be
                    // within 80 for Talk to succeed.
                    if (sheep.ClosestDistance() <= 80f)
                        return "BAAA RAM EWE!";
                    else
                        return "You're too far away to talk to them";
            }
            return base.DoAction(Action);
        }
    }

    /// <summary>
    /// The score shown on screen, which can be taken once for a bonus.
    /// </summary>
    public class Score : GameObject
    {
        public Score() : base(new Word("Score"))
        {
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Look:
                    return "It's like, totally an ego thing. Checkit there, chilling at the top of your screen, all arrogant and stuff.";
                case GameAction.Take:
                    // The first Take sets BonusScore and adds 2. Every later Take returns "Nice
                    // try." and adds nothing.
                    if (Global.BonusScore)
                        return "Nice try.";
                    else
                    {
                        Global.BonusScore = true;
                        Global.Score += 2;
                        return "Okay, fine. But just this once.";
                    }
                default:
                    return base.DoAction(Action);
            }
        }
    }

    /// <summary>
    /// The scene "Outside the gates of D'Uh". The city lies to the west, at low X, and the field of
    /// sheep lies to the east.
    /// </summary>
    public class SceneObject1 : Scene
    {
        /// <summary>
        /// Kept apart from People so the Sheep object only talks to sheep, while Update, Draw and
        /// RebuildActorMap still handle both collections.
        /// </summary>
        private NPCCollection Sheep;
        /// <summary>
        /// Avatar X at or below this counts as inside the walls. For example, 35 is inside and 36
        /// is outside.
        /// </summary>
        const int CityX = 35;

        public SceneObject1() : base("Outside the gates of D'Uh")
        {
            // Both collections must exist before the Objects.Add calls, because new Sheep(Sheep)
            // and new NPCs(..., People) capture them; built afterwards, those objects would hold
            // null.
            InitSheepNPCS();
            InitVillagerNPCS();

            // Add all objects in your scene here.            
            Objects.Add(new River());
            Objects.Add(new Bridge());                      
            Objects.Add(new Road());
            Objects.Add(new City());
            Objects.Add(new Grass());            
            Objects.Add(new Gate());
            Objects.Add(new Image());
            // Global.Henry and Global.guild are single shared instances that SceneObject2 also
            // adds to its own object list.
            Objects.Add(Global.Henry);

            Objects.Add(Global.guild);
            Objects.Add(new Guard());

            Objects.Add(new Sheep(Sheep));          
            Objects.Add(new Villager1());
            Objects.Add(new Villager4());
            // Generic words for referring to the villager collection as a whole.
            Objects.Add(new NPCs(new Word("Person", new string[] { "People", "Villager", "Guy", "Man" }), People));     // to deal with all NPCs        

            // Only passed to Well here; Well adds it to Objects when the well is looked at.
            Money money = new Money();
            Objects.Add(new Well(money));
        }

        private void InitVillagerNPCS()
        {
            People = new NPCCollection();

            // Bounds are in character cells, since NPC.Update feeds random points from them to
            // CanMoveTo and then converts them. For Guy1, (4,20,14,1) gives X in 4..18 and Y in
            // 20..21, because Right and Bottom are included, and a target must also be within 60
            // pixels of the current position.
            People.Add(new NPC(new Word("Guy1"), Global.Content.Load<Texture2D>("Sprites\\v1"), new Vector2(17f, 20f), new Rectangle(4, 20, 14, 1), true));
            People.Add(new NPC(new Word("Guy4"), Global.Content.Load<Texture2D>("Sprites\\v4"), new Vector2(22f, 7f), new Rectangle(19, 6, 12, 3), true));
            // The bounds (34,12,1,5) give X in 34..35 and Y in 12..17. The name must match Guard
            // and City.HasResponse.
            People.Add(new NPC(new Word("East Gate Guard"), Global.Content.Load<Texture2D>("Sprites\\guard"), new Vector2(34f, 12f), new Rectangle(34, 12, 1, 5), true));
        }

        private void InitSheepNPCS()
        {
            // Both sheep share one texture and one bounds value. Rectangle is a struct, so each
            // NPC receives its own copy.
            Texture2D sprite = Global.Content.Load<Texture2D>("Sprites\\sheep");
            // Roaming area X 60..77 and Y 2..9, inclusive, as sampled by NPC.Update.
            Rectangle bounds = new Rectangle(60, 2, 17, 7);

            Sheep = new NPCCollection();
            Sheep.Add(new NPC(new Word("Sheepie1"), sprite, new Vector2(63, 4), bounds, true));
            Sheep.Add(new NPC(new Word("Sheepie2"), sprite, new Vector2(72, 8), bounds, true));
        }

        /// <summary>
        /// Shared by Well, City and the scene's Look reply through the same CityX test.
        /// </summary>
        internal static bool IsInCity()
        {
            return Global.Avatar.Position.X <= CityX;
        }

        public override void RebuildActorMap()
        {
            // A fresh array starts all false, so the cells marked at NPCs' old positions are
            // cleared before each NPC marks its current one.
            Global.ActorCollisionMap = new bool[Global.Columns, Global.Rows];

            foreach (NPC Sheepie in Sheep)
            {
                Sheepie.AddToCollisionMap();
            }

            foreach (NPC Villager in People)
            {
                Villager.AddToCollisionMap();
            }
        }

        public override void Update()
        {
            // NPCs move before the avatar is handled, so the avatar's movement sees their new
            // positions this frame.
            foreach (NPC sheepie in Sheep)
            {
                sheepie.Update();
            }

            foreach (NPC villager in People)
            {
                villager.Update();
            }

            // Handle Keyboard input
            HandleAvatarMovement();

            // Check for scene transition
            if (Global.Avatar.Position.X <= 1f)
            {
                // The scene is switched first and the avatar is then placed at (77,14). That is
                // below the 78 threshold of the city scene's east exit, so arriving does not
                // bounce straight back.
                Game.ChangeScene(Global.FindScene("The city of D'Uh"), true);
                Global.Avatar.Position = new Vector2(77f, 14f);
            }
            if (Global.Avatar.Position.X >= 78f && !Global.RightScreenMessage)
            {
                // The flag is set before the message is shown, so the message appears once per
                // game. The avatar is left at the edge and not pushed back.
                Global.RightScreenMessage = true;
                MessageBox.DisplayMessage("No. That's where you came from, silly. Besides, all quests go from right to left. It's in the rules.\nAdventure game rulebook\r 3rd edition (c) 1987\r Page 66, paragraph 6\r \r \"IMPORTANT:\r All adventure games shall hereby proceed in a logical order. As defined in detail on pg 31, progression should take place in a right-to-left manner. All titles not adhering to this rule shall be doomed with failure.\"");
            }
        }

        public override void Draw()
        {
           // NPCs are drawn before the avatar, so the avatar is the last sprite submitted.
           foreach(NPC sheepie in Sheep)
            {
                sheepie.Draw();
            }

            foreach (NPC villager in People)
            {
                villager.Draw();
            }

            DrawAvatar();
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Look:
                    // The reply depends on which side of CityX the avatar stands; other actions go
                    // to the base class.
                    if (IsInCity())
                        return "You stand inside the walls of the mighty <RV>city</RV> of D'Uh.\nTwo <RV>villagers</RV> eye you suspiciously.";
                    else
                        return "A suspiciously still <RV>river</RV> gouges a near-perfect vertical path across your scree... err, vista.\nA cobbled <RV>road</RV> leads across a stone <RV>bridge</RV> and through the <RV>gates</RV> of the mighty big looking <RV>city</RV>.\nA rather peaceful looking <RV>field</RV> lies on the eastern bank of the river";
            }
            return base.DoAction(Action);
        }

        public override string GetSceneCollision()
        {
            // Collision layout for this scene, resolved under BaseDirectory.
            return Global.BaseDirectory + "Content\\Levels\\Scene1c.tnd";
        }

        public override string GetSceneFile()
        {
            // Visual layout for this scene, resolved under BaseDirectory.
            return Global.BaseDirectory + "Content\\Levels\\Scene1.tnd";
        }
    }
}
