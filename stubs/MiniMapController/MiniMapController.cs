// Stand-in for the minimap plug-in's MiniMapController (plain: keeps the target it follows; nothing is drawn).
using UnityEngine;

public class MiniMapController : MonoBehaviour
{
    public Transform target;
}
