using System.Collections.Generic;

namespace BlockingFiveNamespace {
    
    /// <summary>
    /// Kernel service that holds the match's board arrays, clock settings and tutorial flags.
    /// The field initializers are its inspector values.
    /// </summary>
    public class MatchService : uFrame.Kernel.SystemServiceMonoBehavior {
        
        /// <summary>
        /// Value and status of each board cell, indexed [row, column] (the board is 9 x 9).
        /// </summary>
        public int[,] TileValueArray = new int[9, 9];
        
        public int[,] StatusArray = new int[9, 9];
        
        /// <summary>
        /// Ids of the short tiles caught in a shortcircuit; they come back as Short, the others as Free.
        /// </summary>
        public List<int> ShortRecoverList = new List<int>();
        
        public int LastP1TileId = -1;
        
        public int LastP2TileId = -1;
        
        /// <summary>
        /// Seconds per turn; a player's delay is kept between MinDelay and MaxDelay.
        /// </summary>
        public int MoveDelay = 10;
        
        public int MinDelay = 3;
        
        public int MaxDelay = 20;
        
        public int SyncDelayP1 = 10;
        
        public int SyncDelayP2 = 10;
        
        public int DelayAccuP1;
        
        public int DelayAccuP2;
        
        public float FactorMachineDelay = 0.5f;
        
        public float FactorMachineDelayAccu = 0.5f;
        
        public float MatchintroDuration = 4f;
        
        public bool IsMovesExplained;
        
        public bool IsBoardExplained;
        
        public bool IsTilesExplained;
        
        public bool IsBlockExplained;
        
        public bool IsBlockingExplained;
        
        public bool IsCollectingExplained;
        
        public bool IsShortExplained;
        
        public bool IsTimeExplained;
        
        public bool IsDelayShortExplained;
        
        public bool IsMoveShortExplained;
        
        public bool IsGivingupExplained;
        
        public bool IsRefreshExplained;
        
        public bool IsReviewExplained;
        
        public bool IsEndExplained;
    }
}
