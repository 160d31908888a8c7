/*
 * Turns touches on a board tile into tile state transitions and mirrors each resulting state into
 * MatchServ's TileValueArray and StatusArray. A touch is checked against the shared Match flags
 * IsTouchAllowed, IsBlocking and IsP1Turn, and the tile's prior state is kept in StateOnTouch.
 * When the state then changes, OnTileChange writes the grids at the tile's row and column, plays
 * sounds, records last moves and publishes one event chosen from that saved state. After a short
 * circuit ends, the tile goes back to Short or Free depending on MatchServ.ShortRecoverList.
 */
namespace BlockingFiveNamespace
{

    public class TileController : TileControllerBase
    {
        /// <summary>
        /// Injected service holding the board grids, the recover list, last tile ids and tutorial
        /// flags that these handlers read and write.
        /// </summary>
        [uFrame.IOC.Inject]
        public MatchService MatchServ;

        public override void InitializeTile(TileViewModel viewModel)
        {
            base.InitializeTile(viewModel);
        }

        /// <summary>
        /// Touches are dropped while Match.IsTouchAllowed is false, which TimeController sets when
        /// a turn's countdown reaches zero. Otherwise the tile's kind and the Match flags pick
        /// exactly one outcome: reject feedback, a block, or a claim for the current player.
        /// </summary>
        public override void OnTileTouch(TileViewModel viewModel)
        {
            base.OnTileTouch(viewModel);

            // accept touch only when allowed
            if (!Match.IsTouchAllowed)
                return;

            // No-touch tiles never change state. They only get an effect and a reject sound, plus
            // a Tiles tutorial command in tutorial mode until tiles are explained.
            if (viewModel.IsNoTouchTile)
            {
                // show info particle effect only
                CardboardKeep.SparklerManager.Emit("NoTouch", viewModel.TilePosition);
                DarkTonic.MasterAudio.MasterAudio.PlaySound3DAtVector3AndForget("TileReject_Click", viewModel.TilePosition);
                // tutorial
                if ((Game.GameMode == GameModes.Tutorial) && (MatchServ.IsTilesExplained == false))
                {
                    Publish(new TutorialCommand() { TutorialState = "Tiles" });
                }
            }
            else
            {
                // save state visibly for status view
                viewModel.StateOnTouch = viewModel.TileState;
                
                // check if blocking is possible
                if (Match.IsBlocking == true)
                {
                    // While blocking is pending, only a free tile can be blocked. Touching any
                    // other tile does nothing, and IsBlocking stays true.
                    if (viewModel.TileState is TileFree)
                    {
                        // cancel pending blockings
                        Match.IsBlocking = false;
                        // IsBlocking is cleared before this transition runs, so one touch places
                        // at most one block.
                        viewModel.TileStateProperty.Transition(TileTrans.Blocked.ToString());
                    }
                }
                else
                {
                    // The touched tile is claimed for whichever player Match.IsP1Turn names. The
                    // StateOnTouch saved above later lets OnTileChange see what the tile was
                    // before.
                    if (Match.IsP1Turn == true)
                        viewModel.TileStateProperty.Transition(TileTrans.P1.ToString());
                    else
                        viewModel.TileStateProperty.Transition(TileTrans.P2.ToString());
                }
            }
        }
        
