namespace ControllerProperties
{
    /// <summary>
    /// The controller the IO manager works with, as its caller names it (e.g. "MCA-C5").
    /// </summary>
    public static class ControllerProperty
    {
        /// <summary>
        /// Starts empty, so IsC3 and IsC5E are both false until Text is set. Text must never be
        /// null, because both checks call Contains on it.
        /// </summary>
        private static string text = "";

        /// <summary>Gets or sets the name of the controller.</summary>
        public static string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>Gets whether the controller is a C3.</summary>
        public static bool IsC3
        {
            // This is a substring match, so "MCA-C5" makes IsC5E true and IsC3 false.
            get { return text.Contains("C3"); }
        }

        /// <summary>Gets whether the controller is a C5 or an E5.</summary>
        public static bool IsC5E
        {
            get { return text.Contains("C5") || text.Contains("E5"); }
        }
    }
}
