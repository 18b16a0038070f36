/*
 * Outskirts scenery object, addressable as "Goblins" or "Goblin". Only Look is overridden.
 */
using System;

namespace Adventure.Scene5
{
    public class Goblins : GameObject
    {
        public Goblins()
            : base(new Word("Goblins", "Goblin"))
        {
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Look:
                    return "It's the green gold-hoarding horde. You've heard a lot about them.";

                default:
                    return base.DoAction(Action);
            }
        }
    }
}
