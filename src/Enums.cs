/*
 * Named constants for game modes, scopes, HUD modes, next tile states and ways a match is won,
 * plus enums whose member names are state-machine triggers. Each member's value is its declared
 * position, starting at 0, so reordering members changes their numbers.
 */
namespace BlockingFiveNamespace {
    
    /// <summary>
    /// Scene sets GameView._GameMode to Game; typed commands convert enum arguments by exact member
    /// name, so a rename changes what must be typed.
    /// </summary>
    public enum GameModes {
        Game,
        Machine,
        Hotseat,
        Tutorial,
        Random,
        Friend,
    }
    
    public enum GameScopes {
        Local,
        Remote,
    }
    
    public enum HudModes {
        Machine,
        Hotseat,
        LocalP1,
        LocalP2,
    }
    
    public enum NextTileStates {
        Free,
        Block,
        Short,
    }
    
    /// <summary>
    /// How a match was won; DialogController and MenuController switch on these names.
    /// </summary>
    public enum WinModes {
        WinlinesP1,
        WinlinesP2,
        GiveupP1,
        GiveupP2,
        WalkoverP1,
        WalkoverP2,
    }
    
    /// <summary>
    /// The member names of the *Trans enums are the trigger names of their state machines.
    /// </summary>
    public enum GameTrans {
        Intro,
        Menu,
        Match,
        Paused,
    }
    
    public enum MenuTrans {
        Idle,
        Main,
        Options,
        Setup,
        Multiplayer,
        MatchIntro,
        MatchIntroP1,
        MatchIntroP2,
        MatchOver,
        Review,
        TutorialOver,
    }
    
    public enum HudTrans {
        Setup,
        NextMove,
        MoveDone,
        Blocking,
        Collecting,
        Shortcircuit,
        Winline,
        Hide,
    }
    
    public enum DialogTrans {
        Idle,
        Giveup,
        Winner,
        Walkover,
        PlayerGaveup,
        Refresh,
        Error,
        Exit,
    }
    
    public enum CameraTrans {
        Menu,
        Matchintro,
        Match,
        Shortcircuit,
        Winline,
        Review,
    }
    
    public enum BackcolorTrans {
        Intro,
        Menu,
        Match,
        Shortcircuit,
        BlockingAlert,
        TimeWarning,
        Winline,
        Review,
    }
    
    public enum TimeTrans {
        Idle,
        Matchstart,
        P1Delay,
        P2Delay,
        MoveDone,
        Blocking,
        Shortcircuit,
        Winline,
        Matchover,
        Stop,
    }
    
    /// <summary>
    /// Scene.Symbol matches state names formed from Tile plus each of these members, so a tile in
    /// TileActiveBlock prints B.
    /// </summary>
    public enum TileTrans {
        Free,
        Block,
        Short,
        ActiveBlock,
        ActiveShort,
        P1,
        P2,
        Blocked,
        Shortcircuit,
        WinP1,
        WinP2,
    }
}
