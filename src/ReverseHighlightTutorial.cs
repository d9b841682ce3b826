using UnityEngine;

public class ReverseHighlightTutorial : MonoBehaviour
{
    bool isShowed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D obj)
    {
        if (obj.name.Equals(Settings.SnakeHead))
        {
            // Shown at most once per instance, however often the head re-enters.
            if (isShowed)
            {
                return;
            }

            isShowed = true;
            // Set before showing the highlight so other code sees a tutorial is open; it is set
            // even if no scene 2 controller exists.
            Common.ShareInstance().isShowingTutorial = true;

            if (FindObjectOfType<TutorialScene2Controller>())
            {
                FindObjectOfType<TutorialScene2Controller>().ShowHighlightReverse();
            }
        }
    }
}
