/*
 * Plays hotseat matches through the Play helper and checks the game's rules as the state machines
 * and match model show them. It covers starting a match, alternating turns, blocked tiles, five in
 * a row in four directions, won tiles not scoring again, the match end and its review, the board
 * refresh when no tile can be claimed, and camera drag and pinch. Tests read IsP1Turn at the
 * start, so their asserts hold whichever side moves first.
 */
using System.Linq;
using Xunit;

namespace Tests
{
    public class MatchTests
    {
        [Fact]
        public void StartAMatch()
        {
            // Waiting 8 brings the game to the main menu (MenuTests.AtMainMenu relies on the same
            // wait), and the two menu commands start the match intro.
            var play = new Play().Do("wait 8", "menu MenuHotseat", "menu MenuSetupMatch");
            Assert.Equal("MenuMatchIntro", play.State("Menu.MenuState"));
            Assert.Equal("MatchIntro", play.State("Match.MatchState"));
            // After 4.5 of intro, the menu must have shown the intro for whoever starts, and that
            // player's move delay is running.
            play.Do("wait 4.5");
            var p1 = play.Scene.Match.IsP1Turn;
            Assert.Contains(p1 ? "MenuMatchIntroP1" : "MenuMatchIntroP2", play.Changes("Menu.MenuState"));
            Assert.Equal("GameMatch", play.State("Game.GameState"));
            Assert.Equal("BoardNormal", play.State("Match.BoardState"));
            Assert.Equal(p1 ? "P1MoveDelay" : "P2MoveDelay", play.State("Match.MatchState"));
            Assert.Equal(p1 ? "TimeP1Delay" : "TimeP2Delay", play.State("Time.TimeState"));
            // From boot to the first move, the HUD passes through exactly these three states, in
            // this order.
            Assert.Equal(new[] { "HudIdle", "HudSetup", "HudMove" }, play.Changes("HUD.HudState"));
            // The delay counts down by the waited time: after waiting 2 it is exactly 2 lower.
            var delay = play.Scene.Time.Delay;
            play.Do("wait 2");
            Assert.Equal(delay - 2, play.Scene.Time.Delay);
            // The board has 9 × 9 = 81 tiles.
            Assert.Equal(9 * 9, play.Scene.Match.Tiles.Count());
        }

        [Fact]
        public void MovesAndTurns()
        {
            var play = Play.Hotseat();
            var p1 = play.Scene.Match.IsP1Turn;
            // A tap takes the tile for the player on turn. Time and HUD enter their move-done
            // states first, and the turn passes only during the following wait 1.
            play.Do("tap 4 4");
            Assert.Equal(p1 ? "TileP1" : "TileP2", play.Tile(4, 4).TileState.Name);
            Assert.Equal("TimeMoveDone", play.State("Time.TimeState"));
            Assert.Equal("HudMoveDone", play.State("HUD.HudState"));
            play.Do("wait 1");
            Assert.Equal(!p1, play.Scene.Match.IsP1Turn);
            Assert.Equal(p1 ? "TimeP2Delay" : "TimeP1Delay", play.State("Time.TimeState"));
            Assert.Equal("HudMove", play.State("HUD.HudState"));
            Assert.Equal("CamMatch", play.State("GameCamera.CameraState"));
            // A move on the taken tile changes neither its owner nor the turn.
            play.Move(4, 4);
            Assert.Equal(p1 ? "TileP1" : "TileP2", play.Tile(4, 4).TileState.Name);
            Assert.Equal(!p1, play.Scene.Match.IsP1Turn);
        }

        [Fact]
        public void NoTouchTilesChangeNothing()
        {
            // First throws unless the setup with blocks: 3 placed a TileBlock tile.
            var play = Play.Hotseat(blocks: 3);
            var block = play.Scene.Match.Tiles.First(t => t.TileState.Name == "TileBlock");
            var p1 = play.Scene.Match.IsP1Turn;
            play.Move(block.TileRow, block.TileColumn);
            Assert.Equal("TileBlock", block.TileState.Name);
            Assert.Equal(p1, play.Scene.Match.IsP1Turn);
            // The refused move is reported by exactly one NoTouch sparkler emission.
            Assert.Equal(1, CardboardKeep.SparklerManager.EmitCounts["NoTouch"]);
        }

