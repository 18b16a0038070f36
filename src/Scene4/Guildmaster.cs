/*
 * The Guildmaster as a parser object. He answers only while the avatar is in the inner sanctum.
 * Either the Guildmaster himself or the Secretary can be asked about him, and each has their own
 * line.
 */
using System;

namespace Adventure.Scene4
{
    public class Guildmaster : GameObject, IAskable
    {

        public bool HasResponse(NPC Person)
        {
            return Person.Name.Name == "Guildmaster" || Person.Name.Name == "Secretary";
        }

        /// <summary>
        /// Returns null only for a person that HasResponse rejects, and GameObject calls Response
        /// only after HasResponse has accepted the person.
        /// </summary>
        public string Response(NPC Person)
        {
            if (Person.Name.Name == "Guildmaster")
                return "\"I am the Guildmaster.\"";
            if (Person.Name.Name == "Secretary")
                return "\"You'll find him at his desk in the Inner Sanctum.\"";
            return null;
        }

        public Guildmaster() : base(new Word("Guildmaster")) { }

        public override string DoAction(GameAction Action)
        {
            // Talk here only returns text and leaves Global.YesNo alone, unlike Talk on the
            // Secretary.
            if (SceneObject4.InSanctum())
                switch (Action)
                {
                    case GameAction.Look:
                        return "He's surreptitiously picking his nose. Gross! You decide to skip the complimentary mints on the desk.";
                    case GameAction.Talk:
                        return "Welcome to the D'Uh chapter of the Pan-Baronial Confederation of Adventurer's Guild™ Franchises. How may I facilitate your heroic or semi-heroic \0\x02SUenterprise\x01 today?";
                    default:
                        return base.DoAction(Action);
                }
            return "He's in the inner sanctum.";
        }
    }
}
