/*
 * Plays the tutorial from the main menu and checks which lessons open, in what order, and what an
 * open lesson does to the match: the clock and the machine's moves wait until it is closed, and
 * each lesson shows at most once. The Tutorial helper reaches P1's first turn with the Moves
 * lesson open, UntilHumanTurn closes lessons until P1 may tap, and Lesson and Lessons read the
 * tutorial state back from the log. Tile layouts are set through the setup callback while the
 * match intro still runs.
 */
using System;
using System.Linq;
using BlockingFiveNamespace;
using Xunit;

namespace Tests
{
    public class TutorialTests
    {
        /// <summary>The tutorial from the main menu through its first lessons to the first turn, where the
        /// "Moves" lesson is open; setup runs during the match intro.</summary>
        static Play Tutorial(Action<Play> setup = null)
        {
            // The 8 s wait ends the intro; the first TutorialDone closes the overview lesson so
            // the setup lesson follows.
            var play = new Play().Do("wait 8", "menu MenuTutorial", "tutorial TutorialDone", "wait 1", "menu MenuSetupMatch");
            setup?.Invoke(play);
            // 3 s into the match the first-move lesson is up; closing it and waiting 2.5 s reaches
            // P1's first turn with the Moves lesson open.
            return play.Do("wait 3", "tutorial TutorialDone", "wait 2.5");
        }

        static string Lesson(Play play)
        {
            return play.State("Tutorial.TutorialState");
        }

        /// <summary>Closes the lessons that come until the human (P1) is on turn with touch.</summary>
        static Play UntilHumanTurn(Play play)
        {
            // At most 20 steps: an open lesson is closed, otherwise 0.5 s passes, until P1 is on
            // turn with touch.
            for (var i = 0; i < 20 && !(play.Scene.Match.IsP1Turn && play.Scene.Match.IsTouchAllowed); i++)
                play.Do(Lesson(play) != "TutIdle" ? "tutorial TutorialDone" : "wait 0.5");
            return play;
        }

        static string[] Lessons(Play play)
        {
            // Every lesson opened so far, in order, with the idle states between them removed.
            return play.Changes("Tutorial.TutorialState").Where(s => s != "TutIdle").ToArray();
        }

        [Fact]
        public void TheWholeTutorial()
        {
            var play = new Play().Do("wait 8", "menu MenuTutorial");
            Assert.Equal("TutOverview", Lesson(play));
            play.Do("tutorial TutorialDone", "wait 1");
            Assert.Equal("TutSetup", Lesson(play));
            play.Do("menu MenuSetupMatch", "wait 3");
            Assert.Equal("TutFirstMove", Lesson(play));
            play.Do("tutorial TutorialDone", "wait 2.5");
            Assert.Equal("GameMatch", play.State("Game.GameState"));
            Assert.Equal("TutMoves", Lesson(play));

            var match = play.Scene.Match;
            Assert.True(match.IsP1Turn);
            // The human only taps free tiles in rows 0 and 8, and only on a P1 turn with touch;
            // the asserts after the loop expect P2 to win 2 to 0.
            var human = match.Tiles.Where(t => t.TileRow == 0 || t.TileRow == 8).ToList();
            for (var i = 0; i < 150 && play.State("Match.MatchState") != "MatchMatchwin"; i++)
            {
                // Any lesson opened on the way is first checked to freeze the clock, the played
                // tile count and touch for one second, then closed.
                if (Lesson(play) != "TutIdle")
                {
                    // the clock and the match stand still while a lesson is open
                    var delay = play.Scene.Time.Delay;
                    var tiles = match.NumPlayedTiles;
                    play.Do("wait 1");
                    Assert.Equal(delay, play.Scene.Time.Delay);
                    Assert.Equal(tiles, match.NumPlayedTiles);
                    Assert.False(match.IsTouchAllowed);
                    play.Do("tutorial TutorialDone");
                }
                // Tile states are matched by type; with no free tile left in those rows there is
                // no tap this step.
                var free = human.FirstOrDefault(t => t.TileState is TileFree);
                if (match.IsP1Turn && match.IsTouchAllowed && free != null)
                    play.Do("tap " + free.TileRow + " " + free.TileColumn);
                play.Do("wait 1");
            }
            Assert.Equal(2, match.ScoreP2);
            Assert.Equal("The Instructor\nwon fair by\n2 to 0", play.Scene.Dialog.DialogText);

            // 6 s after the win the review lesson opens; returning from it ends the tutorial in
            // the match-over menu.
            play.Do("wait 6");
            Assert.Equal("TutReview", Lesson(play));
            play.Do("menu MenuReturn");
            Assert.Equal("TutEnd", Lesson(play));
            Assert.Equal("GameMenu", play.State("Game.GameState"));
            Assert.Equal("MenuMatchOver", play.State("Menu.MenuState"));

            var lessons = Lessons(play);
            // No lesson appears twice, the first five follow a fixed order, and the run ends with
            // the review and end lessons.
            Assert.Equal(lessons.Distinct(), lessons);
            Assert.Equal(new[] { "TutOverview", "TutSetup", "TutFirstMove", "TutMoves", "TutBoard" }, lessons.Take(5));
            Assert.Contains("TutGivingUp", lessons);
            Assert.Equal(new[] { "TutReview", "TutEnd" }, lessons.Skip(lessons.Length - 2));
        }

