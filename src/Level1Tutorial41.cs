/*
 * Shows a tutorial panel, held in the field tutorial31, when the snake head enters the trigger,
 * unless WasPlayedTutorial is true. It sets the pause flag, clears isGameTutorial and arms
 * isEnable. Update dismisses the panel on the first new touch that is not over a UI element.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level1Tutorial41 : MonoBehaviour
{

    public RectTransform tutorial31;
    public bool isEnable = false;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (isEnable)
        {
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    if (EventSystem.current != null)
                    {
                        if (EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                        {
                            return;
                        }

                    }
                    Common.ShareInstance().isGamePause = false;
                    TransformHelper.Hide(tutorial31);

                    // Disarming stops later touches from clearing the pause flag and hiding the
                    // panel again.
                    isEnable = false;
                }

            }
        }
    }

    void OnTriggerEnter2D(Collider2D obj)
    {
        if (UserData.Instance.WasPlayedTutorial)
            return;

        if (obj.name.Equals(Settings.SnakeHead))
        {
            Common.ShareInstance().isGamePause = true;
            TransformHelper.Show(tutorial31);
            Common.ShareInstance().isGameTutorial = false;
            isEnable = true;
        }
    }
}
