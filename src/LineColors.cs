/*
 * Holds the palette that LineSpawn picks segment end colours from.
 */
using System.Collections.Generic;
using UnityEngine;

public class LineColors : MonoBehaviour {
    public List<Color> colors;
}