        /// <summary>
        /// The four step pairs give horizontal, vertical, diagonal and anti-diagonal lines starting
        /// at (2, 4). For (1, -1), the starting player's cells are (2, 4), (3, 3), (4, 2), (5, 1)
        /// and finally (6, 0).
        /// </summary>
        [Theory]
        [InlineData(0, 1)]
        [InlineData(1, 0)]
        [InlineData(1, 1)]
        [InlineData(1, -1)]
        public void FiveInARowInEachDirectionScores(int rowStep, int columnStep)
        {
            var play = Play.Hotseat();
            var first = play.Scene.Match.IsP1Turn;
            // Each move is answered on row 8, columns 0, 2, 4 and 6. These are spaced apart so
            // they form no line, and they lie below the first player's cells, which reach at most
            // row 6.
            for (var i = 0; i < 4; i++)
                play.Move(2 + i * rowStep, 4 + i * columnStep).Move(8, i * 2);
            // Four in a row scores nothing yet.
            Assert.Equal(0, play.Scene.Match.ScoreP1 + play.Scene.Match.ScoreP2);
            play.Move(2 + 4 * rowStep, 4 + 4 * columnStep);
            Assert.Equal(1, first ? play.Scene.Match.ScoreP1 : play.Scene.Match.ScoreP2);
            for (var i = 0; i < 5; i++)
                Assert.Equal(first ? "TileWinP1" : "TileWinP2", play.Tile(2 + i * rowStep, 4 + i * columnStep).TileState.Name);
            Assert.Equal("HudWinline", play.State("HUD.HudState"));
            Assert.Equal("BcWinline", play.State("Backcolor.BackcolorState"));
            Assert.Equal("CamWinline", play.State("GameCamera.CameraState"));
            // Scoring resets both players' delays to the service's MoveDelay.
            Assert.Equal(play.Scene.MatchService.MoveDelay, play.Scene.Time.DelayP1);
            Assert.Equal(play.Scene.MatchService.MoveDelay, play.Scene.Time.DelayP2);
            // After the winline, the turn goes to the player who did not score.
            play.Do("wait 2");
            Assert.Equal(!first, play.Scene.Match.IsP1Turn);
            Assert.Equal("HudMove", play.State("HUD.HudState"));
        }

        [Fact]
        public void WonTilesDoNotCountAgain()
        {
            // The starting player takes row 0, columns 0 to 4, for the first point, while the
            // other player plays row 8 as in the test above.
            var play = Play.Hotseat();
            var first = play.Scene.Match.IsP1Turn;
            for (var i = 0; i < 5; i++)
                play.Move(0, i).Move(8, i * 2);
            play.Do("wait 2");
            Assert.Equal("TileWinP" + (first ? 1 : 2), play.Tile(0, 0).TileState.Name);
            // A move onto the won tile (0, 0), mixed in with other moves, leaves it won.
            play.Move(6, 6).Move(0, 0).Move(7, 7).Move(0, 5).Move(6, 4);
            Assert.Equal("TileWinP" + (first ? 1 : 2), play.Tile(0, 0).TileState.Name);
            // Row 0, columns 5 to 8, are filled beside the won tiles. Won tiles do not count
            // again, so the scores must stay 1 and 0.
            for (var i = 5; i < 9; i++)
                play.Move(1, i).Move(0, i);
            Assert.Equal(1, first ? play.Scene.Match.ScoreP1 : play.Scene.Match.ScoreP2);
            Assert.Equal(0, first ? play.Scene.Match.ScoreP2 : play.Scene.Match.ScoreP1);
        }

