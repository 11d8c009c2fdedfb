using UnityEngine;

/** 
 *  This script helps to calculate Sinerp,Coserp and CoSinLerp actions.
 * 
 */
public static class MathUtilities {

	/**
	 * fast than slow
	 */
	public static float Sinerp(float start, float end, float value){
		// Lerp clamps t to 0–1. A value of 0.5 moves sin(π/4) ≈ 0.707 of the way.
		return Mathf.Lerp(start,end,Mathf.Sin(value * Mathf.PI * 0.5f));
	}
	/**
     * slow than fast
     */
	public static float Coserp(float start, float end, float value){
		return Mathf.Lerp(start, end, 1.0f - Mathf.Cos(value * Mathf.PI * 0.5f));
	}
	/**
     * slow at both ends
     */
	public static float CoSinLerp( float start, float end, float value)
	{
		// This is the smoothstep curve: 0.5 maps to 0.5 and 0.25 maps to 0.156.
		return Mathf.Lerp(start, end, value * value * (3.0f - 2.0f * value));
	}
}
