using UnityEngine;

public class InputController : MonoBehaviour
{
    // True in every frame while the player holds Start, button 7 of that player's pad.
    public bool Start(int player)
    {
        return Input.GetKey("joystick " + player + " button 7");
    }
}
