/*
 * Animates a tutorial picture of a snake. A head and three body segments each move up 2 units,
 * then loop forever around a 3-by-2 rectangle, turning -90 degrees on z at each corner. Start
 * delays of 0, 0.4, 0.7 and 1 second keep the segments trailing the head on the same path. Only
 * the head's animation fires the "HandTap" animator trigger, 0.3 seconds before each turn.
 */
using UnityEngine;
using DG.Tweening;

public class MoveAround : MonoBehaviour
{
    public RectTransform head;
    public RectTransform than0;
    public RectTransform than1;
    public RectTransform than2;

    public GameObject handTap;

    /// <summary>
    /// Opposite legs cancel, so (0,2)+(3,0)+(0,-2)+(-3,0) returns each part to its loop start.
    /// </summary>
    private Vector2 top = new Vector2(0, 2);
    private Vector2 right = new Vector2(3, 0);
    private Vector2 bot = new Vector2(0, -2);
    private Vector2 left = new Vector2(-3, 0);

    /// <summary>
    /// Four instant turns per loop add up to -360 degrees, which restores the starting orientation.
    /// </summary>
    private Vector3 rotate = new Vector3(0, 0, -90);
    private void Start()
    {
        head.DOBlendableMoveBy(top, 2).SetEase(Ease.Linear).OnComplete(() => Move(head.transform, true));
        // At 1.7 seconds into the 2-second climb, 0.3 seconds before the head reaches its first
        // corner.
        DOVirtual.DelayedCall(1.7f, () => handTap.GetComponent<Animator>().SetTrigger("HandTap"));
        than0.DOBlendableMoveBy(top, 2).SetEase(Ease.Linear).SetDelay(0.4f).OnComplete(() => Move(than0.transform, false));
        than1.DOBlendableMoveBy(top, 2).SetEase(Ease.Linear).SetDelay(0.7f).OnComplete(() => Move(than1.transform, false));
        than2.DOBlendableMoveBy(top, 2).SetEase(Ease.Linear).SetDelay(1).OnComplete(() => Move(than2.transform, false));
    }

    /// <summary>
    /// Each Join starts with the preceding Append. So each delayed tap is timed from the start of
    /// its leg: 2.7 of 3 seconds or 1.7 of 2 seconds. Each zero-length rotation turns the part at
    /// the start of a leg. One pass takes 10 seconds, and OnComplete builds a fresh sequence, so
    /// the loop runs until the tweens are killed.
    /// </summary>
    private void Move(Transform transform, bool isTouch)
    {
        DOTween.Sequence()
            .Append(transform.DOBlendableMoveBy(right, 3).SetEase(Ease.Linear))
            .Join(DOVirtual.DelayedCall(2.7f, () =>  { if (isTouch) handTap.GetComponent<Animator>().SetTrigger("HandTap"); }))
            .Append(transform.DOBlendableRotateBy(rotate, 0, RotateMode.Fast))
            .Join(transform.DOBlendableMoveBy(bot, 2).SetEase(Ease.Linear))
            .Join(DOVirtual.DelayedCall(1.7f, () => { if (isTouch) handTap.GetComponent<Animator>().SetTrigger("HandTap"); }))
            .Append(transform.DOBlendableRotateBy(rotate, 0, RotateMode.Fast))
            .Join(transform.DOBlendableMoveBy(left, 3).SetEase(Ease.Linear))
            .Join(DOVirtual.DelayedCall(2.7f, () => { if (isTouch) handTap.GetComponent<Animator>().SetTrigger("HandTap"); }))
            .Append(transform.DOBlendableRotateBy(rotate, 0, RotateMode.Fast))
            .Join(transform.DOBlendableMoveBy(top, 2).SetEase(Ease.Linear))
            .Join(DOVirtual.DelayedCall(1.7f, () => { if (isTouch) handTap.GetComponent<Animator>().SetTrigger("HandTap"); }))
            .Append(transform.DOBlendableRotateBy(rotate, 0, RotateMode.Fast))
            .OnComplete(() => { Move(transform, isTouch); });
    }

    /// <summary>
    /// Stepwise form of the loop with 1- and 1.5-second legs. Each leg's OnComplete starts the
    /// next, and the turns are separate instant tweens rather than sequence steps.
    /// </summary>
    private void MoveTop(Transform transform)
    {
        transform.DOBlendableMoveBy(top, 1).OnComplete(() => { MoveRight(transform); });
    }

    private void MoveRight(Transform transform)
    {
        transform.DOBlendableRotateBy(rotate, 0, RotateMode.Fast);
        transform.DOBlendableMoveBy(right, 1.5f).OnComplete(() => { MoveBot(transform); });
    }

    private void MoveBot(Transform transform)
    {
        transform.DOBlendableRotateBy(rotate, 0, RotateMode.Fast);
        transform.DOBlendableMoveBy(bot, 1).OnComplete(() =>
        {
            transform.DOBlendableRotateBy(rotate, 0, RotateMode.Fast);
            MoveLeft(transform);
        });
    }

    private void MoveLeft(Transform transform)
    {
        transform.DOBlendableMoveBy(left, 1.5f).OnComplete(() =>
        {
            transform.DOBlendableRotateBy(rotate, 0, RotateMode.Fast);
            MoveTop(transform);
        });
    }
    // Update is called once per frame
    void Update()
    {
    }
}
