namespace GameView
{
    /// <summary>
    /// One-time set-up of a freshly cloned pool object, given the name it was asked for.
    /// </summary>
    public delegate void NewAction<T>(T obj, string name);
}
