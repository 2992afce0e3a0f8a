/*
 * An empty script with no fields or methods, so it adds no behaviour.
 */
using UnityEngine;

public class Suspension2D : MonoBehaviour {
}
