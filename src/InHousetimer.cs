using UnityEngine;

/// <summary>
/// The in-house mission's timer.
/// </summary>
public class InHousetimer : MissionTimer {
}
