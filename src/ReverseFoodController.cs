/// <summary>
/// Reverse food is eaten as food is; the exit checks it under its own tag.
/// </summary>
public class ReverseFoodController : FoodController
{
}
