using UnityEngine;

/// <summary>
/// Shows or hides a UI panel by its scale.
/// </summary>
public static class TransformHelper
{
    public static void Show(RectTransform rect)
    {
        rect.localScale = new Vector3(1, 1, 1);
    }

    public static void Hide(RectTransform rect)
    {
        rect.localScale = new Vector3(0, 0, 0);
    }
}
