/*
 * The Secretary as a parser object. Talking to her within 80 units starts the membership question
 * and sets Global.YesNo; from farther away she refuses.
 */
using System;

namespace Adventure.Scene4
{
    public class Secretary : GameObject
    {
        public Secretary() : base(new Word("Secretary")) { }

        public override string DoAction(GameAction Action)
        {
            switch (Action)
            {
                case GameAction.Look:
                    return "She stares imperiously at you. You straighten your jersey and neaten your hair with spit.";
                case GameAction.Talk:
                    // Finds her NPC by this object's name in Global.SceneNPCs, so this works only
                    // in a scene whose NPC list contains a Secretary.
                    if ((Global.Avatar.ScreenPosition - Global.SceneNPCs.getItem(this.Name.Name).ScreenPosition).Length() <= 80)
                    {
                        Global.YesNo = true;
                        return "\"Welcome to the \0\x02SUAdventurer's\x01 \0\x02SUGuild™\x01. Do you have a \0\x02SUmembership\x01?\"";
                    }
                    else return "You'd have to shout to talk from so far. That's uncivilized.";
                default:
                    return base.DoAction(Action);
            }

        }
    }
}
