using UnityEngine;

/// <summary>
/// Every screen and popup that GameNavigationController pushes derives from this.
/// </summary>
public class BasePanel : MonoBehaviour {

}
