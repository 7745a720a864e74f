namespace Galritro.UI {
    /// <summary>
    /// The models of the 12-86 PSD, in the order of ConfigForm's model list.
    /// </summary>
    public enum Variant {
        Undefined = -1,
        _12860000 = 0,
        _12865000 = 1,
        _12865500 = 2
    }

    public enum CommsMode {
        None,
        Connect,
        TestMode,
        Reading,
        Programming
    }

    /// <summary>
    /// The column names of PsdDs' General table.
    /// </summary>
    public enum GeneralColumns {
        /// <summary>
        /// Member names are used as column names via ToString, so renaming one breaks
        /// SendGeneralProgCmd.
        /// </summary>
        Frequency,
        FrequencyBlock,
        ProductID,
        UnitID,
        PagerType,
        OutputDefaultVal
    }
}
