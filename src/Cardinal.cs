namespace NaviViewer {
    /// <summary>
    /// Enum type Cardinal
    /// </summary>
    public enum Cardinal : uint {
        /// <summary>
        /// Values are explicit and typed uint, so code converting numbers to Cardinal depends on
        /// this exact 0 to 3 order.
        /// </summary>
        North = 0, //!defines North Dir	
        South = 1, //!defines South Dir	
        East = 2, //!defines East Dir	
        West = 3, //!defines West Dir	
    };
}
