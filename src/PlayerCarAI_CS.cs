using UnityEngine;

/// <summary>
/// The player car's driver; Game_Manager_CS looks it up on the player's parent.
/// </summary>
public class PlayerCarAI_CS : MonoBehaviour
{
}
