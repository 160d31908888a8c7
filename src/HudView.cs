using uFrame.MVVM;

namespace BlockingFiveNamespace {
    
    /// <summary>
    /// The match HUD's view; the screen's buttons execute the commands of its base.
    /// </summary>
    public class HudView : HudViewBase {
        
        /// <summary>
        /// The HUD set up for a new match goes on to the first move (HudSetup leaves only by
        /// NextMove).
        /// </summary>
        public override void OnHudSetup() {
            base.OnHudSetup();
            ExecuteResumeHud();
        }
        
        /// <summary>
        /// The HUD's options button: shows the options over the running match.
        /// </summary>
        public virtual void ExecuteShowOptions() {
            Publish(new ShowOptionsCommand() { IsVisible = true });
        }
    }
}
