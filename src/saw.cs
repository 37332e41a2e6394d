using UnityEngine;

/// <summary>
/// Saw component referenced by PlayerAttack.ss; nothing calls a member of it.
/// </summary>
public class saw : MonoBehaviour
{
}
