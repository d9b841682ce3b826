/*
 * Marks a tutorial level's exit. Each frame it keeps a reference to the snake head, found by name,
 * and records whether the head faces opposite the configured direction. It also resizes its
 * trigger box according to the shared star count. When the head enters the trigger, any uneaten
 * food or reverse food costs a life through the tutorial game manager. Otherwise the controller
 * for the active tutorial scene is told to open its end screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
public class EndpointTutorial : MonoBehaviour
{
	/// <summary>
	/// Which side the endpoint faces. CheckDirection maps it to an angle from Settings.Direction,
	/// and the gizmo maps it to a one-unit offset.
	/// </summary>
	public enum EndPointDirection
	{
		Left,
		Right,
		Top,
		Down
	}
	public EndPointDirection direction;
    /// <summary>
    /// True only when the head's rotation is 180 degrees from the endpoint's angle. CheckDirection
    /// rewrites it every frame while the head is known.
    /// </summary>
    private bool isSnakeRightDirection;

    public GameObject _snake;
    // Start is called before the first frame update
    void Start()
    {
		// The Unity object test also treats a destroyed head as missing, so a reference assigned
		// in the inspector is kept.
		if (!_snake)
		{
            _snake = GameObject.Find(Settings.SnakeHead);
        }
    }

    // Update is called once per frame
    void Update()
    {
		// The head may not exist at Start, so the search repeats until it is found. The direction
		// check only starts on the frame after the reference is obtained.
		if (!_snake)
        {
            if (GameObject.Find(Settings.SnakeHead))
            {
                _snake = GameObject.Find(Settings.SnakeHead);
            }
        }
        else
        {
            CheckDirection(_snake);
        }

		// With star at 0 the box is 0.5 wide and shifted 0.1 right, otherwise 0.2 wide and
		// centred. Because this runs every frame, a change in star applies on the next frame.
		if (Common.ShareInstance().star == 0)
		{
            GetComponent<BoxCollider2D>().offset = new Vector2(0.1f, 0f);
            GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.6f);
        }
		else
		{
            GetComponent<BoxCollider2D>().offset = new Vector2( 0f, 0f);
            GetComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.6f);
        }
    }

    private void OnDrawGizmos()
    {
        Vector2 pos = transform.position;
		switch (direction)
		{
			case EndPointDirection.Left:
                pos += new Vector2(-1, 0);
                break;
            case EndPointDirection.Right:
                pos += new Vector2(1, 0);
                break;
            case EndPointDirection.Top:
                pos += new Vector2(0, 1);
                break;
            case EndPointDirection.Down:
                pos += new Vector2(0, -1);
                break;
			default:
				break;
		}

        Gizmos.color = Color.yellow;
        Gizmos.DrawLine(transform.position, pos);
    }

    public void CheckDirection(GameObject obj)
	{
		// Stays 0 if the direction matches no case.
		float deg = 0;
		switch (direction)
		{
			case EndPointDirection.Left:
                deg = Settings.Direction.Left;
                break;
            case EndPointDirection.Right:
                deg = Settings.Direction.Right;
                break;
            case EndPointDirection.Top:
                deg = Settings.Direction.Up;
                break;
            case EndPointDirection.Down:
                deg = Settings.Direction.Down;
                break;
			default:
				break;
		}

		// Quaternion.Angle lies between 0 and 180, so only an exactly opposite heading passes. A
		// head turned 180 degrees about z from deg gives 180 and true. A 90-degree turn gives 90
		// and false.
		if (Mathf.Approximately(Quaternion.Angle(Quaternion.Euler(0, 0,deg), obj.transform.rotation), 180))
		{
            isSnakeRightDirection = true;
        }
		else
		{
            isSnakeRightDirection = false;
        }
    }

    /// <summary>
    /// Only the collider whose name equals Settings.SnakeHead counts. Other objects passing through
    /// are ignored.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D obj)
	{
		if (obj.name.Equals(Settings.SnakeHead))
		{
            Debug.Log(GameObject.FindGameObjectsWithTag(Settings.FoodTag).Length);
            var foodGameObjects = GameObject.FindGameObjectsWithTag(Settings.FoodTag);
            // The first uneaten food found costs one life and ends the handler, so one entry
            // removes at most one life.
            foreach (var food in foodGameObjects)
            {
                if (!food.GetComponent<FoodController>().isEaten)
                {
                    GameManagerTutorial.Instance.ReduceLife();

                    return;
                }
            }

            // Reverse food is only checked once all regular food is eaten.
            var reverseFoodGameObjects = GameObject.FindGameObjectsWithTag(Settings.ReverseFoodTag);
            foreach (var food in reverseFoodGameObjects)
            {
                if (!food.GetComponent<ReverseFoodController>().isEaten)
                {
                    GameManagerTutorial.Instance.ReduceLife();

                    return;
                }
            }

            // The active scene name picks which controller opens the end screen. Other scene names
            // do nothing.
            if (SceneManager.GetActiveScene().name.Equals("Tutorial1"))
            {
                FindObjectOfType<TutorialScene1Controller>().OpenEndTutorial();
            }
            if (SceneManager.GetActiveScene().name.Equals("Tutorial2"))
            {
                FindObjectOfType<TutorialScene2Controller>().OpenEndTutorial();
            }

            if (SceneManager.GetActiveScene().name.Equals("Tutorial3"))
            {
                FindObjectOfType<TutorialScene3Controller>().OpenEndTutorial();
            }
        }
    }
}
