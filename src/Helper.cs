namespace BlockingFiveNamespace {
    
    public static class Helper {
        
        /// <summary>
        /// Keeps value within min and max, both included.
        /// </summary>
        public static int ClampInt(int value, int min, int max) {
            return value < min ? min : value > max ? max : value;
        }
    }
}
