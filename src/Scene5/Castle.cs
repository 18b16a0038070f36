/*
 * Scenery for the outskirts scene. Only Look has its own reply; every other action uses the shared
 * replies in GameObject.
 */
using System;

namespace Adventure.Scene5
{
    public class Castle : GameObject
    {
        public Castle() : base(new Word("Castle")) { }

        public override string DoAction(GameAction Action)
        {
                switch (Action)
                {
                    case GameAction.Look:
                        return "It looks really foreboding. It's probably full of ghosts and stuff. You've totally got to go check it out.";
                        

                    default:
                        return base.DoAction(Action);
                }
        }
    }
}
