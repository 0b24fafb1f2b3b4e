// Stand-in for the A* Pathfinding AIPath component, not the package: the scripts only switch it
// on and off through enabled, so it holds nothing else.
using UnityEngine;

public class AIPath : MonoBehaviour
{
}
