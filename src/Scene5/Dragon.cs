/*
 * Outskirts scenery object. Only Look is overridden; everything else uses the GameObject replies.
 */
using System;

namespace Adventure.Scene5
{
    public class Dragon : GameObject
    {
        public Dragon()
            : base(new Word("Dragon"))
        {
        }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Look:
                    return "That dragon is totally terrifying.";
                default:
                    return base.DoAction(Action);
            }
        }
    }
}
