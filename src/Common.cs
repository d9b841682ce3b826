/*
 * Holds shared game state: static totals for diamonds, stars, scores and lives, and per-game flags
 * and counters on a component that ShareInstance returns.
 */
using UnityEngine;
public class Common : MonoBehaviour {

	public  static int diamond;
	public  static int stars;
	public static int scores;
	public static int lives;

	/// <summary>
	/// Static but not const, so code can change it at runtime.
	/// </summary>
	public static int maxLife = 3;


	public float snakeSpeed = 10f;
	public bool isTurnRight = true;
	public bool isFreeStyleTutorial;

	public bool isGameStart;
	public int life;
	public bool isSnakeGoOut;
	public bool isCantMove;

	public bool isGamePause;
	public bool isGameOver;
	public bool isMapCompleted;
	public bool isInTussock;
	public int teleportCount;

	public bool isTailReachedCorner;
	public bool isFemaleTailReachedCorner;
	public bool isEndPointOpening;
	public bool isHoldSprint;

	public bool isGameTutorial;
	public bool isCurrentMapTutorial;
	public bool isShowingTutorial;
	public bool isGateTurning;
	public bool isImmortal;
	public bool isSurvivalSnake;
	public int star;
	public int starfragments;
	public int score;
	public bool isHaveHelmet;
	public bool isReducedLife;
	public int foodEat;
	private static Common mInstance = null;

	/// <summary>
	/// Returns null until some Common's Awake has run.
	/// </summary>
	public static Common ShareInstance() {
		return mInstance;
	}

	void Awake() 
	{
		// Only the first Common to wake registers; later ones stay alive, but ShareInstance keeps
		// returning the first.
		if(mInstance == null)
		{
			mInstance = this;
		}
	}

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
