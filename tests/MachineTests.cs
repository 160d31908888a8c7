/*
 * Plays games against the machine, and a hotseat game, through the Play helper's scripted commands
 * (tap, wait, hud, menu). It checks the machine's moves, the camera that follows them, and the
 * states each state machine reaches, read by paths such as "Machine.MachineState". The last test
 * calls MachineController.ChooseMove directly on grids built by the Board and Status helpers, so
 * the machine's move order is checked without a scene.
 */
using System.Linq;
using BlockingFiveNamespace;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class MachineTests
    {
        [Fact]
        public void AWholeMatchAgainstTheMachine()
        {
            // The first assertion expects the human, P1, to hold the first turn in this mode.
            var play = Play.Machine();
            var match = play.Scene.Match;
            Assert.True(match.IsP1Turn);
            play.Do("tap 0 0");
            Assert.False(match.IsTouchAllowed);
            // After the human's tap, touch stays off while the machine answers. Single fails
            // unless the machine placed exactly one tile during the wait, and the camera's last P2
            // position must equal that tile's TilePosition.
            play.Do("wait 4");
            Assert.True(match.IsP1Turn);
            var machineTile = match.Tiles.Single(t => t.TileState is TileP2);
            Assert.Equal(machineTile.TilePosition, play.Scene.CameraView.GameCamera.CamLastPosP2);
            Assert.Equal("HudMove", play.State("HUD.HudState"));
            Assert.Equal("TimeP1Delay", play.State("Time.TimeState"));

            // Tapping the machine's tile is not a move, so the turn stays with P1.
            play.Do("tap " + machineTile.TileRow + " " + machineTile.TileColumn);
            Assert.True(match.IsP1Turn);
            // The human plays only in rows 0 and 8, and each pass taps the first tile among them
            // that is still free.
            var human = match.Tiles.Where(t => t.TileRow == 0 || t.TileRow == 8).ToList();
            // The loop ends when the match reaches MatchMatchwin. If it never does, the 120-pass
            // cap ends the loop and the asserts below fail.
            for (var i = 0; i < 120 && play.State("Match.MatchState") != "MatchMatchwin"; i++)
            {
                var free = human.FirstOrDefault(t => t.TileState is TileFree);
                // Taps only while the human may move; the wait that follows lets the machine
                // answer.
                if (match.IsP1Turn && match.IsTouchAllowed && free != null)
                    play.Do("tap " + free.TileRow + " " + free.TileColumn);
                play.Do("wait 1");
            }
            // Against the machine FirstTo is 3 (see MenuTests.SetupAgainstTheMachine), so the
            // machine's third point ends the match, and the dialog shows that the human kept 0.
            Assert.Equal(3, match.ScoreP2);
            Assert.Equal("The Machine\nwon fair by\n3 to 0", play.Scene.Dialog.DialogText);
            // After the win dialog the machine enters its review state, and returning to the menu
            // sets it back to idle.
            play.Do("wait 6");
            Assert.Equal("MacReview", play.State("Machine.MachineState"));
            play.Do("menu MenuReturn");
            Assert.Equal("GameMenu", play.State("Game.GameState"));
            Assert.Equal("MacIdle", play.State("Machine.MachineState"));
            // Changes holds the state names entered on that path in order, so each mood listed
            // must have been entered at least once during the match.
            var moods = play.Changes("Machine.MachineState");
            foreach (var mood in new[] { "MacSetup", "MacThink", "MacSeek", "MacMove", "MacWait", "MacWinline" })
                Assert.Contains(mood, moods);
        }

        [Fact]
        public void OptionsOnItsTurnHoldItsMoveUntilTheyClose()
        {
            var play = Play.Machine();
            var match = play.Scene.Match;
            // The options open 0.6 after the human's move, while the machine is on its turn.
            // During the next 5 no P2 tile appears and the turn does not come back.
            play.Do("tap 0 0", "wait 0.6", "hud ShowOptions", "wait 5");
            Assert.False(match.IsP1Turn);
            Assert.DoesNotContain(match.Tiles, t => t.TileState is TileP2);
            // Closing the options releases the held move. After 3 more the turn is back with P1,
            // and exactly one P2 tile exists.
            play.Do("menu MenuBack", "wait 3");
            Assert.True(match.IsP1Turn);
            Assert.Single(match.Tiles, t => t.TileState is TileP2);
        }

        [Fact]
        public void TheCameraPansToItsLastMoveAndAFrameWithoutTimeKeepsItInPlace()
        {
            var play = Play.Machine();
            var camera = play.Scene.CameraView.GameCamera;
            // A piece near the look-at starts a slow pan; the next one's pan takes over.
            camera.CamLastPosP2 = new Vector3(0.2f, 0, 0);
            play.Do("wait 0.5");
            // Changing the target mid-pan must still leave the look-at on the new point, checked
            // to three decimals.
            camera.CamLastPosP2 = new Vector3(-0.6f, 0, 0.6f);
            play.Do("wait 5");
            Assert.Equal(-0.6f, camera.LookAt.x, 3);
            Assert.Equal(0.6f, camera.LookAt.z, 3);

            // The step is restored in finally, so a Frame that throws cannot leave later frames
            // running with a zero step.
            var step = EngineLoop.StepTime;
            EngineLoop.StepTime = 0;
            // This frame has a zero time step. Afterwards the camera height must settle at 1.6
            // (two decimals), and the particle position must be a number, not NaN.
            try { EngineLoop.Frame(); }
            finally { EngineLoop.StepTime = step; }
            play.Do("wait 1");
            Assert.Equal(1.6f, play.Scene.CameraView.transform.position.y, 2);
            Assert.False(float.IsNaN(play.Scene.MachineView.MachineParticles.transform.position.x));
        }

        [Fact]
        public void HiddenInHotseat()
        {
            // In hotseat the machine stays hidden, both at the start and after one move by each
            // player.
            var play = Play.Hotseat();
            Assert.Equal("MacHide", play.State("Machine.MachineState"));
            play.Move(4, 4).Move(5, 5);
            Assert.Equal("MacHide", play.State("Machine.MachineState"));
        }

        [Fact]
        public void ItTakesItsWin()
        {
            // The setup gives P2 four in a row on row 6, columns 2 to 5, with both ends (columns 1
            // and 6) open.
            var play = Play.Machine(setup: p => p.SetTiles("P2", (6, 2), (6, 3), (6, 4), (6, 5)));
            // The human's tap at (0, 8) is far from row 6, so the machine must complete five at
            // one end and score.
            play.Do("tap 0 8", "wait 4");
            Assert.Equal(1, play.Scene.Match.ScoreP2);
            Assert.True(play.Tile(6, 1).TileState is TileWinP2 || play.Tile(6, 6).TileState is TileWinP2);
        }

        [Theory]
        [InlineData(2)]
        [InlineData(0)]
        public void ItStopsTheHumansFour(int blocks)
        {
            // With blocks left (2), the machine must answer the human's open four on row 6 with a
            // block on one end. With none (0), it must take an end with its own tile. In both
            // cases P1 scores nothing.
            var play = Play.Machine(setup: p =>
            {
                p.SetTiles("P1", (6, 2), (6, 3), (6, 4), (6, 5));
                p.Scene.Match.BlocksP2 = blocks;
            });
            play.Do("tap 0 8", "wait 4");
            var ends = new[] { play.Tile(6, 1).TileState, play.Tile(6, 6).TileState };
            Assert.Contains(ends, s => blocks > 0 ? s is TileBlocked : s is TileP2);
            Assert.Equal(0, play.Scene.Match.ScoreP1);
        }

        /// <summary>
        /// Builds a value grid from strings, one string per row. For example, Board("12.") gives
        /// the 1×3 grid {5, -5, 2}. The width comes from rows[0], so rows must be non-empty and no
        /// row may be longer than the first.
        /// </summary>
        static int[,] Board(params string[] rows)
        {
            var values = new int[rows.Length, rows[0].Length];
            for (var r = 0; r < rows.Length; r++)
                for (var c = 0; c < rows[r].Length; c++)
                    values[r, c] = rows[r][c] == '1' ? 5 : rows[r][c] == '2' ? -5 : 2;
            return values;
        }

        /// <summary>
        /// Gives 0 for each cell that Board filled with 2 and -1 for every other cell, so
        /// Board("12.") yields {-1, -1, 0}.
        /// </summary>
        static int[,] Status(int[,] values)
        {
            var status = new int[values.GetLength(0), values.GetLength(1)];
            for (var r = 0; r < values.GetLength(0); r++)
                for (var c = 0; c < values.GetLength(1); c++)
                    status[r, c] = values[r, c] == 2 ? 0 : -1;
            return status;
        }

        [Fact]
        public void MoveChoiceWinsBeforeItDefendsAndDefendsBeforeItExtends()
        {
            // P2 has four at row 0, columns 0 to 3, and P1 has four at row 2. The expected (0, 4,
            // not a block) completes P2's five rather than stopping P1.
            var win = Board("2222...", ".......", "1111...", ".......", ".......", ".......", ".......");
            Assert.Equal((0, 4, false), MachineController.ChooseMove(win, Status(win), true));

            // Here P2 has only three, and P1 has four at row 2, columns 1 to 4. The move must be a
            // block on either end, column 0 or 5. With the third argument false, the same board
            // gives a move that is not a block.
            var defend = Board("222....", ".......", ".1111..", ".......", ".......", ".......", ".......");
            var move = MachineController.ChooseMove(defend, Status(defend), true);
            Assert.Equal(2, move.Row);
            Assert.Contains(move.Column, new[] { 0, 5 });
            Assert.True(move.IsBlock);
            Assert.False(MachineController.ChooseMove(defend, Status(defend), false).IsBlock);

            // With nothing to win or stop, P2's three at row 1, columns 1 to 3, must be extended
            // at either end, column 0 or 4.
            var extend = Board(".......", ".222...", ".......", ".......", "...1...", ".......", ".......");
            move = MachineController.ChooseMove(extend, Status(extend), true);
            Assert.Equal(1, move.Row);
            Assert.Contains(move.Column, new[] { 0, 4 });
        }
    }
}
