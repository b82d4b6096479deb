using System.IO;
using UnityEngine;
using Xunit;

public class MatchTests : MatchSession
{
	[Fact]
	public void PracticeIsPlayedToTheGameOverScreenAndBackToTheMenu()
	{
		Play("PracticeButton", "press PointsMinButton", "press LegsMinButton");
		Assert.NotNull(GameObject.Find("GarageStage_Prefab(Clone)"));
		Assert.Contains("Title \"Game On!\"", Show());
		Assert.Equal(60, Throw(0, 10.3f));
		Assert.Equal("60", Label("PointsThisTurn").text);
		Assert.Equal(0.25f, GameObject.Find("Dart3").GetComponent<UISprite>().alpha);
		Assert.Equal(60, Throw(0, 10.3f));
		Assert.Equal("Bull ", Label("Text2").text);
		Assert.Equal(50, Throw(0, 0));
		WaitFor(() => GameObject.Find("GameOverBackToMenuButton") != null, 10);
		Assert.Equal("170", Label("Player1Checkout").text);
		Assert.Equal("1", Label("Player1Sets").text);
		Run("press GameOverBackToMenuButton", "wait 2");
		Assert.NotNull(GameObject.Find("MenuPanel"));
	}
}
