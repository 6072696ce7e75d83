/*
 * A component with two GameObject references that can be assigned in the Inspector.
 */
using UnityEngine;

public class VegetableScript : MonoBehaviour {

    public GameObject CutVegetableTargetItem;

    public GameObject TargetImage0;
}
