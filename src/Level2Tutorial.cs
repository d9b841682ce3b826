/*
 * Shows the level-2 tutorial panel, which a touch dismisses, and Start arms it while phase 1 is
 * incomplete. The snake head entering the trigger sets the pause flag, shows the panel, clears
 * isGameTutorial and arms isEnable. Update dismisses the panel on the first new touch that is not
 * over a UI element.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Level2Tutorial : MonoBehaviour
{
    public RectTransform tutorial;
    
    public bool isEnable = false;
    
    void Start()
    {
        if (!UserData.Instance.CompleteTutorialPhase1)
        {
            // Clearing WasPlayedTutorial lets the trigger guard pass. Nothing in this class sets
            // it back, so each trigger entry while it stays false shows the panel.
            UserData.Instance.WasPlayedTutorial = false;
            Common.ShareInstance().isGameTutorial = true;
            Common.ShareInstance().isCurrentMapTutorial = true;
            UserData.Instance.Save();
        }
    }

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
                    TransformHelper.Hide(tutorial);
                   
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
            TransformHelper.Show(tutorial);
            Common.ShareInstance().isGameTutorial = false;
            isEnable = true;
        }
    }
}
