/*
 * Passes the tutorial2 panel to TransformHelper.Show whenever an object named Settings.SnakeHead
 * enters this trigger, with no saved-flag check.
 */
using UnityEngine;

public class Level1Tutorial2 : MonoBehaviour
{
    public RectTransform tutorial2;

    private bool isHoldSprint = false;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D obj)
    {
        if (obj.name.Equals(Settings.SnakeHead))
        {
            TransformHelper.Show(tutorial2);
        }
    }

}
