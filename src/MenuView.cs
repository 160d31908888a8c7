using uFrame.MVVM;

namespace BlockingFiveNamespace {
    
    /// <summary>
    /// The menu screen's view; the screen's buttons execute the commands of its base.
    /// </summary>
    public class MenuView : MenuViewBase {
    }
}
