// Stand-in for the blur image effect (BlurEffect): a plain stand-in, only switched on and off.
using UnityEngine;

public class BlurEffect : MonoBehaviour { }
