/*
 * Shows the fourth level-1 tutorial popup when the snake head enters the trigger, unless
 * WasPlayedTutorial is true. It sets the pause flag and fades the background to 0.6 and the text
 * and button to full alpha. Next slides the text and button 7 units right, fades the background
 * out, then clears the pause and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Level1Tutorial4 : MonoBehaviour
{

    public RectTransform tutorial4;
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
            Common.ShareInstance().isGamePause = true;

            TransformHelper.Show(tutorial4);

            bg.GetComponent<Image>().DOFade(0.6f, 0.5f);
            tutorialText.GetComponent<Text>().DOFade(1f, 0.5f);
            nextBtn.GetComponent<Image>().DOFade(1f, 0.5f).SetDelay(0.5f);
        }
    }

    public void Next()
    {
        Sequence mySequence = DOTween.Sequence();

        mySequence.Append(tutorialText.DOBlendableMoveBy(new Vector3(7, 0, 0), 0.5f).SetEase(Ease.Linear));
        // The text moves from 0 to 0.5 s and the delayed button from 0.2 to 0.7 s, so the
        // background fade starts at 0.7 s.
        mySequence.Join(nextBtn.DOBlendableMoveBy(new Vector3(7, 0, 0), 0.5f).SetEase(Ease.Linear).SetDelay(0.2f));
        mySequence.Append(bg.GetComponent<Image>().DOFade(0f, 0.5f));

        mySequence.OnComplete(() =>
        {
            Common.ShareInstance().isGamePause = false;
            TransformHelper.Hide(tutorial4);
        });
    }
}
