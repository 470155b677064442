namespace CommonHelper
{
    public static class GlobalConstants
    {
        /// <summary>
        /// Number of Sulsim components, the length of a full composition array.
        /// </summary>
        public const int SulsimComponentCount_Full = 44;
    }
}
