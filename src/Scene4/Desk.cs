/*
 * The Guild desk. Its descriptions are only given while the avatar is inside the inner sanctum.
 * Asking the Guildmaster about it gives a fixed answer, and the Ask handling in GameObject turns
 * every other NPC away.
 */
using System;

namespace Adventure.Scene4
{
    public class Desk : GameObject, IAskable
    {
        public bool HasResponse(NPC Person)
        {
            return Person.Name.Name == "Guildmaster";
        }

        public string Response(NPC Person)
        {
            return "\"Aye, I got it from the goblin warlord of Urthy'lok. He's still not sure where it is, in fact.\"";
        }

        public Desk() : base(new Word("Desk")) { }

        public override string DoAction(GameAction Action)
        {
            // Outside the sanctum every action, Look included, gets the same refusal. Inside,
            // actions without a case here fall back to the base replies.
            if (SceneObject4.InSanctum())
                switch (Action)
                {
                    case GameAction.Look:
                        return "It's moulded out of gunmetal grey carbon fibre, with an elegant pink gryphon motif. It's very impressive. The \0\x02SUGuildmaster\x01 is sitting behind it, looking all important and stuff.";
                    case GameAction.Lick:
                        return "You can taste the polish the Guildmaster uses to wax the counter. Lemony.";
                    default:
                        return base.DoAction(Action);
                }
            return "It's in the inner sanctum.";
        }
    }
}
