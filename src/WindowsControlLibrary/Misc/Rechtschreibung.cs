namespace WindowsControlLibrary.Misc
{
    /// <summary>
    /// The spelling check switches of the user's profile: whether texts of communication and of
    /// descriptions are checked (set when the profile loads).
    /// </summary>
    public static class Rechtschreibung
    {
        public static bool FürKommunikationAllowed { get; set; }

        public static bool FürBeschreibungenAllowed { get; set; }
    }
}
