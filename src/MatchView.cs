/*
 * Shows the match board: tile and grid material colours, the grid object and the border particles
 * follow the board state, and match state changes run board and turn commands. KernelLoaded starts
 * with the grid off and both materials transparent. TilesCreateView builds each tile's view model
 * from the Match's Next* fields, and IsBlockingChanged plays or fades the blocking loop and spends
 * one block of the player whose turn it is.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BlockingFiveNamespace;
using DarkTonic.MasterAudio;
using Invert.StateMachine;
using UnityEngine;
using System.Linq;
using uFrame.MVVM;
using UniRx;
using uFrame.Attributes;
using DG.Tweening;
using ParticlePlayground;


namespace BlockingFiveNamespace {
    public class MatchView : MatchViewBase {
        
		public GameObject TileGrid;
        
		public Material TileMaterial;
        
		public Material TileGridMaterial;
        
		public PlaygroundParticlesC BorderLimitParticles;
			
		
		private readonly Color _colorTransp = new Color(0f, 0f, 0f, 0f);
		
		private readonly Color _tileColorNormal = new Color(0.52f, 0.58f, 0.65f, 1f);
		
		private readonly Color _tileColorShortcircuit = new Color(0.31f, 0.44f, 0.83f, 1f);
		
		private readonly Color _tileColorReview = new Color(0.73f, 1f, 0.99f, 1f);
		
		private readonly Color _tileGridColorNormal = new Color(0.04f, 0.04f, 0.05f, 1f);
		
		private readonly Color _tileGridColorDark = new Color(0f, 0.05f, 0.05f, 1f);
		
		private readonly Color _tileGridColorShortcircuit = new Color(0.02f, 0.11f, 0.34f, 1f);
		
		private readonly Color _tileGridColorReview = new Color(0f, 0.11f, 0.11f, 1f);
		
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);   
        }
        public override void Bind() {
            base.Bind();
        }
        public override void KernelLoaded() {
            base.KernelLoaded();
            
		TileGrid.gameObject.SetActive(false);
		
		TileMaterial.color = _colorTransp;
		
		TileGridMaterial.color = _colorTransp;

		ExecuteMakeTiles();
        }
        /// <summary>
        /// Most match states leave the view alone; the rest only issue commands.
        /// </summary>
        public override void MatchStateChanged(State state) {
			if (state is MatchIdle)
			{
				
			}
			else if (state is MatchSetup)
			{
				
			}
			else if (state is MatchIntro)
			{
				
			}
			else if (state is P1MoveDelay)
			{
				
			}
			else if (state is P2MoveDelay)
			{
				
			}
			else if (state is PlayMoveDone)
			{
				ExecuteScanBoard();
				
				ExecuteCheckWinline();
			}
			else if (state is MatchTurnShift)
			{
				ExecuteShiftTurn();
				
			}
			else if (state is MatchBlocking)
			{
				
			}
			else if (state is MatchSetupShortcircuit)
			{
				ExecuteScanBoard();

				ExecuteSetupShortcircuit();
			}
			else if (state is MatchShortcircuit)
			{
				ExecuteActivateShortcircuit();
				
			}
			else if (state is MatchWinline)
			{
				ExecuteScanBoard();
				
				ExecuteUpdateBoard();
				
				ExecuteCheckScore();
			}
			else if (state is PlayerGaveUp)
			{
				
			}
			else if (state is MatchWalkover)
			{
				
			}
			else if (state is MatchRefreshBoard)
			{
				ExecuteRefreshBoard();
			}
			else if (state is MatchMatchwin)
			{
				
			}
        }
        public override void BoardStateChanged(State state) {
			if (state is BoardNormal)
			{			
				// The border particles emit only in the normal state; the coroutine waits for them
				// to be ready and checks the state again, so a change meanwhile leaves them off.
				StartCoroutine(ActivateBorderLimitParticles());
			}
			else
			{
				BorderLimitParticles.emit = false;
			}
			
			if(state is BoardTransparent)
			{
				// Stops the review tile fade, which carries this id, so it does not bring the
				// review colour back over the fade-out.
				DOTween.Kill("tileMaterial");
				
				TileMaterial.DOColor(_colorTransp, 1.7f);
				
				// The grid is disabled only after its four-second fade ends. The visible states
				// that follow stop the fade and re-enable the grid.
				TileGridMaterial.DOColor(_colorTransp, 4f).OnComplete(DeactivateTileGrid);
			}
			
			if(state is BoardOptionsTransp)
			{
				DOTween.Kill("tileMaterial");
				
				// Only the tiles fade; the grid keeps its colour and stays on.
				TileMaterial.DOColor(_colorTransp, Match.BoardFadeTime);
			}
			else if(state is BoardNormal)
			{
				// The fades of the state before stop, so they do not end over these colours.
				DOTween.Kill(TileMaterial);
				
				DOTween.Kill(TileGridMaterial);
				
				TileMaterial.DOColor(_tileColorNormal, Match.BoardFadeTime);
				
				TileGrid.gameObject.SetActive(true);
				
				TileGridMaterial.DOColor(_tileGridColorNormal, Match.BoardFadeTime);
			}
			else if(state is BoardDark)
			{
				DOTween.Kill(TileGridMaterial);
				
				TileGrid.gameObject.SetActive(true);

				TileGridMaterial.DOColor(_tileGridColorDark, Match.BoardFadeTime);
			}
			else if(state is BoardShortcircuit)
			{
				TileMaterial.DOColor(_tileColorShortcircuit, Match.BoardFadeTime);
				
				TileGrid.gameObject.SetActive(true);
				
				TileGridMaterial.DOColor(_tileGridColorShortcircuit, Match.BoardFadeTime);
			}
			else if(state is BoardReview)
			{
				DOTween.Kill(this);
				
				// The id lets the transparent and options states stop this four-second fade.
				TileMaterial.DOColor(_tileColorReview, 4f).SetId("tileMaterial");
				
				DOTween.Kill(TileGridMaterial);
				
				TileGrid.gameObject.SetActive(true);
				
				TileGridMaterial.DOColor(_tileGridColorReview, 2f);
			}
		}

		
		private void DeactivateTileGrid()
		{
			TileGrid.gameObject.SetActive(false);
		}
			
		
		IEnumerator ActivateBorderLimitParticles()
		{
			while(!BorderLimitParticles.IsReady())
				yield return null;
			
			if(Match.BoardState is BoardNormal)
				BorderLimitParticles.emit = true;
		}
		
        /// <summary>
        /// Places the tile at Match.NextTilePosition and copies the match's Next* values into its
        /// view model, so the match must hold this tile's values when the view is created.
        /// </summary>
        public override ViewBase TilesCreateView(ViewModel viewModel) {
            ViewBase view = InstantiateView(viewModel, Match.NextTilePosition, Quaternion.identity);

			var tileViewModel = (TileViewModel)viewModel;

			tileViewModel.TileId = Match.NextTileId;
			
			tileViewModel.TileRow = Match.NextTileRow;
			
			tileViewModel.TileColumn = Match.NextTileColumn;
			
			tileViewModel.TilePosition = Match.NextTilePosition;
			
			tileViewModel.scDelay = 0f;
			
			tileViewModel.scDuration = 0f;
			
			// Free, Block and Short map onto the tile's own states; any other value leaves the
			// tile state unset here.
			if(Match.NextTileState == NextTileStates.Free)
				tileViewModel.TileState = tileViewModel.TileStateProperty.TileFree;
			else if(Match.NextTileState == NextTileStates.Block)
				tileViewModel.TileState = tileViewModel.TileStateProperty.TileBlock;
			else if(Match.NextTileState == NextTileStates.Short)
				tileViewModel.TileState = tileViewModel.TileStateProperty.TileShort;

            return view;
        }
        public override void TilesAdded(ViewBase view) {
        }
        public override void TilesRemoved(ViewBase view) {
        	// A tile leaving the collection has its game object destroyed.
        	UnityEngine.Object.Destroy(view.gameObject);
        }
		
		
		/// <summary>
		/// Sound and counting are separate: the loop follows the flag whenever MasterAudio is
		/// ready, but blocks are spent only when blocking turns on, even without sound.
		/// </summary>
		public override void IsBlockingChanged(bool blocking)
		{
			if(MasterAudio.SoundsReady)
			{
				if(blocking)
				{
					// Starting at volume 0 and fading to 1 over a second brings the loop in
					// without a jump; turning off fades it to 0 the same way.
					MasterAudio.SetGroupVolume("Blocking_Loop", 0);
					
					MasterAudio.PlaySoundAndForget("Blocking_Loop");
					
					MasterAudio.FadeSoundGroupToVolume("Blocking_Loop", 1f, 1f);
				}
				else
				{
					MasterAudio.FadeSoundGroupToVolume("Blocking_Loop", 0f, 1f);
				}
			}
			
			if(!blocking) return;
			
			// The player whose turn it is pays one block; a count of 0 goes to -1 and is clamped
			// back to 0, so it never goes below zero.
			if(Match.IsP1Turn)
			{
				Match.BlocksP1--;
			
				Match.BlocksP1 = Math.Max(Match.BlocksP1, 0);
			}
			else
			{
				Match.BlocksP2--;
				
				Match.BlocksP2 = Math.Max(Match.BlocksP2, 0);
			}
			
			// Published after the count changes, for every switch to blocking.
			Publish(new BlockingEvent{});
		}
    }
}
