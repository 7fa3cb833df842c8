// Stand-in for the MirrorReflection script (plain: a component the game enables and disables; nothing is rendered).
using UnityEngine;

public class MirrorReflection : MonoBehaviour { }
