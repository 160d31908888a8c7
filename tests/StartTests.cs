using UnityEngine;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void StartRunsTheIntro()
        {
            var play = new Play();
            Assert.Equal("GameIntro", play.Scene.Game.GameState.Name);
            Assert.Equal("BcIntro", play.Scene.BackcolorView.Backcolor.BackcolorState.Name);
            Assert.Equal("CamMenu", play.Scene.CameraView.GameCamera.CameraState.Name);
            play.Do("wait 7.5");
            Assert.Contains("[   0.12] Intro.IntroStep: 1", play.Log.ToString());
            Assert.Contains("[   2.02] Intro.IntroStep: 2", play.Log.ToString());
            Assert.Contains("[   3.02] Intro.IntroStep: 3", play.Log.ToString());
            Assert.Contains("[   7.02] Intro.IntroStep: 4", play.Log.ToString());
        }

        [Fact]
        public void IntroEndsInTheMainMenu()
        {
            var play = new Play().Do("wait 6");
            Assert.Equal("GameIntro", play.State("Game.GameState"));
            play.Do("wait 2");
            Assert.Equal("GameMenu", play.State("Game.GameState"));
            Assert.Equal("BcMenu", play.State("Backcolor.BackcolorState"));
            Assert.Equal("MenuMain", play.State("Menu.MenuState"));
        }
    }
}
