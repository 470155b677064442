namespace CommonHelper
{
    /// <summary>
    /// Where the library shows its progress messages; the host program registers one with
    /// <see cref="GlobalInstanceHelper.Register{T}"/>.
    /// </summary>
    public interface IMessageOutput
    {
        void OutputMessage(string message, PermissibleColor color);
    }
}
