
    /// <summary>
    /// An empty class with no fields, constants or methods.
    /// </summary>
    public class RoomDef
    {
    }
