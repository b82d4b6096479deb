/*
 * Maps a remaining score to a suggested set of darts, returned as one comma-separated string of
 * segment names in throwing order, such as "Score_20_Triple,Score_25_Double". Scores above 170 get
 * a randomly weighted three-dart scoring visit. Scores from 2 to 170 that have a case get a fixed
 * checkout. Listed checkouts end on a Double entry, and the segment values add up to the score.
 * Any other value falls through to the default. The class keeps no state, so Get can be called
 * without an instance.
 */
using UnityEngine;

public class WhatToThrow : MonoBehaviour
{
	/// <summary>
	/// aScore is the points still needed; the result is never null, and its entries use the pattern
	/// Score_&lt;number&gt;_&lt;Single|Double|Triple&gt;, with 25 standing for the bull.
	/// </summary>
	public static string Get(int aScore) 
	{
		string temp = string.Empty;

		// Scores above 170 have no checkout in the switch, so this branch suggests a scoring visit
		// instead; no combination here is meant to finish.
		if (aScore > 170)
		{
			// Random.Range with int bounds excludes the upper bound, so roll lies between 1 and 24
			// inclusive.
			int roll = Random.Range(1, 25);
			// The branches split the 24 possible rolls into weights of 10, 5, 5, 3 and 1. This
			// gives treble 20 three times (180) a 10/24 chance, treble 19 three times (171) 5/24,
			// 20-20-19 trebles (177) 5/24, 20-18-18 trebles (168) 3/24, and 20-20-18 trebles (174)
			// 1/24.
			if (roll <= 10)
			{
				temp = "Score_20_Triple,Score_20_Triple,Score_20_Triple";
			}
			// Each range starts where the previous one ended, so exactly one of the reachable
			// branches assigns temp for any roll.
			if (roll > 10 && roll <= 15)
			{
				temp = "Score_19_Triple,Score_19_Triple,Score_19_Triple";
			}
			if (roll > 15 && roll <= 20)
			{
				temp = "Score_20_Triple,Score_20_Triple,Score_19_Triple";
			}
			// A roll of 21, 22 or 23 lands here: 60 + 54 + 54 = 168.
			if (roll > 20 && roll <= 23)
			{
				temp = "Score_20_Triple,Score_18_Triple,Score_18_Triple";
			}
			// Only a roll of exactly 24 reaches this branch, the rarest outcome at 1 in 24.
			if (roll > 23 && roll <= 24)
			{
				temp = "Score_20_Triple,Score_20_Triple,Score_18_Triple";
			}
			if (roll > 24)
			{
				temp = "Score_20_Triple,Score_20_Triple,Score_25_Double";
			}
			// Returning here keeps high scores out of the switch, whose default would otherwise
			// always give three treble 20s.
			return temp;
		}

		// Each case returns a finish whose last dart is a double, with the segment values summing
		// to aScore. Example: 161 is treble 20 (60) + treble 17 (51) + double bull (50) = 161.
		switch (aScore)
		{
			// 170 is the top checkout: treble 20 (60) + treble 20 (60) + double bull (50) = 170.
			case 170: { return "Score_20_Triple,Score_20_Triple,Score_25_Double"; }
			case 167: { return "Score_20_Triple,Score_19_Triple,Score_25_Double"; }
			case 164: { return "Score_19_Triple,Score_19_Triple,Score_25_Double"; }
			case 161: { return "Score_20_Triple,Score_17_Triple,Score_25_Double"; }
			case 160: { return "Score_20_Triple,Score_20_Triple,Score_20_Double"; }
			case 158: { return "Score_20_Triple,Score_20_Triple,Score_19_Double"; }
			case 157: { return "Score_19_Triple,Score_20_Triple,Score_20_Double"; }
			case 156: { return "Score_20_Triple,Score_20_Triple,Score_18_Double"; }
			case 155: { return "Score_20_Triple,Score_19_Triple,Score_19_Double"; }
			case 154: { return "Score_20_Triple,Score_18_Triple,Score_20_Double"; }
			case 153: { return "Score_20_Triple,Score_19_Triple,Score_18_Double"; }
			case 152: { return "Score_20_Triple,Score_20_Triple,Score_16_Double"; }
			case 151: { return "Score_20_Triple,Score_17_Triple,Score_20_Double"; }
			case 150: { return "Score_20_Triple,Score_18_Triple,Score_18_Double"; }
			case 149: { return "Score_20_Triple,Score_19_Triple,Score_16_Double"; }
			case 148: { return "Score_20_Triple,Score_20_Triple,Score_14_Double"; }
			case 147: { return "Score_20_Triple,Score_17_Triple,Score_18_Double"; }

			case 146: { return "Score_20_Triple,Score_18_Triple,Score_16_Double"; }
			case 145: { return "Score_20_Triple,Score_15_Triple,Score_20_Double"; }
			case 144: { return "Score_20_Triple,Score_20_Triple,Score_12_Double"; }
			case 143: { return "Score_20_Triple,Score_17_Triple,Score_16_Double"; }
			case 142: { return "Score_20_Triple,Score_14_Triple,Score_20_Double"; }
			case 141: { return "Score_20_Triple,Score_15_Triple,Score_18_Double"; }
			case 140: { return "Score_20_Triple,Score_16_Triple,Score_16_Double"; }
			case 139: { return "Score_20_Triple,Score_13_Triple,Score_20_Double"; }
			case 138: { return "Score_20_Triple,Score_18_Triple,Score_12_Double"; }
			case 137: { return "Score_18_Triple,Score_17_Triple,Score_16_Double"; }
			case 136: { return "Score_20_Triple,Score_20_Triple,Score_8_Double"; }
			case 135: { return "Score_20_Triple,Score_13_Triple,Score_18_Double"; }
			case 134: { return "Score_20_Triple,Score_14_Triple,Score_16_Double"; }
			case 133: { return "Score_20_Triple,Score_19_Triple,Score_8_Double"; }
			case 132: { return "Score_20_Triple,Score_16_Triple,Score_12_Double"; }
			case 131: { return "Score_20_Triple,Score_13_Triple,Score_16_Double"; }
			case 130: { return "Score_20_Triple,Score_18_Triple,Score_8_Double"; }
			case 129: { return "Score_19_Triple,Score_16_Triple,Score_12_Double"; }
			case 128: { return "Score_20_Triple,Score_20_Triple,Score_4_Double"; }
			case 127: { return "Score_20_Triple,Score_17_Triple,Score_8_Double"; }
			// Some three-dart finishes use a single in the middle: 126 is treble 19 (57) + single
			// 19 (19) + double bull (50) = 126.
			case 126: { return "Score_19_Triple,Score_19_Single,Score_25_Double"; }
			case 125: { return "Score_20_Triple,Score_19_Triple,Score_4_Double"; }
			case 124: { return "Score_20_Triple,Score_16_Triple,Score_8_Double"; }
			case 123: { return "Score_20_Triple,Score_13_Triple,Score_12_Double"; }
			case 122: { return "Score_18_Triple,Score_18_Single,Score_25_Double"; }
			case 121: { return "Score_19_Triple,Score_14_Single,Score_25_Double"; }
			case 120: { return "Score_20_Triple,Score_20_Single,Score_20_Double"; }
			case 119: { return "Score_20_Triple,Score_19_Single,Score_20_Double"; }
			case 118: { return "Score_20_Triple,Score_18_Single,Score_20_Double"; }
			case 117: { return "Score_20_Triple,Score_17_Single,Score_20_Double"; }
			case 116: { return "Score_20_Triple,Score_16_Single,Score_20_Double"; }
			case 115: { return "Score_20_Triple,Score_15_Single,Score_20_Double"; }
			case 114: { return "Score_20_Triple,Score_14_Single,Score_20_Double"; }
			case 113: { return "Score_20_Triple,Score_13_Single,Score_20_Double"; }
			case 112: { return "Score_20_Triple,Score_12_Single,Score_20_Double"; }
			case 111: { return "Score_20_Triple,Score_19_Single,Score_16_Double"; }
			// Two darts are enough here: treble 20 (60) + double bull (50) = 110.
			case 110: { return "Score_20_Triple,Score_25_Double"; }
			case 109: { return "Score_19_Triple,Score_12_Single,Score_20_Double"; }
			case 108: { return "Score_20_Triple,Score_16_Single,Score_16_Double"; }
			case 107: { return "Score_19_Triple,Score_10_Single,Score_20_Double"; }
			case 106: { return "Score_20_Triple,Score_10_Single,Score_18_Double"; }
			case 105: { return "Score_20_Triple,Score_13_Single,Score_16_Double"; }
			case 104: { return "Score_20_Triple,Score_12_Single,Score_16_Double"; }
			case 103: { return "Score_19_Triple,Score_10_Single,Score_18_Double"; }
			case 102: { return "Score_20_Triple,Score_10_Single,Score_16_Double"; }
			case 101: { return "Score_17_Triple,Score_10_Single,Score_20_Double"; }
			// 100 is also a two-dart finish: treble 20 (60) + double 20 (40).
			case 100: { return "Score_20_Triple,Score_20_Double"; }
			case 99: { return "Score_19_Triple,Score_10_Single,Score_16_Double"; }
			case 98: { return "Score_20_Triple,Score_19_Double"; }
			case 97: { return "Score_19_Triple,Score_20_Double"; }
			case 96: { return "Score_20_Triple,Score_18_Double"; }
			case 95: { return "Score_19_Triple,Score_19_Double"; }
			case 94: { return "Score_18_Triple,Score_20_Double"; }
			case 93: { return "Score_19_Triple,Score_18_Double"; }
			case 92: { return "Score_20_Triple,Score_16_Double"; }
			case 91: { return "Score_17_Triple,Score_20_Double"; }
			case 90: { return "Score_18_Triple,Score_18_Double"; }
			case 89: { return "Score_19_Triple,Score_16_Double"; }
			case 88: { return "Score_16_Triple,Score_20_Double"; }
			case 87: { return "Score_17_Triple,Score_18_Double"; }
			case 86: { return "Score_18_Triple,Score_16_Double"; }
			case 85: { return "Score_15_Triple,Score_20_Double"; }
			case 84: { return "Score_16_Triple,Score_18_Double"; }
			case 83: { return "Score_17_Triple,Score_16_Double"; }
			case 82: { return "Score_14_Triple,Score_20_Double"; }
			case 81: { return "Score_15_Triple,Score_18_Double"; }

			case 80: { return "Score_16_Triple,Score_16_Double"; }
			case 79: { return "Score_13_Triple,Score_20_Double"; }
			case 78: { return "Score_18_Triple,Score_12_Double"; }
			case 77: { return "Score_15_Triple,Score_16_Double"; }
			case 76: { return "Score_20_Triple,Score_8_Double"; }
			case 75: { return "Score_13_Triple,Score_18_Double"; }
			case 74: { return "Score_14_Triple,Score_16_Double"; }
			case 73: { return "Score_19_Triple,Score_8_Double"; }
			case 72: { return "Score_16_Triple,Score_12_Double"; }
			case 71: { return "Score_13_Triple,Score_16_Double"; }
			case 70: { return "Score_18_Triple,Score_8_Double"; }
			// 69 uses a single to reach the bull: single 19 (19) + double bull (50) = 69.
			case 69: { return "Score_19_Single,Score_25_Double"; }
			case 68: { return "Score_20_Triple,Score_4_Double"; }
			case 67: { return "Score_17_Triple,Score_8_Double"; }
			case 66: { return "Score_10_Triple,Score_18_Double"; }
			case 65: { return "Score_19_Triple,Score_4_Double"; }
			case 64: { return "Score_16_Triple,Score_8_Double"; }
			case 63: { return "Score_13_Triple,Score_12_Double"; }
			case 62: { return "Score_10_Triple,Score_16_Double"; }
			case 61: { return "Score_15_Triple,Score_8_Double"; }
			// From 60 down to 52 a single sets up double 20: for 57, single 17 (17) + double 20
			// (40) = 57.
			case 60: { return "Score_20_Single,Score_20_Double"; }
			case 59: { return "Score_19_Single,Score_20_Double"; }
			case 58: { return "Score_18_Single,Score_20_Double"; }
			case 57: { return "Score_17_Single,Score_20_Double"; }
			case 56: { return "Score_16_Single,Score_20_Double"; }
			case 55: { return "Score_15_Single,Score_20_Double"; }
			case 54: { return "Score_14_Single,Score_20_Double"; }
			case 53: { return "Score_13_Single,Score_20_Double"; }
			case 52: { return "Score_12_Single,Score_20_Double"; }
			case 51: { return "Score_19_Single,Score_16_Double"; }
			// 50 is a one-dart finish on the double bull.
			case 50: { return "Score_25_Double"; }
			case 49: { return "Score_17_Single,Score_16_Double"; }
			case 48: { return "Score_16_Single,Score_16_Double"; }
			case 47: { return "Score_15_Single,Score_16_Double"; }
			// 46 and 43 use small singles to leave double 20: 6 + 40 = 46 and 3 + 40 = 43.
			case 46: { return "Score_6_Single,Score_20_Double"; }
			case 45: { return "Score_13_Single,Score_16_Double"; }
			case 44: { return "Score_12_Single,Score_16_Double"; }
			case 43: { return "Score_3_Single,Score_20_Double"; }
			case 42: { return "Score_10_Single,Score_16_Double"; }
			case 41: { return "Score_9_Single,Score_16_Double"; }
			// From 40 down, even scores become a single double of half the score, such as 40 as
			// double 20.
			case 40: { return "Score_20_Double"; }
			// Odd scores below 40 take single 1 first to leave an even number: 39 becomes 1 +
			// double 19 (38).
			case 39: { return "Score_1_Single,Score_19_Double"; }
			case 38: { return "Score_19_Double"; }
			case 37: { return "Score_1_Single,Score_18_Double"; }
			case 36: { return "Score_18_Double"; }
			case 35: { return "Score_1_Single,Score_17_Double"; }
			case 34: { return "Score_17_Double"; }
			case 33: { return "Score_1_Single,Score_16_Double"; }
			case 32: { return "Score_16_Double"; }
			case 31: { return "Score_1_Single,Score_15_Double"; }

			case 30: { return "Score_15_Double"; }
			case 29: { return "Score_1_Single,Score_14_Double"; }
			case 28: { return "Score_14_Double"; }
			case 27: { return "Score_1_Single,Score_13_Double"; }
			case 26: { return "Score_13_Double"; }
			case 25: { return "Score_1_Single,Score_12_Double"; }
			case 24: { return "Score_12_Double"; }
			case 23: { return "Score_1_Single,Score_11_Double"; }
			case 22: { return "Score_11_Double"; }
			case 21: { return "Score_1_Single,Score_10_Double"; }
			case 20: { return "Score_10_Double"; }
			case 19: { return "Score_1_Single,Score_9_Double"; }
			case 18: { return "Score_9_Double"; }
			case 17: { return "Score_1_Single,Score_8_Double"; }
			case 16: { return "Score_8_Double"; }
			case 15: { return "Score_1_Single,Score_7_Double"; }
			case 14: { return "Score_7_Double"; }
			case 13: { return "Score_1_Single,Score_6_Double"; }
			case 12: { return "Score_6_Double"; }
			case 11: { return "Score_1_Single,Score_5_Double"; }
			case 10: { return "Score_5_Double"; }
			case 9: { return "Score_1_Single,Score_4_Double"; }

			case 8: { return "Score_4_Double"; }
			case 7: { return "Score_1_Single,Score_3_Double"; }
			case 6: { return "Score_3_Double"; }
			case 5: { return "Score_1_Single,Score_2_Double"; }
			case 4: { return "Score_2_Double"; }
			case 3: { return "Score_1_Single,Score_1_Double"; }
			// 2, the lowest case, is double 1; one double of half the score covers each even value
			// from 2 to 40.
			case 2: { return "Score_1_Double"; }

			// Any value without a case lands here and gets three treble 20s (180). This includes
			// 1, 0, negative scores, and the gaps 169, 168, 166, 165, 163, 162 and 159.
			default: { return "Score_20_Triple,Score_20_Triple,Score_20_Triple"; }
		}
	}
}
