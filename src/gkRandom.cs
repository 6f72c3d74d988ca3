/*
 * Picks an index at random, weighted by the list's values: a draw in 0..total is walked down by
 * each positive weight until it lands inside one.
 */
using UnityEngine;
using System.Collections.Generic;

public static class gkRandom {
	
	// An index drawn with a probability proportional to its weight
	public static int SelectIndexByProbabilities(List<float> a_oProbabilities) {
		float fTotal = 0.0f;
		foreach(float fProbability in a_oProbabilities) {
			fTotal += fProbability;
		}
		float fDraw = Random.Range(0.0f, fTotal);
		int iLastPossible = 0;
		for(int i = 0; i < a_oProbabilities.Count; i++) {
			if(a_oProbabilities[i] <= 0.0f) {
				continue;
			}
			if(fDraw < a_oProbabilities[i]) {
				return i;
			}
			fDraw -= a_oProbabilities[i];
			iLastPossible = i;
		}
		// Reached when the draw equals the total: gives the last positive-weight index, or 0 if
		// there is none.
		return iLastPossible;
	}
}
