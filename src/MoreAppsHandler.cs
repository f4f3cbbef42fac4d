using UnityEngine;

/// <summary>
/// The more-apps button's holder in the menu; nothing calls into it.
/// </summary>
public class MoreAppsHandler : MonoBehaviour {
}
