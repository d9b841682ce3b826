using UnityEngine;

public class TutorialScene2Controller : MonoBehaviour
{
    public RectTransform endTutorial;
    public RectTransform highlightReverse;

    public void OpenEndTutorial()
    {
        Common.ShareInstance().isGamePause = true;
        TransformHelper.Show(endTutorial);
    }

    public void ShowHighlightReverse()
    {
        TransformHelper.Show(highlightReverse);
    }
}
