/*
 * Logs each Restifizer error's message to the Unity console, then returns true.
 */
using UnityEngine;
using Restifizer;

public class ApiManageErrorHandle :MonoBehaviour, IErrorHandler
{
    	public bool onRestifizerError(RestifizerError restifizerError)
	{
		Debug.Log(restifizerError.Message);

		return true;
	}
}
