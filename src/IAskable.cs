namespace Adventure
{
    // Something that the people of a scene can be asked about (ASK ... ABOUT ...).
    public interface IAskable
    {
        bool HasResponse(NPC Person);
        string Response(NPC Person);
    }
}
