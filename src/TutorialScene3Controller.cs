using UnityEngine;

public class TutorialScene3Controller : MonoBehaviour
{
    public RectTransform endTutorial;

    public void OpenEndTutorial()
    {
        Common.ShareInstance().isGamePause = true;
        TransformHelper.Show(endTutorial);
    }
}
