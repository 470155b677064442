namespace CommonHelper
{
    /// <summary>
    /// The simulator's installation path, published when it is launched.
    /// </summary>
    public static class HYSYSApllicationPath
    {
        public static string Path { get; set; }
    }
}
