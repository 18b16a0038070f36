/*
 * Licence object with no DoAction override, so every action gets the base replies. Of the NPCs,
 * only the Secretary answers questions about it.
 */
namespace Adventure.Scene4
{
    public class Licence : GameObject, IAskable
    {
        public bool HasResponse(NPC Person)
        {
            return Person.Name.Name == "Secretary";
        }

        public string Response(NPC Person)
        {
            return "\"An officially-endorsed Adventurer's Guild™ adventurer's licence is automatically conferred with an officially-endorsed Adventurer's Guild™ adventurer's \0\x02SUmembership\x01.\"";
        }
        public Licence() : base(new Word("Licence")) { }
    }
}
