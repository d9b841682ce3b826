/*
 * Shows the first level-1 tutorial popup once. Start arms it while phase 1 is incomplete. The
 * snake head entering the trigger sets the shared pause flag and fades the overlay in. Next
 * animates the popup out, then clears the pause and saves phase 1 as done. The other level-1
 * triggers return early once the saved WasPlayedTutorial flag, set here on completion, is true.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Level1Tutorial : MonoBehaviour
{

    public RectTransform tutorial;
    public RectTransform bg;
    public RectTransform nextBtn;
    public RectTransform tutorialText;
    public GameObject starTut;

    void Start()
    {
        if (!UserData.Instance.CompleteTutorialPhase1)
        {
            // Cleared so the guard in OnTriggerEnter2D lets the popup open on this run.
            UserData.Instance.WasPlayedTutorial = false;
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
        if (UserData.Instance.WasPlayedTutorial)
            return;

        if (obj.name.Equals(Settings.SnakeHead))
        {
            Common.ShareInstance().isGamePause = true;

            TransformHelper.Show(tutorial);
            GameObjectHelper.Show(starTut);

            bg.GetComponent<Image>().DOFade(0.85f, 0.5f);
            tutorialText.GetComponent<Text>().DOFade(1f, 0.5f);
            // The button's 0.5 s delay means it starts only after the background and text have
            // finished fading in, and it is fully visible at 1.0 s.
            nextBtn.GetComponent<Image>().DOFade(1f, 0.5f).SetDelay(0.5f);

            if (GameObject.FindGameObjectWithTag("MenuButton"))
                GameObject.FindGameObjectWithTag("MenuButton").GetComponent<Image>().enabled = false;
        }
    }

    public void Next()
    {
        Sequence mySequence = DOTween.Sequence();

        mySequence.Append(tutorialText.DOBlendableMoveBy(new Vector3(7, 0, 0), 0.5f).SetEase(Ease.Linear));
        // Join starts the button together with the text at 0 s, but its 0.2 s delay makes it run
        // from 0.2 to 0.7 s. The appended background fade then runs from 0.7 to 1.2 s, before
        // OnComplete.
        mySequence.Join(nextBtn.DOBlendableMoveBy(new Vector3(7, 0, 0), 0.5f).SetEase(Ease.Linear).SetDelay(0.2f));
        mySequence.Append(bg.GetComponent<Image>().DOFade(0f, 0.5f));

        mySequence.OnComplete(() =>
        {
            Common.ShareInstance().isGamePause = false;

            TransformHelper.Hide(tutorial);
            GameObjectHelper.Hide(starTut);

            if (GameObject.FindGameObjectWithTag("MenuButton"))
                GameObject.FindGameObjectWithTag("MenuButton").GetComponent<Image>().enabled = true;
            UserData.Instance.CompleteTutorialPhase1 = true;
            UserData.Instance.WasPlayedTutorial = true;
            UserData.Instance.Save();
        });
    }
}
