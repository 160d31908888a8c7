/*
 * Checks the menus from boot: navigation and back, the audio switch reaching MasterAudio's mixer,
 * and the names and match length each mode sets. It also covers hotseat names remembered in a save
 * file, the tutorial, the exit dialog and pausing. Most tests start from AtMainMenu; the pause
 * test also boots a new Play and pauses during the intro.
 */
using System.IO;
using DarkTonic.MasterAudio;
using Xunit;

namespace Tests
{
    public class MenuTests
    {
        /// <summary>
        /// Boots a new game, with its own save file if one is given, and waits 8 so the main menu
        /// is showing.
        /// </summary>
        static Play AtMainMenu(string saveFile = null)
        {
            return new Play(saveFile: saveFile).Do("wait 8");
        }

        [Fact]
        public void MainMenuNavigation()
        {
            var play = AtMainMenu().Do("menu OptionsMenu");
            Assert.Equal("MenuOptions", play.State("Menu.MenuState"));
            play.Do("menu MainMenu");
            Assert.Equal("MenuMain", play.State("Menu.MenuState"));
            play.Do("menu MenuMultiplayer");
            Assert.Equal("MenuMultiplayer", play.State("Menu.MenuState"));
            play.Do("menu MenuBack");
            Assert.Equal("MenuMain", play.State("Menu.MenuState"));
        }

        [Fact]
        public void BackFromOptionsAndSetupReturnsToMainThoughNothingElseSetBackState()
        {
            // MenuBack from options and from setup both return to the main menu. Changes lists, in
            // order, every Menu state entered since MenuIdle at boot, with nothing else in
            // between.
            var play = AtMainMenu().Do("menu OptionsMenu", "menu MenuBack");
            Assert.Equal("MenuMain", play.State("Menu.MenuState"));
            play.Do("menu MenuHotseat", "menu MenuBack");
            Assert.Equal(new[] { "MenuIdle", "MenuMain", "MenuOptions", "MenuMain", "MenuSetup", "MenuMain" }, play.Changes("Menu.MenuState"));
        }

        [Fact]
        public void AudioSwitchReachesTheMixer()
        {
            // set writes a model value by its path: 0 must mute the mixer and 1 must unmute it.
            var play = AtMainMenu().Do("menu OptionsMenu", "set Game.IsAudioOn 0");
            Assert.True(MasterAudio.MixerMuted);
            play.Do("set Game.IsAudioOn 1");
            Assert.False(MasterAudio.MixerMuted);
        }

        [Fact]
        public void SetupAgainstTheMachine()
        {
            // Choosing the machine sets the mode, fixed player names and a match to 3.
            var play = AtMainMenu().Do("menu MenuMachine");
            Assert.Equal("MenuSetup", play.State("Menu.MenuState"));
            var game = play.Scene.Game;
            Assert.Equal(BlockingFiveNamespace.GameModes.Machine, game.GameMode);
            Assert.Equal("Human Player", game.NameP1);
            Assert.Equal("The Machine", game.NameP2);
            Assert.Equal(3, play.Scene.Match.FirstTo);
        }

        [Fact]
        public void HotseatNamesAreRememberedOnlyWhenTheSwitchIsOn()
        {
            // A new Guid makes the temp file unique, and the three boots below share it, so they
            // read only this test's saves.
            var save = Path.Combine(Path.GetTempPath(), "bf-names-" + System.Guid.NewGuid() + ".json");
            var play = AtMainMenu(save).Do("menu MenuHotseat");
            Assert.Equal("Green Player", play.Scene.Game.NameP1);
            Assert.Equal("Yellow Player", play.Scene.Game.NameP2);
            // Starting the match with changed names saves them, so the next boot shows Ann and
            // Bob.
            play.Do("set Game.NameP1 Ann", "set Game.NameP2 Bob", "menu MenuSetupMatch");

            play = AtMainMenu(save).Do("menu MenuHotseat");
            Assert.Equal("Ann", play.Scene.Game.NameP1);
            Assert.Equal("Bob", play.Scene.Game.NameP2);
            // The remember switch is off when the match starts, so Cid is not saved. The third
            // boot still shows Ann, and the switch itself comes back off.
            play.Do("set Game.NameP1 Cid", "set Menu.IsRememberNames 0", "menu MenuSetupMatch");

            play = AtMainMenu(save).Do("menu MenuHotseat");
            Assert.Equal("Ann", play.Scene.Game.NameP1);
            Assert.False(play.Scene.Menu.IsRememberNames);
        }

        [Fact]
        public void TutorialOverviewThenSetupLesson()
        {
            // The tutorial sets its own names and a match to 2. TutorialDone returns to the main
            // menu within 0.3, and 0.3 later the setup lesson starts.
            var play = AtMainMenu().Do("menu MenuTutorial");
            Assert.Equal("TutOverview", play.State("Tutorial.TutorialState"));
            Assert.Equal("The Newb", play.Scene.Game.NameP1);
            Assert.Equal("The Instructor", play.Scene.Game.NameP2);
            Assert.Equal(2, play.Scene.Match.FirstTo);
            play.Do("tutorial TutorialDone", "wait 0.3");
            Assert.Equal("TutIdle", play.State("Tutorial.TutorialState"));
            Assert.Equal("MenuMain", play.State("Menu.MenuState"));
            play.Do("wait 0.3");
            Assert.Equal("MenuSetup", play.State("Menu.MenuState"));
            Assert.Equal("TutSetup", play.State("Tutorial.TutorialState"));
        }

        [Fact]
        public void BackKeyOpensTheExitDialog()
        {
            // The back key opens the exit dialog. Closing it does not quit, while confirming sets
            // Application.IsQuitRequested.
            var play = AtMainMenu().Do("back");
            Assert.Equal("DiaExit", play.State("Dialog.DialogState"));
            Assert.StartsWith("shut down\n", play.Scene.Dialog.DialogText);
            play.Do("dialog CloseDia");
            Assert.Equal("DiaIdle", play.State("Dialog.DialogState"));
            Assert.False(UnityEngine.Application.IsQuitRequested);
            play.Do("back", "dialog DiaConfirmsExit");
            Assert.True(UnityEngine.Application.IsQuitRequested);
        }

        [Fact]
        public void PauseAndResumeWithBothMessages()
        {
            // The pause and focus messages together pause the game, and their reverse resumes it
            // to the menu.
            var play = AtMainMenu().Do("focus 0", "pause 1");
            Assert.Equal("GamePaused", play.State("Game.GameState"));
            play.Do("pause 0", "focus 1");
            Assert.Equal("GameMenu", play.State("Game.GameState"));
            // After 1 of the intro, pause and focus arrive as overlapping pairs. The game enters
            // GamePaused only once and returns to GameIntro, with no second pause in the list.
            play = new Play().Do("wait 1", "pause 1", "focus 0", "focus 1", "pause 0");
            Assert.Equal(new[] { "GameLoading", "GameIntro", "GamePaused", "GameIntro" }, play.Changes("Game.GameState"));
        }
    }
}