        [Fact]
        public void TimeAndTilesLessonsEachOnce()
        {
            var play = Tutorial().Do("tutorial TutorialDone");
            // Tutorial sets no block count, so the board has block tiles; the first one found is
            // tapped twice.
            var block = play.Scene.Match.Tiles.First(t => t.TileState is TileBlock);
            var tap = "tap " + block.TileRow + " " + block.TileColumn;
            // The first tap on a block opens the tiles lesson and stops the clock; after closing
            // it, the same tap opens no lesson and P1's clock runs.
            play.Do(tap);
            Assert.Equal("TutTiles", Lesson(play));
            Assert.Equal("TimeStop", play.State("Time.TimeState"));
            play.Do("tutorial TutorialDone", tap);
            Assert.Equal("TutIdle", Lesson(play));
            Assert.Equal("TimeP1Delay", play.State("Time.TimeState"));

            // Waiting until 3 s are left opens the time lesson with the clock held at 3.
            play.Do("wait " + (play.Scene.Time.Delay - 3));
            Assert.Equal("TutTime", Lesson(play));
            Assert.Equal(3, play.Scene.Time.Delay);
            // Closing it and playing (4, 4) leads to a new P1 turn; there, time down to 2 s and a
            // block tap open neither lesson again, so each name is logged once.
            UntilHumanTurn(play.Do("tutorial TutorialDone", "tap 4 4"));
            Assert.True(play.Scene.Time.Delay > 3);
            play.Do("wait " + (play.Scene.Time.Delay - 2), tap);
            Assert.Equal(2, play.Scene.Time.Delay);
            Assert.Equal(new[] { "TutTiles", "TutTime" }, Lessons(play).Where(l => l == "TutTiles" || l == "TutTime"));
        }

        [Fact]
        public void ALessonIsShownOnlyOnce()
        {
            // an active block at (4, 4) and a block at (3, 5) that claiming (4, 4) activates
            var play = Tutorial(p => { p.SetTiles("Block", (4, 4), (3, 5)); p.SetTiles("ActiveBlock", (4, 4)); });
            // Tapping the active block collects it and opens the collecting lesson.
            play.Do("tutorial TutorialDone", "tap 4 4", "wait 0.1");
            Assert.Equal("TutCollecting", Lesson(play));
            UntilHumanTurn(play.Do("tutorial TutorialDone"));
            // Claiming (3, 5) collects a second block, bringing P1 to 4, with no lesson this time.
            play.Do("tap 3 5", "wait 0.1");
            Assert.Equal(4, play.Scene.Match.BlocksP1);
            Assert.Equal("TutIdle", Lesson(play));
            // Single with a value checks that exactly one entry equals TutCollecting.
            Assert.Single(Lessons(play), "TutCollecting");
        }

