using System;
using Invert.StateMachine;
using UniRx;

namespace BlockingFiveNamespace
{

    /// <summary>
    /// View of one board tile, created by MatchView.TilesCreateView. A tap on the tile executes
    /// OnTileTouch (ExecuteOnTileTouch of the base), every state change of the tile executes
    /// OnTileChange, and a shortcircuit ends with OnShortcircuitOver.
    /// </summary>
    public class TileView : TileViewBase
    {
        /// <summary>
        /// TileController keeps the MatchService arrays and publishes the turn events from
        /// OnTileChange, so it runs on every state the tile takes, after the state's own hook.
        /// </summary>
        public override void TileStateChanged(State state)
        {
            base.TileStateChanged(state);

            ExecuteOnTileChange();
        }

        /// <summary>
        /// The shortcircuit of this tile is over when its scDelay + scDuration have run out on
        /// engine time. Both are set by the match before the tile enters Shortcircuit.
        /// </summary>
        public override void OnTileShortcircuit()
        {
            base.OnTileShortcircuit();

            Observable.Timer(TimeSpan.FromSeconds(Tile.scDelay + Tile.scDuration)).Subscribe(_ =>
            {
                // a board renewed in the meantime has already taken the tile out of it
                if (Tile.TileState is TileShortcircuit)
                    ExecuteOnShortcircuitOver();
            });
        }
    }
}
