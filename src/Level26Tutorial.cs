/*
 * Runs the level-26 tutorial popup while phase 4 is incomplete, in the same pattern as the
 * level-20 popup but without touching the menu button. Start marks the map as a tutorial map, and
 * the trigger pauses and fades the overlay in. Next slides the text and button left, fades the
 * background, then clears the map flag and saves phase 4 as done.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Level26Tutorial : MonoBehaviour
{
    public RectTransform tutorial;
    public RectTransform bg;
    public RectTransform nextBtn;
    public RectTransform tutorialText;
    public GameObject componentTutorial;

    void Start()
    {
        if (!UserData.Instance.CompleteTutorialPhase4)
        {
            // Triggers gated on WasPlayedTutorial return early once it is true. This popup is
            // gated on isCurrentMapTutorial, which Start sets only while phase 4 is incomplete.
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
        }
    }

    public void Next()
    {
        Sequence mySequence = DOTween.Sequence();

        mySequence.Append(tutorialText.DOBlendableMoveBy(new Vector3(-7, 0, 0), 0.5f).SetEase(Ease.Linear));
        mySequence.Join(nextBtn.DOBlendableMoveBy(new Vector3(-7, 0, 0), 0.5f).SetEase(Ease.Linear).SetDelay(0.2f));
        // Appended after the 0.7 s that the delayed button move takes, the fade ends at 1.2 s,
        // when OnComplete runs.
        mySequence.Append(bg.GetComponent<Image>().DOFade(0f, 0.5f));

        mySequence.OnComplete(() =>
        {
            Common.ShareInstance().isGamePause = false;
            TransformHelper.Hide(tutorial);
            GameObjectHelper.Hide(componentTutorial);
            
            Common.ShareInstance().isCurrentMapTutorial = false;
            UserData.Instance.CompleteTutorialPhase4 = true;
            UserData.Instance.Save();
        });
    }
}
