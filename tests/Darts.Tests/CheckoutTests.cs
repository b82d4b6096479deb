/*
 * Runs WhatToThrow.Get for every score from 2 to 170 and checks each route: the scores in NoFinish
 * must give three treble twenties, and every other score must give one to three darts that end on
 * a double and add up to the score.
 */
using System.Collections.Generic;
using Xunit;

public class CheckoutTests
{
	static readonly Dictionary<string, int> Rings = new Dictionary<string, int> { { "Single", 1 }, { "Double", 2 }, { "Triple", 3 } };
	static readonly int[] NoFinish = { 159, 162, 163, 165, 166, 168, 169 };

	[Fact]
	public void EveryFinishEndsOnADoubleAndAddsUpToTheScore()
	{
		for (int score = 2; score <= 170; score++)
		{
			string route = WhatToThrow.Get(score);
			if (System.Array.IndexOf(NoFinish, score) >= 0)
			{
				Assert.Equal("Score_20_Triple,Score_20_Triple,Score_20_Triple", route);
				continue;
			}
			string[] darts = route.Split(',');
			int total = 0;
			foreach (string dart in darts)
			{
				string[] parts = dart.Split('_');
				// parts[1] is the number and parts[2] the ring, so "Score_20_Triple" adds 20 × 3 =
				// 60.
				total += int.Parse(parts[1]) * Rings[parts[2]];
			}
			Assert.InRange(darts.Length, 1, 3);
			Assert.EndsWith("_Double", darts[darts.Length - 1]);
			Assert.Equal(score, total);
		}
	}
}
