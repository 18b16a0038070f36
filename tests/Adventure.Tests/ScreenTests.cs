using Adventure;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Adventure.Tests
{
    public class ScreenTests
    {
        [Fact]
        public void TitleGoesToTheMenu()
        {
            TestGame.Start();
            Title.SwitchTo();
            TestGame.Press(Keys.Space);
            Title.Update();
            Assert.Equal(GameState.Menu, Global.State);
        }

        [Fact]
        public void NewGameShowsTheIntroThenTheFirstScene()
        {
            TestGame.Start();
            Menu.SwitchTo();
            TestGame.Press(Keys.N);
            Menu.Update();
            Assert.Equal(GameState.Intro, Global.State);
            TestGame.Press(Keys.Space);
            Intro.Update();
            Assert.Equal(GameState.Game, Global.State);
            Assert.IsType<Scene1.SceneObject1>(Global.CurrentScene);
            Assert.NotNull(Global.Avatar);
        }
    }
}
