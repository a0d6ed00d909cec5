namespace NaviViewer {
    /// <summary>
    /// Enum type Datamode
    /// </summary>
    public enum DataMode {
        /// <summary>
        /// Text is first, so an uninitialised DataMode defaults to Text.
        /// </summary>
        Text, Hex //!Text or Hex display
    }
}
