using UnityEngine;

/// <summary>
/// Step counter of the nut-tightening level. Drag raises count from 1 to 4; the instance lives in
/// its level, so a fresh visit starts at 1 again.
/// </summary>
public class GameManager : Singleton<GameManager>
{
	public int count = 1;
}
