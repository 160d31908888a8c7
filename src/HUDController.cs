/*
 * Reacts to match events by moving each HUD view model through its state machine. Match start sets
 * the HUD mode and enters Setup. Moves, collecting, short circuits, win lines and blocking each
 * trigger their own transition, and a resume or a finished block returns the HUD to NextMove. Game
 * and Match come from the base controller and are read to pick the HUD mode and to decide whether
 * a block may start. Giving up is passed on as a GiveupEvent, which DialogController turns into
 * its give-up prompt.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using uFrame.IOC;
using UniRx;

namespace BlockingFiveNamespace
{
    public class HUDController : HUDControllerBase
    {

        public override void InitializeHUD(HUDViewModel viewModel)
        {
            base.InitializeHUD(viewModel);

            // Each subscription captures this view model in its closure, so every initialized HUD
            // follows all later events.
            OnEvent<MatchStartEvent>().Subscribe(evt => { SetupHud(viewModel); });
            OnEvent<MatchOverEvent>().Subscribe(evt => { HideHud(viewModel); });
            OnEvent<MoveDoneEvent>().Subscribe(evt => { MoveDoneHud(viewModel); });
            OnEvent<CollectingEvent>().Subscribe(evt => { CollectingHud(viewModel); });
            OnEvent<ShortcircuitEvent>().Subscribe(evt => { ShortcircuitHud(viewModel); });
            OnEvent<ResumeEvent>().Subscribe(evt => { ResumeHud(viewModel); });
            OnEvent<WinlineEvent>().Subscribe(evt => { WinlineHud(viewModel); });
            OnEvent<BlockingEvent>().Subscribe(evt => { OnBlockingHud(viewModel); });
            // A finished block resumes the HUD the same way a ResumeEvent does.
            OnEvent<BlockDoneEvent>().Subscribe(evt => { ResumeHud(viewModel); });
            OnEvent<ShowOptionsCommand>().Subscribe(cmd => { OnShowOptionsHud(viewModel, cmd.IsVisible); });
        }


        public override void OnShowOptionsHud(HUDViewModel viewModel, bool visible)
        {
            base.OnShowOptionsHud(viewModel, visible);

            // Only showing the options moves the HUD, into the Shortcircuit state; hiding them
            // leaves the current state.
            if (visible)
                viewModel.HudStateProperty.Transition(HudTrans.Shortcircuit.ToString());
        }


        public override void SetupHud(HUDViewModel viewModel)
        {
            base.SetupHud(viewModel);

            // Tutorial uses the Machine layout, and Random and Friend choose between the two
            // local-player layouts by Game.IsP1. Any other mode keeps the previous HudMode, and
            // the Setup transition below runs in every case.
            switch (Game.GameMode)
            {
                case GameModes.Machine :
                    viewModel.HudMode = HudModes.Machine;
                    break;
                case GameModes.Hotseat:
                    viewModel.HudMode = HudModes.Hotseat;
                    break;
                case GameModes.Tutorial:
                    viewModel.HudMode = HudModes.Machine;
                    break;
                case GameModes.Random:
                case GameModes.Friend:
                    if (Game.IsP1) viewModel.HudMode = HudModes.LocalP1;
                    else viewModel.HudMode = HudModes.LocalP2;
                    break;
            }
            viewModel.HudStateProperty.Transition(HudTrans.Setup.ToString());
        }


        public override void MoveDoneHud(HUDViewModel viewModel)
        {
            base.MoveDoneHud(viewModel);
            viewModel.HudStateProperty.Transition(HudTrans.MoveDone.ToString());
        }


        public override void ResumeHud(HUDViewModel viewModel)
        {
            base.ResumeHud(viewModel);
            viewModel.HudStateProperty.Transition(HudTrans.NextMove.ToString());
        }

        public override void CollectingHud(HUDViewModel viewModel)
        {
            base.CollectingHud(viewModel);
            viewModel.HudStateProperty.Transition(HudTrans.Collecting.ToString());
        }

        public override void ShortcircuitHud(HUDViewModel viewModel)
        {
            base.ShortcircuitHud(viewModel);
            viewModel.HudStateProperty.Transition(HudTrans.Shortcircuit.ToString());           
        }

        public override void WinlineHud(HUDViewModel viewModel)
        {
            base.WinlineHud(viewModel);
            viewModel.HudStateProperty.Transition(HudTrans.Winline.ToString());  
        }

        public override void HideHud(HUDViewModel viewModel)
        {
            base.HideHud(viewModel);
            viewModel.HudStateProperty.Transition(HudTrans.Hide.ToString());
        }

        public override void BlockingAlert(HUDViewModel viewModel)
        {
            base.BlockingAlert(viewModel);
            // No block may start when it is not P1's turn and the machine is active.
            if (!Match.IsP1Turn && Game.IsMachineActive)
            {
                return;
            }
            // The player whose turn it is needs at least one block left. With Match.IsP1Turn true
            // and BlocksP1 at 0, the method returns and IsBlocking stays unchanged.
            if (Match.IsP1Turn && Match.BlocksP1 <= 0) return;
            if (!Match.IsP1Turn && Match.BlocksP2 <= 0) return;
            // Only sets the flag. The HUD switches to Blocking later, in OnBlockingHud, when a
            // BlockingEvent arrives.
            Match.IsBlocking = true;
        }

        public override void OnBlockingHud(HUDViewModel viewModel)
        {
            base.OnBlockingHud(viewModel);
            viewModel.HudStateProperty.Transition(HudTrans.Blocking.ToString());
        }

        public override void GivingUp(HUDViewModel viewModel, int player)
        {
            base.GivingUp(viewModel, player);

            // The player argument is not used; the same GiveupEvent is published for either
            // player.
            Publish(new GiveupEvent());
        }
    }
}
