/*
 * Pairs a transform with two GridGenerator grid squares, held in i and f.
 */
using UnityEngine;

internal struct PathStructQueue {
	public Transform trans;
	public GridGenerator.GridSquare i;
	public GridGenerator.GridSquare f;
}