        [Fact]
        public void MatchOverThenReviewThenBackToMenu()
        {
            // With firstTo: 1 the first point ends the match. The winner is the player who moves
            // first and makes the five in row 0.
            var play = Play.Hotseat(firstTo: 1);
            var winner = play.Scene.Match.IsP1Turn ? play.Scene.Game.NameP1 : play.Scene.Game.NameP2;
            for (var i = 0; i < 5; i++)
                play.Move(0, i).Move(8, i * 2);
            // The dialog names the winner with the score, and the HUD, timer and touch all stop.
            Assert.Equal(winner + "\nwon fair by\n1 to 0", play.Scene.Dialog.DialogText);
            Assert.Equal("DiaWinner", play.State("Dialog.DialogState"));
            Assert.Equal("HudHide", play.State("HUD.HudState"));
            Assert.Equal("TimeIdle", play.State("Time.TimeState"));
            Assert.False(play.Scene.Match.IsTouchAllowed);
            // After 6 the match moves into review: menu, board, camera and back color all show
            // review states.
            play.Do("wait 6");
            Assert.Equal("MenuReview", play.State("Menu.MenuState"));
            Assert.Equal("BoardReview", play.State("Match.BoardState"));
            Assert.Equal("CamReview", play.State("GameCamera.CameraState"));
            Assert.Equal("BcReview", play.State("Backcolor.BackcolorState"));

            // Returning goes to the game menu with a transparent board. A new hotseat match
            // started from there begins at 0 to 0, with only free, block or short tiles.
            play.Do("menu MenuReturn");
            Assert.Equal("GameMenu", play.State("Game.GameState"));
            Assert.Equal("CamMenu", play.State("GameCamera.CameraState"));
            Assert.Equal("BcMenu", play.State("Backcolor.BackcolorState"));
            Assert.Equal("BoardTransparent", play.State("Match.BoardState"));
            play.Do("menu MainMenu");
            Assert.Equal("MenuMain", play.State("Menu.MenuState"));
            play.Do("menu MenuHotseat", "menu MenuSetupMatch", "wait 4.5");
            Assert.Equal(0, play.Scene.Match.ScoreP1 + play.Scene.Match.ScoreP2);
            Assert.All(play.Scene.Match.Tiles, t => Assert.Contains(t.TileState.Name, new[] { "TileFree", "TileBlock", "TileShort" }));
            Assert.Equal("GameMatch", play.State("Game.GameState"));
        }

        [Fact]
        public void ReviewTimerOfAnEndedMatchLeavesTheNextMatchAlone()
        {
            // The menu commands leave review and start a new match at once. The following wait 8
            // outlasts any timer left from the ended match, yet every state must belong to the new
            // match, not to review.
            var play = Play.Hotseat(firstTo: 1);
            for (var i = 0; i < 5; i++)
                play.Move(0, i).Move(8, i * 2);
            play.Do("menu ReviewMenu", "menu MenuReturn", "menu MainMenu", "menu MenuHotseat", "menu MenuSetupMatch", "wait 8");
            Assert.Equal("MenuIdle", play.State("Menu.MenuState"));
            Assert.Equal("BoardNormal", play.State("Match.BoardState"));
            Assert.Equal("CamMatch", play.State("GameCamera.CameraState"));
            Assert.Equal("BcMatch", play.State("Backcolor.BackcolorState"));
        }

        [Fact]
        public void NoClaimableTileRefreshesTheBoard()
        {
            // The setup sets every tile except (4, 4) first to P1 and then to WinP1, so the move
            // there leaves no tile that can be claimed.
            var play = Play.Hotseat(setup: p =>
            {
                var others = p.Scene.Match.Tiles.Where(t => t.TileRow != 4 || t.TileColumn != 4).Select(t => (t.TileRow, t.TileColumn)).ToArray();
                p.SetTiles("P1", others);
                p.SetTiles("WinP1", others);
            });
            var first = play.Scene.Match.IsP1Turn;
            play.Move(4, 4);
            // The refresh dialog appears and every tile is free again. After 2 the turn has passed
            // and the HUD is back in its move state.
            Assert.Equal("DiaRefresh", play.State("Dialog.DialogState"));
            Assert.Equal("refreshing\nthe board", play.Scene.Dialog.DialogText);
            Assert.All(play.Scene.Match.Tiles, t => Assert.Equal("TileFree", t.TileState.Name));
            play.Do("wait 2");
            Assert.Equal(!first, play.Scene.Match.IsP1Turn);
            Assert.Equal("HudMove", play.State("HUD.HudState"));
        }

        [Fact]
        public void DragPansInTheMatchAndPinchZoomsOnlyInReview()
        {
            // firstTo: 1 lets a single five end the match, so the review needed for the later
            // pinch check is reached.
            var play = Play.Hotseat(firstTo: 1);
            var camera = play.Scene.CameraView.GameCamera;
            var look = camera.LookAt;
            // During the match a pinch leaves the look-at unchanged, while a drag of 320 moves it
            // sideways and marks the board as explained.
            play.Do("pinch");
            Assert.Equal(look, camera.LookAt);
            play.Do("drag 320");
            Assert.NotEqual(look.x, camera.LookAt.x);
            Assert.True(play.Scene.MatchService.IsBoardExplained);
            for (var i = 0; i < 5; i++)
                play.Move(0, i).Move(8, i * 2);
            play.Do("wait 6");
            look = camera.LookAt;
            // In review, pinch -80 raises the look-at, measured by its y.
            play.Do("pinch -80");
            Assert.True(camera.LookAt.y > look.y);
        }
    }
}
