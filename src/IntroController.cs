/*
 * Runs the intro as a timed sequence of steps once StartIntroEvent arrives, and hands control to
 * the menu when the intro is reported over.
 */
using BlockingFiveNamespace;
using ES2Types;
using System;
using UniRx;

namespace BlockingFiveNamespace
{
    public  class IntroController : IntroControllerBase 
    {
        public override void InitializeIntro(IntroViewModel viewModel)
        {
            base.InitializeIntro(viewModel);
            //Initialize your Signal Subscriptions here, use this.OnEvent<TEvent> to subscribe
            
            this.OnEvent<StartIntroEvent>().Subscribe(evt =>
            {
                 
                IntroStart(viewModel);
                 
            });
        }

        public override void IntroStart(IntroViewModel viewModel)
        {
            base.IntroStart(viewModel);

            // Each timer fires once and all start together, so IntroStep becomes 1, 2, 3 and 4 at
            // 0.1, 2, 3 and 7 seconds after IntroStart.
            Observable.Timer(TimeSpan.FromSeconds(0.1f)).Subscribe(_ => { viewModel.IntroStep = 1; });
            Observable.Timer(TimeSpan.FromSeconds(2f)).Subscribe(_ => { viewModel.IntroStep = 2; });
            Observable.Timer(TimeSpan.FromSeconds(3f)).Subscribe(_ => { viewModel.IntroStep = 3; });
            Observable.Timer(TimeSpan.FromSeconds(7f)).Subscribe(_ => { viewModel.IntroStep = 4; });




        }

        public override void IntroOver(IntroViewModel viewModel)
        {
            base.IntroOver(viewModel);
            // ShowMenuEvent moves the game to its menu state and the camera to its menu mode.
            Publish(new ShowMenuEvent());
        }
    }
}
