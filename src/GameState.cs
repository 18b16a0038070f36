/*
 * Names the screens that AdventureGame switches Update and Draw between.
 */
namespace Adventure
{
    public enum GameState
    {
        Title,
        Menu,
        Intro,
        Game
    }
}
