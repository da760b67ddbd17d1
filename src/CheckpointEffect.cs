/*
 * Empty component with no fields or methods; attaching it adds no behaviour.
 */
using UnityEngine;

public class CheckpointEffect : MonoBehaviour {

}
