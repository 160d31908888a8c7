/*
 * Drives hotseat matches through the events a turn can bring: blocking, collecting a block, a
 * shortcircuit, the clock warning and timing out, a walkover, giving up and pausing for options.
 * Each test records which side is on turn before acting and asserts relative to that side, reading
 * results from the view models and from the last logged state of each label.
 */
using System.Linq;
using Xunit;

namespace Tests
{
    public class TurnEventTests
    {
        /// <summary>
        /// The blocks the given side still holds; p1 picks which counter is read.
        /// </summary>
        static int Blocks(Play play, bool p1)
        {
            return p1 ? play.Scene.Match.BlocksP1 : play.Scene.Match.BlocksP2;
        }

        [Fact]
        public void BlockingSpendsABlockAndTheSamePlayerMovesAgain()
        {
            // The move passes the turn, so mover is the side that did not play (4, 4).
            var play = Play.Hotseat().Move(4, 4);
            var mover = play.Scene.Match.IsP1Turn;
            var delay = play.Scene.Time.Delay;
            // The alert spends one of the mover's blocks, leaving 1, and adds MoveDelay to the
            // running clock.
            play.Do("hud BlockingAlert");
            Assert.Equal(1, Blocks(play, mover));
            Assert.Equal("HudBlocking", play.State("HUD.HudState"));
            Assert.Equal("BcBlockingAlert", play.State("Backcolor.BackcolorState"));
            Assert.Equal(delay + play.Scene.MatchService.MoveDelay, play.Scene.Time.Delay);
            // Tapping the already taken tile does not use up the blocking; the next tap on a free
            // tile does, marks it TileBlocked and gives the same side another move.
            play.Do("tap 4 4");
            Assert.True(play.Scene.Match.IsBlocking);
            play.Move(3, 3);
            Assert.Equal("TileBlocked", play.Tile(3, 3).TileState.Name);
            Assert.Equal("HudMove", play.State("HUD.HudState"));
            Assert.Equal(mover, play.Scene.Match.IsP1Turn);
            play.Move(5, 5);
            Assert.Equal(mover ? "TileP1" : "TileP2", play.Tile(5, 5).TileState.Name);
            Assert.Equal(!mover, play.Scene.Match.IsP1Turn);
        }

        [Fact]
        public void BlockingAlertWithNoBlocksLeftDoesNothing()
        {
            var play = Play.Hotseat();
            var mover = play.Scene.Match.IsP1Turn;
            // Two alerts, each followed by a blocking move, use up the mover's blocks while the
            // turn stays with the mover; a third alert then neither starts blocking nor changes
            // the HUD.
            play.Do("hud BlockingAlert").Move(0, 0).Do("hud BlockingAlert").Move(0, 1);
            Assert.Equal(0, Blocks(play, mover));
            Assert.Equal(mover, play.Scene.Match.IsP1Turn);
            play.Do("hud BlockingAlert");
            Assert.False(play.Scene.Match.IsBlocking);
            Assert.Equal("HudMove", play.State("HUD.HudState"));
        }

        [Fact]
        public void CollectingGivesTheMoverABlock()
        {
            var play = Play.Hotseat();
            var mover = play.Scene.Match.IsP1Turn;
            // The mover's claim of the neighbouring (4, 4) turns this block into TileActiveBlock.
            play.Tile(4, 5).TileStateProperty.Transition("Block");
            play.Move(4, 4);
            Assert.Equal("TileActiveBlock", play.Tile(4, 5).TileState.Name);
            // The other side plays (8, 8), then the mover taps the active block: one block more, 2
            // to 3, and the turn passes only after the HUD has shown the collection.
            play.Move(8, 8).Do("tap 4 5");
            Assert.Equal(3, Blocks(play, mover));
            Assert.Equal("HudCollecting", play.State("HUD.HudState"));
            play.Do("wait 1");
            Assert.Equal(!mover, play.Scene.Match.IsP1Turn);
        }

