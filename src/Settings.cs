public static class Settings
{
    public const string SnakeHead = "SnakeHead";
    public const string FoodTag = "Food";
    public const string ReverseFoodTag = "ReverseFood";

    /// <summary>
    /// The head's z rotation in degrees when facing each way; unturned, it faces up.
    /// </summary>
    public static class Direction
    {
        public const float Up = 0;
        public const float Left = 90;
        public const float Down = 180;
        public const float Right = -90;
    }
}