        [Fact]
        public void TheClockResumesAfterALesson()
        {
            // a lesson on a turn stops its clock, which goes on with the time left
            var play = Tutorial(p => { p.SetTiles("Block", (4, 4)); p.SetTiles("ActiveBlock", (4, 4)); });
            var time = play.Scene.Time;
            // The Moves lesson from Tutorial is still open, so P1's clock is stopped and 2 s pass
            // without it moving.
            Assert.Equal("TimeStop", play.State("Time.TimeState"));
            var delay = time.Delay;
            play.Do("wait 2");
            Assert.Equal(delay, time.Delay);
            play.Do("tutorial TutorialDone", "wait 2");
            Assert.Equal("TimeP1Delay", play.State("Time.TimeState"));
            Assert.Equal(delay - 2, time.Delay);
            Assert.True(play.Scene.Match.IsTouchAllowed);

            // a lesson after a move holds the next turn: its clock starts when the lesson closes
            play.Do("tap 4 4", "wait 3");
            // Collecting opens its lesson during P2's move delay; one tile is played and the clock
            // stays in TimeMoveDone until the lesson closes.
            Assert.Equal("TutCollecting", Lesson(play));
            Assert.Equal("P2MoveDelay", play.State("Match.MatchState"));
            Assert.Equal("TimeMoveDone", play.State("Time.TimeState"));
            Assert.Equal(1, play.Scene.Match.NumPlayedTiles);
            // Closing it starts P2's clock, and within 3 s P2 has played and P1 is on turn.
            play.Do("tutorial TutorialDone");
            Assert.Equal("TimeP2Delay", play.State("Time.TimeState"));
            play.Do("wait 3");
            Assert.Equal(2, play.Scene.Match.NumPlayedTiles);
            Assert.True(play.Scene.Match.IsP1Turn);
        }

        [Fact]
        public void ShortcircuitBlockingAndRefreshLessons()
        {
            var play = Tutorial(p => { p.SetTiles("Short", (4, 4)); p.SetTiles("ActiveShort", (4, 4)); });
            // Tapping the active short opens the short lesson under the shortcircuit clock; 4 s
            // later the turn has moved on.
            play.Do("tutorial TutorialDone", "tap 4 4");
            Assert.Equal("TutMoveShort", Lesson(play));
            Assert.Equal("TimeShortcircuit", play.State("Time.TimeState"));
            UntilHumanTurn(play.Do("wait 4"));

            // the blocker's clock stops for the lesson and goes on after it, on the same turn
            var free = play.Scene.Match.Tiles.First(t => t.TileState is TileFree);
            // A blocking move opens the blocking lesson with the clock stopped; closing it leaves
            // P1 on turn with touch.
            play.Do("hud BlockingAlert", "tap " + free.TileRow + " " + free.TileColumn);
            Assert.Equal("TutBlocking", Lesson(play));
            Assert.Equal("TimeStop", play.State("Time.TimeState"));
            play.Do("tutorial TutorialDone");
            Assert.Equal("TimeP1Delay", play.State("Time.TimeState"));
            Assert.True(play.Scene.Match.IsP1Turn && play.Scene.Match.IsTouchAllowed);

            // a time-up shortcircuit (after the "Time" lesson at 3 s)
            play.Do("wait " + (play.Scene.Time.Delay - 3), "tutorial TutorialDone", "wait 3.5");
            Assert.Equal("TutDelayShort", Lesson(play));
        }

        [Fact]
        public void RefreshLesson()
        {
            var play = Tutorial(p =>
            {
                // Every tile but (4, 4) is set to P1 and then WinP1, so the tap on (4, 4) claims
                // the last tile.
                var others = p.Scene.Match.Tiles.Where(t => t.TileRow != 4 || t.TileColumn != 4).Select(t => (t.TileRow, t.TileColumn)).ToArray();
                p.SetTiles("P1", others);
                p.SetTiles("WinP1", others);
            });
            play.Do("tutorial TutorialDone", "tap 4 4", "wait 1");
            Assert.Equal("TutRefresh", Lesson(play));
            // The refresh lesson holds the match in P2's move delay with the played count back at
            // 0; once it closes, P2 plays a tile within 3 s.
            play.Do("wait 3");
            Assert.Equal("P2MoveDelay", play.State("Match.MatchState"));
            Assert.Equal(0, play.Scene.Match.NumPlayedTiles);
            play.Do("tutorial TutorialDone", "wait 3");
            Assert.Equal(1, play.Scene.Match.NumPlayedTiles);
        }
    }
}
