using UnityEngine;

/// <summary>
/// The component on each hero that TouchControlScript keeps for the chosen one.
/// </summary>
public class HeroCtrl : MonoBehaviour
{
}
