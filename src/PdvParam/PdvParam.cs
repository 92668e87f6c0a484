namespace PdvParam
{
    /// <summary>
    /// The PDV's settings that the keyboard driver reads.
    /// </summary>
    public static class PdvParam
    {
        public static bool TclThread { get; set; } = false;

        public static int TclDelay { get; set; } = 0;
    }
}
