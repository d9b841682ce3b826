/*
 * Shows the third level-1 tutorial popup when the snake head enters the trigger, unless
 * WasPlayedTutorial is already true. On entry it eases the "Snake" clock back to normal speed,
 * clears the shared sprint flag, sets the pause flag and fades the overlay in. Next slides the
 * text and button 5 units right, fades the background, then clears the pause and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Chronos;

public class Level1Tutorial3 : MonoBehaviour
{
    public RectTransform tutorial3;
    public RectTransform bg;
    public RectTransform tutorialText;
    public RectTransform nextBtn;

    void Start()
    {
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
            Clock clock = Timekeeper.instance.Clock("Snake");
            // Eases the Chronos clock's time scale to 1 over 0.5 s.
            clock.LerpTimeScale(1f, 0.5f, true);
            Common.ShareInstance().isHoldSprint = false;
            Common.ShareInstance().isGamePause = true;
            TransformHelper.Show(tutorial3);

            bg.GetComponent<Image>().DOFade(0.6f, 0.5f);
            tutorialText.GetComponent<Text>().DOFade(1f, 0.5f);
            nextBtn.GetComponent<Image>().DOFade(1f, 0.5f).SetDelay(0.5f);
        }
    }

    public void Next()
    {
        Sequence mySequence = DOTween.Sequence();

        mySequence.Append(tutorialText.DOBlendableMoveBy(new Vector3(5, 0, 0), 0.5f).SetEase(Ease.Linear));
        mySequence.Join(nextBtn.DOBlendableMoveBy(new Vector3(5, 0, 0), 0.5f).SetEase(Ease.Linear).SetDelay(0.2f));
        mySequence.Append(bg.GetComponent<Image>().DOFade(0f, 0.5f));

        mySequence.OnComplete(() =>
        {
            Common.ShareInstance().isGamePause = false;
            TransformHelper.Hide(tutorial3);
        });
    }
}
