using uFrame.MVVM;

namespace BlockingFiveNamespace {
    
    /// <summary>
    /// The match HUD's view; the screen's buttons execute the commands of its base.
    /// </summary>
    public class HudView : HudViewBase {
        
        /// <summary>
        /// The HUD's options button: shows the options over the running match.
        /// </summary>
        public virtual void ExecuteShowOptions() {
            Publish(new ShowOptionsCommand() { IsVisible = true });
        }
    }
}
