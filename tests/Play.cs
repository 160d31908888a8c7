using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Builds the start's scene and runs typed commands on it, as `dotnet run --project host` does.
    /// Each play has its own save file and a seeded random generator.
    /// </summary>
    public class Play
    {
        public readonly StringWriter Log = new StringWriter();
        public readonly Scene Scene;

        public Play(int seed = 1, string saveFile = null)
        {
            ES2.FilePath = saveFile ?? Path.Combine(Path.GetTempPath(), "bf-" + Guid.NewGuid() + ".json");
            Scene = Scene.Build(Log);
            UnityEngine.Random.InitState(seed);
            EngineLoop.Frame();
        }

        public Play Do(params string[] lines)
        {
            foreach (var line in lines) Scene.Run(line);
            return this;
        }

        /// <summary>A hotseat match set up from the main menu on a board with the given number of block
        /// and short tiles each, waited until the first move.</summary>
        public static Play Hotseat(int blocks = 0, int firstTo = 3, int seed = 1, System.Action<Play> setup = null)
        {
            var play = new Play(seed).Do("wait 8", "menu MenuHotseat", "set Match.NumBlocks " + blocks,
                "set Match.FirstTo " + firstTo, "menu MenuSetupMatch");
            setup?.Invoke(play);
            return play.Do("wait 4.5");
        }

        /// <summary>Sets tiles during the match intro, where their turn events change nothing.</summary>
        public void SetTiles(string state, params (int Row, int Column)[] tiles)
        {
            foreach (var (row, column) in tiles)
                Tile(row, column).TileStateProperty.Transition(state);
        }

        /// <summary>A match against the machine on a board without block and short tiles, waited until the
        /// human (P1) is on turn.</summary>
        public static Play Machine(int seed = 1, System.Action<Play> setup = null)
        {
            var play = new Play(seed).Do("wait 8", "menu MenuMachine", "set Match.NumBlocks 0", "menu MenuSetupMatch");
            setup?.Invoke(play);
            play.Do("wait 4.5");
            for (var i = 0; i < 10 && !play.Scene.Match.IsP1Turn; i++) play.Do("wait 1");
            return play;
        }

        /// <summary>A tap on a tile, then the wait until the turn has passed.</summary>
        public Play Move(int row, int column)
        {
            return Do("tap " + row + " " + column, "wait 1");
        }

        public BlockingFiveNamespace.TileViewModel Tile(int row, int column)
        {
            return Scene.Match.Tiles.First(t => t.TileRow == row && t.TileColumn == column);
        }

        /// <summary>The state-change lines logged so far for one label, e.g. "Menu.MenuState".</summary>
        public string[] Changes(string label)
        {
            return Log.ToString().Split('\n').Where(l => l.Contains("] " + label + ":"))
                .Select(l => l.Substring(l.IndexOf(": ") + 2).Trim()).ToArray();
        }

        public string State(string label)
        {
            return Changes(label).LastOrDefault();
        }
    }
}
