/*
 * Checks what a fresh Play does on its own: the intro's states and step timing, the hand-over to
 * the main menu after about 8 s, and the kernel container left once the scene is built. Each test
 * starts from a new Play, so nothing carries over between them.
 */
using System.Linq;
using BlockingFiveNamespace;
using uFrame.Kernel;
using uFrame.MVVM;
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
            var steps = new System.Collections.Generic.List<int>();
            // Entry i holds the intro step after i + 1 waits of 0.1 s, so index 19 means step 2
            // first shows at 2.0 s, 29 means step 3 at 3.0 s and 69 means step 4 at 7.0 s.
            for (var i = 0; i < 8 / 0.1; i++) steps.Add(play.Do("wait 0.1").Scene.IntroView.Intro.IntroStep);
            Assert.Equal(0, steps.IndexOf(1));
            Assert.Equal(19, steps.IndexOf(2));
            Assert.Equal(29, steps.IndexOf(3));
            Assert.Equal(69, steps.IndexOf(4));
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

        [Fact]
        public void BothLoadersLeaveOneSharedModelAndOneControllerOfEachType()
        {
            new Play();
            var container = uFrameKernel.Container;
            var controllers = container.ResolveAll<Controller>().ToList();
            // Equal counts mean no controller type resolves twice from the container.
            Assert.Equal(controllers.Count, controllers.Select(c => c.GetType()).Distinct().Count());
            Assert.Equal(12, controllers.Count);
            // Each of these named managers must hold exactly one view model.
            foreach (var name in new[] { "Game", "Match", "Time", "GameCamera" })
                Assert.Single((IViewModelManager)container.Resolve(typeof(IViewModelManager), name));
        }
    }
}
