using UnityEngine;

public class TutorialScene1Controller : MonoBehaviour
{
    public RectTransform endTutorial;

    public void OpenEndTutorial()
    {
        Common.ShareInstance().isGamePause = true;
        TransformHelper.Show(endTutorial);
    }
}
