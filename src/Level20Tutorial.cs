/*
 * Runs the level-20 tutorial popup while phase 3 is incomplete, starting with Start marking the
 * map as a tutorial map. The snake head entering the trigger sets the pause flag, hides the menu
 * button's image and fades the overlay in. Next slides the text and button 7 units left and fades
 * the background. It then restores the menu button, clears the map flag and saves phase 3 as done.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Level20Tutorial : MonoBehaviour
{

    public RectTransform tutorial;
    public RectTransform bg;
    public RectTransform nextBtn;
    public RectTransform tutorialText;
    public GameObject componentTutorial;

    void Start()
    {
        if (!UserData.Instance.CompleteTutorialPhase3)
        {
            // Setting WasPlayedTutorial to true makes the level-1 triggers that check it return
            // early. This class gates on isCurrentMapTutorial instead.
            UserData.Instance.WasPlayedTutorial = true;
            Common.ShareInstance().isGameTutorial = true;

            Common.ShareInstance().isCurrentMapTutorial = true;
            UserData.Instance.Save();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D obj)
    {
        // Once Next clears isCurrentMapTutorial, later entries into the trigger do nothing.
        if (!Common.ShareInstance().isCurrentMapTutorial)
            return;

        if (obj.name.Equals(Settings.SnakeHead))
        {
            Common.ShareInstance().isGamePause = true;

            TransformHelper.Show(tutorial);
            GameObjectHelper.Show(componentTutorial);

            bg.GetComponent<Image>().DOFade(0.85f, 0.5f);
            tutorialText.GetComponent<Text>().DOFade(1f, 0.5f);
            nextBtn.GetComponent<Image>().DOFade(1f, 0.5f).SetDelay(0.5f);

            // Unity's Object-to-bool check skips the change when no object carries the MenuButton
            // tag.
            if (GameObject.FindGameObjectWithTag("MenuButton"))
                GameObject.FindGameObjectWithTag("MenuButton").GetComponent<Image>().enabled = false;
        }
    }

    public void Next()
    {
        Sequence mySequence = DOTween.Sequence();

        mySequence.Append(tutorialText.DOBlendableMoveBy(new Vector3(-7, 0, 0), 0.5f).SetEase(Ease.Linear));
        mySequence.Join(nextBtn.DOBlendableMoveBy(new Vector3(-7, 0, 0), 0.5f).SetEase(Ease.Linear).SetDelay(0.2f));
        mySequence.Append(bg.GetComponent<Image>().DOFade(0f, 0.5f));

        mySequence.OnComplete(() =>
        {
            Common.ShareInstance().isGamePause = false;
            TransformHelper.Hide(tutorial);
            GameObjectHelper.Hide(componentTutorial);

            if (GameObject.FindGameObjectWithTag("MenuButton"))
                GameObject.FindGameObjectWithTag("MenuButton").GetComponent<Image>().enabled = true;

            Common.ShareInstance().isCurrentMapTutorial = false;
            UserData.Instance.CompleteTutorialPhase3 = true;
            UserData.Instance.Save();
        });
    }
}
