using UnityEngine;

/// <summary>
/// Keeps the lives of a tutorial level.
/// </summary>
public class GameManagerTutorial : MonoBehaviour
{
    public static GameManagerTutorial Instance;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        Common.ShareInstance().life = Common.maxLife;
    }

    public void ReduceLife()
    {
        Common.ShareInstance().life--;
        if (Common.ShareInstance().life <= 0)
        {
            Common.ShareInstance().isGameOver = true;
        }
    }
}
