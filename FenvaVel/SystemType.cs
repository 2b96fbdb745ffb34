namespace FenvaVel
{
    /// <summary>
    /// The kinds of system a configuration tool works with.
    /// </summary>
    public enum SystemType
    {
        /// <summary>
        /// The member order fixes each name's underlying number, counting from zero.
        /// </summary>
        SYSTEM_A, Mca66v1, MCA66v2, MCAC5, MCAC3
    }

    /// <summary>
    /// The forms of the program options dialog: every choice, or only the connection.
    /// </summary>
    public enum QuickStartType
    {
        /// <summary>
        /// Full is the default value of this enum.
        /// </summary>
        Full, ConnectionMechanism
    }

    /// <summary>
    /// How the user chose to start working on a project.
    /// </summary>
    public enum ProgramEntryMethod
    {
        /// <summary>
        /// NewFile is the default value of this enum.
        /// </summary>
        NewFile, SavedFile, RecentFile, FromDevice
    }
}
