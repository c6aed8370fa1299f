namespace GameChannel
{
    /// <summary>
    /// How a channel takes payment; BaseChannel.GetPayType hands it to Lua as an int.
    /// </summary>
    public enum PayType
    {
        none = 0,
        app_store = 1,
        Googlepay = 2,
    }
}
