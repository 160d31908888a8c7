namespace BlockingFiveNamespace {
    
    /// <summary>
    /// Kernel service of the game; the controllers inject it by type.
    /// </summary>
    public class GameService : uFrame.Kernel.SystemServiceMonoBehavior {
    }
}
