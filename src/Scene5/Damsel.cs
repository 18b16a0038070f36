/*
 * Outskirts scenery object. Look has its own line; all other actions fall back to the base replies
 * in GameObject.
 */
using System;

namespace Adventure.Scene5
{
    public class Damsel : GameObject
    {     
        public Damsel() : base(new Word("Damsel")) { }

        public override string DoAction(GameAction Action)
        {
                switch (Action)
                {
                    case GameAction.Look:
                        return "She's quite hot. Just between you and me, I reckon she'd snog you if you rescued her.";

                    default:
                        return base.DoAction(Action);
                }
        }
    }
}