        [Fact]
        public void ShortcircuitByTouchThenRecovery()
        {
            var play = Play.Hotseat();
            var mover = play.Scene.Match.IsP1Turn;
            // The mover takes (4, 4), the other side (4, 6), and the mover's tap on the short at
            // (4, 5) between them shortcircuits both neighbours.
            play.Tile(4, 5).TileStateProperty.Transition("Short");
            play.Move(4, 4).Move(4, 6).Do("tap 4 5");
            Assert.Equal("TileShortcircuit", play.Tile(4, 4).TileState.Name);
            Assert.Equal("TileShortcircuit", play.Tile(4, 6).TileState.Name);
            Assert.Equal("BoardShortcircuit", play.State("Match.BoardState"));
            Assert.Equal("HudShortcircuit", play.State("HUD.HudState"));
            Assert.Equal("CamShortcircuit", play.State("GameCamera.CameraState"));
            Assert.Equal("BcShortcircuit", play.State("Backcolor.BackcolorState"));
            // During the shortcircuit the two clocks together hold MaxDelay.
            Assert.Equal(play.Scene.MatchService.MaxDelay, play.Scene.Time.DelayP1 + play.Scene.Time.DelayP2);
            // Three seconds later the short stays, its neighbours and (3, 5) are free again, and
            // the other side is on turn with its own clock running.
            play.Do("wait 3");
            Assert.Equal("TileShort", play.Tile(4, 5).TileState.Name);
            Assert.Equal("TileFree", play.Tile(4, 4).TileState.Name);
            Assert.Equal("TileFree", play.Tile(4, 6).TileState.Name);
            Assert.Equal("TileFree", play.Tile(3, 5).TileState.Name);
            Assert.Equal("BoardNormal", play.State("Match.BoardState"));
            Assert.Equal(!mover, play.Scene.Match.IsP1Turn);
            Assert.Equal(mover ? "TimeP2Delay" : "TimeP1Delay", play.State("Time.TimeState"));
        }

        [Fact]
        public void ClockWarnsThenTimesOut()
        {
            var play = Play.Hotseat().Move(4, 4);
            var late = play.Scene.Match.IsP1Turn;
            var delay = play.Scene.Time.Delay;
            play.Do("wait 1");
            Assert.Equal(delay - 1, play.Scene.Time.Delay);
            // After 1 s the clock reads delay - 1, so waiting delay - 5 more leaves 4 s, e.g. 20 →
            // 19 → 4, when the background switches to the warning.
            play.Do("wait " + (delay - 5));
            Assert.Equal(4, play.Scene.Time.Delay);
            Assert.Equal("BcTimeWarning", play.State("Backcolor.BackcolorState"));
            // At zero touch is off, the late side counts one move fail and (4, 4) shows the
            // shortcircuit; 3 s later the turn goes to the other side.
            play.Do("wait 4");
            Assert.False(play.Scene.Match.IsTouchAllowed);
            Assert.Equal("TileShortcircuit", play.Tile(4, 4).TileState.Name);
            Assert.Equal(1, late ? play.Scene.Match.NumMoveFailsP1 : play.Scene.Match.NumMoveFailsP2);
            play.Do("wait 3");
            Assert.Equal(!late, play.Scene.Match.IsP1Turn);
            Assert.True(play.Scene.Match.IsTouchAllowed);
        }

