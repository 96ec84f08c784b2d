/*
 * Holds two static integers that other code can read across scenes; the component has no behaviour
 * of its own.
 */
using UnityEngine;

public class switchCar : MonoBehaviour {
    public static int index;
    public static int leveltoload;
}
