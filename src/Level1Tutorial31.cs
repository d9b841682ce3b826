/*
 * Shows a tutorial panel that a touch dismisses, when the snake head enters the trigger, unless
 * WasPlayedTutorial is true. The trigger sets the pause flag, clears isGameTutorial and arms
 * isEnable. Update then waits for the first touch to begin and, unless that touch is over a UI
 * element, clears the pause, hides the panel and disarms itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level1Tutorial31 : MonoBehaviour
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
                        // A touch on a UI element returns without dismissing the panel. isEnable
                        // stays true, so the next touch is checked again.
                        if (EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                        {
                            Debug.Log("Touch Sprint");
                            return;
                        }
                            
                    }
                    Debug.Log("Don't Care");
                    Debug.Log("Event System: " + EventSystem.current);
                    Debug.Log("Point: " + (EventSystem.current != null && EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId)));
                    Common.ShareInstance().isGamePause = false;
                    TransformHelper.Hide(tutorial31);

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
