/*
 * Parser object for the Guild's hero NPCs. Look and Talk have their own replies only from inside
 * the sanctum; from outside, every action is refused.
 */
using System;

namespace Adventure.Scene4
{
    public class Hero : GameObject
    {
        public Hero() : base(new Word("Hero")) { }

        public override string DoAction(GameAction Action)
        {
            if (SceneObject4.InSanctum())
                switch (Action)
                {
                    case GameAction.Look:
                        return "So butch.";
                    case GameAction.Talk:
                        return "They far too self-involved to waste their time hobnobbing with a nobody like you.";
                    default:
                        return base.DoAction(Action);
                }
            return "They're in the inner sanctum. You can't do that from here";
        }
    }
}
