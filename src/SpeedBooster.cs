using UnityEngine;

/// <summary>
/// Booster flags that GameManger clears at the start of each mission.
/// </summary>
public class SpeedBooster : MonoBehaviour
{
    public static bool RollerStunt, SpeedBoost;
}
