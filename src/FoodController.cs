using UnityEngine;

public class FoodController : MonoBehaviour
{
    public bool isEaten;

    void OnTriggerEnter2D(Collider2D obj)
    {
        if (obj.name.Equals(Settings.SnakeHead))
        {
            isEaten = true;
        }
    }
}
