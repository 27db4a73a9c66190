using UnityEngine;

/// <summary>
/// The grid whose squares PathStructQueue records.
/// </summary>
public class GridGenerator : MonoBehaviour {

	public class GridSquare {
	}
}
