// Stand-in for the old Standard Assets CharacterMotor with the game's gravityMulti (plain: keeps the fields the game sets; moves nothing).
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
    public float gravityMulti = 1f;
    public CharacterMotorMovement movement = new CharacterMotorMovement();
}

public class CharacterMotorMovement
{
    public float gravity = 10.0f;
    public float maxFallSpeed = 20.0f;
    public Vector3 velocity;
}