        [Fact]
        public void ThirdTimeUpIsAWalkover()
        {
            var play = Play.Hotseat();
            var late = play.Scene.Match.IsP1Turn;
            // Tiles in rows 6 and up, tapped in turn by the other side only; late never taps, so
            // its clock runs out on each of its turns.
            var free = play.Scene.Match.Tiles.Where(t => t.TileRow > 5).ToList();
            // At most 200 one-second steps, ending as soon as the match is won.
            for (var i = 0; i < 200 && play.State("Match.MatchState") != "MatchMatchwin"; i++)
            {
                if (play.Scene.Match.IsP1Turn != late && play.Scene.Match.IsTouchAllowed)
                    play.Do("tap " + free[i % free.Count].TileRow + " " + free[i % free.Count].TileColumn);
                play.Do("wait 1");
            }
            // Three timeouts end the match as a walkover for the other side, shown first in the
            // dialog text and 1 s later in the dialog state and the loser's win info.
            Assert.Equal(3, late ? play.Scene.Match.NumMoveFailsP1 : play.Scene.Match.NumMoveFailsP2);
            var winner = late ? play.Scene.Game.NameP2 : play.Scene.Game.NameP1;
            Assert.Equal(winner + "\nwon on\nwalk over", play.Scene.Dialog.DialogText);
            play.Do("wait 1");
            Assert.Equal("DiaWinner", play.State("Dialog.DialogState"));
            Assert.Equal("walk over", late ? play.Scene.Menu.P1Wininfo : play.Scene.Menu.P2Wininfo);
            play.Do("wait 6");
            Assert.Equal("BoardReview", play.State("Match.BoardState"));
            // Back through the menus into a new hotseat match, which must start with both fail
            // counts at zero and a move that passes the turn normally.
            play.Do("menu MenuReturn", "menu MainMenu", "dialog CloseDia", "menu MenuHotseat", "menu MenuSetupMatch", "wait 4.5");
            Assert.Equal("HudMove", play.State("HUD.HudState"));
            Assert.Equal(0, play.Scene.Match.NumMoveFailsP1 + play.Scene.Match.NumMoveFailsP2);
            play.Move(4, 4);
            Assert.Equal("HudMove", play.State("HUD.HudState"));
            Assert.Equal(play.Scene.Match.IsP1Turn ? "TimeP1Delay" : "TimeP2Delay", play.State("Time.TimeState"));
        }

        [Fact]
        public void GivingUp()
        {
            var play = Play.Hotseat();
            // The side on turn is the one that gives up.
            var loserIsP1 = play.Scene.Match.IsP1Turn;
            play.Do("hud GivingUp 1");
            Assert.Equal("DiaGiveup", play.State("Dialog.DialogState"));
            Assert.Equal("give up\nthis match?", play.Scene.Dialog.DialogText);
            // Closing the dialog cancels: it goes idle and the match goes on.
            play.Do("dialog CloseDia");
            Assert.Equal("DiaIdle", play.State("Dialog.DialogState"));
            Assert.Equal("GameMatch", play.State("Game.GameState"));
            // Confirming ends the match; 1.1 s later the winner dialog names both sides.
            play.Do("hud GivingUp 1", "dialog ConfirmGiveupDia", "wait 1.1");
            var game = play.Scene.Game;
            Assert.Equal(loserIsP1 ? game.NameP2 + "\nwon when\n" + game.NameP1 + "\ngave up" : game.NameP1 + "\nwon when\n" + game.NameP2 + "\ngave up",
                play.Scene.Dialog.DialogText);
            Assert.Equal("DiaWinner", play.State("Dialog.DialogState"));
            Assert.Equal("gave up", loserIsP1 ? play.Scene.Menu.P1Wininfo : play.Scene.Menu.P2Wininfo);
        }

        [Fact]
        public void OptionsDuringAMatchStopAndResumeTheClock()
        {
            var play = Play.Hotseat().Do("wait 2");
            var delay = play.Scene.Time.Delay;
            // Options make the board transparent, turn touch off and hold the clock, so 3 s later
            // the time left is unchanged.
            play.Do("hud ShowOptions");
            Assert.Equal("MenuOptions", play.State("Menu.MenuState"));
            Assert.Equal("BoardOptionsTransp", play.State("Match.BoardState"));
            Assert.False(play.Scene.Match.IsTouchAllowed);
            play.Do("wait 3");
            Assert.Equal(delay, play.Scene.Time.Delay);
            // Back from options the clock runs again and loses the next 2 s.
            play.Do("menu MenuBack");
            Assert.Equal("BoardNormal", play.State("Match.BoardState"));
            Assert.True(play.Scene.Match.IsTouchAllowed);
            play.Do("wait 2");
            Assert.Equal(delay - 2, play.Scene.Time.Delay);
        }
    }
}
