namespace CommonHelper
{
    /// <summary>
    /// Text colours of the message output. Members with the same value are the same colour under
    /// the names different callers use; 0 is the default text colour.
    /// </summary>
    public enum PermissibleColor
    {
        Editor_Text_Default = 0,
        Default = Editor_Text_Default,
        defaultColor = Editor_Text_Default,

        /// <summary>Success.</summary>
        Editor_Green = 1,

        /// <summary>Bypassed, or success with warnings.</summary>
        Editor_LightGray = 2,

        /// <summary>Failure.</summary>
        Editor_Red = 3,
        Red = Editor_Red,

        /// <summary>Something that is not supported.</summary>
        NotSupprting = 4
    }
}
