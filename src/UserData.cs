using UnityEngine;

/// <summary>
/// The player's tutorial progress, loaded once from PlayerPrefs and written back by Save.
/// </summary>
public class UserData
{
    private static UserData mInstance;

    public bool CompleteTutorialPhase1;
    public bool CompleteTutorialPhase3;
    public bool CompleteTutorialPhase4;
    public bool WasPlayedTutorial;

    public static UserData Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new UserData
                {
                    CompleteTutorialPhase1 = PlayerPrefs.GetInt("CompleteTutorialPhase1") == 1,
                    CompleteTutorialPhase3 = PlayerPrefs.GetInt("CompleteTutorialPhase3") == 1,
                    CompleteTutorialPhase4 = PlayerPrefs.GetInt("CompleteTutorialPhase4") == 1,
                    WasPlayedTutorial = PlayerPrefs.GetInt("WasPlayedTutorial") == 1
                };
            }
            return mInstance;
        }
    }

    public void Save()
    {
        PlayerPrefs.SetInt("CompleteTutorialPhase1", CompleteTutorialPhase1 ? 1 : 0);
        PlayerPrefs.SetInt("CompleteTutorialPhase3", CompleteTutorialPhase3 ? 1 : 0);
        PlayerPrefs.SetInt("CompleteTutorialPhase4", CompleteTutorialPhase4 ? 1 : 0);
        PlayerPrefs.SetInt("WasPlayedTutorial", WasPlayedTutorial ? 1 : 0);
        PlayerPrefs.Save();
    }
}
