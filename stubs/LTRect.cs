// Stand-in for the tween library's LTRect: a rectangle that a tween could animate; here it only
// holds its place.
using UnityEngine;

public class LTRect {
	public Rect rect;
	public LTRect (float x, float y, float width, float height) { rect = new Rect(x, y, width, height); }
}
