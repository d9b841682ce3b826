using UnityEngine;

public static class GameObjectHelper
{
    public static void Show(GameObject obj)
    {
        obj.SetActive(true);
    }

    public static void Hide(GameObject obj)
    {
        obj.SetActive(false);
    }
}
