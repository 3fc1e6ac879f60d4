/*
 * Empty component that declares no members and adds no behaviour.
 */
using UnityEngine;

public class TouchAdmin : MonoBehaviour {

}
