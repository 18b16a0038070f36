/*
 * Outskirts scenery object, addressable as "Treasure" or "Gold". Look and Take have their own
 * replies, so Take never reaches the random refusals in GameObject.
 */
using System;

namespace Adventure.Scene5
{
    public class Treasure : GameObject
    {
        public Treasure() : base(new Word("Treasure", "Gold")) { }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Look:
                    return "Oh man! There's enough here to buy a new pair of scissors! And some other stuff too, probably. There's, like, a LOT of gold there.";
                case GameAction.Take:
                    return "You wish.";
                default:
                    return base.DoAction(Action);
            }

        }
    }
}
