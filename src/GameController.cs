/*
 * Moves the top-level game state machine between intro, menu and match states in response to
 * events, and starts the intro sequence that the camera and intro controllers react to.
 */
using BlockingFiveNamespace;
using ES2Types;
using UniRx;

namespace BlockingFiveNamespace
{
    public  class GameController : GameControllerBase 
    {
        
        public override void InitializeGame(GameViewModel viewModel)
        {
        	// Base setup runs before the subscriptions; show-menu and back-to-menu both lead to
        	// MenuGame, and match start leads to MatchGame.
        	base.InitializeGame(viewModel);
            //Initialize your Signal Subscriptions here, use this.OnEvent<TEvent> to subscribe
            
            this.OnEvent<ShowMenuEvent>().Subscribe(evt =>
            {
                MenuGame(viewModel);
            });
            
            this.OnEvent<MatchStartEvent>().Subscribe(evt =>
            {
                MatchGame(viewModel);
            });

            this.OnEvent<BackToMenuEvent>().Subscribe(evt =>
            {
                MenuGame(viewModel);
            });
        }

        public override void StartIntro(GameViewModel viewModel)
        {
            base.StartIntro(viewModel);

            // The state changes before StartIntroEvent is published, so listeners react while the
            // game is already in Intro.
            viewModel.GameStateProperty.Transition(GameTrans.Intro.ToString());
            Publish(new StartIntroEvent());
            
        }

        public override void MatchGame(GameViewModel viewModel)
        {
            base.MatchGame(viewModel);


            viewModel.GameStateProperty.Transition(GameTrans.Match.ToString());

        }

        public override void MenuGame(GameViewModel viewModel)
        {
            base.MenuGame(viewModel);
            viewModel.GameStateProperty.Transition(GameTrans.Menu.ToString());

        }
    }
}
