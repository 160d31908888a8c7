/*
 * Drives the game camera from application events: each subscribed event picks a camera mode, and
 * each mode method sets which gestures the view model allows and how long the camera pan lasts,
 * then moves the camera state machine to the state named by a CameraTrans value. Move, collect and
 * block events share one handler that stores the second player's last position for the camera, but
 * only on certain turns. The injected MatchService supplies the intro pan duration and is marked
 * when a long drag is detected.
 */
using BlockingFiveNamespace;
using UniRx;
using DG.Tweening;
using ES2Types;
using UnityEngine;
using uFrame.IOC;

namespace BlockingFiveNamespace
{
    public  class GameCameraController : GameCameraControllerBase 
    {
         /// <summary>
         /// Injected by the container; MatchintroCamera reads its intro duration and
         /// LongDragDetected sets its board-explained flag, so both need it filled.
         /// </summary>
         [Inject]
        public MatchService MatchServ;
        
        public override void InitializeGameCamera(GameCameraViewModel viewModel)
        {
        	base.InitializeGameCamera(viewModel);
            // Base initialization runs first; the subscriptions below map events to modes, with
            // start-intro, show-menu and back-to-menu all leading to the menu camera.
            this.OnEvent<StartIntroEvent>().Subscribe(evt =>
            {
                MenuCamera(viewModel);
            });
        	
            this.OnEvent<ShowMenuEvent>().Subscribe(evt =>
            {
                MenuCamera(viewModel);
            
            });

            this.OnEvent<MatchIntroEvent>().Subscribe(evt =>
            {
                MatchintroCamera(viewModel);

            });

            this.OnEvent<MatchStartEvent>().Subscribe(evt =>
            {
                MatchCamera(viewModel);

            });

            this.OnEvent<ReviewEvent>().Subscribe(evt =>
            {
                ReviewCamera(viewModel);
            });

            this.OnEvent<BackToMenuEvent>().Subscribe((evt) =>
            {
                MenuCamera(viewModel);

            });

            this.OnEvent<ShortcircuitEvent>().Subscribe((evt) =>
            {
                ShortcircuitCamera(viewModel);

            });
            

            // Resuming restores the same settings as a match start.
            this.OnEvent<ResumeEvent>().Subscribe((evt) =>
            {
                MatchCamera(viewModel);

            });

            this.OnEvent<WinlineEvent>().Subscribe((evt) =>
            {
                
                WinlineCamera(viewModel);

            });

            // Moves, collections and blocks all go through OnMoveCamera, whose own checks decide
            // whether anything changes.
            this.OnEvent<MoveDoneEvent>().Subscribe(evt =>
            {
                OnMoveCamera(viewModel);

            });
            this.OnEvent<CollectingEvent>().Subscribe(evt =>
            {
                OnMoveCamera(viewModel);

            });
            this.OnEvent<BlockDoneEvent>().Subscribe(evt =>
            {
                OnMoveCamera(viewModel);

            });

            // Tutorial commands are subscribed like events here, passing their TutorialState
            // string straight to the tutorial camera.
            this.OnEvent<TutorialCommand>().Subscribe(cmd =>
            {
               
                OnTutorialCamera(viewModel, cmd.TutorialState);
            }
               );

        }

        public override void OnTutorialCamera(GameCameraViewModel viewModel, string tutState)
        {
            base.OnTutorialCamera(viewModel, tutState);

        }

        public override void MenuCamera(GameCameraViewModel viewModel)
        {
            base.MenuCamera(viewModel);
            viewModel.IsDragAllowed = true;
            viewModel.IsPinchAllowed = false;
            viewModel.IsTwistAllowed = false;
            viewModel.CamPanDuration = 5f;

            // Flags and duration are set before the transition, so they are already in place when
            // the camera state changes.
            viewModel.CameraStateProperty.Transition(CameraTrans.Menu.ToString());
        }
        public override void MatchintroCamera(GameCameraViewModel viewModel)
        {
            base.MatchintroCamera(viewModel);
            // The only mode here that disables dragging, so the player cannot move the camera
            // during the match intro.
            viewModel.IsDragAllowed = false;
            viewModel.IsPinchAllowed = false;
            viewModel.IsTwistAllowed = false;
            // The pan lasts as long as the service's intro duration, keeping the camera move in
            // step with the intro.
            viewModel.CamPanDuration = MatchServ.MatchintroDuration;


            viewModel.CameraStateProperty.Transition(CameraTrans.Matchintro.ToString());
        }

        public override void MatchCamera(GameCameraViewModel viewModel)
        {
            base.MatchCamera(viewModel);
            viewModel.IsDragAllowed = true;
            viewModel.IsPinchAllowed = false;
            viewModel.IsTwistAllowed = false;
            viewModel.CamPanDuration = 2f;

            viewModel.CameraStateProperty.Transition(CameraTrans.Match.ToString());
            
        }
        public override void ShortcircuitCamera(GameCameraViewModel viewModel)
        {
            base.ShortcircuitCamera(viewModel);
            viewModel.IsDragAllowed = true;
            viewModel.IsPinchAllowed = false;
            viewModel.IsTwistAllowed = false;
            viewModel.CamPanDuration = 1.6f;

            viewModel.CameraStateProperty.Transition(CameraTrans.Shortcircuit.ToString());
        }

        public override void WinlineCamera(GameCameraViewModel viewModel)
        {
            base.WinlineCamera(viewModel);
            viewModel.IsDragAllowed = true;
            viewModel.IsPinchAllowed = false;
            viewModel.IsTwistAllowed = false;
            viewModel.CamPanDuration = 1.2f;

            viewModel.CameraStateProperty.Transition(CameraTrans.Winline.ToString());
        }
        public override void ReviewCamera(GameCameraViewModel viewModel)
        {
            base.ReviewCamera(viewModel);
            viewModel.IsDragAllowed = true;
            // Review is the only mode that enables pinching; no mode here enables twisting.
            viewModel.IsPinchAllowed = true;
            viewModel.IsTwistAllowed = false;
            viewModel.CamPanDuration = 2f;

            viewModel.CameraStateProperty.Transition(CameraTrans.Review.ToString());
        }
        
        public override void OnMoveCamera(GameCameraViewModel viewModel)
        {
            base.OnMoveCamera(viewModel);
            // Early returns leave the stored position unchanged: hotseat games never update it,
            // remote games skip when Game.IsP1 equals Match.IsP1Turn, and local games skip on
            // player one's turn. For example, a local game on player two's turn falls through and
            // copies Match.LastPosP2.
            if (Game.GameMode == GameModes.Hotseat)
                return;
            
            if (Game.GameScope == GameScopes.Remote && Game.IsP1 == Match.IsP1Turn)
                return;

            if (Game.GameScope == GameScopes.Local && Match.IsP1Turn)
                return;

            viewModel.CamLastPosP2 = Match.LastPosP2;



        }

        public override void LongDragDetected(GameCameraViewModel viewModel)
        {
            base.LongDragDetected(viewModel);
            // Marks the board as explained once a long drag is reported; nothing here clears the
            // flag.
            MatchServ.IsBoardExplained = true;

        }


        

    }
}
