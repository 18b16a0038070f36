/*
 * Noticeboard object, addressable as "Noticeboard" or "Notice board". Like the other Guild props,
 * it only answers while the avatar is in the sanctum.
 */
using System;

namespace Adventure.Scene4
{
    public class NoticeBoard : GameObject
    {
        public NoticeBoard() : base(new Word("Noticeboard", "Notice board")) { }

        public override string DoAction(GameAction Action)
        {
            // Outside the sanctum every action gets the same refusal.
            if (SceneObject4.InSanctum())
                switch (Action)
                {
                    case GameAction.Look:
                        return "You can't read the noticeboard in this demo version of Ultimate Quest I. Sorry.\n(Pssst, this noticeboard has quests on it. Yay!)";
                    default:
                        return base.DoAction(Action);
                }
            return "It's in the inner sanctum.";
        }
    }
}
