/*
 * With stage 13 saved, the bar is near half after 1.5 seconds and InGame_2 has loaded by 3.5
 * seconds.
 */
using UnityEngine;
using Xunit;

public class LoadingTests : Play
{
	[Fact]
	public void LoadingFillsTheBarThenLoadsTheStageOfTheSavedBlock()
	{
		PlayerPrefs.SetInt("STAGE", 13);
		Host.Go("8_Loading_togame");
		Engine.Run(1.5f);
		Assert.InRange(Get<loading_togame>().persent_bar.value, 0.4f, 0.6f);
		Engine.Run(2f);
		Assert.Equal("InGame_2", Application.loadedLevelName);
	}
}
