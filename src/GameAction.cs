/*
 * Lists the actions that TextParser maps typed verbs onto, for scenes and objects to answer.
 */
namespace Adventure
{
    public enum GameAction
    {
        None,
        Look,
        Smell,
        Kick,
        Eat,
        Lick,
        Open,
        Take,
        Steal,
        Talk,
        Use,
        Ask,
        Buy,
        Give
    }
}
