// Stand-in for the exit-prompt SDK: no exit prompt shows here unless a test sets IsExitShowing.
using UnityEngine;

public class BribeviaMoreGames : MonoBehaviour
{
	public static BribeviaMoreGames mee;
	public bool IsExitShowing;

	void Awake()
	{
		mee = this;
	}
}