        /// <summary>
        /// Runs on every tile state change, including resets. It first marks the board as not
        /// updated, then writes the fixed value and status pair for the new state. For player,
        /// blocked and win states the pair is followed by sound and bookkeeping, and the method
        /// ends by publishing an event.
        /// </summary>
        public override void OnTileChange(TileViewModel viewModel)
        {
            base.OnTileChange(viewModel);

            // set board indicator for valid status (false) on game board change before tile event fires
            Match.IsBoardUpdated = false;

            // update tilevalue and -status in match controller when tile changes (e.g. reset, shortdone)
            if (viewModel.TileState is TileFree)
            {
                // Every recognised state writes one fixed pair at the tile's row and column. Free
                // and both active states leave status 0, block and short write 1, and the player,
                // blocked and win states write negative status values.
                MatchServ.TileValueArray[viewModel.TileRow, viewModel.TileColumn] = 2;
                MatchServ.StatusArray[viewModel.TileRow, viewModel.TileColumn] = 0;
            }
            else if (viewModel.TileState is TileBlock)
            {
                MatchServ.TileValueArray[viewModel.TileRow, viewModel.TileColumn] = -4;
                MatchServ.StatusArray[viewModel.TileRow, viewModel.TileColumn] = 1;
            }
            else if (viewModel.TileState is TileShort)
            {
                MatchServ.TileValueArray[viewModel.TileRow, viewModel.TileColumn] = 4;
                MatchServ.StatusArray[viewModel.TileRow, viewModel.TileColumn] = 1;
            }
            else if (viewModel.TileState is TileActiveBlock)
            {
                MatchServ.TileValueArray[viewModel.TileRow, viewModel.TileColumn] = -3;
                MatchServ.StatusArray[viewModel.TileRow, viewModel.TileColumn] = 0;
            }
            else if (viewModel.TileState is TileActiveShort)
            {
                MatchServ.TileValueArray[viewModel.TileRow, viewModel.TileColumn] = 3;
                MatchServ.StatusArray[viewModel.TileRow, viewModel.TileColumn] = 0;
            }
            else if (viewModel.TileState is TileP1)
            {
                // The sound plays only once MasterAudio reports it is ready; the grid and
                // last-move bookkeeping run either way.
                if (DarkTonic.MasterAudio.MasterAudio.SoundsReady)
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAtVector3(
                        "Tile_Click", viewModel.TilePosition, 1, 1, 0, null);
                MatchServ.TileValueArray[viewModel.TileRow, viewModel.TileColumn] = 5;
                MatchServ.StatusArray[viewModel.TileRow, viewModel.TileColumn] = -1;
                // Records this tile's id and position as P1's latest move.
                MatchServ.LastP1TileId = viewModel.TileId;
                Match.LastPosP1 = viewModel.TilePosition;
            }
            else if (viewModel.TileState is TileP2)
            {
                if (DarkTonic.MasterAudio.MasterAudio.SoundsReady)
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAtVector3AndForget(
                        "Tile_Click", viewModel.TilePosition, 1, 0.8f, 0, null);
                MatchServ.TileValueArray[viewModel.TileRow, viewModel.TileColumn] = -5;
                MatchServ.StatusArray[viewModel.TileRow, viewModel.TileColumn] = -2;
                MatchServ.LastP2TileId = viewModel.TileId;
                Match.LastPosP2 = viewModel.TilePosition;
            }
            else if (viewModel.TileState is TileBlocked)
            {
                // A blocked tile stores its position in Match.LastPosP2, the same field P2's moves
                // use.
                if (DarkTonic.MasterAudio.MasterAudio.SoundsReady)
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAtVector3AndForget(
                        "Blocking_Click", viewModel.TilePosition, 1, 0.8f, 0, null);
                MatchServ.TileValueArray[viewModel.TileRow, viewModel.TileColumn] = -7;
                MatchServ.StatusArray[viewModel.TileRow, viewModel.TileColumn] = -3;
                Match.LastPosP2 = viewModel.TilePosition;
            }
            else if (viewModel.TileState is TileShortcircuit)
            {
                // do nothing here
            }
            else if (viewModel.TileState is TileWinP1)
            {
                // Both win states write the same value and status pair as a blocked tile.
                MatchServ.TileValueArray[viewModel.TileRow, viewModel.TileColumn] = -7;
                MatchServ.StatusArray[viewModel.TileRow, viewModel.TileColumn] = -3;
            }
            else if (viewModel.TileState is TileWinP2)
            {
                MatchServ.TileValueArray[viewModel.TileRow, viewModel.TileColumn] = -7;
                MatchServ.StatusArray[viewModel.TileRow, viewModel.TileColumn] = -3;
            }

            // Events go out only after the grid writes above. A blocked tile sends BlockDoneEvent.
            // A player tile sends CollectingEvent if it was an active block when touched,
            // ShortingEvent if it was an active short, and otherwise MoveDoneEvent; TimeController
            // answers both MoveDoneEvent and CollectingEvent with MoveSetTime.
            if (viewModel.TileState is TileBlocked)
            {
                Publish(new BlockDoneEvent());
            }
            else if (viewModel.TileState is TileP1 || viewModel.TileState is TileP2)
            {
                // clicking tilestates with different reasons
                if (viewModel.StateOnTouch == viewModel.TileStateProperty.TileActiveBlock)
                    Publish(new CollectingEvent());
                else if (viewModel.StateOnTouch == viewModel.TileStateProperty.TileActiveShort)
                {
                    // Clears Time.IsDelayShortcircuit before ShortingEvent goes out;
                    // TimeController sets a flag of that name to true at time-up.
                    Time.IsDelayShortcircuit = false;
                    Publish(new ShortingEvent());
                }
                else
                    Publish(new MoveDoneEvent());
            }
        }

        /// <summary>
        /// Clears the short circuit timing and the saved StateOnTouch. The tile then returns to
        /// Short if its id is in MatchServ.ShortRecoverList, and to Free otherwise.
        /// </summary>
        public override void OnShortcircuitOver(TileViewModel viewModel)
        {
            base.OnShortcircuitOver(viewModel);

            // reset scDelay and -Duration
            viewModel.scDelay = 0;
            viewModel.scDuration = 0;

            // reset StateOnTouch
            viewModel.StateOnTouch = null;

            // return to free or to short, evaluated via List
            viewModel.TileStateProperty.Transition(MatchServ.ShortRecoverList.Contains(viewModel.TileId) ? 
                TileTrans.Short.ToString() : TileTrans.Free.ToString());
        }
        
        /// <summary>
        /// Adds nothing beyond the base deletion.
        /// </summary>
        public override void Delete (TileViewModel viewModel)
        {

            base.Delete(viewModel);
        }
    }
}
