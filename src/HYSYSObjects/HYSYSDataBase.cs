namespace HYSYSObjects
{
    /// <summary>
    /// Base of every HYSYS data object (streams and unit operations); the name is the key that
    /// round two uses to find or create the simulator object.
    /// </summary>
    public abstract class HYSYSDataBase
    {
        protected HYSYSDataBase(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
